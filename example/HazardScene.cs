// The hazards of a level: the small table of the kinds each level brings, the screen's edges that
// bounce enemies and that falling hazards cross, the level's generator with the prefabs it copies,
// and the enemies placed in the level; then the shadow, explosion and effect prefabs they load.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	// The kinds of Level1 to Level30, one string a level (later levels repeat the table); the README
	// prints it.
	static readonly string[] HazardTable =
	{
		"", "IcePick", "Spider", "Arrow", "Net", "FireBall", "Knife", "Bomb", "CAmerica", "Spider IcePick",
		"FireBall Machete IcePick", "HulkHand HulkHand1", "Witches Zombie", "RobotFoot Bullet57", "Wolf GuilitineBlades",
		"ChainSaw WithOutChainSaw", "WolverineKnives FlashGrenades", "Scarygirl_Enemy Arrow", "FreddyKrugerKnives ScreamMask", "OrcEnemy Ghost",
		"Samara Knife", "Zombie Wolf Machete", "Sorcerer Witches", "Dragen NapalmFire", "Sniper Net",
		"Ghost Arrow", "Samara Bullet57", "Bomb Sniper", "CAmerica RobotFoot", "Dragen NapalmFire Sorcerer",
	};

	// The kinds a generator brings, each a prefab; the other kinds are placed in the level.
	static readonly string[] GeneratedKinds = { "IcePick", "Spider", "Net", "Bomb", "FlashGrenades", "HulkHand", "HulkHand1",
		"RobotFoot", "Arrow", "Knife", "GuilitineBlades", "WolverineKnives", "FreddyKrugerKnives", "ScreamMask", "Bullet57", "Sniper" };

	static string HazardPath(string name) => Extensions.getPrefab(name);

	static partial void RegisterHazardPrefabs()
	{
		Engine.Prefab(HazardPath("Fx/Shadow"), () =>
		{
			var shadow = Obj("Shadow");
			Add<SpriteRenderer>(shadow, "sprite", Art("Shadow", 100, 30));
			Add<AlphaByDistance>(shadow);
			return shadow;
		});
		// The sponge's explosion: it breaks apart into chunks that fly off.
		Engine.Prefab(HazardPath("FX/FX_BasicExplosion"), () =>
		{
			var fx = FxPrefab("FX_BasicExplosion", 1);
			Add<Rigidbody2D>(fx, "gravityScale", 0f, "isKinematic", true);
			var chunks = new Chunk[4];
			for (int i = 0; i < chunks.Length; i++)
			{
				var chunk = Obj("chunks" + i, fx, false);
				Add<SpriteRenderer>(chunk, "sprite", Art("chunk", 20, 20));
				Add<Rigidbody2D>(chunk);
				chunks[i] = Add<Chunk>(chunk);
			}
			Add<SWChunkBehaviour>(fx, "chunkcontrol", Add<ChunkControl>(fx, "chunks", chunks));
			return fx;
		});
		Engine.Prefab(HazardPath("FX/FX_Explosion"), () => FxPrefab("FX_Explosion", 1));
		Engine.Prefab(HazardPath("FlashGrenadesFogparticles"), () => FxPrefab("FlashGrenadesFogparticles", 3));
		Engine.Prefab(HazardPath("LightingEffect"), () => FxPrefab("LightingEffect", 0.5f));
		Engine.Prefab(HazardPath("bullethole"), () => Add<BulletholeInstance>(FxPrefab("bullethole", 2)).gameObject);
		Engine.Prefab(HazardPath("Bullet"), () => Hazard<Bullet>("Bullet", 30, "bullethole", Resources.Load<GameObject>(HazardPath("bullethole"))).gameObject);
		Engine.Prefab(HazardPath("Spell"), () => Hazard<Spell>("Spell", 60).gameObject);
		// Each fire flies along the curve of its tween.
		Engine.Prefab(HazardPath("Enemy/NapalmFire"), () => Add<QuadraticBezierCurveTween>(EnemyOf("NapalmFire", Vector2.zero,
			"vec0", new Vector3(6, 3, 0), "vec1", new Vector3(0, 8, 0), "tmodifier", 0.5f).gameObject, "enabled", false).gameObject);
		foreach (string kind in GeneratedKinds) Engine.Prefab(HazardPath(kind), () => GeneratedPrefab(kind));
	}

	/// <summary>An effect that goes away by itself.</summary>
	static GameObject FxPrefab(string name, float life)
	{
		var go = Obj(name);
		Add<SpriteRenderer>(go, "sprite", Art(name, 60, 60));
		Add<DestroyTimer>(go, "life", life);
		return go;
	}

	/// <summary>A damaging thing of that class: its sprite (also its one random sprite), a trigger and the fields given.</summary>
	static T Hazard<T>(string name, int pixels, params object[] fields) where T : GeneratableObject
	{
		var go = Obj(name);
		var sprite = Art(name, pixels, pixels);
		Add<SpriteRenderer>(go, "sprite", sprite);
		Add<BoxCollider2D>(go, "isTrigger", true, "size", new Vector2(pixels, pixels) / 100f);
		if (typeof(DirectionalProjectileBase).IsAssignableFrom(typeof(T))) Add<Rigidbody2D>(go, "gravityScale", 0f);
		var hazard = Add<T>(go, fields);
		hazard.Sprites = new[] { sprite };
		return hazard;
	}

	/// <summary>A generated kind: what falls has a Rigidbody2D and starts above the top wall.</summary>
	static GameObject GeneratedPrefab(string kind)
	{
		var go = Obj(kind);
		var sprite = Art(kind, 100, 100);
		Add<SpriteRenderer>(go, "sprite", sprite);
		if (kind == "Bomb" || kind == "FlashGrenades") Add<CircleCollider2D>(go, "isTrigger", true);
		else Add<BoxCollider2D>(go, "isTrigger", true);
		bool falls = Array.IndexOf(new[] { "Spider", "Net", "WolverineKnives", "FreddyKrugerKnives", "Sniper" }, kind) < 0;
		go.transform.position = new Vector3(0, falls ? 7 : kind == "Sniper" ? -4 : 4, 0);
		if (falls) Add<Rigidbody2D>(go);
		var item = go.AddComponent(typeof(Enemy).Assembly.GetType(kind));
		if (item is GeneratableObject generatable) generatable.Sprites = new[] { sprite };
		switch (kind)
		{
			case "Spider":
			case "Net":
				// It slides down its column and back up; its animation turns the collider on, then off.
				var down = Add<UnityTweenPosition>(go, "duration", 2f);
				var up = Add<UnityTweenPosition>(go, "duration", 2f, "enabled", false);
				down.onFinished.Add(new EventDelegate(up, "Toggle"));
				Set(item, "SlideDown", down);
				Set(item, "SlideUp", up);
				Add<AnimationEvent>(go, "message", "SetCollider", "after", 0.1f);
				Add<AnimationEvent>(go, "message", "SetCollider", "after", 3.9f);
				break;
			case "WolverineKnives":
			case "FreddyKrugerKnives":
				Set(item, "Slice", Add<UnityTweenPosition>(go, "from", new Vector3(-11, 1, 0), "to", new Vector3(11, -1, 0), "duration", 2f));
				break;
			case "Bomb":
				Set(item, "FX_Explosion", Resources.Load<GameObject>(HazardPath("FX/FX_Explosion")));
				goto case "ScreamMask";
			case "FlashGrenades":
			case "ScreamMask":
				Set(item, "MinmumYToExplode", -4f);
				Set(item, "MaximumYToExplode", 0f);
				break;
			case "HulkHand":
			case "HulkHand1":
			case "RobotFoot":
				Set(item, "ShadowY", 2f);
				break;
			case "Arrow":
			case "Knife":
			case "GuilitineBlades":
			case "Bullet57":
				Add<DestroyTimer>(go, "life", 2.5f);
				break;
			case "Sniper":
				// It aims its laser at the sponge for 2 s, shoots 1 s later where it aimed, and goes.
				var aim = Obj("AimTarget", go);
				Set(item, "AimTarget", aim);
				Set(item, "laserdot", Obj("laserdot", aim));
				Set(item, "lineRenderer", Add<LineRenderer>(go));
				Set(item, "bullet", Resources.Load<Bullet>(HazardPath("Bullet")));
				Set(item, "aimSpeed", 5f);
				Set(item, "aimtime", 2f);
				Set(item, "shoottime", 1f);
				break;
		}
		return go;
	}

	/// <summary>An enemy of that class: its sprite, a collider, a Rigidbody2D without gravity, a direction to go.</summary>
	static Enemy EnemyOf(string kind, Vector2 at, params object[] fields)
	{
		var go = Obj(kind);
		go.transform.position = at;
		Add<SpriteRenderer>(go, "sprite", Art(kind, 100, 100));
		Add<BoxCollider2D>(go);
		Add<Rigidbody2D>(go, "gravityScale", 0f);
		var enemy = (Enemy)go.AddComponent(typeof(Enemy).Assembly.GetType(kind));
		Set(enemy, "_direction", new Vector2(0.6f, 0.8f));
		if (enemy is BouncyEnemyBase)
		{
			Set(enemy, "MinimumVelocity", 1f);
			Set(enemy, "MaximumVelocity", 3f);
		}
		for (int i = 0; i + 1 < fields.Length; i += 2) Set(enemy, (string)fields[i], fields[i + 1]);
		return enemy;
	}

	static AudioSource EnemySound(string name, GameObject parent, string clip) => Add<AudioSource>(Obj(name, parent), "clip", Clip(clip));

	/// <summary>
	/// Places one hazard of that kind at that point of the level being built or played: an enemy, the
	/// napalm thrower, or a copy of a generated kind's prefab.
	/// </summary>
	public static GameObject PlaceHazard(string kind, Vector2 at)
	{
		GameObject placed = null;
		Engine.Build(() => placed = Array.IndexOf(GeneratedKinds, kind) >= 0
			? (GameObject)Object.Instantiate(Resources.Load(HazardPath(kind)), at, Quaternion.identity)
			: kind == "NapalmFire" ? NapalmThrower(at) : PlacedEnemy(kind, at));
		return placed;
	}

	// Throws napalm: each fire it drops flies along a curve from the dragon's mouth to a random point.
	static GameObject NapalmThrower(Vector2 at)
	{
		var go = Obj("NapalmfireInstantiate");
		go.transform.position = at;
		Add<NapalmfireInstantiate>(go);
		return go;
	}

	static GameObject PlacedEnemy(string kind, Vector2 at)
	{
		var enemy = EnemyOf(kind, at);
		var go = enemy.gameObject;
		switch (kind)
		{
			case "FireBall":
				var sfx = Obj("EnemySFX", go);
				Add<AudioSource>(sfx, "clip", Clip("FireBall"));
				Add<EnemySFX>(sfx, "spongehit", EnemySound("spongehit", sfx, "FireBallHit"), "wallhit", EnemySound("wallhit", sfx, "FireBallWall"));
				break;
			case "Witches":
				Add<SpellInstantiate>(go, "Spell", Resources.Load<GameObject>(HazardPath("Spell")));
				break;
			case "Sorcerer":
				Set(enemy, "Spell", Resources.Load<GameObject>(HazardPath("Spell")));
				break;
			case "Samara":
				Set(enemy, "LightingEffect", Resources.Load<GameObject>(HazardPath("LightingEffect")));
				Set(enemy, "animator", Add<Animator>(go));
				Set(enemy, "size", 0.3f);
				Set(enemy, "PosY", 0.3f);
				break;
			case "Scarygirl_Enemy":
				Add<Follow>(go, "Speed", 1f);
				Add<ScaryGirl>(go);
				break;
			case "Ghost":
				Add<Follow>(go, "Speed", 1.5f);
				Set(enemy, "stopfollow", Add<StopFollow>(go, "seconds", 3f, "enabled", false));
				break;
			case "Zombie":
				var groan = Obj("ZombieAudio", go);
				Add<AudioSource>(groan, "clip", Clip("Zombie"), "enabled", false);
				Add<ZombieAudio>(groan);
				break;
			case "ChainSaw":
			case "WithOutChainSaw":
				var saw = EnemySound("LoopEnemySFX", go, kind);
				Add<LoopEnemySFX>(saw.gameObject, "audioSource", saw, "intervalTime", 2f);
				break;
			case "Wolf":
			case "Dragen":
				var cry = EnemySound("StartingEnemySFX", go, kind);
				Add<StartingEnemySFX>(cry.gameObject, "audioSource", cry);
				break;
		}
		return go;
	}

	static partial void AddHazards(LevelParts parts)
	{
		string[] kinds = HazardTable[(parts.Level - 1) % HazardTable.Length].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (kinds.Length == 0) return;

		// The screen's edges (10 units high, 17.8 wide): Cube1..4 left, right, top and bottom bounce
		// enemies; the Wall triggers just above and below the frame are where falling hazards come in
		// and leave.
		var edges = Obj("Edges");
		Vector2[] at = { new Vector2(-9.14f, 0), new Vector2(9.14f, 0), new Vector2(0, 5.25f), new Vector2(0, -5.25f), new Vector2(0, 5.5f), new Vector2(0, -5.5f) };
		for (int i = 0; i < at.Length; i++)
		{
			var edge = Obj(i < 4 ? "Cube" + (i + 1) : "Wall", edges);
			edge.transform.position = at[i];
			var box = Add<BoxCollider2D>(edge, "size", i < 2 ? new Vector2(0.5f, 11) : new Vector2(19, i < 4 ? 0.5f : 1));
			if (i < 4) continue;
			edge.tag = "Wall";
			box.isTrigger = true;
			Add<Wall>(edge);
		}

		// The generator copies the level's generated kinds above the frame (or low, for the sniper);
		// flash grenades are not generatable: the generator's animation hands them to it, on screen.
		var items = Array.ConvertAll(Array.FindAll(kinds, k => Array.IndexOf(GeneratedKinds, k) >= 0 && k != "FlashGrenades"),
			k => Resources.Load<GeneratableObject>(HazardPath(k)));
		if (items.Length > 0)
		{
			bool onScreen = Array.IndexOf(kinds, "FlashGrenades") >= 0;
			var go = Obj(onScreen ? "OnScreenRandomItemGenerator" : "RandomItemGenerator");
			var generator = onScreen ? Add<OnScreenRandomItemGenerator>(go) : Add<RandomItemGenerator>(go);
			generator.ItemsToGenerate = items;
			generator.MinGenerationRange = new Vector2(-7, 0);
			generator.MaxGenerationRange = new Vector2(7, 1);
			if (onScreen)
			{
				Set(generator, "spawnregion", new[]
				{
					Add<SpawnRegion>(Obj("spawnregion0", go), "MinGenerationRange", new Vector2(-7, 0), "MaxGenerationRange", new Vector2(-1, 1)),
					Add<SpawnRegion>(Obj("spawnregion1", go), "MinGenerationRange", new Vector2(1, 0), "MaxGenerationRange", new Vector2(7, 1)),
				});
				Add<GeneratorAnimation>(go, "item", Resources.Load<GameObject>(HazardPath("FlashGrenades")), "every", 5f);
			}
		}

		// The enemies, each at its place: the sorcerer where it comes back, the napalm at the dragon's
		// mouth, Samara above the sponge, the others in the corners.
		int spot = 0;
		foreach (string kind in kinds)
		{
			if (Array.IndexOf(GeneratedKinds, kind) >= 0) continue;
			Vector2 place = kind switch
			{
				"Sorcerer" => new Vector2(6, -1),
				"Dragen" => new Vector2(7, 3),
				"NapalmFire" => new Vector2(6, 3),
				"Samara" => new Vector2(0, 3.5f),
				_ => new Vector2(spot % 2 == 0 ? -6 : 6, spot++ % 4 < 2 ? 3 : -3),
			};
			PlaceHazard(kind, place);
		}
	}
}

/// <summary>
/// The host's stand-in for a generator's animation: every few seconds (scaled time, so only while
/// the level runs) its event hands the generator an item to place.
/// </summary>
public class GeneratorAnimation : MonoBehaviour
{
	public GameObject item;
	public float every = 5;
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < every) return;
		elapsed = 0;
		SendMessage("_generateItem", item);
	}
}
