/*
 * Each time this is enabled, it turns off the Follow on the same object and turns it back on after
 * a set number of seconds, then disables itself. Enabling it again repeats the pause. It also
 * subscribes an empty handler to the manager's static ContinueClicked event.
 */
using UnityEngine;

public class StopFollow : MonoBehaviour
{
    [SerializeField]
    private float seconds;
    public bool IgnoreRevive = false;

    void OnEnable()
    {
        GetComponent<Follow>().enabled = false;
        // Invoke runs on scaled time, so the restart waits while time is frozen.
        Invoke("RestartFollow", seconds);
		// Removed first, so enabling again does not subscribe a second time.
		SpongeWorldLevelGameplayManager.ContinueClicked -= Continued;
		SpongeWorldLevelGameplayManager.ContinueClicked += Continued;
    }

	void OnDestroy()
	{
		// The static event would otherwise keep a reference to this destroyed component.
		SpongeWorldLevelGameplayManager.ContinueClicked -= Continued;
    }

    void RestartFollow()
    {
        GetComponent<Follow>().enabled = true;
        this.enabled = false;
    }

    void Continued()
    {
    }
}
