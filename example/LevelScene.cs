// One builder for Level1 to Level70.
using UnityEngine;

public static partial class Scenes
{
	static void Level(int level) { MainCamera(); }
}
