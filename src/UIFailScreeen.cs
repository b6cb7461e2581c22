/*
 * At start, points the LoadLevelAsync component at the current level's scene name from the
 * manager's game data.
 */
using UnityEngine;


public class UIFailScreeen : MonoBehaviour
{
    [SerializeField]
    private LoadLevelAsync loadlevelasync;

	void Start () 
    {
        loadlevelasync.Scene = SpongeWorldLevelGameplayManager.GameData.scenename;
	}
}
