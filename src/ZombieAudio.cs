/*
 * Enables the AudioSource on its object once time seconds have passed, four by default.
 */
using UnityEngine;

public class ZombieAudio : MonoBehaviour 
{
    [SerializeField]
    private float time = 4;


	void Update () 
    {
        time -= Time.deltaTime;
        if (time < 0)
            gameObject.GetComponent<AudioSource>().enabled = true;
	}
}
