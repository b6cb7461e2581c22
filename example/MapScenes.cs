// The world map and the Loading scene.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The store panel and its Store and Close buttons, added to the map's UI by the store's file.
	static partial void AddStore(GameObject ui, MapTopBar topBar);

	static void Map()
	{
		// The camera moves between eight maps, ten levels each, with one music clip per pair of maps.
		var camera = MainCamera("Map");
		var cam = camera.gameObject;
		var ui = Obj("UI");
		var positions = new Vector2[8];
		var checkpoints = new int[8];
		for (int i = 0; i < 8; i++) { positions[i] = new Vector2(i * 20, 0); checkpoints[i] = (i + 1) * 10; }
		var map = Add<MapManager>(cam, "cam_positions", positions, "m_map_checkpoints", checkpoints,
			"nextbtn", Button("nextbtn", ui), "previousbtn", Button("previousbtn", ui), "audiosource", Add<AudioSource>(cam, "loop", true),
			"audioclips", new[] { Clip("Comics"), Clip("Horror"), Clip("Fantasy"), Clip("Action") },
			"PointingArrow", Add<UISprite>(Obj("PointingArrow", ui, false), "spriteName", "PointingArrow"));
		Add<MoveToAutoUpdate>(cam);
		Add<ScreenAspectMapCamCorrection>(cam, "m_camera", camera);

		// The top bar: coins, the world's name, the owned power-ups in their slots and the warrior.
		var bar = Obj("MapTopBar", ui);
		var empty = Art("EmptySlot");
		var slots = new Image[4];
		for (int i = 0; i < slots.Length; i++) slots[i] = Add<Image>(Obj("powerupsSlotImages" + i, bar), "sprite", empty);
		var warriors = new Sprite[7];
		for (int i = 0; i < warriors.Length; i++) warriors[i] = Art("WarriorsImage" + i);
		var topBar = Add<MapTopBar>(bar, "totalCoins", Add<Text>(Obj("totalCoins", bar)), "World", Add<Text>(Obj("World", bar)), "Map", map,
			"powerupsSlotImages", slots, "WarriorImage", Add<Image>(Obj("WarriorImage", bar), "sprite", empty), "EmptySprite", empty,
			"WarriorsImage", warriors, "Store_Arrow", Add<Image>(Obj("Store_Arrow", bar)));
		foreach (var good in "shieldImage WiperAitStick Clone Discover ExtraTime Giant BubbleImage SnailImage Teleport FreezeImage GhostImage DecoyImage WaxonWaxoff".Split(' '))
			Set(topBar, good, Art(good));

		// Level buttons: each shows its number and state, and loads its level through the Loading scene.
		for (int n = 1; n <= 70; n++)
		{
			var level = Obj("Level" + n, ui);
			level.transform.position = new Vector3((n - 1) / 10 * 20 + ((n - 1) % 10 - 4.5f) * 1.6f, 0, 0);
			Add<BoxCollider>(level);
			var state = Add<LevelStateLoader>(level, "LevelNumber", n, "artCompleted", Obj("artCompleted", level), "artNew", Obj("artNew", level));
			Add<UILabelSetup>(level, "levelNumber", new[] { Label("levelNumber", level) }, "levelstateloader", state);
			Add<LoadLevelAsync>(level, "Scene", Enum.Parse(typeof(Enums.SceneName), "Level" + n), "IsShowLoadingScene", true);
		}

		var rate = Obj("RateUs", ui);
		var container = Obj("RateContainer", rate, false);
		Button("Rate", container, Add<RateUs>(rate, "RateContainer", container), "OpenStore");

		// The background countdowns, saved when the map closes.
		Add<BackGroundTimer>(Obj("BackGroundTimer", ui));
		var clock = Obj("backGroundClock", ui);
		Add<backGroundClock>(clock, "timertext", Label("timertext", clock));

		AddStore(ui, topBar);
	}

	static void Loading()
	{
		MainCamera();
		Add<LoadLevelAsync>(Obj("Loading"), "AutoLoad", true);
	}
}
