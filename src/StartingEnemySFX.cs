 /*
  * Plays audioSource once at Start, at the SoundVolume saved in PlayerPrefs.
  */
 using UnityEngine;

public class StartingEnemySFX : MonoBehaviour
{
    [SerializeField] private AudioSource audioSource;

	// Use this for initialization
	void Start()
	{
		audioSource.volume = PlayerPrefs.GetFloat("SoundVolume");
		audioSource.Play();
	}
}
