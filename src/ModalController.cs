/*
 * Picks the end-of-level modal. On a win it starts trivia if the level's question is unanswered
 * and shows the success screen otherwise. On a loss it stops sounds, plays the lose effect and
 * passes ShowfailScreen with isNoTimeLeft to Extensions.WaitAndDo with 1.0f. Both outcomes then
 * show the banner ad. DismissTriviaModal hides trivia and calls ShowSuccessScreen(true).
 */
using UnityEngine;

public class ModalController : MonoBehaviour
{
	[SerializeField]
	private UIEndScreenController uiendscreencontroller;
	[SerializeField]
	private UIModalTriviaController uitriviacontroller;
	[SerializeField]
	private FacebookLoginButton m_facebookloginbutton;
	[SerializeField]
	private TriviaTime triviatime;
	
	void Start()
	{
		// The Facebook login button shows only for levels not yet marked completed.
		if(PlayerPrefsWrapper.IsLevelStateCompleted(SpongeWorldLevelGameplayManager.LevelNumber))
		{
			m_facebookloginbutton.gameObject.SetActive(false);
		}
		else{
			m_facebookloginbutton.gameObject.SetActive(true);
		}
	}
	
	public void setGameOverModalState(bool isWin = false, bool isNoTimeLeft = false)
	{
		if(isWin)
		{
			ShowWinScreenModal();
		}
		else
		{
			Extensions.WaitAndDo(this, 1.0f,  uiendscreencontroller.ShowfailScreen, isNoTimeLeft);
			SoundManager.Instance.StopSound(Enums.Sound.None);
			SoundManager.Instance.PlaySound(Enums.Sound.LooseLevelEffect, false);
		}
		
		AdBanner.Instance.ShowAd();
	}
	
	public void ShowWinScreenModal()
	{
		if(!PlayerPrefsWrapper.GetLevelQuestionState(SpongeWorldLevelGameplayManager.LevelNumber))
		{
			
			triviatime._start();
		}
		else
		{
			uiendscreencontroller.ShowSuccessScreen();
		}
	}
	
	public void DismissTriviaModal()
	{
		uitriviacontroller.HideTrivia();
		uiendscreencontroller.ShowSuccessScreen(true);
	}
	
	public UIEndScreenController getUIEndScreenController()
	{
		return uiendscreencontroller;
	}
}
