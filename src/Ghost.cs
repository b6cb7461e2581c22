/*
 * Enemy that records its start position and returns there when the player continues. It enables
 * its StopFollow component once the sponge it found is disabled while the game is still playing.
 */
using UnityEngine;

public class Ghost : Enemy

{
    [SerializeField]
    StopFollow stopfollow;
    Sponge sponge;
    Vector3 startingPosition;

    void Start()

    {

        sponge = FindObjectOfType<Sponge>();

        startingPosition = transform.position;

    }
    protected override void OnContinue()
    {
        base.OnContinue();

        transform.position = new Vector3(startingPosition.x, startingPosition.y, startingPosition.z);
    }
    void Update()

    {

        if (!sponge.SpongeEnabled && SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying)

        {

            stopfollow.enabled = true;

        }

    }
}
