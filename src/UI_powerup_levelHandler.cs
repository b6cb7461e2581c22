/*
 * Lays out the level HUD so that only power-ups the player owns are visible, packed into
 * consecutive slots. Awake hides every button first. Start then walks the goods in a fixed order
 * and moves each owned one onto the next free slot marker.
 */
using UnityEngine;

public class UI_powerup_levelHandler : MonoBehaviour {

	private Gamedata gamedata;
	public UI_PowerupManager uiPowerupManager;
	public Transform[] PowerUpButtons_pos;

	/// <summary>
	/// This is the next free slot in PowerUpButtons_pos; it starts at 0 and advances once per owned
	/// good.
	/// </summary>
	private int index;
	/// <summary>
	/// Awake runs before Start, so every button is hidden before any of them is shown.
	/// </summary>
	void Awake()
	{
		uiPowerupManager.shieldbutton.gameObject.SetActive(false);
		uiPowerupManager.wiperairstrike.gameObject.SetActive(false);
		uiPowerupManager.clonebutton.gameObject.SetActive(false);
		uiPowerupManager.clonebutton.gameObject.SetActive(false);
		uiPowerupManager.discoverbutton.gameObject.SetActive(false);
		uiPowerupManager.addtimebutton.gameObject.SetActive(false);
		uiPowerupManager.giantbutton.gameObject.SetActive(false);
		uiPowerupManager.ghostbutton.gameObject.SetActive(false);
		uiPowerupManager.bubblebutton.gameObject.SetActive(false);
		uiPowerupManager.snailbutton.gameObject.SetActive(false);
		uiPowerupManager.teleportbutton.gameObject.SetActive(false);
		uiPowerupManager.potionbutton.gameObject.SetActive(false);
		uiPowerupManager.decoybutton.gameObject.SetActive(false);
		uiPowerupManager.freezebutton.gameObject.SetActive(false);
		uiPowerupManager.waxoffwaxonbutton.gameObject.SetActive(false);

	}
	/// <summary>
	/// The order of these calls sets the slot order. If only Clone and Giant are owned, Clone takes
	/// slot 0 and Giant slot 1.
	/// </summary>
	void Start () {

		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.sheild, uiPowerupManager.shieldbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.WiperAirStick, uiPowerupManager.wiperairstrike);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Clone, uiPowerupManager.clonebutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Discover, uiPowerupManager.discoverbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.ExtraTime, uiPowerupManager.addtimebutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Giant, uiPowerupManager.giantbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Ghost, uiPowerupManager.ghostbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Bubble, uiPowerupManager.bubblebutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Snail, uiPowerupManager.snailbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Teleport, uiPowerupManager.teleportbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Potion, uiPowerupManager.potionbutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Decoy, uiPowerupManager.decoybutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.Freeze, uiPowerupManager.freezebutton);
		addPowerUpsToHud(SW_Virtualgoods.Virtualgoods.WaxOffWaxOn, uiPowerupManager.waxoffwaxonbutton);

	}

	/// <summary>
	/// PowerUpButtons_pos needs at least one entry per owned good, up to fourteen; otherwise
	/// indexing past its end throws.
	/// </summary>
	void addPowerUpsToHud(SW_Virtualgoods.Virtualgoods good, UIButton powerup)
	{
		if(SW_Virtualgoods.getGoodsBalance(good) > 0)
		{
			powerup.transform.position = PowerUpButtons_pos[index].position;
			// The slot's own marker object is hidden once a button covers it.
			PowerUpButtons_pos[index].gameObject.SetActive(false);
			powerup.gameObject.SetActive(true);
			index++;
		}

	
	}


}
