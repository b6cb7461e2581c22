/*
 * Connects the fourteen power-up buttons to the purchased-goods balance and to the power-up
 * effects. Each click handler spends one unit of its good, starts the matching effect through
 * PowerupManager, and writes the power's name into Poweruptext. The click listeners are attached
 * at Start. They are detached when gameplay is over and attached again when the player continues,
 * so the buttons respond only while a round is live. OnDestroy unsubscribes from the static and
 * manager events, because those events outlive this component.
 */
using UnityEngine;

public class UI_PowerupManager : MonoBehaviour {
	/// <summary>
	/// These fields are assigned in the Inspector; every one must be set, or the listener setup
	/// throws.
	/// </summary>
	public UIButton
		shieldbutton,
		wiperairstrike,
		clonebutton,
		discoverbutton,
		addtimebutton,
		giantbutton,
		bubblebutton,
		snailbutton,
		ghostbutton,
		teleportbutton,
		potionbutton,
		decoybutton,
		freezebutton,
		waxoffwaxonbutton;

	/// <summary>
	/// This label shows the name of the most recently activated power.
	/// </summary>
	public UILabel Poweruptext;

	void Start ()
	{
		// SpecialPowerEnded is static and outlives this component, which is why OnDestroy removes
		// this handler.
		SpongeSpecialPowers.SpecialPowerEnded += HideActiveText;
		AddButtonEventListeners ();

		SpongeWorldLevelGameplayManager.getInstance ().GameplayOver += HideActiveText;

		// Remove button event listeners each time gameplay is over
		SpongeWorldLevelGameplayManager.getInstance ().GameplayOver += RemoveButtonEventListeners;
		// ContinueClicked is static, so it restores the listeners that GameplayOver removed when
		// the player continues after gameplay ends.
		SpongeWorldLevelGameplayManager.ContinueClicked	+= AddButtonEventListeners;
	}

	/// <summary>
	/// UIEventListener.Get returns the listener attached to that button object. Each handler takes
	/// the clicked GameObject, to fit the onClick delegate, and ignores it.
	/// </summary>
	void AddButtonEventListeners()
	{
		UIEventListener.Get (shieldbutton.gameObject).onClick += shieldbtnclicked;
		UIEventListener.Get (wiperairstrike.gameObject).onClick += wiperairstrikebtnclicked;
		UIEventListener.Get (clonebutton.gameObject).onClick += clonebtnclicked;
		UIEventListener.Get (discoverbutton.gameObject).onClick += discoverbtnclicked;
		UIEventListener.Get (addtimebutton.gameObject).onClick += addtimebtnclicked;
		UIEventListener.Get (giantbutton.gameObject).onClick += giantbtnclicked;
		UIEventListener.Get (bubblebutton.gameObject).onClick += bubblebtnclicked;
		UIEventListener.Get (snailbutton.gameObject).onClick += snailbtnclicked;
		UIEventListener.Get (ghostbutton.gameObject).onClick += ghostbtnclicked;
		UIEventListener.Get (teleportbutton.gameObject).onClick += teleportbtnclicked;
		UIEventListener.Get (potionbutton.gameObject).onClick += potionbtnclicked;
		UIEventListener.Get (decoybutton.gameObject).onClick += decoybtnclicked;
		UIEventListener.Get (freezebutton.gameObject).onClick += freezebtnclicked;
		UIEventListener.Get (waxoffwaxonbutton.gameObject).onClick += waxoffwaxonbtnclicked;
	}

	/// <summary>
	/// This mirrors AddButtonEventListeners one for one; a button left out here would keep
	/// responding after gameplay is over.
	/// </summary>
	void RemoveButtonEventListeners()
	{
		UIEventListener.Get (shieldbutton.gameObject).onClick -= shieldbtnclicked;
		UIEventListener.Get (wiperairstrike.gameObject).onClick -= wiperairstrikebtnclicked;
		UIEventListener.Get (clonebutton.gameObject).onClick -= clonebtnclicked;
		UIEventListener.Get (discoverbutton.gameObject).onClick -= discoverbtnclicked;
		UIEventListener.Get (addtimebutton.gameObject).onClick -= addtimebtnclicked;
		UIEventListener.Get (giantbutton.gameObject).onClick -= giantbtnclicked;
		UIEventListener.Get (bubblebutton.gameObject).onClick -= bubblebtnclicked;
		UIEventListener.Get (snailbutton.gameObject).onClick -= snailbtnclicked;
		UIEventListener.Get (ghostbutton.gameObject).onClick -= ghostbtnclicked;
		UIEventListener.Get (teleportbutton.gameObject).onClick -= teleportbtnclicked;
		UIEventListener.Get (potionbutton.gameObject).onClick -= potionbtnclicked;
		UIEventListener.Get (decoybutton.gameObject).onClick -= decoybtnclicked;
		UIEventListener.Get (freezebutton.gameObject).onClick -= freezebtnclicked;
		UIEventListener.Get (waxoffwaxonbutton.gameObject).onClick -= waxoffwaxonbtnclicked;
	}

