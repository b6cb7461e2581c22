 using UnityEngine;

public class ToggleSFX : MonoBehaviour
{
	[SerializeField]
	private UIButton SFXon;
	[SerializeField]
	private UIButton SFXoff;

	[SerializeField]
	private PlaySound BtnSound;
	
	void Start ()	
	{
		// Set button OnClick events
		UIEventListener.Get(SFXon.gameObject).onClick += SFXOnClicked;
		UIEventListener.Get(SFXoff.gameObject).onClick += SFXOffClicked;
		// In case this was minimized then the player comes back so set it to previous state
		if (PlayerPrefs.GetInt("SFXState") == 1) {
		SFXon.gameObject.SetActive(false);
		SFXoff.gameObject.SetActive(true);
		} else {
		SFXon.gameObject.SetActive(true);
		SFXoff.gameObject.SetActive(false);
		}
	}

	void SFXOnClicked(GameObject go) {
		PlayerPrefs.SetInt("SFXState",1);
		// Plays the button sound only when turning effects on; turning them off is silent.
		BtnSound.OnClick();
		SFXon.gameObject.SetActive(false);
		SFXoff.gameObject.SetActive(true);
	}

	void SFXOffClicked(GameObject go) {
		// Saves 0 but plays nothing and changes no sound here.
		PlayerPrefs.SetInt("SFXState",0);
		SFXon.gameObject.SetActive(true);
		SFXoff.gameObject.SetActive(false);
	}
}
