using System;
using UnityEngine;

/// <summary>
/// Seconds countdown, default 60, that subtracts the real time passed since the last session.
/// </summary>
public class backGroundClock : MonoBehaviour {

    

    DateTime currentDate;
    DateTime oldDate;

    private int extratime_sec;
    private int secs;

    public bool timerEnd = false;

    [SerializeField]
    private UILabel timertext;

    public int Limit_timer_sec = 60;

    // Use this for initialization
    void Start () {

        StartTimer();
        InvokeRepeating("Timer", 1f, 1f);


    }

    void StartTimer()
    {
        currentDate = System.DateTime.Now;
        // On first run the default is the current time, so the elapsed time starts at zero.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("sysString", currentDate.ToBinary().ToString()));
        DateTime oldDate = DateTime.FromBinary(temp);

        Debug.Log("oldDate: " + oldDate);

        TimeSpan difference = currentDate.Subtract(oldDate);

        Debug.Log("Difference sec: " + (difference.Seconds));
        Debug.Log("Difference min: " + (difference.Minutes));
        Debug.Log("Difference Hours: " + (difference.Hours));

        // The whole difference, days included, in seconds, e.g. 1h 2m 3s gives 3723.
        extratime_sec = (int)difference.TotalSeconds;


        // The result can be negative when more time has passed than was left.
        secs = PlayerPrefs.GetInt("saveSec", Limit_timer_sec)-extratime_sec;

        timertext.text = ((secs / 60) / 60) + ": " + (secs / 60 % 60) + ": " + secs % 60;

    }

    void Timer()
    {
        secs--;

        // Ends the timer once it reaches zero, also when more time had passed than was left; the
        // value below zero is then clamped.
        if (secs <= 0)
        {
            timerEnd = true;
            CancelInvoke("Timer");
        }


        if (secs < 0)
        {
            secs = 0;
        }
        timertext.text = ((secs / 60) / 60) + ": " + (secs / 60 % 60) + ": " + secs % 60;

    }

    /// <summary>
    /// Saves the local time and the remaining seconds for the next StartTimer.
    /// </summary>
    void OnDestroy()
    {
        PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetInt("saveSec", secs);
        Debug.Log("Saving this date to prefs: " + System.DateTime.Now);

    }

}
