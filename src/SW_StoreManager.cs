/*
 * Drives the in-game shop screen by wiring its buttons to coin-priced goods and to real-money coin
 * packs. A warrior or power-up button checks the owned slots and the coin balance, then either
 * shows a full-slot or low-coins dialog, or stores a good index in VirtualgoodIndex and opens the
 * confirmation dialog. Yes hands that index to SW_Virtualgoods.BuyGoods, which deducts the coins
 * and grants the good. Coin-pack buttons start a Soomla purchase, and the OnItemPurchased event
 * later adds the pack's currency to the saved coin balance. The billing service runs while this
 * component is enabled, and Update redraws the coin total every frame.
 */
using UnityEngine;
using Soomla.Store;
using AdToApp;

public class SW_StoreManager : MonoBehaviour {

	/// <summary>
	/// Must hold at least seven buttons, since Start wires indexes 0 to 6 to the seven warrior
	/// handlers in that order.
	/// </summary>
	[SerializeField]
	private UIButton[] WarriorBtns;

	/// <summary>
	/// Must hold at least thirteen buttons, since Start wires indexes 0 to 12 to the power-up
	/// handlers in order.
	/// </summary>
	[SerializeField]
	private UIButton[] PowerUpsBtns;

	/// <summary>
	/// Must hold at least six buttons, since Start wires indexes 0 to 5 to the coin handlers in
	/// order.
	/// </summary>
	[SerializeField]
	private UIButton[] CoinsBuy;
	
	[SerializeField]
	private UILabel TotalCoinslable;

	[SerializeField]
	private UILabel TotalGoodsLable;

	public UIButton ConfrmationYesBtn;

	public UIButton ConfrmationNoBtn;

	public UIButton InsuffBack;

	public UIButton GetMoreCoins;

	public GameObject InsuffientCoinsdailog;

	public GameObject ConformationBg;

	public GameObject SlotsFull;

	public UILabel SlotText;

	public UIButton OkSlot;

	public Store_CoinItems coinsStore;

	public Store_powerUpItems powerPopUp;

	public Store_WarriorItems warriorPopUp;

	public SW_Virtualgoods virtualgood_Store;

	public TabContainer tab;

	/// <summary>
	/// Good chosen by the last warrior or power-up click, read later by YesClicked; values run from
	/// 1 to 21, one more than the SW_Virtualgoods.Virtualgoods value, so 1 is SuperManCape and 8 is
	/// sheild.
	/// </summary>
	private int VirtualgoodIndex;

	[SerializeField]
	private UILabel DebugString;

	/// <summary>
	/// Coins granted by the first coin button; 200 unless changed in the inspector.
	/// </summary>
	[SerializeField] private int m_videorewarscoins = 200;

	/// <summary>
	/// Soomla is initialized only if no earlier instance did it, and the handlers are hooked here
	/// so they are in place before any purchase can complete.
	/// </summary>
	void Awake()
	{
		if(!SoomlaStore.Initialized)
		{
			SoomlaStore.Initialize(new SpongeWorldStoreAssets());
		}

		StoreEvents.OnSoomlaStoreInitialized += m_on_soomla_initialised;

		StoreEvents.OnItemPurchased += m_on_purchase_of_item;

		StoreEvents.OnUnexpectedStoreError += onUnexpectedErrorInStore;
	}

