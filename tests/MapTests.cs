/*
 * Opens the Map scene with prefs that mark levels done and checks the level buttons, paging
 * between maps with their names and music, the top bar's goods, loading a level, the rate prompt
 * and the background countdowns kept over relaunches. Completed builds the pref lines for a run of
 * finished levels; Saved writes a past moment as a string pref.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
	/// <summary>
	/// Completed(3) gives sponge.Level1 to sponge.Level3 set to 1 and sponge.LevelCompleted set to
	/// 3.
	/// </summary>
	static string[] Completed(int levels) => Enumerable.Range(1, levels).Select(n => "sponge.Level" + n + "\tint\t1")
		.Append("sponge.LevelCompleted\tint\t" + levels).ToArray();

	[Fact]
	public void FirstRunOpensMapZeroWithTheArrowAndOnlyLevelOneNew()
	{
		Start("Map");
		Assert.Equal(Vector3.zero, Find("Map").transform.position);
		Assert.True(Shown("PointingArrow") && !Shown("nextbtn") && !Shown("previousbtn") && !Shown("RateContainer"));
		Assert.True(Shown("Level1/artNew") && !Shown("Level1/artCompleted") && !Shown("Level2"));
		Assert.Equal("1", Of<UILabel>("Level1/levelNumber").text);
		Assert.Equal("Comics", Of<Text>("World").text);
		Assert.Equal("Comics", Of<AudioSource>("Map").clip.name);
		Assert.Equal(1, PlayerPrefs.GetInt("firstTimeforMap"));
	}

	[Fact]
	public void TwelveCompletedShowsLevelThirteenAndOpensMapOneButNotMapTwo()
	{
		Start("Map", Completed(12));
		Assert.True(Shown("Level12/artCompleted") && Shown("Level13/artNew") && !Shown("Level14"));
		Run("click nextbtn", "wait 1");
		// Map 1 lies 20 units to the right of map 0.
		Assert.Equal(new Vector3(20, 0, 0), Find("Map").transform.position);
		Assert.Equal("Comics", Of<Text>("World").text);
		Assert.Equal("Comics", Of<AudioSource>("Map").clip.name);
		// With 12 levels done, map 1 is the last one open, so no next button.
		Assert.True(Shown("previousbtn") && !Shown("nextbtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("lastViewedMapIndex"));

		// At 20 completed levels map 1 opens the next one, where the second music of the pairs plays.
		PlayerPrefs.SetInt("sponge.LevelCompleted", 20);
		// The pref changed while map 1 was shown, so the test pages to map 0 and back before going
		// on to map 2 at x = 40.
		Run("click previousbtn", "click nextbtn", "click nextbtn", "wait 1");
		Assert.Equal(new Vector3(40, 0, 0), Find("Map").transform.position);
		Assert.Equal("Horror", Of<Text>("World").text);
		Assert.Equal("Horror", Of<AudioSource>("Map").clip.name);
	}

	[Fact]
	public void TopBarShowsCoinsOwnedGoodsInSlotOrderAndTheFirstWarrior()
	{
		Start("Map", "sponge.CoinsAmount\tint\t250", "Bubble\tint\t1", "sheild\tint\t2", "Sparton\tint\t3", "Ninja\tint\t3");
		Assert.Equal("250", Of<Text>("totalCoins").text);
		// The prefs list Bubble first, yet the shield takes the first slot: the slots follow their
		// own order of goods, and the unfilled ones show EmptySlot.
		Assert.Equal(new[] { "shieldImage", "BubbleImage", "EmptySlot", "EmptySlot" },
			Enumerable.Range(0, 4).Select(i => Of<Image>("powerupsSlotImages" + i).sprite.name));
		Assert.Equal("WarriorsImage5", Of<Image>("WarriorImage").sprite.name);
		Assert.True(Shown("Store_Arrow"));
	}

	[Fact]
	public void LevelFiveGoesThroughLoadingToLevelFiveInFourSeconds()
	{
		Start("Map", Completed(4));
		Run("click Level5", "wait 0.2");
		Assert.Equal("Loading", Application.loadedLevelName);
		// Still loading 3.8 s after the click, and in Level5 by 4.1 s.
		Run("wait 3.6");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("wait 0.3");
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void RatePromptShowsOnceAfterLevelSevenAndRateOpensTheStore()
	{
		Start("Map", "sponge.Level7\tint\t1");
		// Only sponge.Level7 is set, with no completed count, and the prompt shows.
		Assert.True(Shown("RateContainer"));
		Run("click Rate");
		Assert.Contains("Application.OpenURL: market://details?id=com.cydevio.spongeworld", Engine.Log);
		// The relaunch keeps the prefs the last run saved, and the prompt stays hidden.
		Restart("Map");
		Assert.False(Shown("RateContainer"));
	}

	/// <summary>
	/// Local time minus ago, as DateTime.ToBinary written into a string pref; TimeSpan.Zero stores
	/// the moment the line is built.
	/// </summary>
	static string Saved(string key, TimeSpan ago) => key + "\tstring\t" + (DateTime.Now - ago).ToBinary();

	[Fact]
	public void BackgroundCountdownsTickAndResumeAfterARestart()
	{
		Start("Map", Saved("nowDate", TimeSpan.Zero), "Sec_timer\tint\t30", "Min_timer\tint\t5", "Hours_timer\tint\t1");
		var timer = Of<BackGroundTimer>("BackGroundTimer");
		int sec = timer.Sec;
		Assert.InRange(sec, 29, 30);
		Assert.Equal("0: 1: 0", Of<UILabel>("timertext").text);
		Run("wait 3");
		Assert.Equal(sec - 3, timer.Sec);
		Assert.Equal("0: 0: 57", Of<UILabel>("timertext").text);

		// Leaving the map saves both; the next run takes off the real time passed meanwhile (under a second).
		Run("click Level1", "wait 0.2");
		Restart("Map");
		Assert.InRange(Of<BackGroundTimer>("BackGroundTimer").Sec, sec - 4, sec - 3);
		Assert.Contains(Of<UILabel>("timertext").text, new[] { "0: 0: 57", "0: 0: 56" });
		Run("wait 2");
		Assert.Contains(Of<UILabel>("timertext").text, new[] { "0: 0: 55", "0: 0: 54" });

		// Hours, minutes and seconds shown apart; a countdown that reaches zero stays there.
		Start("Map", Saved("nowDate", TimeSpan.Zero), "Sec_timer\tint\t2", Saved("sysString", TimeSpan.Zero), "saveSec\tint\t3725");
		// 3725 s is 1 h 2 min 5 s, shown as 1: 2: 5.
		Assert.Equal("1: 2: 5", Of<UILabel>("timertext").text);
		timer = Of<BackGroundTimer>("BackGroundTimer");
		Run("wait 3");
		// Two seconds left, then three waited: the countdown stops at zero instead of going below.
		Assert.Equal((0, 0, 0), (timer.Hours, timer.Min, timer.Sec));

		// A day and more away is taken off whole, and a clock with less left than that ends.
		Start("Map", Saved("nowDate", new TimeSpan(1, 1, 5, 0)), "Sec_timer\tint\t30", "Min_timer\tint\t10", "Hours_timer\tint\t30",
			Saved("sysString", new TimeSpan(1, 0, 0, 10)), "saveSec\tint\t30");
		timer = Of<BackGroundTimer>("BackGroundTimer");
		// Hours 30 and Min 10 less the 1 day 1 h 5 min away (25 h 5 min) leave 5 h 5 min.
		Assert.Equal((5, 5), (timer.Hours, timer.Min));
		Assert.InRange(timer.Sec, 29, 30);
		Run("wait 1.1");
		// The clock's 30 s were saved a day and 10 s ago, far less than the time passed, so it has
		// ended at zero.
		Assert.True(Of<backGroundClock>("backGroundClock").timerEnd);
		Assert.Equal("0: 0: 0", Of<UILabel>("timertext").text);
	}
}
