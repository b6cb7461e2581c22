/*
 * Drives a level in play against hazards: the state each kind's hit gives and whether it fails the
 * level, enemies bouncing and slowing, a falling pick's stop, shake and fall, the generator's
 * timing, and hits that must not count. Time moves only through the host's wait commands, and
 * WaitFor polls a condition between them.
 */
using System.Globalization;
using UnityEngine;
using Xunit;
using static Enums.ObjectState;

public class HazardTests : GameTest
{
	static Enums.ObjectState State => Scenes.Get<Enums.ObjectState>(Of<Sponge>("Sponge"), "CurrentState");

	// Runs frames until the condition holds, at most that many seconds.
	void WaitFor(System.Func<bool> done, float seconds)
	{
		// The condition is tested before each 0.1 s wait, so one that already holds costs no time;
		// one that never holds ends the loop silently after about seconds × 10 waits (100 for 10
		// s), leaving the failure to the caller's assert.
		for (float t = 0; t < seconds && !done(); t += 0.1f) Run("wait 0.1");
	}

	// Each kind over the sponge of a level in play: the state its hit gives, and whether it ends the game.
	static readonly (string kind, Enums.ObjectState state, bool fatal)[] Hits =
	{
		("IcePick", Frozen, false), ("Spider", Oh, false), ("Net", Oh, false), ("Bomb", Disappear, true),
		("FlashGrenades", Normal, false), ("HulkHand", Smashed, true), ("HulkHand1", Normal, false), ("RobotFoot", Smashed, true),
		("Arrow", Sliced, true), ("Knife", Sliced, true), ("GuilitineBlades", Sliced, true), ("WolverineKnives", Sliced, true),
		("FreddyKrugerKnives", Sliced, true), ("ScreamMask", Normal, false), ("Bullet57", Disappear, true), ("Sniper", Oh, true),
		("FireBall", Burned, true), ("CAmerica", Sliced, true), ("Machete", Normal, false), ("Witches", GreenSponge, true),
		("Zombie", GreenSponge, true), ("Wolf", redSponge, true), ("Dragen", redSponge, true), ("ChainSaw", Sliced, true),
		("WithOutChainSaw", redSponge, true), ("Scarygirl_Enemy", GreenSponge, true), ("OrcEnemy", Normal, false), ("Ghost", Disappear, false),
		("Samara", GreenSponge, false), ("Sorcerer", GreenSponge, true), ("NapalmFire", Burned, true),
	};

