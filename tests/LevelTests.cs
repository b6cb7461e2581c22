/*
 * Wipes the picture layers of a level with drag commands and checks what follows: winning and its
 * rewards, the time-out, pause, paid and video continues, the ad banner, replays of a finished
 * level and reloads. Progress is read from transparent pixels of the layers' textures, the top
 * bar's percentage and the saved prefs; private fields come through Scenes.Get.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// Sweeps over the calc texture's two rows: from the centre to the bottom row and along it, up,
	// back along the top row; then the second layer the other way round.
	static readonly string[] FirstLayer = { "drag 640 360 10 180", "drag 10 180 1270 180", "drag 1270 180 1270 540", "drag 1270 540 10 540" };
	static readonly string[] SecondLayer = { "drag 10 540 1270 540", "drag 1270 540 1270 180", "drag 1270 180 10 180" };

	static float Percentage => TopBarItemsController.getPercentage();
	/// <summary>
	/// Counts pixels with alpha exactly 0 in the 64 x 36 block at the texture's corner; a partly
	/// faded pixel does not count.
	/// </summary>
	static int Cleared(string layer) => Of<SpriteRenderer>(layer).sprite.texture.GetPixels(0, 0, 64, 36).Count(c => c.a == 0);
	static Enums.ObjectState State => Scenes.Get<Enums.ObjectState>(Of<Sponge>("Sponge"), "CurrentState");
	static bool BannerShown => Scenes.Get<GoogleMobileAds.Api.BannerView>(AdBanner.Instance, "bannerView").IsShowing;
	static string TimeLeft => Of<UILabel>("TimeLeft").text;

	[Fact]
	public void WipingBothLayersWinsTheLevel()
	{
		Start("Level1");
		Run("click Play", FirstLayer[0], FirstLayer[1]);
		// On the 1280 x 720 screen stretched over 17.78 x 10 world units, point 1270 180 is
		// ((1270/1280 − 0.5) × 17.78, 180/720 × 10 − 5) ≈ (8.75, −2.5), so the sponge followed the
		// drags.
		Assert.True(Vector3.Distance(Find("Sponge").transform.position, new Vector3(8.89f, -2.5f)) < 0.3f);
		Assert.True(Cleared("LayerSpriteRenderers0") > 100);
		float half = Percentage;
		Assert.InRange(half, 0.4f, 0.7f);
		Run(FirstLayer.Skip(2).ToArray());
		Assert.False(Shown("LayerSpriteRenderers0"));
		Run("wait 0.2");
		Assert.InRange(Percentage, 0, 0.2f);
		Run(SecondLayer[0]);
		Assert.True(Cleared("LayerSpriteRenderers1") > 0);
		// No coin key is written before the level is won.
		Assert.False(PlayerPrefs.HasKey("sponge.CoinsAmount"));
		Run(SecondLayer.Skip(1).ToArray());
		Assert.Equal(Enums.ObjectState.Happy, State);
		Assert.True(Of<AudioSource>("SoundManager/WinLevelEffect").isPlaying);
		Assert.Equal(100, PlayerPrefs.GetInt("sponge.CoinsAmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("sponge.Level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("sponge.LevelCompleted"));
		Assert.True(BannerShown);
	}

	[Fact]
	public void ATimeOutShowsTheFailScreenAndRetryOrRestartReloads()
	{
		Start("Level1");
		Assert.Equal("Time: 1:00", TimeLeft);
		Run("click Play", "wait 1");
		Assert.Equal("Time: 0:59", TimeLeft);
		// 55.2 s into the minute, 4.8 s are left and the five-second warning plays.
		Run("wait 54.2");
		var warning = Of<AudioSource>("SoundManager/FiveSecClock");
		Assert.True(warning.isPlaying);
		warning.Stop();
		Run("wait 0.3"); // the warning starts once, not on each frame of its second
		Assert.False(warning.isPlaying);
		// At 59.7 s, with 0.3 s left, the label already reads 0:00 yet the fail screen waits until
		// the time has run out.
		Run("wait 4.5");
		Assert.Equal("Time: 0:00", TimeLeft);
		Assert.False(Shown("FailScreen"));
		Run("wait 1");
		Assert.True(Shown("FailScreen") && Shown("UISWNotification/Timeout") && !Shown("LevelLoose"));
		Assert.True(Of<AudioSource>("SoundManager/LooseLevelEffect").isPlaying);
		Assert.False(Of<AudioSource>("PlayBGM").isPlaying);
		// Game time still runs right after the time-out and is stopped a second later.
		Assert.Equal(1, Time.timeScale);
		Run("wait 1");
		Assert.Equal(0, Time.timeScale);
		var manager = Of<SpongeWorldLevelGameplayManager>("GameplayManager");
		Run("click Retry", "wait 0.2");
		// Retry reloaded the scene, so the old manager is destroyed and tests false.
		Assert.False(manager);
		Assert.False(Shown("FailScreen"));
		Assert.Equal("Time: 1:00", TimeLeft);
		Run("click Play", "wait 2");
		manager = Of<SpongeWorldLevelGameplayManager>("GameplayManager");
		Run("click Restart", "wait 0.1");
		Assert.False(manager);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal("Time: 1:00", TimeLeft);
		Run("click Play", "wait 59.2", "call Sponge GetHitBy_Bullet", "wait 3"); // lost just before the time-out: one game over
		Assert.True(Shown("LevelLoose") && !Shown("UISWNotification/Timeout"));
	}

	[Fact]
	public void PauseFreezesTheTimerUntilResume()
	{
		Start("Level1");
		Run("click Play", "wait 1", "click PauseButton", "wait 5");
		Assert.True(Shown("PauseContainer"));
		Assert.Equal("Time: 0:59", TimeLeft);
		Run("click Resume", "wait 1");
		Assert.False(Shown("PauseContainer"));
		Assert.Equal("Time: 0:58", TimeLeft);
	}

	[Fact]
	public void ContinueFor500CoinsOrAVideoRevivesTheSponge()
	{
		Start("Level1", "sponge.CoinsAmount\tint\t600", "ExtraTime\tint\t3");
		Run("click Play", "call Sponge GetHitBy_Bullet", "wait 3");
		Assert.True(Shown("FailScreen") && Shown("LevelLoose") && !Shown("Play")); // Play went once clicked
		Assert.Equal(Enums.ObjectState.Oh, State);
		Run("click Continue");
		// The paid continue costs 500: 600 − 500 = 100.
		Assert.Equal(100, PlayerPrefs.GetInt("sponge.CoinsAmount"));
		Assert.Equal(Enums.ObjectState.Normal, State);
		Assert.True(Shown("Sponge/Animations0"));
		Assert.False(Shown("FailScreen"));
		string time = TimeLeft;
		Run("wait 1");
		Assert.NotEqual(time, TimeLeft);
		Assert.True(Of<AudioSource>("PlayBGM").isPlaying);
		Run("drag 640 360 1000 360");
		Assert.True(Find("Sponge").transform.position.x > 4);
		Run("call Sponge GetHitBy_Bullet", "wait 3", "click Video", "wait 1");
		// The video continue costs no coins.
		Assert.Equal(100, PlayerPrefs.GetInt("sponge.CoinsAmount"));
		Assert.Equal(Enums.ObjectState.Normal, State);
		Assert.True(Of<SpongeWorldLevelGameplayManager>("GameplayManager").IsGamePlaying);
		Assert.Equal(1, Time.timeScale);
		Run("click addtimebutton"); // after two continues a tap spends one
		Assert.Equal(2, PlayerPrefs.GetInt("ExtraTime"));
		Run("call Sponge GetHitBy_Bullet", "wait 1.2", "click Video", "wait 1"); // a continue within the game over's 2 s
		Assert.True(Of<SpongeWorldLevelGameplayManager>("GameplayManager").IsGamePlaying && !Shown("PauseContainer"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ALostGameShowsTheBannerAndALevelLoadHidesIt()
	{
		Start("Level12");
		Run("click Play", "call Sponge GetHitBy_Bullet");
		// The banner shows as soon as the sponge dies, before the fail screen's wait.
		Assert.True(BannerShown);
		Run("wait 3", "click Retry", "wait 0.2");
		Assert.Equal("Level12", Application.loadedLevelName);
		Assert.True(Shown("Play") && !Shown("FailScreen"));
		Assert.False(BannerShown);
	}

	[Fact]
	public void AReplayedLevelPaysNothingAndItsSuccessScreenLeadsToTheNext()
	{
		// Level1 is already marked done, with 3 levels completed and its question answered.
		Start("Level1", "sponge.CoinsAmount\tint\t50", "sponge.Level1\tint\t1", "sponge.LevelCompleted\tint\t3", "sponge.LevelQuestion1\tint\t1");
		Run(new[] { "click Play" }.Concat(FirstLayer).Concat(SecondLayer).ToArray());
		Assert.Equal(Enums.ObjectState.Happy, State);
		Assert.Equal(50, PlayerPrefs.GetInt("sponge.CoinsAmount"));
		Assert.Equal(3, PlayerPrefs.GetInt("sponge.LevelCompleted"));
		Assert.True(Shown("SuccessScreen") && Shown("Levelcomplete") && !Shown("FacebookLoginButton"));
		Run("click Next", "wait 0.2");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.False(BannerShown);
	}

	[Fact]
	public void AReloadRestoresThePictureFromItsFirstLayer()
	{
		Start("Level1");
		Run(new[] { "click Play" }.Concat(FirstLayer).Append("click Restart").Append("wait 0.1").ToArray());
		Assert.True(Shown("LayerSpriteRenderers0") && Shown("LayerSpriteRenderers1"));
		// The reload brings both layers back with no pixel cleared.
		Assert.Equal(0, Cleared("LayerSpriteRenderers0") + Cleared("LayerSpriteRenderers1"));
		Run("click Play", "drag 640 360 1270 360");
		// After the reload a drag wipes only the first layer, as on a fresh start.
		Assert.True(Cleared("LayerSpriteRenderers0") > 0);
		Assert.Equal(0, Cleared("LayerSpriteRenderers1"));
	}
}