	/// <summary>
	/// Each handler depends on its button's position in the serialized arrays, so reordering
	/// buttons in the inspector changes which item a button buys.
	/// </summary>
	void Start()
	{
		//initite delagates;
		UIEventListener.Get(WarriorBtns[0].gameObject).onClick += WarriorOneClicked;
		UIEventListener.Get(WarriorBtns[1].gameObject).onClick += WarriorTwoClicked;
		UIEventListener.Get(WarriorBtns[2].gameObject).onClick += WarriorThreeClicked;
		UIEventListener.Get(WarriorBtns[3].gameObject).onClick += WarriorFourClicked;
		UIEventListener.Get(WarriorBtns[4].gameObject).onClick += WarriorFiveClicked;
		UIEventListener.Get(WarriorBtns[5].gameObject).onClick += WarriorSixClicked;
		UIEventListener.Get(WarriorBtns[6].gameObject).onClick += WarriorSevenClicked;

		UIEventListener.Get(PowerUpsBtns[0].gameObject).onClick += PowerUpOneClicked;
		UIEventListener.Get(PowerUpsBtns[1].gameObject).onClick += PowerUpTwoClicked;
		UIEventListener.Get(PowerUpsBtns[2].gameObject).onClick += PowerUpThreeClicked;
		UIEventListener.Get(PowerUpsBtns[3].gameObject).onClick += PowerUpFourClicked;
		UIEventListener.Get(PowerUpsBtns[4].gameObject).onClick += PowerUpFiveClicked;
		UIEventListener.Get(PowerUpsBtns[5].gameObject).onClick += PowerUpSixClicked;
		UIEventListener.Get(PowerUpsBtns[6].gameObject).onClick += PowerUpSevenClicked;
		UIEventListener.Get(PowerUpsBtns[7].gameObject).onClick += PowerUpEightClicked;
		UIEventListener.Get(PowerUpsBtns[8].gameObject).onClick += PowerUpNineClicked;
		UIEventListener.Get(PowerUpsBtns[9].gameObject).onClick += PowerUpTenClicked;
		UIEventListener.Get(PowerUpsBtns[10].gameObject).onClick += PowerUpElevenClicked;
		UIEventListener.Get(PowerUpsBtns[11].gameObject).onClick += PowerUpTwelveClicked;
		UIEventListener.Get(PowerUpsBtns[12].gameObject).onClick += PowerUpThirteenClicked;

		UIEventListener.Get(CoinsBuy[0].gameObject).onClick += Coins200Clicked;
		UIEventListener.Get(CoinsBuy[1].gameObject).onClick += Coins2000Clicked;
		UIEventListener.Get(CoinsBuy[2].gameObject).onClick += Coins4000Clicked;
		UIEventListener.Get(CoinsBuy[3].gameObject).onClick += Coins8000Clicked;
		UIEventListener.Get(CoinsBuy[4].gameObject).onClick += Coins16000Clicked;
		UIEventListener.Get(CoinsBuy[5].gameObject).onClick += Coins32000Clicked;

		UIEventListener.Get(ConfrmationYesBtn.gameObject).onClick += YesClicked;
		UIEventListener.Get(ConfrmationNoBtn.gameObject).onClick += NoClicked;
		UIEventListener.Get(InsuffBack.gameObject).onClick += InsuffBackClicked;
		UIEventListener.Get(GetMoreCoins.gameObject).onClick += MoreCoinsClicked;

		UIEventListener.Get(OkSlot.gameObject).onClick += hideSlotNotify;
		
		
	}

	/// <summary>
	/// The store events are static, so unhooking here keeps a destroyed component from still
	/// receiving purchase callbacks.
	/// </summary>
	void OnDestroy()
	{
		
		StoreEvents.OnSoomlaStoreInitialized -= m_on_soomla_initialised;
		
		StoreEvents.OnItemPurchased -= m_on_purchase_of_item;
		
		StoreEvents.OnUnexpectedStoreError -= onUnexpectedErrorInStore;
		
		SoomlaStore.StopIabServiceInBg();
		
	}

	/// <summary>
	/// The billing service runs only while the shop is enabled and is stopped again in OnDisable
	/// and OnDestroy.
	/// </summary>
	void OnEnable()
	{
		StartIAB();
	}
	
	void OnDisable()
	{
		StopIAB();
	}
	
	public static void StartIAB()
	{
		Debug.Log("Starting IAB");
		SoomlaStore.StartIabServiceInBg();
	}

	public static void StopIAB()
	{
		Debug.Log("Stopping IAB");
		SoomlaStore.StopIabServiceInBg();
	}

	private void m_on_soomla_initialised()
	{
		Debug.Log("Initialized");
	}

	/// <summary>
	/// Assumes every purchased item is a coin pack; for a pack whose CurrencyAmount is 2000, a
	/// saved balance of 500 becomes 2500.
	/// </summary>
	private void m_on_purchase_of_item(PurchasableVirtualItem pvi,string s)
	{
		Debug.Log("Purchase Successfull: " + pvi.ItemId);
		
		PlayerPrefsWrapper.AddToCoinsAmount(((VirtualCurrencyPack)pvi).CurrencyAmount);

	}

		
	/// <summary>
	/// Soomla error codes are only logged, so the player gets no dialog for them.
	/// </summary>
	private void onUnexpectedErrorInStore(int error)
	{

		Debug.Log(error);
	
	}

