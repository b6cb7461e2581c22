// The first scenes: Logo, Splash and the Menu with its options.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Logo()
	{
		MainCamera();
		var logo = Obj("Logo");
		var label = Label("Presents", logo, "presents", false);
		Add<OpeningLogo>(logo, "label", label);
		Add<Animator>(logo).Play("Logo");
		Add<AnimationEvent>(logo, "message", "ShowPresents", "after", 1f);
	}

	static void Splash()
	{
		MainCamera();
		Music(Enums.Sound.BGMSplashMusic.ToString());
		Add<LoadLevelAsync>(Obj("Splash"), "Scene", Enums.SceneName.Menu, "AutoLoad", true);
	}

	static void Menu()
	{
		MainCamera();
		var bgm = Music(Enums.Sound.BGMMenuMusic.ToString());
		var menu = Obj("MainMenu");
		var manager = Add<MainMenumanager>(menu);
		var start = Obj("Startbtn", menu);
		Add<BoxCollider>(start);
		Add<GamerStarter>(start);
		var options = Button("Optionsbtn", menu, manager, "optionsClicked").gameObject;
		var screen = Obj("OptionsScreen", menu, false);
		Set(manager, "Startbtn", start);
		Set(manager, "Optionsbtn", options);
		Set(manager, "OptionsScreen", screen);
		Button("Back", screen, manager, "optionsBackClicked");
		Add<ExitApplicationScript>(screen);

		Add<ToggleBackgroundMusic>(screen, "Musicon", Button("Musicon", screen), "Musicoff", Button("Musicoff", screen), "playbgm", bgm);
		var btnSound = Add<PlaySound>(Obj("BtnSound", screen), "Sound", Enums.Sound.ContinueButton);
		Add<ToggleSFX>(screen, "SFXon", Button("SFXon", screen), "SFXoff", Button("SFXoff", screen), "BtnSound", btnSound);

		var sliders = Add<AudioSliderHandler>(screen);
		var musicSlider = Add<Slider>(Obj("MusicSlider", screen));
		var sfxSlider = Add<Slider>(Obj("SFXSlider", screen));
		musicSlider.onValueChanged.AddListener(sliders.updateMusicVolume);
		sfxSlider.onValueChanged.AddListener(sliders.updateSoundVolume);
		Set(sliders, "Music", bgm.GetComponent<AudioSource>());
		Set(sliders, "MusicSlider", musicSlider);
		Set(sliders, "SFXSlider", sfxSlider);
		Set(sliders, "MusicSliderHandle", Add<Image>(Obj("MusicSliderHandle", musicSlider.gameObject)));
		Set(sliders, "SFXSliderHandle", Add<Image>(Obj("SFXSliderHandle", sfxSlider.gameObject)));
		Set(sliders, "musicHandleOn", Art("musicHandleOn"));
		Set(sliders, "musicHandleOff", Art("musicHandleOff"));
		Set(sliders, "SFXHandleOn", Art("SFXHandleOn"));
		Set(sliders, "SFXHandleOff", Art("SFXHandleOff"));

		var sound = Obj("Sound", screen);
		Add<BoxCollider>(sound);
		var toggle = Add<UIToggle>(sound);
		toggle.value = true;
		toggle.onChange.Add(new EventDelegate(Add<SoundToggle>(sound), "Toggle"));
	}
}
