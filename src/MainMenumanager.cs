 /*
  * Main menu logic: it holds a static last-played-level number and swaps between the start and
  * options buttons and the options screen, playing the ContinueButton sound on each switch.
  */
 using UnityEngine;

public class MainMenumanager : MonoBehaviour
{
	[SerializeField] private GameObject Startbtn;
	[SerializeField] private GameObject Optionsbtn;
	[SerializeField] private GameObject OptionsScreen;
	/// <summary>
	/// A static field lasts for the whole process and survives scene loads, but it is not saved
	/// between runs and starts at 0.
	/// </summary>
	public static int LastPlayedLevel;

	// Use this for initialization
	void Start()
	{

	}

	public static int GetLastPlayedLevel() {
		return LastPlayedLevel;
		}

	public static void SetLastPlayedLevel(int i) {
		LastPlayedLevel = i;
	}

	public void optionsClicked() {
		SoundManager.Instance.PlaySound(Enums.Sound.ContinueButton,false);
		Startbtn.SetActive(false);
		Optionsbtn.SetActive(false);
		OptionsScreen.SetActive(true);
	}

	public void optionsBackClicked() {
		SoundManager.Instance.PlaySound(Enums.Sound.ContinueButton,false);
		Startbtn.SetActive(true);
		Optionsbtn.SetActive(true);
		OptionsScreen.SetActive(false);
	}
}
