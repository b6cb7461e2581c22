/*
 * Runs a time-limited warrior purchase whose state lives under three PlayerPrefs keys set per
 * instance: an active flag, the seconds left, and the last save time as Unix seconds.
 * hideBuyButton starts a period, and Start resumes an active one by subtracting the time passed
 * since the last save. startTimer counts down once a second and offers one extension near the end.
 * ShowBuyButton ends the period and resets the stored values, and OnDestroy saves whichever state
 * is current.
 */
using System;
using UnityEngine;

public class SW_warriorItem_handler : MonoBehaviour {


    [SerializeField] private string timeleft_playerpref;
    [SerializeField] private string BuyButton_playerpref;
    [SerializeField] private string lastSaveTime_playerpref;

    [SerializeField]
    private UIButton buyButton;
    [SerializeField]
    private UIButton ExtendBtn;

    [SerializeField]
    private GameObject Timer;
    
    [SerializeField]
    private UILabel Timertext;

    [SerializeField]
    private UILabel Timertext_Hours;

    [SerializeField]
    private float timer_left;


    public SW_Virtualgoods.Virtualgoods warrior;


    private Boolean FirstTimeNotify = true;



    private float timeLeft;


    private double epoch;

    private double oldEpoch;


    private float difftime;



    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.GetInt(BuyButton_playerpref) == 1)
        {
            epoch = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

            // A missing save time reads as 0, which makes the elapsed time the whole span since
            // 1970.
            oldEpoch =  Convert.ToDouble(PlayerPrefs.GetString(lastSaveTime_playerpref, "0"));




             difftime = (float)(epoch-oldEpoch); // you will get time difference in seconds


            // Four days are 345600 seconds; a gap that long ends the period at once.
            if(difftime>=(4*24*60*60))
            {
                ShowBuyButton();
            }

            // For example, 7200 saved seconds with 600 seconds away resume at 6600.
            timeLeft = PlayerPrefs.GetFloat(timeleft_playerpref)- difftime;




            buyButton.gameObject.SetActive(false);
            Timer.SetActive(true);

            InvokeRepeating("startTimer", 0f, 1f);
        }




	}
	
    /// <summary>
    /// Called on purchase; it starts a full timer_left period and saves the active status with the
    /// time left and the purchase time, so an app closed without OnDestroy resumes from there.
    /// </summary>
    public void hideBuyButton()
    {
        timeLeft = timer_left;
        PlayerPrefs.SetInt(BuyButton_playerpref, 1); //set the status
        PlayerPrefs.SetFloat(timeleft_playerpref, timeLeft);
        PlayerPrefs.SetString(lastSaveTime_playerpref, (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds.ToString());

        buyButton.gameObject.SetActive(false);
        Timer.SetActive(true);

        InvokeRepeating("startTimer", 0f, 1f);
    }



    public void ExtendButton()
    {
        // Adds another full period to the running count, e.g. 3600 left plus an 86400 period gives
        // 90000. The new count stays in memory until OnDestroy stores it.
        timeLeft = timeLeft+timer_left;

        ExtendBtn.gameObject.SetActive(false);

    }

    private void showExtendButton()
    {
        ExtendBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets the stored state to inactive with a zero save time and a full period, so the next
    /// purchase starts fresh, and clears the owned warrior good.
    /// </summary>
    private void ShowBuyButton()
    {
        CancelInvoke("startTimer");
        
        PlayerPrefs.SetInt(BuyButton_playerpref, 0); //set the status
        
        double date = 0;
        PlayerPrefs.SetString(lastSaveTime_playerpref, date.ToString()); //set the status

        PlayerPrefs.SetFloat(timeleft_playerpref, timer_left);


        buyButton.gameObject.SetActive(true);
        Timer.SetActive(false);


        SW_Virtualgoods.ClearVirtualgood((int)warrior);

    }

    private void startTimer()
    {
        timeLeft--;

        if(timeLeft<=0)
        {
            ShowBuyButton();
        }

        // Within the last day (86400 seconds) the extend button appears and the store notification
        // count rises. This happens once per instance, because FirstTimeNotify is then cleared.
        if(timeLeft>=0 && timeLeft<=24*60*60 && FirstTimeNotify)
        {
            showExtendButton();

            int notificationCount = PlayerPrefs.GetInt("StoreNotificationCount");
            PlayerPrefs.SetInt("StoreNotificationCount", notificationCount + 1);

            FirstTimeNotify = false;
        }





        // For example, 90061 seconds show as 1 Days and 1 Hrs 1 Mins; leftover seconds are not
        // shown.
        TimeSpan t = TimeSpan.FromSeconds(timeLeft);




        Timertext_Hours.text = string.Format("{0} Days", t.Days);
        Timertext.text = string.Format("{0} Hrs {1} Mins", t.Hours, t.Minutes);
    }



    void OnDestroy()
    {


        if(PlayerPrefs.GetInt(BuyButton_playerpref)==1)
        {
            PlayerPrefs.SetFloat(timeleft_playerpref,timeLeft);




            double date = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            PlayerPrefs.SetString(lastSaveTime_playerpref, date.ToString()); //set the status
        }
        else
        {
            PlayerPrefs.SetFloat(timeleft_playerpref ,timer_left);
            double date = 0;
            PlayerPrefs.SetString(lastSaveTime_playerpref, date.ToString()); //set the status

        }
    }

    public double getTimeLeft()
    {
        return timeLeft;
    }

}
