/*
 * At start, shows the shared game data's background sprite on the assigned renderer.
 */
using UnityEngine;

public class BackGroundImageSetup : MonoBehaviour {

    [SerializeField]
    private SpriteRenderer spriterenderer;
	// Use this for initialization
	void Start () {
        spriterenderer.sprite = SpongeWorldLevelGameplayManager.GameData.BGsprite;
	}

}
