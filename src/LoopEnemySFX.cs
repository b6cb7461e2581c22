/*
 * Replays audioSource every intervalTime seconds, starting after one interval. InvokeRepeating
 * finds playSound by its name string, so renaming that method stops the sound.
 */
using UnityEngine;

public class LoopEnemySFX : MonoBehaviour
{
	[SerializeField] private AudioSource audioSource;
	[SerializeField] private float intervalTime;

	void Start() {
		InvokeRepeating("playSound",intervalTime,intervalTime);
	}

	private void playSound() {
        
        audio.volume = PlayerPrefs.GetFloat("SoundVolume");
		audioSource.Play();
	}
}
