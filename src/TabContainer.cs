/*
 * Switches the store among its power-up, warrior and coin tabs. Each tab handler sends the other
 * two item panels out and plays the chosen panel's first set in. It also hides the chosen tab's
 * button, shows the other two buttons, and shows only the chosen tab's disabled-look object.
 * Enabling the container always returns it to the power-up tab.
 */
using UnityEngine;

public class TabContainer : MonoBehaviour {
	public UIButton powerups;
	public UIButton warriors;
	public UIButton coins;

	public Store_powerUpItems powerupitems;
	public Store_WarriorItems warrioritems;
	public Store_CoinItems coinitems;

	[SerializeField]
	GameObject powerupDisabled;
	[SerializeField]
	GameObject warriorDisabled;
	[SerializeField]
	GameObject coinsDisabled;
	[SerializeField]
	GameObject warriorText;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (powerups.gameObject).onClick += powerupsActive;
		UIEventListener.Get (warriors.gameObject).onClick += warriorsActive;
		UIEventListener.Get (coins.gameObject).onClick += coinsActive;
	}
	void OnEnable(){
		// These three calls repeat what powerupsActive does through reset, so the power-up
		// animations are requested twice.
		warrioritems.PlayBackAnim ();
		coinitems.PlayBackAnim ();
		powerupitems.PlayInAnim ();
		reset ();
	}
	void reset(){
		powerupsActive (this.gameObject);
	}
	public void powerupsActive(GameObject go){
		warrioritems.PlayBackAnim ();
		coinitems.PlayBackAnim ();
		powerupitems.PlayInAnim ();
		powerups.gameObject.SetActive (false);
		warriors.gameObject.SetActive (true);
		coins.gameObject.SetActive (true);
		powerupDisabled.SetActive (true);
		warriorDisabled.SetActive (false);
		coinsDisabled.SetActive (false);
		m_show_warrioractivelabel (false);
	}
	public void warriorsActive(GameObject go){
        // Opening the warrior tab zeroes the stored StoreNotificationCount in PlayerPrefs.
        PlayerPrefs.SetInt("StoreNotificationCount", 0);
        
		powerupitems.PlayBackAnim ();
		coinitems.PlayBackAnim ();
		warrioritems.PlayInAnim ();
		powerups.gameObject.SetActive (true);
		warriors.gameObject.SetActive (false);
		coins.gameObject.SetActive (true);
		warriorDisabled.SetActive (true);
		powerupDisabled.SetActive (false);
		coinsDisabled.SetActive (false);
		m_show_warrioractivelabel (true);
	}
	public void coinsActive(GameObject go){
		powerupitems.PlayBackAnim ();
		warrioritems.PlayBackAnim ();
		coinitems.PlayInAnim ();
		powerups.gameObject.SetActive (true);
		warriors.gameObject.SetActive (true);
		coins.gameObject.SetActive (false);
		coinsDisabled.SetActive (true);
		warriorDisabled.SetActive (false);
		powerupDisabled.SetActive (false);
		m_show_warrioractivelabel (false);
   
     
	}

	void m_show_warrioractivelabel(bool value)
	{
		// warriorText is optional; without it the label step is skipped.
		if(warriorText == null)
		{
			return;
		}
		warriorText.SetActive (value);
	}

}
