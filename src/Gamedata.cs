/*
 * Inspector-set per-level values: countdown length, level number, scene and background sprite.
 */
using UnityEngine;

public class Gamedata : MonoBehaviour {

    public int CountDownSeconds;

    public int Levelnumber;

    public Enums.SceneName scenename;

    public Sprite BGsprite;
}
