using UnityEngine;

public class OpeningLogo : MonoBehaviour {
	[SerializeField] private UILabel label;
	/// <summary>
	/// On first run this writes the default volumes of 0.75 before any screen reads them.
	/// </summary>
	public void ShowPresents() {
		// This is the first time the user has played
		if (PlayerPrefs.GetInt("FirstTime") == 0) {
			// Set it to 1 so we don't enter again
			PlayerPrefs.SetInt("FirstTime", 1);
			// Setting defaults for volume
			PlayerPrefs.SetFloat("MusicVolume", 0.75f);
			PlayerPrefs.SetFloat("SoundVolume", 0.75f);
		}
		label.gameObject.SetActive(true);
		// The label stays up for 2 seconds, then the Splash scene loads.
		this.WaitAndDo(2f, StartGame, false);
	}

	void StartGame() {
	   Application.LoadLevel("Splash");
	}
}
