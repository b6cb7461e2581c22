// Scenes still bare: each holds its camera until its builder is written.
using UnityEngine;

public static partial class Scenes
{
	static void StoryIntro() { MainCamera(); }
	static void Tutorial() { MainCamera(); }
	static void Map() { MainCamera(); }
	static void Loading() { MainCamera(); }
	static void Level(int level) { MainCamera(); }
}
