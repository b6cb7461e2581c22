 /*
  * Level HUD coordinator reached through a lazily found static instance. Its static helpers
  * forward game events to the modal controller, top bar and notification component that Awake
  * finds once. It also shows or hides the pause container from the gameplay manager's playing
  * state and hides the pause button at game over.
  */
 using UnityEngine;

public class SWUI_LevelUIManager : MonoBehaviour {

	private static SWUI_LevelUIManager instance;
	
	public GameObject PauseContainer;
	public UIButton PauseButton;
	private TopBarItemsController topitemscontroller;
	private ModalController modalcontroller;
	private UISWNotification uiswnotification;


	/// <summary>
	/// The first call searches the scene with FindObjectOfType and caches the result. When no
	/// manager exists it returns null, and the static helpers would then throw a null reference.
	/// </summary>
	public static SWUI_LevelUIManager getInstance()
	{
		if(instance == null) {
			instance = FindObjectOfType<SWUI_LevelUIManager>();
		}
		return instance;
	}

	void Awake () {
		// getInstance usually resolves to an existing manager already; this only fills instance
		// when that search found none.
		if (getInstance() == null) {
			instance = this;
		}
		uiswnotification = FindObjectOfType<UISWNotification>();
		topitemscontroller = FindObjectOfType<TopBarItemsController>();
		// A missing top bar is only logged, while a missing modal controller is logged as an
		// error. Both leave a null that later static calls dereference.
		if (topitemscontroller == null) {
			Debug.Log("topitemscontroller not found");
		}
		modalcontroller = FindObjectOfType<ModalController>();
		if (modalcontroller == null) {
		    Debug.LogError("modalcontroller not found");
		}
		// The pause container starts hidden, so PauseContainer must be assigned before Awake runs.
		HidePauseScreen();
	}

	public static void DismissTrivia() {
		getInstance().getModalController().DismissTriviaModal();
	}

	public static void UpdateCoinAmount(){
		getInstance().getTopItemsModal().UpdateCoinsAmount();
	}

	public static void SetGameOver(bool isWin, bool outOfTime) {
		getInstance().getModalController().setGameOverModalState(isWin, outOfTime) ;
		getInstance ().OnGameover();
	}

	public static void OnLayerDone(){
		// Only level 11 shows the OH NO notification; in other levels a finished layer shows
		// nothing.
		if (SpongeWorldLevelGameplayManager.LevelNumber == 11) {
			getInstance().uiswnotification.ShowOHNO();
		}
	}

	public static void OnTimeout(){
		getInstance().uiswnotification.ShowTimeout();
	}

	public static void OnLevelLost(){
		getInstance().uiswnotification.ShowLevelLoose();
	}

	public static void OnLevelCompleted(){
		getInstance().uiswnotification.ShowLevelcomplete();
	}

	public void UpdatePauseScreen() {
		if(!SpongeWorldLevelGameplayManager.getInstance().IsGamePlaying) {
			ShowPauseScreen();
		}
		else {
			HidePauseScreen();
		}
	}
	public ModalController getModalController() {
		return modalcontroller;
	}

	public TopBarItemsController getTopItemsModal() {
	    return topitemscontroller;
	}

	/// <summary>
	/// Runs the pause button's onClick delegates first, then re-enables every Sponge component
	/// found in the scene.
	/// </summary>
	public void PauseButtonClick()
	{
		EventDelegate.Execute(PauseButton.onClick);
		Sponge[] sponges = FindObjectsOfType<Sponge>();
		if (sponges != null)
		{
			foreach (Sponge sponge in sponges)
			{
				sponge.enabled = true;
			}
		}
	}

	public bool isPauseScreenOn() {
		// Unity's object-to-bool conversion makes this false when PauseContainer is unassigned or
		// destroyed, instead of throwing.
		return PauseContainer && PauseContainer.activeSelf;
	}

	void ShowPauseScreen() {
		PauseContainer.SetActive (true);
	}

	void HidePauseScreen() {
		PauseContainer.SetActive (false);
	}

	void OnGameover() {
		PauseButton.gameObject.SetActive (false);
	}
}
