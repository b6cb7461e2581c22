/*
 * Boots the Logo scene and checks that timed waits show the presents label, then load the Menu
 * with first-run prefs saved.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartGoesFromLogoThroughSplashToMenuAndSavesFirstRunVolumes()
	{
		Start("Logo");
		Assert.False(Shown("Presents"));
		Run("wait 1.2");
		Assert.Equal("presents", Of<UILabel>("Logo/Presents").text);
		Run("wait 3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shown("Startbtn") && Shown("Optionsbtn"));
		// Run returns the driver's output lines, so a show command naming no active object answers
		// with one error line.
		Assert.Equal(new[] { "no active object Nothing" }, Run("show Nothing"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("SoundVolume"));
	}
}
