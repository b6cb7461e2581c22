// The host's commands: each runs at least one frame of the engine stand-in; show and prefs return
// what they print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>A fresh engine with every scene and resource registered, at the named scene.</summary>
	public static void Start(string prefsPath, string scene = "Logo")
	{
		Engine.Reset(prefsPath);
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// Splits on spaces and tabs, and a blank line returns an empty list without running a frame.
	/// Click, slide, key and call break out of the switch to share the single Engine.Frame at the
	/// end. Drag and wait return early because they step frames themselves, while show and prefs
	/// run their own frame first.
	/// </summary>
	public static List<string> Execute(string line)
	{
		var output = new List<string>();
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return output;
		// Parsing uses the invariant culture, so "0.5" reads the same under any system locale.
		Func<int, float> num = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "click":
				var target = Find(w[1]);
				if (target != null) Engine.Click(target); else output.Add("no active object " + w[1]);
				break;
			case "slide":
				var slider = Find(w[1])?.GetComponent<Slider>();
				if (slider != null) slider.value = num(2); else output.Add("no slider " + w[1]);
				break;
			case "drag":
				// The frame count defaults to 10, and a sixth word is cast to int, so "drag 0 0 4
				// 2 5.7" moves over 5 frames.
				Drag(new Vector2(num(1), num(2)), new Vector2(num(3), num(4)), w.Length > 5 ? (int)num(5) : 10);
				return output;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				break;
			case "call":
				var receiver = Find(w[1]);
				if (receiver != null) receiver.SendMessage(w[2], null, SendMessageOptions.DontRequireReceiver); else output.Add("no active object " + w[1]);
				break;
			case "wait":
				Engine.Wait(num(1));
				return output;
			case "show":
				Engine.Frame();
				// A named object that is not active gives one error line rather than falling back
				// to listing the whole screen.
				if (w.Length > 1 && Find(w[1]) == null) output.Add("no active object " + w[1]); else output.AddRange(Show(w.Length > 1 ? w[1] : null));
				return output;
			case "prefs":
				Engine.Frame();
				output.AddRange(PlayerPrefs.Lines);
				return output;
			case "quit":
				Application.Quit();
				return output;
			default:
				output.Add("unknown command " + w[0]);
				return output;
		}
		Engine.Frame();
		return output;
	}

	/// <summary>The active object of that name or path.</summary>
	public static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>One finger from a to b: Began, frames of Moved, then Ended.</summary>
	public static void Drag(Vector2 a, Vector2 b, int frames)
	{
		Touch At(Vector2 p, TouchPhase phase) => new Touch { fingerId = 0, position = p, phase = phase };
		Engine.SetTouches(At(a, TouchPhase.Began));
		Engine.Frame();
		for (int i = 1; i <= frames; i++)
		{
			// Each Moved step is a fraction of the way from a to b. With a=(0,0), b=(4,2) and 4
			// frames, the steps are (1,0.5), (2,1), (3,1.5) and (4,2), so the last Moved is
			// already at b. With 0 frames the loop is skipped, leaving just Began and Ended.
			Engine.SetTouches(At(a + (b - a) * ((float)i / frames), TouchPhase.Moved));
			Engine.Frame();
		}
		Engine.SetTouches(At(b, TouchPhase.Ended));
		Engine.Frame();
		// Clears the touches so that later frames see no finger down.
		Engine.SetTouches();
	}

	/// <summary>The screen as text: one active object a line, with what it shows.</summary>
	public static List<string> Show(string under = null)
	{
		var lines = new List<string>();
		GameObject root = under == null ? null : Find(under);
		foreach (var go in Engine.Objects)
		{
			// Every object is listed when root is null, which covers no name given and a name not
			// found.
			if (root != null && !IsUnder(go.transform, root.transform)) continue;
			var p = go.transform.position;
			// The 0.## format drops trailing zeros, so x=3 prints "3" and x=2.5 prints "2.5".
			var parts = new List<string> { Path(go.transform), string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", p.x, p.y) };
			foreach (var c in go.GetComponents<Component>())
			{
				// A disabled or empty SpriteRenderer and a silent AudioSource add nothing to the
				// line.
				switch (c)
				{
					case UILabel l: parts.Add("label \"" + l.text + "\""); break;
					case Text t: parts.Add("text \"" + t.text + "\""); break;
					case UISprite s: parts.Add("sprite " + s.spriteName); break;
					case SpriteRenderer r when r.enabled && r.sprite != null: parts.Add("sprite " + r.sprite.name); break;
					case Image i when i.sprite != null: parts.Add("image " + i.sprite.name); break;
					case Animator a when a.state != null: parts.Add("animator " + a.state); break;
					case AudioSource s when s.isPlaying: parts.Add("plays " + (s.clip != null ? s.clip.name : "nothing")); break;
				}
			}
			lines.Add(string.Join("  ", parts));
		}
		return lines;
	}

	static bool IsUnder(Transform t, Transform root)
	{
		// The walk starts at t itself, so the root counts as under itself.
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	/// <summary>
	/// Builds the path from the top-level parent down, e.g. "UIRoot/TopBar/Precentage".
	/// </summary>
	public static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
}
