/*
 * Shows either the completed or the new art for one level, based on saved progress. It hides the
 * whole object unless the previous level is completed.
 */
using UnityEngine;

public class LevelStateLoader : MonoBehaviour
{
    public GameObject artCompleted;
    public GameObject artNew;
    public int LevelNumber;

    protected void Start()
    {
        bool state = PlayerPrefsWrapper.IsLevelStateCompleted(LevelNumber);

        setCompletionStatus(state);

        var previouslevelnumber = LevelNumber - 1;
        // Level 1 has no previous level, so it is never hidden here.
        if (previouslevelnumber < 1) return;
        bool state1 = PlayerPrefsWrapper.IsLevelStateCompleted(previouslevelnumber);
        gameObject.SetActive(state1);
    }

    private void setCompletionStatus(bool state)
    {
        artCompleted.SetActive(state);
        artNew.SetActive(!state);
    }
}
