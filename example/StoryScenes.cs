// The story and the tutorial.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void StoryIntro()
	{
		MainCamera();
		Music("StoryIntroMusic");
		var next = Obj("Next");
		Add<BoxCollider>(next);
		Add<LoadLevelAsync>(next, "Scene", Enums.SceneName.Tutorial);
	}

	static void Tutorial()
	{
		MainCamera();
		// GameTutorial moves its object, with the dummy and then the real sponge, along four paths.
		var mover = Obj("Tutorial");
		mover.transform.position = new Vector3(-6, 0, 0);
		var tutorial = Add<GameTutorial>(mover, "Sponge", Obj("Sponge", mover, false), "DummySponge", Obj("DummySponge", mover),
			"Enemy", Obj("Enemy", null, false), "NextLabelStart", Obj("NextLabelStart", null, false), "EndingLabel", Obj("EndingLabel", null, false));
		var paths = new[] { "EnterPath", "CleanPath", "ExitPath", "DonePath" };
		var nodes = new[] { new[] { -3f, 0 }, new[] { 0f, 2, 3, 0, 0, -2, -3, 0 }, new[] { 0f, 0 }, new[] { 6f, 0 } };
		for (int p = 0; p < paths.Length; p++)
		{
			var path = Add<iTweenPath>(Obj(paths[p]));
			for (int i = 0; i < nodes[p].Length; i += 2) path.nodes.Add(new Vector3(nodes[p][i], nodes[p][i + 1], 0));
			Set(tutorial, paths[p], path);
		}

		// The shop flow: timed sentences, arrows and fingers, waiting for a tap on a power-up and a warrior.
		var ui = Obj("TutorialUI");
		var flow = Add<Tutorial_shopFlow>(ui, "Enemy", Obj("Enemy", ui, false));
		var sentences = new Text[4];
		for (int i = 0; i < 4; i++) sentences[i] = Add<Text>(Obj("Sentences" + i, ui, false));
		Set(flow, "Sentences", sentences);
		foreach (var text in new[] { "activeText_powerup", "activeText_warrior" }) Set(flow, text, Add<Text>(Obj(text, ui, false)));
		foreach (var image in new[] { "powerupArrow", "Finger_powerup", "warriorArrow", "Finger_warrior", "Bubble", "wizard" })
			Set(flow, image, Add<Image>(Obj(image, ui, false)));
		// The taps belong on the fingers, live only while the flow shows them.
		foreach (var (finger, method) in new[] { ("Finger_powerup", "activePowerup"), ("Finger_warrior", "activeWarrior") })
		{
			var go = Get<Image>(flow, finger).gameObject;
			Add<Animator>(go);
			Add<BoxCollider>(go);
			Add<UIButton>(go).onClick.Add(new EventDelegate(flow, method));
		}

		// A fireball bouncing between four trigger walls at the screen's edges.
		var fireball = Obj("Fireball");
		Add<Rigidbody2D>(fireball, "gravityScale", 0f);
		Add<CircleCollider2D>(fireball, "radius", 0.3f);
		Add<fireballTut>(fireball, "_direction", new Vector2(0.6f, 0.8f), "MinimumVelocity", 2f);
		// Cube1 and Cube2 at the right and left edges, Cube3 and Cube4 at the top and bottom.
		var walls = new[] { 10f, 0, 2, 12, -10, 0, 2, 12, 0, 6, 22, 2, 0, -6, 22, 2 };
		for (int i = 0; i < 4; i++)
		{
			var cube = Obj("Cube" + (i + 1));
			cube.transform.position = new Vector3(walls[4 * i], walls[4 * i + 1], 0);
			Add<BoxCollider2D>(cube, "size", new Vector2(walls[4 * i + 2], walls[4 * i + 3]), "isTrigger", true);
		}
	}
}
