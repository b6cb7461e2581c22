 /*
  * Pairs a music-on and a music-off button so that only one is visible at a time. A click stores
  * BGMState in PlayerPrefs, starts or stops playbgm and swaps which button shows.
  */
 using UnityEngine;

public class ToggleBackgroundMusic : MonoBehaviour
{
	[SerializeField]
	private UIButton Musicon;
	[SerializeField]
	private UIButton Musicoff;
	[SerializeField]
	private PlayBGM playbgm;

	void Start ()	
	{
		UIEventListener.Get(Musicon.gameObject).onClick += MusicOnClicked;
		UIEventListener.Get(Musicoff.gameObject).onClick += MusicOffClicked;
		// State 1 means music is on, so the off button shows. A missing key reads as 0, which
		// shows the on button.
		if (PlayerPrefs.GetInt("BGMState") == 1) {
		Musicon.gameObject.SetActive(false);
		Musicoff.gameObject.SetActive(true);
		} else {
		Musicon.gameObject.SetActive(true);
		Musicoff.gameObject.SetActive(false);
		}
	}

	public void MusicOnClicked(GameObject go) {
		PlayerPrefs.SetInt("BGMState",1);
		playbgm.PlayMusic();
		Musicon.gameObject.SetActive(false);
		Musicoff.gameObject.SetActive(true);
	}

	public void MusicOffClicked(GameObject go) {
		PlayerPrefs.SetInt("BGMState",0);
		playbgm.StopMusic();
		Musicon.gameObject.SetActive(true);
		Musicoff.gameObject.SetActive(false);
	}
}
