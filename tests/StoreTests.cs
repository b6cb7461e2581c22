/*
 * Drives the store panel on the Map scene and checks its tabs, page animations, coin purchases,
 * warrior timers and slot limits against PlayerPrefs and the widgets. Each test seeds prefs as
 * tab-separated name, type and value lines passed to Start, then clicks and waits through Run and
 * reads widgets with Of and Shown. Bought builds the four lines that make a warrior look bought
 * with a running timer. Pages collects the animator states of a popup's pages so one assertion can
 * check a whole slide.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>Prefs lines for a warrior bought with that many seconds left, saved that many seconds ago.</summary>
	static string[] Bought(string warrior, float left, double ago) => new[] { warrior + "\tint\t3", warrior + "Bought\tint\t1",
		warrior + "TimeLeft\tfloat\t" + left, warrior + "SaveTime\tstring\t" + ((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds - ago) };

	/// <summary>
	/// States come back in page order, Sets0 first, so an expected array lines up index by index
	/// with the pages.
	/// </summary>
	static string[] Pages(string popUp, int n) => Enumerable.Range(0, n).Select(i => Of<Animator>(popUp + "/Sets" + i).state).ToArray();

	[Fact]
	public void TabsOpenOnPowerUpsShowTheirDisabledArtAndArrowsSlideThePages()
	{
		// The count is seeded at 2 so the warriors tab can be seen clearing it to 0.
		Start("Map", "StoreNotificationCount\tint\t2");
		Run("click Store");
		Assert.True(!Shown("tab/powerups") && Shown("powerupDisabled") && Shown("tab/warriors") && !Shown("warriorDisabled"));
		Assert.Equal("StoreItemIn", Of<Animator>("powerPopUp/Sets0").state);
		Run("click warriors");
		Assert.Equal(0, PlayerPrefs.GetInt("StoreNotificationCount"));
		Assert.True(!Shown("tab/warriors") && Shown("warriorDisabled") && Shown("tab/powerups") && !Shown("powerupDisabled"));
		Assert.Equal("StoreItemOutReverse", Of<Animator>("powerPopUp/Sets0").state);
		// Two right arrows slide from the first page to the third: the first two pages end in
		// StoreItemOut and the third in StoreItemIn.
		Run("click warriorPopUp/Set1Rightarrowbtn", "click Set2Rightarrowbtn");
		Assert.Equal(new[] { "StoreItemOut", "StoreItemOut", "StoreItemIn" }, Pages("warriorPopUp", 3));
		// Going back from the third page plays the reverse animations, bringing the second page in
		// and sending the third out.
		Run("click Set3Leftarrowbtn");
		Assert.Equal(new[] { "StoreItemOut", "StoreItemInReverse", "StoreItemOutReverse" }, Pages("warriorPopUp", 3));
		// Reopening after Close lands on power-ups again, not on the warriors tab left open
		// before.
		Run("click Close", "click Store");
		Assert.True(!Shown("tab/powerups") && Shown("tab/warriors"));
	}

	[Fact]
	public void CoinsBuyPowerUpsAndWarriorsThroughTheConfirmationOrOpenTheInsufficientDialog()
	{
		Start("Map", "sponge.CoinsAmount\tint\t2000");
		Run("click Store", "click PowerUpsBtns0");
		Assert.True(Shown("ConformationBg"));
		Run("click ConfrmationNoBtn");
		Assert.False(Shown("ConformationBg"));
		Assert.Equal("2000", Of<UILabel>("TotalCoinslable").text);
		Assert.Equal("EmptySlot", Of<UISprite>("PowerUpsBtns0/Slot").spriteName);
		Assert.False(Shown("PowerUpsBtns0/Slot/GoodBalance") || Of<BoxCollider>("PowerUpsBtns0/Slot").enabled);

		// From 2000 coins the first power-up leaves 1600, so it costs 400, and it sets the sheild
		// pref to 1 (the key's own spelling).
		Run("click PowerUpsBtns0", "click ConfrmationYesBtn");
		Assert.Equal((1600, 1), (PlayerPrefsWrapper.GetCoinsAmount(), PlayerPrefs.GetInt("sheild")));
		Assert.Equal("1", Of<UILabel>("PowerUpsBtns0/Slot/GoodBalance").text);
		Assert.True(Of<BoxCollider>("PowerUpsBtns0/Slot").enabled && !Shown("ConformationBg"));
		// The warrior takes the remaining 1600 down to 100, a price of 1500, and stores 3 under
		// its name. The timer still reads 2 Days after a one-second wait.
		Run("click WarriorBtns0", "click ConfrmationYesBtn", "wait 1");
		Assert.Equal((100, 3), (PlayerPrefsWrapper.GetCoinsAmount(), PlayerPrefs.GetInt("SuperManCape")));
		Assert.Equal("100", Of<UILabel>("TotalCoinslable").text);
		Assert.True(!Shown("WarriorBtns0") && Shown("SuperManCape/Timer"));
		Assert.Equal("2 Days", Of<UILabel>("SuperManCape/Timer/Timertext_Hours").text);

		// At 100 coins the second power-up can't be afforded, so the insufficient dialog opens in
		// place of the confirmation.
		Run("click PowerUpsBtns1");
		Assert.True(Shown("InsuffientCoinsdailog") && !Shown("ConformationBg"));
		// GetMoreCoins closes that dialog and switches to the coins tab.
		Run("click InsuffBack", "click PowerUpsBtns1", "click GetMoreCoins");
		Assert.True(!Shown("InsuffientCoinsdailog") && Shown("coinsDisabled") && !Shown("tab/coins"));
		Assert.Equal("StoreItemIn", Of<Animator>("coinsStore/Sets0").state);
		Run("click Close");
		Assert.False(Shown("StorePanel"));
		Assert.Equal("shieldImage", Of<Image>("powerupsSlotImages0").sprite.name);

		Start("Map", PlayerPrefs.Lines.ToArray()); // the app killed, with no OnDestroy: the warrior stays bought
		Run("click Store");
		Assert.True(!Shown("WarriorBtns0") && Shown("SuperManCape/Timer"));
	}

	[Fact]
	public void TheVideoGivesTwoHundredCoinsAndPacksAddCoinsOnlyWhenPaid()
	{
		Start("Map");
		// The video's reward is 200 coins, given after the rewarded interstitial is logged.
		Run("click Store", "click coins", "click CoinsBuy0");
		Assert.Contains("AdToApp: showInterstitial Rewarded", Engine.Log);
		Assert.Equal(200, PlayerPrefsWrapper.GetCoinsAmount());
		// While purchases are not marked paid, a coin pack adds nothing.
		Run("click CoinsBuy1");
		Assert.Equal(200, PlayerPrefsWrapper.GetCoinsAmount());
		// Once purchases count as paid, the sixth pack on the second page adds 32000: 200 becomes
		// 32200.
		Soomla.Store.SoomlaStore.MarkPurchasesPaidForTests(true);
		Run("click coinsStore/Set1Rightarrowbtn", "click CoinsBuy5");
		Assert.Equal(32200, PlayerPrefsWrapper.GetCoinsAmount());
	}

	[Fact]
	public void TimersCountDownTakeOffTheTimeAwayAndSurviveLeaving()
	{
		// 100000 seconds left, saved an hour ago, and then a 3-second wait give 100000 - 3600 - 3
		// = 96397. That is 1 day plus 9997 s, which reads as 2 Hrs 46 Mins.
		Start("Map", Bought("SuperManCape", 100000, 3600));
		Run("click Store", "wait 3");
		double left = Of<SW_warriorItem_handler>("SuperManCape").getTimeLeft();
		Assert.InRange(left, 96393, 96397);
		Assert.Equal(("1 Days", "2 Hrs 46 Mins"), (Of<UILabel>("Timertext_Hours").text, Of<UILabel>("Timertext").text));
		Assert.True(!Shown("WarriorBtns0") && !Shown("ExtendBtn"));

		// After a restart the countdown resumes from the saved values and loses at most the few
		// seconds that passed.
		Restart("Map");
		Run("click Store");
		Assert.InRange(Of<SW_warriorItem_handler>("SuperManCape").getTimeLeft(), left - 3, left);
	}

	[Fact]
	public void ExtendShowsAtADayLeftAndTheBuyButtonReturnsWhenTimeRunsOutOrAfterFourDaysAway()
	{
		// SuperManCape (5 s) and HellBoy (3 s) run out within the test. Avatar was saved four days
		// and a minute ago, so it counts as expired even with 200000 s left.
		Start("Map", Bought("SuperManCape", 5, 0).Concat(Bought("HellBoy", 3, 0)).Concat(Bought("Avatar", 200000, 4 * 86400 + 60)).ToArray());
		Run("click Store");
		Assert.True(Shown("SuperManCape/Timer/ExtendBtn") && !Shown("WarriorBtns0"));
		Assert.True(Shown("WarriorBtns2") && !Shown("Avatar/Timer"));
		Assert.Equal(0, PlayerPrefs.GetInt("Avatar"));
		// Extend raises the time left to about three days, and the button hides once that is more
		// than a day.
		Run("click SuperManCape/Timer/ExtendBtn", "wait 4");
		Assert.False(Shown("SuperManCape/Timer/ExtendBtn"));
		Assert.InRange(Of<SW_warriorItem_handler>("SuperManCape").getTimeLeft(), 3 * 86400 - 3, 3 * 86400 + 3);
		Assert.True(Shown("WarriorBtns1") && !Shown("HellBoy/Timer") && !Shown("ExtendBtn")); // no Extend beside a buy button
		// HellBoy's expiry clears both its prefs and leaves the notification count at 2.
		Assert.Equal((0, 0, 2), (PlayerPrefs.GetInt("HellBoy"), PlayerPrefs.GetInt("HellBoyBought"), PlayerPrefs.GetInt("StoreNotificationCount")));
	}

	[Fact]
	public void ThreePowerUpKindsOrOneWarriorFillTheSlots()
	{
		// Owning sheild and Clone already, buying WaxOffWaxOn for 500 makes three kinds, which
		// fills the power-up slots.
		Start("Map", "sponge.CoinsAmount\tint\t5000", "sheild\tint\t1", "Clone\tint\t1");
		Run("click Store", "click PowerUpsBtns12", "click ConfrmationYesBtn");
		Assert.Equal((4500, 1), (PlayerPrefsWrapper.GetCoinsAmount(), PlayerPrefs.GetInt("WaxOffWaxOn")));
		Run("click PowerUpsBtns0");
		Assert.True(Shown("SlotsFull") && !Shown("ConformationBg"));
		Assert.Equal("Powerup slots are full", Of<UILabel>("SlotText").text);
		// Sparton costs 3500 (4500 to 1000), and it alone fills the warrior slot.
		Run("click OkSlot", "click WarriorBtns6", "click ConfrmationYesBtn");
		Assert.Equal((1000, 3), (PlayerPrefsWrapper.GetCoinsAmount(), PlayerPrefs.GetInt("Sparton")));
		Run("click WarriorBtns0");
		Assert.True(Shown("SlotsFull") && !Shown("ConformationBg"));
		Assert.Equal("Warrior slot is Full", Of<UILabel>("SlotText").text);
		Run("click OkSlot");
		Assert.False(Shown("SlotsFull"));
	}
}
