/*
 * Runs an hours, minutes and seconds countdown that keeps going while the app is closed. Start
 * rebuilds the remainder from the saved values minus the wall-clock time since the last save, then
 * ticks GetDate once a second. OnDestroy writes the current time and the remainder back to
 * PlayerPrefs for the next Start. The lastSaved and Present fields only feed the log lines.
 */
using System;
using UnityEngine;

public class BackGroundTimer : MonoBehaviour {

    public int Sec;
    public int Min;
    public int Hours;

    int lastSavedSec;
    int lastSavedMin;
    int lastSavedHour;
    int lastSavedDate;

    int PresentSec;
    int PresentMin;
    int PresentHour;

    int PresentDay;
    int presentMonth;
    int presentYear;




    // Use this for initialization
    void Start ()
    {




        PresentSec = DateTime.Now.Second;
        PresentMin = DateTime.Now.Minute;
        PresentHour = DateTime.Now.Hour;
        PresentDay = DateTime.Now.Day;
        presentMonth = DateTime.Now.Month;
        presentYear = DateTime.Now.Year;




        lastSavedSec = PlayerPrefs.GetInt("nowSec");
        lastSavedMin = PlayerPrefs.GetInt("nowMin");
        lastSavedHour = PlayerPrefs.GetInt("nowHour");


        Debug.Log("Day: "+ PresentDay);
        Debug.Log("Month: " + presentMonth);
        Debug.Log("Year: "+ presentYear);


        Debug.Log("present time: " + PresentHour + ": " + PresentMin + ": " + PresentSec);
        Debug.Log("last saved time: " + lastSavedHour + ": " + lastSavedMin + ": " + lastSavedSec);

        Debug.Log("Difference time: " + Math.Abs(lastSavedHour - PresentHour) + ": " + Math.Abs(lastSavedMin - PresentMin) + ": " + Math.Abs(lastSavedSec - PresentSec));


        // The whole time since the last save, days included, is taken off the saved remainder,
        // which is then split back into units; with no saved date nothing is taken off.
        TimeSpan left = new TimeSpan(PlayerPrefs.GetInt("Hours_timer", 0), PlayerPrefs.GetInt("Min_timer", 0), PlayerPrefs.GetInt("Sec_timer",0))
            - (DateTime.Now - DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("nowDate", DateTime.Now.ToBinary().ToString()))));
        // For example, a saved 1:00:30 with 10 minutes elapsed leaves 0:50:30. The hour count
        // comes from TotalHours, so a remainder of 1 day 2 hours gives Hours 26.
        Sec = left.Seconds;
        Min = left.Minutes;
        Hours = (int)left.TotalHours;
        InvokeRepeating("GetDate", 1f, 1f);


    }


    void GetDate()
    {
        Sec--;

        // Stops ticking once every unit is at or below zero, which also ends a remainder that went
        // negative while the app was closed.
        if(Hours<=0 & Min <= 0 && Sec <= 0)
        {
            CancelInvoke("GetDate");
            return;
        }



        // An exhausted seconds count borrows a minute and restarts at 60; minutes borrow an hour
        // the same way while hours remain.
        if (Sec <= 0)
        {
            Sec = 60;
            Min--;
        }
        if (Min <= 0 && Hours != 0)
        {
            Min = 60;
            Hours--;
        }
        if (Min < 0)
        {
            Min = 0;
        }

        Debug.Log("time Left:"+Hours+": "+Min+": "+Sec);




    }

    void OnDestroy()
    {

        PlayerPrefs.SetInt("nowSec", DateTime.Now.Second);
        PlayerPrefs.SetInt("nowMin", DateTime.Now.Minute);
        PlayerPrefs.SetInt("nowHour", DateTime.Now.Hour);
        PlayerPrefs.SetString("nowDate", DateTime.Now.ToBinary().ToString());
        


        PlayerPrefs.SetInt("Sec_timer", Sec);
        PlayerPrefs.SetInt("Min_timer", Min);
        PlayerPrefs.SetInt("Hours_timer", Hours);
    }
}
