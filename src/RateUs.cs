/*
 * Shows the rating prompt at most once, and opens the store page when asked; a RateAttempt of -1
 * means no prompt has been shown yet.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

    private const string BUNDLE = "com.cydevio.spongeworld";

    public GameObject RateContainer;
	// Use this for initialization
	protected void Start () {
        int rateAttempt = PlayerPrefsWrapper.RateAttempt;

        if(rateAttempt == -1)
        {
            bool isCompleted = PlayerPrefsWrapper.IsLevelStateCompleted(7);
            // The prompt waits until level 7 is completed; setting RateAttempt to 1 stops it
            // appearing again.
            if (isCompleted)
            {
                RateContainer.SetActive(true);
                PlayerPrefsWrapper.RateAttempt = 1;
            }
        }
	}

    public void OpenStore()
    {
        Application.OpenURL("market://details?id=com.cydevio.spongeworld");
        PlayerPrefsWrapper.RateAttempt = 1;
    }

}