	/// <summary>
	/// This runs when the component is destroyed, so no handler on it can be called by a static
	/// event afterwards.
	/// </summary>
	void OnDestroy () {
        SpongeSpecialPowers.SpecialPowerEnded -= HideActiveText;

		// Remove Gameplay Events to reset; on teardown the manager may already be gone
		if (SpongeWorldLevelGameplayManager.getInstance () != null)
		{
			SpongeWorldLevelGameplayManager.getInstance ().GameplayOver -= HideActiveText;
			SpongeWorldLevelGameplayManager.getInstance ().GameplayOver -= RemoveButtonEventListeners;
		}
		SpongeWorldLevelGameplayManager.ContinueClicked	-= AddButtonEventListeners;
	}

	/// <summary>
	/// Clicks with a zero balance do nothing. Otherwise the handler spends one sheild, starts the
	/// shield, and shows its name.
	/// </summary>
	public void shieldbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.sheild) >= 1)
		{
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.sheild);
			PowerupManager.shieldactivate();
			showActiveText("Shield");
		}
	}

	/// <summary>
	/// Spends one WiperAirStick and starts the airstrike; it does nothing when none are left.
	/// </summary>
	public void wiperairstrikebtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.WiperAirStick) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.WiperAirStick);
			PowerupManager.wiperairstrikeactive();
			showActiveText("Wipe Ait Stick");
		}
	}

	/// <summary>
	/// Spends one Clone and starts the clone power; it does nothing at zero balance.
	/// </summary>
	public void clonebtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Clone) >= 1)
		{
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Clone);
			PowerupManager.cloneactive();
			showActiveText("Clone");
		}
	}

	/// <summary>
	/// Spends one Discover and starts that power; it does nothing at zero balance.
	/// </summary>
	public void discoverbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Discover) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Discover);
			PowerupManager.discoveractive();
			showActiveText("Discover");
		}
	}

	/// <summary>
	/// Spends one ExtraTime and adds time through PowerupManager; it does nothing at zero balance.
	/// </summary>
	public void addtimebtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.ExtraTime) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.ExtraTime);
			PowerupManager.addtimeactive();
			showActiveText("Extra Time");
		}
	}

	/// <summary>
	/// Spends one Giant and starts the giant power; it does nothing at zero balance.
	/// </summary>
	public void giantbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Giant) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Giant);
			PowerupManager.giantactivate();
			showActiveText("Gaint");
		}
	}

	/// <summary>
	/// Spends one Bubble and starts the bubble power; it does nothing at zero balance.
	/// </summary>
	public void bubblebtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Bubble) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Bubble);
			PowerupManager.bubbleactivate();
			showActiveText("Bubble");
		}
	}

	/// <summary>
	/// Spends one Snail and starts the snail power; it does nothing at zero balance.
	/// </summary>
	public void snailbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Snail) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Snail);
			PowerupManager.snailactive();
			showActiveText("Snail");
		}
	}

	/// <summary>
	/// Spends one Ghost and starts the ghost power; it does nothing at zero balance.
	/// </summary>
	public void ghostbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Ghost) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Ghost);
			PowerupManager.ghostactivate();
			showActiveText("Ghost");
		}
	}

	/// <summary>
	/// Spends one Teleport and starts the teleport power; it does nothing at zero balance.
	/// </summary>
	public void teleportbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Teleport) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Teleport);
			PowerupManager.teleportactive();
			showActiveText("Teleport");
		}
	}

	/// <summary>
	/// Spends one Potion and starts the potion power; it does nothing at zero balance.
	/// </summary>
	public void potionbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Potion) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Potion);
			PowerupManager.potionactive();
			showActiveText("Potion");
		}
	}

	/// <summary>
	/// Spends one Decoy and starts the decoy power; it does nothing at zero balance.
	/// </summary>
	public void decoybtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Decoy) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Decoy);
			PowerupManager.decoyactive();
			showActiveText("Decoy");
		}
	}

	/// <summary>
	/// Spends one Freeze and starts the freeze power; it does nothing at zero balance.
	/// </summary>
	public void freezebtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.Freeze) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.Freeze);
			PowerupManager.freezeactive();
			showActiveText("Freeze");
		}
	}

	/// <summary>
	/// Spends one WaxOffWaxOn and starts that power; it does nothing at zero balance.
	/// </summary>
	public void waxoffwaxonbtnclicked(GameObject go)
	{
		if(SW_Virtualgoods.getGoodsBalance(SW_Virtualgoods.Virtualgoods.WaxOffWaxOn) >= 1)
		{	
			SW_Virtualgoods.RemoveVirtualgood(SW_Virtualgoods.Virtualgoods.WaxOffWaxOn);
			PowerupManager.waxoffwaxonactive();
			showActiveText("Wax On Wax Off");
		}
	}

	/// <summary>
	/// Every handler calls this only after the good has been spent, so the label names the power
	/// most recently used.
	/// </summary>
	void showActiveText(string powerups)
	{
		Poweruptext.text = powerups;
	}

	void HideActiveText()
	{

	}

}
