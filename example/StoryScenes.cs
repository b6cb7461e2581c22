// The story and the tutorial.
using UnityEngine;

public static partial class Scenes
{
	static void StoryIntro() { MainCamera(); }
	static void Tutorial() { MainCamera(); }
}
