/*
 * Updates the top bar labels for level, percentage, time and coins, and keeps the last percentage
 * in a static field that other code can read.
 */
using UnityEngine;

public class TopBarItemsController : MonoBehaviour
{
    public UILabel Precentage;
    public UILabel TimeLeft;
    public UILabel CoinsAmount;
    public UILabel Levelnumlabel;

    private static float _percentage = 0;

    // Use this for initialization
    void Start()
    {
        Levelnumlabel.text = "Level " + SpongeWorldLevelGameplayManager.LevelNumber;
    }



    public void setPrecentage(float currentPrecent)
    {
        _percentage = currentPrecent;

        // P0 renders 0.5 as 50 percent with no decimals; the result has no placeholders, so Format
        // returns it unchanged.
        Precentage.text = string.Format(_percentage.ToString("P0"), 1);
    }

    public void setTimeLeft(string Timeleft)
    {
        TimeLeft.text = "Time: " + Timeleft;
    }

    public void UpdateCoinsAmount()
    {
        CoinsAmount.text = PlayerPrefsWrapper.GetCoinsAmount().ToString();
    }

    public static float getPercentage()
    {
        return _percentage;
    }
}
