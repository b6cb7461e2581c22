/*
 * Plays Level1 with power-ups and warriors owned in prefs and checks their HUD slots, spending,
 * effects and durations, warrior cooldowns kept over relaunches, and that one power replaces
 * another. Enemy builds a sponge-following enemy and has the managers cache it; Wiped maps a world
 * point onto the first layer's texture to tell whether it is cleared there.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
	static readonly string[] Goods = { "sheild", "WiperAirStick", "Clone", "Discover", "ExtraTime", "Giant", "Bubble", "Snail", "Ghost", "Teleport", "Potion", "Decoy", "Freeze", "WaxOffWaxOn" };
	// UI_powerup_levelHandler's order: the slot each owned button takes.
	static readonly string[] SlotOrder = { "shieldbutton", "wiperairstrike", "clonebutton", "discoverbutton", "addtimebutton", "giantbutton",
		"ghostbutton", "bubblebutton", "snailbutton", "teleportbutton", "potionbutton", "decoybutton", "freezebutton", "waxoffwaxonbutton" };

	static SpongeBase Sponge => Of<Sponge>("Sponge");
	/// <summary>
	/// The tests expect 0.7 normally and 1.3 while Giant runs.
	/// </summary>
	static float Scale => Find("Sponge").transform.localScale.x;
	static bool Near(GameObject go, float x, float y) => Vector2.Distance(go.transform.position, new Vector2(x, y)) < 0.1f;
	/// <summary>Whether the first layer is wiped at that point of the world (it is stretched over the 17.78 x 10 screen).</summary>
	static bool Wiped(Vector3 p) => Of<SpriteRenderer>("LayerSpriteRenderers0").sprite.texture.GetPixel((int)((p.x + 8.89f) / 17.78f * 64), (int)((p.y + 5) / 10 * 36)).a == 0;
	/// <summary>
	/// Wiped maps the world origin, for instance, to pixel ((0 + 8.89) / 17.78 × 64, (0 + 5) / 10 ×
	/// 36) = (32, 18).
	/// </summary>
	static bool Wipes(string prefab) => Shown(prefab) && Wiped(Find(prefab).transform.position);

	/// <summary>An enemy that follows the sponge, cached by the managers as a level's enemies are.</summary>
	GameObject Enemy()
	{
		var enemy = new GameObject("Enemy");
		enemy.transform.position = new Vector3(8, -4);
		Scenes.Add<Rigidbody2D>(enemy, "gravityScale", 0f);
		Scenes.Add<Follow>(enemy);
		Scenes.Add<Enemy>(enemy);
		// Rerunning both managers' Awake makes them pick up the enemy added after the scene
		// loaded.
		Run("call PowerupManager Awake", "call WarriorManager Awake");
		return enemy;
	}

	[Fact]
	public void EachOwnedPowerUpTakesItsSlotAndAClickSpendsItAndRunsItForItsTime()
	{
		Start("Level1", Goods.Select(g => g + "\tint\t1").ToArray());
		var slots = Of<UI_powerup_levelHandler>("PowerupHUD").PowerUpButtons_pos;
		// Every good is owned, so each button sits at the slot of its index in SlotOrder.
		for (int i = 0; i < SlotOrder.Length; i++) Assert.Equal(slots[i].position, Find(SlotOrder[i]).transform.position);
		var enemy = Enemy();
		int ended = 0;
		SpongeSpecialPowers.SpecialPowerEnded += () => ended++;
		var timer = Of<SpongeWorldLevelGameplayManager>("GameplayManager");
		Run("click Play");
		// Each power: its good, button and label, a command before and after the click, what holds while it runs, how long, what holds after.
		var powers = new (string good, string button, string label, string before, string after, Func<bool> on, float lasts, Func<bool> off)[]
		{
			("ExtraTime", "addtimebutton", "Extra Time", "", "", () => Scenes.Get<float>(timer, "m_Timeleft") > 69, 0, () => true),
			("Decoy", "decoybutton", "Decoy", "", "", () => Shown("Fakesponge(Clone)") && !enemy.GetComponent<Follow>().enabled, 5,
				() => !Shown("Fakesponge(Clone)") && enemy.GetComponent<Follow>().enabled && enemy.transform.position.x > 4),
			("sheild", "shieldbutton", "Shield", "", "", () => Sponge.isInDestructable && Shown("Animations1"), 4, () => !Sponge.isInDestructable && !Shown("Animations1")),
			("Bubble", "bubblebutton", "Bubble", "", "", () => Sponge.isInDestructable && Shown("Animations0"), 7.5f, () => !Sponge.isInDestructable && !Shown("Animations0")),
			("Ghost", "ghostbutton", "Ghost", "", "", () => !Of<Collider2D>("hitcollider").enabled && Shown("Animations2"), 8, () => Of<Collider2D>("hitcollider").enabled),
			("Giant", "giantbutton", "Gaint", "", "", () => Scale == 1.3f, 4, () => Scale == 0.7f),
			("Snail", "snailbutton", "Snail", "", "", () => Time.timeScale == 0.5f, 6, () => Time.timeScale == 1),
			("Freeze", "freezebutton", "Freeze", "", "", () => Time.timeScale == 0, 5, () => Time.timeScale == 1),
			("Potion", "potionbutton", "Potion", "call Sponge GetHitBy_Spider", "", () => Scenes.Get<Enums.ObjectState>(Sponge, "CurrentState") == Enums.ObjectState.Normal, 0, () => true),
			("Teleport", "teleportbutton", "Teleport", "", "drag 1000 200 1000 200 1", () => Near(Find("Sponge"), 5, -2.22f) && !Wiped(new Vector3(2.5f, -1.1f)), 10, () => true),
			("WaxOffWaxOn", "waxoffwaxonbutton", "Wax On Wax Off", "", "", () => Sponge.isInDestructable && Shown("SpongeWaxOffWaOn(Clone)"), 4.5f,
				() => !Sponge.isInDestructable && !Shown("SpongeWaxOffWaOn(Clone)")),
			("WiperAirStick", "wiperairstrike", "Wipe Ait Stick", "", "", () => Wipes("SpongeWiperAitStick(Clone)"), 3, () => !Shown("SpongeWiperAitStick(Clone)")),
			("Discover", "discoverbutton", "Discover", "", "", () => Wipes("SpongeDiscover(Clone)") && Shown("Sparks"), 3, () => !Shown("SpongeDiscover(Clone)") && !Shown("Sparks")),
			("Clone", "clonebutton", "Clone", "", "drag 1000 200 1000 500 1", () => Wipes("SpongeClone(Clone)") && Near(Find("SpongeClone(Clone)"), -Sponge.transform.position.x, Sponge.transform.position.y), 5, () => !Shown("SpongeClone(Clone)")),
		};
		foreach (var p in powers)
		{
			Run(p.before, "click " + p.button, p.after, "wait 0.2");
			Assert.Equal(0, PlayerPrefs.GetInt(p.good));
			Assert.Equal(p.label, Of<UILabel>("Poweruptext").text);
			Assert.True(p.on(), p.good + " starts");
			// For the 4 s shield, the effect is checked at 0.2 s and at 3.7 s after the click,
			// then its end at 4.2 s.
			if (p.lasts > 0)
			{
				Run("wait " + (p.lasts - 0.5f));
				Assert.True(p.on(), p.good + " runs");
				Run("wait 0.5");
			}
			Assert.True(p.off(), p.good + " ends");
			// No Powerup component is left anywhere once a power ends.
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<Powerup>());
		}
		Assert.Equal(11, ended); // each but the three prefabs
		Assert.True(timer.IsGamePlaying);
	}

	[Fact]
	public void OwnedWarriorsShowAndAClickSpendsOneAndRunsItsSoundAndAnimation()
	{
		Start("Level1", "HellBoy\tint\t2", "Wizard\tint\t1", "SuperManCape\tint\t1");
		Assert.True(Shown("Hellboybtn") && Shown("Wizardbtn") && Shown("Supermancapebtn"));
		Assert.False(Shown("Avatarbtn") || Shown("Rambobtn") || Shown("Ninjabtn") || Shown("Spartanbtn") || Shown("EmptySlot"));
		var enemy = Enemy();
		// Names of the looping clips playing on the sponge, joined with commas; empty when none
		// plays.
		Func<string> sound = () => string.Join(",", Find("Sponge").GetComponents<AudioSource>().Where(a => a.isPlaying && a.loop).Select(a => a.clip.name));
		Run("click Play", "click Hellboybtn", "wait 1", "click Hellboybtn");
		Assert.Equal(1, PlayerPrefs.GetInt("HellBoy")); // the button waits its cooldown after a use
		// The button is disabled right after a use, for its cooldown.
		Assert.False(Of<UIButton>("Hellboybtn").isEnabled);
		Assert.Equal("Hell Sponge", Of<UILabel>("WarriorText").text);
		Assert.True(Shown("Animations5"));
		Assert.Equal("Hellboy", sound());
		enemy.SetActive(false);
		Run("click Wizardbtn", "wait 0.1");
		// The Wizard showed the enemy that had been hidden.
		Assert.True(enemy.activeSelf);
		Assert.Equal("Wizard", Of<UILabel>("WarriorText").text);
		Assert.True(Shown("Animations8") && !Shown("Animations5"));
		Assert.Equal("Wizard", sound());
		// The trailing 1 marks a tap at 1000 200, which is world ((1000/1280 − 0.5) × 17.78,
		// 200/720 × 10 − 5) ≈ (5, −2.22).
		Run("drag 1000 200 1000 200 1", "wait 0.3");
		// The point about halfway from the centre is still unwiped, so the sponge jumped there
		// without sweeping the way.
		Assert.True(Near(Find("Sponge"), 5, -2.22f) && !Wiped(new Vector3(2.5f, -1.1f)));
		// The Wizard's animation is still shown about 9.4 s after the click and gone by 9.9 s.
		Run("wait 9");
		Assert.True(Shown("Animations8"));
		Run("wait 0.5");
		Assert.False(Shown("Animations8"));
		Assert.Equal("", sound());
		Run("click Supermancapebtn");
		Assert.Equal(0, PlayerPrefs.GetInt("SuperManCape"));
		Assert.True(Shown("SuperManCapeWarrior(Clone)"));

		Start("Level1", PlayerPrefs.Lines.ToArray()); // the app killed, with no OnDestroy: the cooldown is kept
		Assert.False(Of<UIButton>("Hellboybtn").isEnabled);
		Restart("Level1"); // and across leaving
		Assert.False(Of<UIButton>("Hellboybtn").isEnabled);
		Assert.InRange(Of<UI_warriorItem>("Hellboybtn").getTimeLeft(), 280, 300);

		// A cooldown run out stops; the next click starts one full cooldown.
		Start("Level1", "Avatar\tint\t2", "AvatarCooldown\tint\t1", "AvatarCooldownLeft\tfloat\t2",
			"AvatarCooldownSaveTime\tstring\t" + (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
		// The saved 2 s of cooldown run out during the 3 s wait; the click starts a new one, and
		// 10 s later 289 to 291 s are left, about 300 − 10.
		Run("click Play", "wait 3", "click Avatarbtn", "wait 10");
		Assert.InRange(Of<UI_warriorItem>("Avatarbtn").getTimeLeft(), 289, 291);
	}

	[Fact]
	public void OnePowerAtATimeNothingSpentWithNoneOwnedAndFreezeEndsInRealTime()
	{
		Start("Level1", "Giant\tint\t2", "Freeze\tint\t2", "sheild\tint\t2");
		var slots = Of<UI_powerup_levelHandler>("PowerupHUD").PowerUpButtons_pos;
		Assert.Equal(new[] { "shieldbutton", "giantbutton", "freezebutton" }, SlotOrder.Where(Shown));
		// Owned buttons are packed: freeze takes slot 2, not its index 12 in SlotOrder.
		Assert.Equal(slots[2].position, Find("freezebutton").transform.position);
		Assert.True(Shown("EmptySlot"));
		// A power removed before its time ends as if its time had run out.
		Run("click Play", "click shieldbutton", "click giantbutton");
		// Giant replaced the shield, and the shield's invulnerability ended with it.
		Assert.IsType<Giantpowerup>(Assert.Single(Find("Sponge").GetComponents<Powerup>()));
		Assert.False(Sponge.isInDestructable);
		Run("click freezebutton", "wait 4.8");
		Assert.IsType<Freezepowerup>(Assert.Single(Find("Sponge").GetComponents<Powerup>()));
		// The freeze stops game time and replaced Giant, so the scale is back to 0.7.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.7f, Scale);
		Run("wait 0.4");
		// Game time runs again 5.2 s after the freeze click though timeScale was 0.
		Assert.Equal(1, Time.timeScale);
		var timer = Of<SpongeWorldLevelGameplayManager>("GameplayManager");
		// A giant clicked a second into a freeze ends the freeze, and the level timer counts down
		// again.
		Run("click freezebutton", "wait 1", "click giantbutton", "wait 0.1");
		float left = Scenes.Get<float>(timer, "m_Timeleft");
		Run("wait 1");
		Assert.True(Scenes.Get<float>(timer, "m_Timeleft") < left && Scale == 1.3f);
		Run("wait 3");
		// 0.1 + 1 + 3 = 4.1 s, past the giant's 4 s.
		Assert.Equal(0.7f, Scale);
		// Both Giant goods are spent: the click takes nothing and starts no power.
		Run("click giantbutton");
		Assert.Equal(0, PlayerPrefs.GetInt("Giant"));
		Assert.Equal("Gaint", Of<UILabel>("Poweruptext").text);
		Assert.Empty(Find("Sponge").GetComponents<Powerup>());
		// Quitting with a power running logs no error.
		Run("click shieldbutton");
		// Shuts the host down with the shield running; Dispose then checks that no error was
		// logged.
		Engine.Shutdown();
	}
}
