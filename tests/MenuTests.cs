/*
 * Walks the front-end scenes: Menu's start button and options screen, whose music, effect and
 * volume settings are kept in prefs and read back on a relaunch, the story intro, and the
 * tutorial's timed steps through to the map.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartPlaysTheStartSoundAndReachesStoryIntro()
	{
		Start("Menu");
		Run("click Startbtn");
		Assert.Equal("StoryIntro", Application.loadedLevelName);
		Assert.True(Of<AudioSource>("SoundManager/StartAndContinueEffect").isPlaying);
	}

	[Fact]
	public void OptionsSwitchMusicEffectsAndVolumesThenGoBackAndEscapeQuits()
	{
		// Music on and both volumes at 0.75 before the menu opens.
		Start("Menu", "BGMState\tint\t1", "MusicVolume\tfloat\t0.75", "SoundVolume\tfloat\t0.75");
		var music = Of<AudioSource>("PlayBGM");
		Run("click Optionsbtn");
		Assert.True(Shown("OptionsScreen") && !Shown("Startbtn") && !Shown("Optionsbtn"));

		Run("click Musicoff");
		Assert.Equal(0, PlayerPrefs.GetInt("BGMState"));
		Assert.False(music.isPlaying);
		Run("click Musicon");
		Assert.Equal(1, PlayerPrefs.GetInt("BGMState"));
		Assert.True(music.isPlaying);

		var buttonSound = Of<AudioSource>("SoundManager/ContinueButton");
		// Stopped first, so isPlaying afterwards shows the SFXon click played it.
		buttonSound.Stop();
		Run("click SFXon");
		Assert.Equal(1, PlayerPrefs.GetInt("SFXState"));
		Assert.True(buttonSound.isPlaying && Shown("SFXoff"));

		Run("slide MusicSlider 0");
		Assert.Equal(0, music.volume);
		Assert.Equal(0, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("musicHandleOff", Of<Image>("MusicSliderHandle").sprite.name);

		// The Sound toggle runs after the options click has played an effect, not music.
		// It saves the keys that everything that plays reads: the menu music starts at them next.
		Run("click Sound");
		// The default of −1 makes a missing key fail instead of reading as 0.
		Assert.Equal(0, PlayerPrefs.GetFloat("MusicVolume", -1));
		Assert.Equal(0, PlayerPrefs.GetFloat("SoundVolume", -1));
		Run("click Sound");
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(1, PlayerPrefs.GetFloat("SoundVolume"));

		Run("click Back");
		Assert.True(!Shown("OptionsScreen") && Shown("Startbtn") && Shown("Optionsbtn"));
		// Escape on the options screen asks the host to quit.
		Run("click Optionsbtn", "key Escape");
		Assert.True(Engine.QuitRequested);
		Restart("Menu");
		// The relaunched menu starts its music at the saved volume of 1.
		Assert.Equal(1, Of<AudioSource>("PlayBGM").volume);
	}

	[Fact]
	public void StoryIntroPlaysItsMusicAndNextGoesToTutorial()
	{
		Start("StoryIntro");
		Assert.True(Of<AudioSource>("PlayBGM").isPlaying);
		Run("click Next", "wait 0.2");
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialRunsItsPathChainAndTimedStepsThenOpensTheMap()
	{
		Start("Tutorial");
		Assert.True(Shown("DummySponge") && !Shown("Sponge") && Shown("Sentences0"));
		// Before its step the finger is not active, so the click finds nothing and Run returns the
		// host's message.
		Assert.Equal(new[] { "no active object Finger_warrior" }, Run("click Finger_warrior"));
		Run("wait 2.1");
		// After 2.1 s the real sponge has taken the dummy's place.
		Assert.True(Shown("Sponge") && !Shown("DummySponge"));
		Run("wait 10.5");
		Assert.True(Shown("NextLabelStart") && !Shown("EndingLabel"));
		Assert.Equal("fingerTap", Of<Animator>("Finger_powerup").state);
		Run("click Finger_powerup");
		Assert.True(Shown("Bubble") && Shown("activeText_powerup") && !Shown("Finger_powerup"));
		Run("wait 8");
		Assert.True(Shown("EndingLabel"));
		// By the ending label the tutorial object has been moved to (6, 0, 0).
		Assert.True(Vector3.Distance(new Vector3(6, 0, 0), Find("Tutorial").transform.position) < 0.01f);
		Run("wait 0.6");
		Assert.True(Shown("Sentences2") && !Shown("Bubble"));
		Run("wait 7.6");
		Assert.Equal("fingerTap", Of<Animator>("Finger_warrior").state);
		Run("click Finger_warrior");
		Assert.True(Shown("Sentences3") && Shown("wizard"));

		// Meanwhile the fireball has bounced off the walls and stayed on the screen.
		Vector3 ball = Find("Fireball").transform.position;
		Assert.True(ball.x > -9 && ball.x < 9 && ball.y > -5 && ball.y < 5);
		Assert.Contains("Cube1", Engine.Log);
		Assert.Contains("Cube3", Engine.Log);
		Run("wait 3.1");
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
