/*
 * Replays audiosource every Intervel seconds after one initial interval, rereading SoundVolume
 * from PlayerPrefs before each play.
 */
using UnityEngine;

public class SoundInterval : MonoBehaviour
{
	[SerializeField] private float Intervel;
	[SerializeField] private AudioSource audiosource;

	void Start()
	{
		InvokeRepeating("playsound",Intervel,Intervel);
	}

	void Update()
	{

	}

	void playsound() {
		audiosource.volume = PlayerPrefs.GetFloat("SoundVolume");
		audiosource.Play();
	}
}
