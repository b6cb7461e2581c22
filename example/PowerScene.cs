// The level's power-ups and warriors: their HUD (buttons shown for owned goods, packed into slots)
// and the prefabs and sounds the powers load.
using UnityEngine;

public static partial class Scenes
{
	// UI_PowerupManager's buttons and UI_WarriorManager's, named after their fields.
	static readonly string[] PowerButtons = { "shieldbutton", "wiperairstrike", "clonebutton", "discoverbutton", "addtimebutton",
		"giantbutton", "bubblebutton", "snailbutton", "ghostbutton", "teleportbutton", "potionbutton", "decoybutton", "freezebutton", "waxoffwaxonbutton" };
	static readonly string[] WarriorButtons = { "Supermancapebtn", "Hellboybtn", "Avatarbtn", "Rambobtn", "Wizardbtn", "Ninjabtn", "Spartanbtn" };

	static partial void RegisterPowerPrefabs()
	{
		Engine.Prefab("Prefabs/Final/PowerUp/SpongeWiperAitStick", () => WipingPrefab<Wiperairstrike>("SpongeWiperAitStick", -4.5f).gameObject);
		Engine.Prefab("Prefabs/Final/PowerUp/SpongeDiscover", () =>
		{
			var discover = WipingPrefab<SpongeDisover>("SpongeDiscover", -8);
			Set(discover, "Sparks", Obj("Sparks", discover.gameObject, false));
			return discover.gameObject;
		});
		Engine.Prefab("Prefabs/Final/PowerUp/SpongeClone", () => WipingPrefab<Spongeclone>("SpongeClone", 0).gameObject);
		Engine.Prefab("Prefabs/Final/PowerUp/SpongeWaxOffWaOn", WaxSponge);
		Engine.Prefab("Prefabs/Test/Powerups/Fakesponge", () =>
		{
			var fake = Obj("Fakesponge");
			fake.transform.position = new Vector3(6, 3);
			return fake;
		});
		Engine.Prefab("Prefabs/Final/Warrior/SuperManCapeWarrior", () => Obj("SuperManCapeWarrior"));
		foreach (string name in new[] { "Hellboy", "Avatar", "Rambo", "Wizard", "Ninja", "Spartan" })
			Engine.AddResource("AudioClips/Audio/Warriors/" + name, Clip(name));
	}

	/// <summary>A power's prefab that wipes the level's current layer: its WipeMultilayer resets neither image nor index.</summary>
	static T WipingPrefab<T>(string name, float x) where T : MonoBehaviour
	{
		var go = Obj(name);
		go.transform.position = new Vector3(x, 4.5f); // the air strikes cross the screen from the top
		var renderer = Add<SpriteRenderer>(go, "sprite", Art(name, 150, 150));
		T power = Add<T>(go);
		if (power is Spongeclone) Set(power, "m_spriterenderer", renderer); else Add<WipeAirStrikeBrush>(go, "m_spriterenderer", renderer);
		Add<WipeLayerSetup>(go);
		Add<WipeMultilayer>(go, "canResetImage", false, "canResetIndex", false);
		return power;
	}

	/// <summary>
	/// Wax on, wax off: a second sponge, with the parts SpongeBase looks up. Hazards pass it by: its hit
	/// collider is its touch collider, which they ignore, since nothing listens to its death.
	/// </summary>
	static GameObject WaxSponge()
	{
		var go = Obj("SpongeWaxOffWaOn");
		var touch = Obj("touchcollider", go);
		touch.tag = "TouchCollider";
		var normal = Obj("Normal", go);
		Add<SpriteRenderer>(normal, "sprite", Art("Normal", 20, 20));
		normal.transform.localScale = new Vector3(10, 10, 1);
		Add<ObjectStateDefinition>(normal, "State", Enums.ObjectState.Normal, "spongestate",
			Add<SpongeAnimationController>(normal, "animator", Add<Animator>(normal)));
		Add<Rigidbody2D>(go, "gravityScale", 0f, "drag", 10f);
		Add<ParticleSystem>(go);
		var touchCollider = Add<BoxCollider2D>(touch, "isTrigger", true, "size", new Vector2(2, 2));
		Add<SpongeWaxoffWaxon>(go, "touchcollider", touchCollider, "hitcollider", touchCollider, "Cover", Obj("Cover", go, false));
		go.transform.localScale = Vector3.one * SpongeBase.DEFAULTSPONGESIZE;
		return go;
	}

	static partial void AddPowers(LevelParts parts)
	{
		// Power-ups: a button per good and a slot per button; the owned ones are moved onto the slots.
		var powerHud = Obj("PowerupHUD", parts.UI);
		var powers = Add<UI_PowerupManager>(powerHud, "Poweruptext", Label("Poweruptext", powerHud));
		var slots = new Transform[PowerButtons.Length];
		for (int i = 0; i < PowerButtons.Length; i++)
		{
			Set(powers, PowerButtons[i], Button(PowerButtons[i], powerHud));
			slots[i] = Obj("PowerUpButtons_pos" + i, powerHud).transform;
			slots[i].position = new Vector3(-6.5f + i, -4.5f);
		}
		Add<UI_powerup_levelHandler>(powerHud, "uiPowerupManager", powers, "PowerUpButtons_pos", slots);

		var warriorHud = Obj("WarriorHUD", parts.UI);
		var warriors = Add<UI_WarriorManager>(warriorHud, "WarriorText", Label("WarriorText", warriorHud));
		// Each warrior's button waits a cooldown of five minutes after each use, kept across leaving.
		for (int i = 0; i < WarriorButtons.Length; i++)
		{
			var button = Button(WarriorButtons[i], warriorHud);
			Set(warriors, WarriorButtons[i], button);
			string good = ((SW_Virtualgoods.Virtualgoods)i).ToString();
			Add<UI_warriorItem>(button.gameObject, "virtualgoods", (SW_Virtualgoods.Virtualgoods)i, "Button", button, "timer_left", 300f,
				"timeleft_playerpref_warrior", good + "CooldownLeft", "BuyButton_playerpref_warrior", good + "Cooldown",
				"lastSaveTime_playerpref_warrior", good + "CooldownSaveTime");
		}
		Add<UI_warrioors_levelHandler>(warriorHud, "uiWarriorManager", warriors, "EmptySlot", Obj("EmptySlot", warriorHud, false));
	}
}
