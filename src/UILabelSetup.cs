/*
 * When it starts, writes the linked LevelStateLoader's level number into each assigned label.
 */
using UnityEngine;


public class UILabelSetup : MonoBehaviour 
{
    [SerializeField]
    private UILabel[] levelNumber;
    [SerializeField]
	private LevelStateLoader levelstateloader;
	// Use this for initialization
	void Start () 
    {
        foreach (UILabel label in levelNumber)
        {
			label.text = levelstateloader.LevelNumber.ToString();
        }
	}
}
