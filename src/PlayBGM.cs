 /*
  * Plays BGMusic on this object's AudioSource at the saved MusicVolume from Start. It stops the
  * music when the win screen, failure screen or trivia time starts, and restarts it on
  * ContinueClicked. The static event handlers are removed in OnDestroy.
  */
 using UnityEngine;

public class PlayBGM : MonoBehaviour
{
	public AudioClip BGMusic;

	void Start()
	{
		GetComponent<AudioSource>().clip = BGMusic;
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
		PlayMusic();
		UIEndScreenController.WinningScreenOn += stopMusic;
		UIEndScreenController.FailureScreenOn += stopMusic;
		SpongeWorldLevelGameplayManager.ContinueClicked += playMusic;
		TriviaTime.TriviaTimeStarted += stopMusic;
	}

	void OnDestroy(){
		UIEndScreenController.WinningScreenOn -= stopMusic;
		UIEndScreenController.FailureScreenOn -= stopMusic;
		SpongeWorldLevelGameplayManager.ContinueClicked -= playMusic;
		TriviaTime.TriviaTimeStarted -= stopMusic;
	}

	/// <summary>
	/// These private handlers are the delegates subscribed and removed on the events.
	/// ToggleBackgroundMusic calls the public PlayMusic and StopMusic directly.
	/// </summary>
	void playMusic() {
		PlayMusic();	
	}

	void stopMusic() {
		StopMusic ();
	}

	public void PlayMusic(){
		audio.Play ();
	}

	public void StopMusic(){
		audio.Stop ();
	}
}