	[Fact]
	public void EachKindGivesTheSpongeItsStateAndTheFatalOnesEndTheGame()
	{
		// Each kind gets a fresh launch on an empty prefs file, so nothing from the last hit
		// carries over.
		foreach (var (kind, state, fatal) in Hits)
		{
			Start("Level1");
			Run("click Play");
			Scenes.PlaceHazard(kind, Vector2.zero);
			// Kinds expected to stay Normal use up the whole 10 s; the 1.2 s after gives a fatal
			// hit time to bring up the fail screen.
			WaitFor(() => State != Normal, 10);
			var got = State;
			Run("wait 1.2");
			Assert.Equal((kind, state, fatal), (kind, got, Shown("FailScreen")));
			// Checked per kind, since Dispose checks the errors only once, after the whole loop.
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void EnemiesBounceOffTheEdgesFacingWhereTheyGoAndSlowOnLevel11sLayer()
	{
		Start("Level6");
		Run("click Play", "drag 640 360 40 20"); // the sponge out of the fireball's way
		var fireball = Of<Rigidbody2D>("FireBall");
		Assert.True(fireball.velocity.x > 0 && fireball.velocity.y > 0);
		Assert.Equal(180, fireball.transform.rotation.eulerAngles.y);
		WaitFor(() => fireball.velocity.y < 0, 5);
		Assert.True(fireball.velocity.y < 0 && fireball.transform.position.y > 4);
		WaitFor(() => fireball.velocity.x < 0, 20);
		Assert.True(fireball.velocity.x < 0 && fireball.transform.position.x > 8);
		Run("wait 0.1");
		Assert.Equal(0, fireball.transform.rotation.eulerAngles.y);
		Assert.Equal(Normal, State);

		Start("Level11");
		// Calls the sponge's m_a_layer_is_done directly; on Level11 this gives Oh, shows OhNo and
		// nearly stops the fireball (speed 0.001 to 0.02) until about 3 s have passed.
		Run("click Play", "wait 0.5", "call Sponge m_a_layer_is_done");
		// Fetched again, because Start loaded a new scene and the earlier reference belongs to the
		// old one.
		fireball = Of<Rigidbody2D>("FireBall");
		Assert.Equal(Oh, State);
		Assert.True(Shown("OhNo"));
		Assert.InRange(fireball.velocity.magnitude, 0.001f, 0.02f);
		Run("wait 3.1");
		Assert.Equal(Normal, State);
		Assert.True(fireball.velocity.magnitude > 1);
	}

	[Fact]
	public void AFallingHazardStopsInsideTheFrameShakesThenFallsOut()
	{
		Start("Level2");
		Run("click Play");
		WaitFor(() => Shown("IcePick(Clone)"), 8);
		var pick = Find("IcePick(Clone)").transform;
		Run("wait 1.5");
		float y = pick.position.y, x = pick.position.x, shake = 0;
		Assert.InRange(y, 3.5f, 4.5f);
		Run("wait 1");
		Assert.Equal(y, pick.position.y, 2);
		// The sideways offset counts only while the pick is still at its resting height (within
		// 0.01), so the fall out adds nothing; a destroyed pick tests false, which ends the wait.
		WaitFor(() => { if (pick && pick.position.y > y - 0.01f) shake = System.Math.Max(shake, System.Math.Abs(pick.position.x - x)); return !pick; }, 15);
		Assert.InRange(shake, 0.005f, 0.05f);
		Assert.False(pick);
	}

	[Fact]
	public void TheGeneratorSpawnsOnlyWhilePlaying()
	{
		Start("Level2");
		Run("wait 10");
		Assert.False(Shown("IcePick(Clone)"));
		float due = Scenes.Get<float>(Object.FindObjectOfType<RandomItemGenerator>(), "nextItemGenerated");
		// The sponge dies 0.5 s before the item is due and the wait runs 1 s past that, so the due
		// time falls inside the game over; the invariant culture keeps the decimal point a dot in
		// the command.
		Run("click Play", "wait " + (due - 0.5f).ToString(CultureInfo.InvariantCulture), "call Sponge GetHitBy_Bullet", "wait 1.5");
		Assert.False(Shown("IcePick(Clone)"));
		Run("click Video", "wait 0.1");
		Assert.True(Shown("IcePick(Clone)"));
	}

	[Fact]
	public void NoHitCountsWhilePausedNorOnTheShieldedSpongeAfterAContinue()
	{
		Start("Level1", "sponge.CoinsAmount\tint\t600");
		Run("click Play", "click PauseButton");
		Scenes.PlaceHazard("Wolf", Vector2.zero);
		Run("wait 1", "click Resume", "wait 1");
		Assert.Equal(Normal, State);
		// Off the wolf, killed, continued: the bubble shields it while it plays.
		Run("drag 640 360 1000 360", "call Sponge GetHitBy_Bullet", "wait 1.5", "click Continue", "wait 0.1");
		Scenes.PlaceHazard("Dragen", Find("Sponge").transform.position);
		Run("wait 2");
		Assert.Equal(Normal, State);
		Assert.False(Shown("FailScreen"));
	}

	[Fact]
	public void AFingerLiftedFromTheFrozenSpongeLetsItGo()
	{
		Start("Level1");
		Run("click Play");
		Touch finger(TouchPhase phase) => new Touch { fingerId = 0, position = new Vector2(640, 360), phase = phase };
		Engine.SetTouches(finger(TouchPhase.Began));
		Engine.Frame();
		Run("call Sponge GetHitBy_IcePick");
		Engine.SetTouches(finger(TouchPhase.Ended));
		Engine.Frame();
		Engine.SetTouches();
		Run("wait 3.2", "drag 100 100 300 100"); // normal again, the same finger away from the sponge
		Assert.Equal(Normal, State);
		// The drag starts away from the sponge with the same finger id; the sponge stays within
		// 0.5 of the origin only if the lift during the freeze released it.
		Assert.True(Vector3.Distance(Find("Sponge").transform.position, Vector3.zero) < 0.5f);
	}
}
