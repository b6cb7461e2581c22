using UnityEngine;

/// <summary>
/// Shows the level's end screens, success or fail, and tells the listeners which one came up.
/// </summary>
public class UIEndScreenController : MonoBehaviour
{
	public GameObject SuccessScreen;
	public GameObject FailScreen;

	public delegate void UIEndScreen_del();

	/// <summary>
	/// Static events raised when the success or the fail screen is shown.
	/// </summary>
	public static event UIEndScreen_del WinningScreenOn;
	public static event UIEndScreen_del FailureScreenOn;

	/// <summary>
	/// isAfterTrivia is true when the success screen follows the trivia; the screen is the same.
	/// </summary>
	public void ShowSuccessScreen(bool isAfterTrivia = false)
	{
		SuccessScreen.SetActive(true);
		if (WinningScreenOn != null)
		{
			WinningScreenOn();
		}
		SWUI_LevelUIManager.OnLevelCompleted();
	}

	/// <summary>
	/// Takes an object so that WaitAndDo can hand it its argument; isNoTimeLeft is a bool.
	/// </summary>
	public void ShowfailScreen(object isNoTimeLeft)
	{
		FailScreen.SetActive(true);
		if (FailureScreenOn != null)
		{
			FailureScreenOn();
		}

		if ((bool)isNoTimeLeft)
		{
			SWUI_LevelUIManager.OnTimeout();
		}
		else
		{
			SWUI_LevelUIManager.OnLevelLost();
		}
	}
}