	/// <summary>
	/// Only allowed while no warrior has a positive balance, so just one warrior can be held at a
	/// time. The 1500 price must match what BuyGoods deducts for index 1, because the check and the
	/// deduction are separate.
	/// </summary>
	private void WarriorOneClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 1500)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 1;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Same flow as WarriorOneClicked; index 2 is HellBoy at 2500 coins.
	/// </summary>
	private void WarriorTwoClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 2500)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 2;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Index 3 is Avatar at 2600 coins.
	/// </summary>
	private void WarriorThreeClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 2600)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 3;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Index 4 is Rambo at 3000 coins.
	/// </summary>
	private void WarriorFourClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 3000)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 4;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Index 5 is Wizard at 3500 coins.
	/// </summary>
	private void WarriorFiveClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 3500)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 5;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Index 6 is Ninja at 2000 coins.
	/// </summary>
	private void WarriorSixClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 2000)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 6;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}

	/// <summary>
	/// Index 7 is Sparton at 3500 coins.
	/// </summary>
	private void WarriorSevenClicked(GameObject go)
	{
		if(GetAvailableWarrioCount() == 0)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 3500)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 7;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showWarriorSlotFull();
		}
	}
	
	/// <summary>
	/// A power-up can be bought while at most two kinds are held, so three kinds fill the slots;
	/// holding three kinds refuses even more of one already owned. Index 8 is sheild at 400 coins.
	/// </summary>
	private void PowerUpOneClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 400)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 8;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}

	}

	/// <summary>
	/// Index 9 is WiperAirStick at 420 coins.
	/// </summary>
	private void PowerUpTwoClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 420)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 9;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 10 is Clone at 750 coins.
	/// </summary>
	private void PowerUpThreeClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 750)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 10;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 11 is Discover at 300 coins.
	/// </summary>
	private void PowerUpFourClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 300)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 11;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 12 is ExtraTime at 260 coins.
	/// </summary>
	private void PowerUpFiveClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 260)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 12;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 13 is Giant at 320 coins.
	/// </summary>
	private void PowerUpSixClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 320)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 13;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 14 is Bubble at 650 coins.
	/// </summary>
	private void PowerUpSevenClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 650)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 14;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 15 is Snail at 450 coins.
	/// </summary>
	private void PowerUpEightClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 450)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 15;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 16 is Ghost at 900 coins.
	/// </summary>
	private void PowerUpNineClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 900)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 16;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 17 is Teleport at 450 coins.
	/// </summary>
	private void PowerUpTenClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 450)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 17;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 19 is Decoy at 580 coins.
	/// </summary>
	private void PowerUpElevenClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 580)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 19;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 20 is Freeze at 600 coins.
	/// </summary>
	private void PowerUpTwelveClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 600)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 20;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// Index 21 is WaxOffWaxOn at 500 coins.
	/// </summary>
	private void PowerUpThirteenClicked(GameObject go)
	{
		if(GetAvailablePowerUpCount() <= 2)
		{
			if(PlayerPrefsWrapper.GetCoinsAmount() >= 500)
			{
				showConfirmationMessage();
				VirtualgoodIndex = 21;
			}
			else
			{
				ShowInSufficientCoinsDialog();
			}
		}
		else
		{
			showPowerUpSlotFull();
		}
	}

	/// <summary>
	/// The reward coins are added in the same click, right after the interstitial call returns,
	/// with no callback from the ad.
	/// </summary>
	private void Coins200Clicked(GameObject go)
	{
		AdToAppBinding.showInterstitial("Rewarded");
		
		PlayerPrefsWrapper.AddToCoinsAmount(m_videorewarscoins);
	}

	/// <summary>
	/// Each remaining coin button passes a Soomla item id; the coins arrive later through
	/// m_on_purchase_of_item, not here.
	/// </summary>
	private void Coins2000Clicked(GameObject go)
	{
		BuyVirtualCurrencyPack("VC_2000_CURRENCY_PACK");
	}
	
	private void Coins4000Clicked(GameObject go)
	{

		BuyVirtualCurrencyPack("VC_4000_CURRENCY_PACK");
	}
	
	private void Coins8000Clicked(GameObject go)
	{

		BuyVirtualCurrencyPack("VC_8000_CURRENCY_PACK");
	}
	
	private void Coins16000Clicked(GameObject go)
	{

		BuyVirtualCurrencyPack("VC_16000_CURRENCY_PACK");
	}
	
	private void Coins32000Clicked(GameObject go)
	{

		BuyVirtualCurrencyPack("VC_32000_CURRENCY_PACK");
	}

	private void NoClicked(GameObject go)
	{
		hideConfirmationMessage();
	}

	/// <summary>
	/// Buys before hiding, using the index stored by the last item click.
	/// </summary>
	private void YesClicked(GameObject go)
	{
		BuyVirtualGood(VirtualgoodIndex);
		hideConfirmationMessage();
	}

	private void InsuffBackClicked(GameObject go)
	{

		HideInSuffciientCoinsDialog();
	}

	/// <summary>
	/// Closes the low-coins dialog and switches the tab container to the coins page so the player
	/// can buy a pack.
	/// </summary>
	private void MoreCoinsClicked(GameObject go)
	{
		HideInSuffciientCoinsDialog();
		tab.coinsActive(gameObject);
	}

	/// <summary>
	/// Passes the stored VirtualgoodIndex to BuyGoods; YesClicked supplies that same value as the
	/// argument.
	/// </summary>
	private void BuyVirtualGood(int i)
	{

		virtualgood_Store.BuyGoods(VirtualgoodIndex);

	}

	private void BuyVirtualCurrencyPack(string itemId)
	{
		Debug.Log("Buy: " + itemId);

		// Any exception from BuyItem is logged as a warning and swallowed, so a failed start
		// leaves the shop usable and grants nothing.
		try{
		StoreInventory.BuyItem(itemId);
		}catch (System.Exception e)
		{
		Debug.LogWarning("SOOMLA/UNITY " + e + ": " + e.Message);
		}
	}

	private void showConfirmationMessage()
	{
		ConformationBg.gameObject.SetActive(true);
	}

	private void hideConfirmationMessage()
	{
		ConformationBg.gameObject.SetActive(false);
	}

	private void ShowInSufficientCoinsDialog()
	{
		InsuffientCoinsdailog.SetActive(true);
	}

	private void HideInSuffciientCoinsDialog()
	{
		InsuffientCoinsdailog.SetActive(false);
	}

	/// <summary>
	/// Counts power-up kinds with a positive balance among enum values 7 to 20 (sheild to
	/// WaxOffWaxOn), so the result is between 0 and 14.
	/// </summary>
	private int GetAvailablePowerUpCount()
	{
		int count = 0;
		for(int i = 7;i < 21; i ++)
		{
			if(SW_Virtualgoods.getGoodsBalance(i)  > 0)
				count++;
		}

		return count;
	}

	/// <summary>
	/// Counts warriors with a positive balance among enum values 0 to 6 (SuperManCape to Sparton).
	/// </summary>
	private int GetAvailableWarrioCount()
	{
		int count = 0;

		for(int i = 0 ; i < 7;i ++)
		{
			if(SW_Virtualgoods.getGoodsBalance(i)  > 0)
				count++;
		}
		return count;

	}

	private void showPowerUpSlotFull()
	{
		SlotText.text = "Powerup slots are full";
		SlotsFull.SetActive(true);
	}

	private void showWarriorSlotFull()
	{
		SlotText.text = "Warrior slot is Full";
		SlotsFull.SetActive(true);
	}

	private void hideSlotNotify(GameObject go)
	{
		SlotsFull.SetActive(false);
	}
	
	/// <summary>
	/// Reads the saved coin amount every frame, so rewards and purchases show without an explicit
	/// refresh.
	/// </summary>
	void Update()
	{
		TotalCoinslable.text = PlayerPrefsWrapper.GetCoinsAmount().ToString();
	}


}
