// One builder for Level1 to Level70: the picture's two layers and the calc texture, the sponge, the
// level's managers and its UI (top bar, pause, end screens, notices). The trivia, the hazards and
// the powers are added by their own files through the hooks at the end.
using System;
using UnityEngine;

/// <summary>What the later builders of a level reach for.</summary>
public class LevelParts
{
	public int Level;
	public GameObject UI, Sponge, SuccessScreen, FailScreen, Modal, TriviaModal, TriviaTime;
	public Layers Layers;
	public SpongeWorldLevelGameplayManager Manager;
	public LevelParts(int level) { Level = level; }
}

public static partial class Scenes
{
	static partial void AddTrivia(LevelParts parts);
	static partial void AddHazards(LevelParts parts);
	static partial void AddPowers(LevelParts parts);

	// The states SpongeBase switches to; each has its child under the sponge.
	static readonly string[] SpongeStates = { "Normal", "Frozen", "Oh", "GreenSponge", "Disappear", "Burned", "Sliced", "Smashed", "redSponge", "Happy" };

	static void Level(int level)
	{
		var parts = new LevelParts(level);
		MainCamera();
		Add<Gamedata>(Obj("Gamedata"), "Levelnumber", level, "CountDownSeconds", 60,
			"scenename", Enum.Parse<Enums.SceneName>("Level" + level), "BGsprite", Art("Background"));
		var background = Obj("Background");
		Add<BackGroundImageSetup>(background, "spriterenderer", Add<SpriteRenderer>(background));
		Add<StretchToFitScreen>(background);

		// The picture: two layers stretched over the screen, wiped one after the other.
		var layers = Obj("Layers");
		var originals = new Texture2D[2];
		var renderers = new SpriteRenderer[2];
		for (int i = 0; i < 2; i++)
		{
			originals[i] = new Texture2D(64, 36) { name = "OriginalLayerTextures" + i };
			var layer = Obj("LayerSpriteRenderers" + i, layers);
			renderers[i] = Add<SpriteRenderer>(layer, "sprite", Art("Layer" + i, 64, 36), "sortingOrder", 2 - i);
			Add<StretchToFitScreen>(layer);
		}
		parts.Layers = Add<Layers>(layers, "OriginalLayerTextures", originals, "LayerSpriteRenderers", renderers);
		// Coverage is counted on the calc texture (not drawn): two rows of the screen, so a few sweeps win.
		var calc = Obj("calc");
		Add<calc>(calc);
		Add<SpriteRenderer>(calc, "sprite", Art("calc", 8, 2), "enabled", false);

		// The sponge; its Awake runs before the manager's, which stops it until Play.
		var sponge = parts.Sponge = Obj("Sponge", Obj("SpongeContainer"));
		sponge.tag = "Player";
		sponge.transform.localScale = Vector3.one * SpongeBase.DEFAULTSPONGESIZE;
		var touch = Obj("touchcollider", sponge);
		touch.tag = "TouchCollider";
		var hit = Obj("hitcollider", sponge);
		foreach (string state in SpongeStates)
		{
			var go = Obj(state, sponge, state == "Normal");
			Add<SpriteRenderer>(go, "sprite", Art(state, 20, 20));
			go.transform.localScale = new Vector3(10, 10, 1); // 2 units, 1.4 at the sponge's scale
			var animation = Add<SpongeAnimationController>(go, "animator", Add<Animator>(go));
			Add<ObjectStateDefinition>(go, "State", Enum.Parse<Enums.ObjectState>(state), "spongestate", animation);
		}
		var animations = new GameObject[11];
		for (int i = 0; i < animations.Length; i++) animations[i] = Obj("Animations" + i, sponge, false);
		Add<Rigidbody2D>(sponge, "gravityScale", 0f, "drag", 10f); // let go, it slides to a stop
		Add<ParticleSystem>(sponge);
		Add<Animpowerup>(sponge, "Animations", animations);
		Add<Sponge>(sponge, "touchcollider", Add<BoxCollider2D>(touch, "isTrigger", true, "size", new Vector2(2, 2)),
			"hitcollider", Add<PolygonCollider2D>(hit, "isTrigger", true), "Cover", Obj("Cover", sponge, false));
		Add<WipeLayerSetup>(sponge);
		Add<WipeMultilayer>(sponge);

		var manager = parts.Manager = Add<SpongeWorldLevelGameplayManager>(Obj("GameplayManager"));
		Add<TouchManager>(Obj("TouchManager"));
		Add<PowerupManager>(Obj("PowerupManager"));
		Add<WarriorManager>(Obj("WarriorManager"));
		Music((level <= 10 ? Enums.Sound.BGMOneToTenMusic : level <= 20 ? Enums.Sound.BGMElevenToTwentyMusic : Enums.Sound.BGMGameMusic).ToString());

		// The UI; its manager wakes after the gameplay manager and hides the pause screen.
		var ui = parts.UI = Obj("UIRoot");
		var uiManager = Add<SWUI_LevelUIManager>(ui);
		var pause = Obj("PauseContainer", ui, false);
		Set(uiManager, "PauseContainer", pause);
		Set(uiManager, "PauseButton", Button("PauseButton", ui, manager, "TogglePause"));
		Button("Resume", pause, uiManager, "PauseButtonClick");
		var topBar = Obj("TopBar", ui);
		Add<TopBarItemsController>(topBar, "Precentage", Label("Precentage", topBar), "TimeLeft", Label("TimeLeft", topBar),
			"CoinsAmount", Label("CoinsAmount", topBar), "Levelnumlabel", Label("Levelnumlabel", topBar));
		var play = Button("Play", ui, manager, "StartGame");
		play.onClick.Add(new EventDelegate(() => play.gameObject.SetActive(false))); // it goes once clicked
		var restart = Obj("Restart", ui);
		Add<BoxCollider>(restart);
		Add<RestartLevel>(restart);

		// End screens: success (Next, share) and fail (Retry, Continue, Video); the trivia modal and TriviaTime.
		var modal = parts.Modal = Obj("ModalController", ui);
		var success = parts.SuccessScreen = Obj("SuccessScreen", modal, false);
		var fail = parts.FailScreen = Obj("FailScreen", modal, false);
		var endScreens = Add<UIEndScreenController>(modal, "SuccessScreen", success, "FailScreen", fail);
		var next = Obj("Next", success);
		Add<BoxCollider>(next);
		Add<LoadLevelAsync>(next, "Scene", level < 70 ? Enum.Parse<Enums.SceneName>("Level" + (level + 1)) : Enums.SceneName.Map);
		var share = Obj("FacebookLoginButton", success);
		Add<BoxCollider>(share);
		var shareMessage = Obj("ShareMessageContainer", share, false);
		Label("ShareMessage", shareMessage);
		var facebook = Add<FacebookLoginButton>(share, "ShareMessageContainer", shareMessage);
		var retry = Obj("Retry", fail);
		Add<BoxCollider>(retry);
		Add<UIFailScreeen>(fail, "loadlevelasync", Add<LoadLevelAsync>(retry)); // it sets the level to load
		// Each also closes the fail screen, as the scene's button wiring does.
		Button("Continue", fail, manager, "Continuegame").onClick.Add(new EventDelegate(() => fail.SetActive(false)));
		Button("Video", fail, manager, "WatchVideoContinueGame").onClick.Add(new EventDelegate(() => fail.SetActive(false)));
		var trivia = Obj("UIModalTriviaController", modal);
		var triviaModal = parts.TriviaModal = Obj("TriviaModal", trivia, false);
		var triviaController = Add<UIModalTriviaController>(trivia, "TriviaModal", triviaModal);
		var triviaTime = parts.TriviaTime = Obj("TriviaTime", modal);
		var triviaTimeScript = Add<TriviaTime>(triviaTime, "uimodaltriviacontroller", triviaController,
			"triviatimelable", Label("triviatimelable", triviaTime), "glareEffect", Resources.Load<GameObject>("Level/glareEffect"));
		Add<ModalController>(modal, "uiendscreencontroller", endScreens, "uitriviacontroller", triviaController,
			"m_facebookloginbutton", facebook, "triviatime", triviaTimeScript);

		var notices = Obj("UISWNotification", ui);
		Add<UISWNotification>(notices, "OhNo", Obj("OhNo", notices, false), "Timeout", Obj("Timeout", notices, false),
			"LevelLoose", Obj("LevelLoose", notices, false), "Levelcomplete", Obj("Levelcomplete", notices, false));

		AddTrivia(parts);
		AddHazards(parts);
		AddPowers(parts);
	}
}
