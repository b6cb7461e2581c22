// The world map and the Loading scene.
using UnityEngine;

public static partial class Scenes
{
	static void Map() { MainCamera(); }
	static void Loading() { MainCamera(); }
}
