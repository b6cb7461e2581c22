// The Map's store: power-ups and warriors for coins, coin packs and a video for coins, on tabs of
// sliding pages; each warrior bought runs a timer of three days.
using UnityEngine;
using Good = SW_Virtualgoods.Virtualgoods;

public static partial class Scenes
{
	static partial void AddStore(GameObject ui, MapTopBar topBar)
	{
		var panel = Obj("StorePanel", ui, false);
		Button("Store", ui).onClick.Add(new EventDelegate(() => panel.SetActive(true)));
		var close = Button("Close", panel);
		close.onClick.Add(new EventDelegate(() => panel.SetActive(false)));
		close.onClick.Add(new EventDelegate(topBar, "storeClosed"));

		// Each tab's pages (Sets0..) are Animators holding three buttons each.
		Animator[] Pages(GameObject popUp, int n)
		{
			var sets = new Animator[n];
			for (int i = 0; i < n; i++) sets[i] = Add<Animator>(Obj("Sets" + i, popUp));
			return sets;
		}
		UIButton[] Buttons(string name, int n, Animator[] sets, GameObject parent = null)
		{
			var buttons = new UIButton[n];
			for (int i = 0; i < n; i++) buttons[i] = Button(name + i, parent ?? sets[i / 3].gameObject);
			return buttons;
		}

		// Power-ups (Potion is not sold): each button's balance slot shows what is owned.
		var power = Obj("powerPopUp", panel);
		var powerSets = Pages(power, 5);
		var powerUps = Buttons("PowerUpsBtns", 13, powerSets);
		var empty = Art("EmptySlot");
		for (int i = 0; i < powerUps.Length; i++)
		{
			var good = (Good)(i < 10 ? 7 + i : 8 + i);
			var slot = Obj("Slot", powerUps[i].gameObject);
			Add<UISprite>(slot, "spriteName", good.ToString());
			Add<BoxCollider>(slot);
			var item = Add<SW_virtualgoodItem>(slot, "virtualgoods", good, "GoodBalance", Label("GoodBalance", slot));
			Add<SW_virtualGoodItemDisable>(slot, "goodItem", item, "Empty", empty);
		}
		var powerItems = Add<Store_powerUpItems>(power, "Sets", powerSets,
			"Rightarrowbtn", Buttons("Rightarrowbtn", 4, null, power), "Leftarrowbtn", Buttons("Leftarrowbtn", 4, null, power));

		var warrior = Obj("warriorPopUp", panel);
		var warriorSets = Pages(warrior, 3);
		var warriorBtns = Buttons("WarriorBtns", 7, warriorSets);
		var warriorItems = Add<Store_WarriorItems>(warrior, "Sets", warriorSets, "Set1Rightarrowbtn", Button("Set1Rightarrowbtn", warrior),
			"Set2Rightarrowbtn", Button("Set2Rightarrowbtn", warrior), "Set2Leftarrowbtn", Button("Set2Leftarrowbtn", warrior),
			"Set3Leftarrowbtn", Button("Set3Leftarrowbtn", warrior));

		var coins = Obj("coinsStore", panel);
		var coinSets = Pages(coins, 2);
		var coinBtns = Buttons("CoinsBuy", 6, coinSets);
		var coinItems = Add<Store_CoinItems>(coins, "Sets", coinSets,
			"Set1Rightarrowbtn", Button("Set1Rightarrowbtn", coins), "Set2Leftarrowbtn", Button("Set2Leftarrowbtn", coins));

		// One timed item per warrior, named after it: its buy button is the warrior's store button.
		var goods = Obj("virtualgood_Store", panel);
		var handlers = new SW_warriorItem_handler[7];
		for (int i = 0; i < handlers.Length; i++)
		{
			string name = ((Good)i).ToString();
			var item = Obj(name, goods);
			var timer = Obj("Timer", item, false);
			handlers[i] = Add<SW_warriorItem_handler>(item, "warrior", (Good)i, "buyButton", warriorBtns[i], "timer_left", 3 * 86400f,
				"Timer", timer, "Timertext", Label("Timertext", timer), "Timertext_Hours", Label("Timertext_Hours", timer),
				"timeleft_playerpref", name + "TimeLeft", "BuyButton_playerpref", name + "Bought", "lastSaveTime_playerpref", name + "SaveTime");
			Set(handlers[i], "ExtendBtn", Button("ExtendBtn", timer, handlers[i], "ExtendButton", false));
		}
		var store = Add<SW_Virtualgoods>(goods, "warriorHandler", handlers);

		var tab = Obj("tab", panel);
		var tabs = Add<TabContainer>(tab, "powerups", Button("powerups", tab), "warriors", Button("warriors", tab), "coins", Button("coins", tab),
			"powerupitems", powerItems, "warrioritems", warriorItems, "coinitems", coinItems, "powerupDisabled", Obj("powerupDisabled", tab),
			"warriorDisabled", Obj("warriorDisabled", tab), "coinsDisabled", Obj("coinsDisabled", tab));

		var confirm = Obj("ConformationBg", panel, false);
		var insufficient = Obj("InsuffientCoinsdailog", panel, false);
		var full = Obj("SlotsFull", panel, false);
		Add<SW_StoreManager>(panel, "WarriorBtns", warriorBtns, "PowerUpsBtns", powerUps, "CoinsBuy", coinBtns,
			"TotalCoinslable", Label("TotalCoinslable", panel), "TotalGoodsLable", Label("TotalGoodsLable", panel), "DebugString", Label("DebugString", panel),
			"ConformationBg", confirm, "ConfrmationYesBtn", Button("ConfrmationYesBtn", confirm), "ConfrmationNoBtn", Button("ConfrmationNoBtn", confirm),
			"InsuffientCoinsdailog", insufficient, "InsuffBack", Button("InsuffBack", insufficient), "GetMoreCoins", Button("GetMoreCoins", insufficient),
			"SlotsFull", full, "SlotText", Label("SlotText", full), "OkSlot", Button("OkSlot", full),
			"coinsStore", coinItems, "powerPopUp", powerItems, "warriorPopUp", warriorItems, "virtualgood_Store", store, "tab", tabs);
	}
}
