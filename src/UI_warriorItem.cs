/*
 * Runs a cooldown for one warrior button and keeps it in PlayerPrefs under three keys set in the
 * inspector. A click sets the flag key to 1, stores the full duration and the current Unix time,
 * disables the button and starts a one-second countdown. At zero, warriorReady stops the
 * countdown, clears the keys and enables the button again. Start resumes a running cooldown by
 * subtracting the wall time since the last save, and OnDestroy writes the remaining time back.
 */
using UnityEngine;

public class UI_warriorItem : MonoBehaviour {

    [SerializeField]
    private string timeleft_playerpref_warrior;
    [SerializeField]
    private string BuyButton_playerpref_warrior;
    [SerializeField]
    private string lastSaveTime_playerpref_warrior;
    /// <summary>
    /// Full cooldown length; startTimer takes one unit off timeLeft per one-second tick, so it is
    /// measured in seconds.
    /// </summary>
    [SerializeField]
    private float timer_left;

    private float timeLeft;
    private double epoch, oldEpoch;
    private float difftime;

    public SW_Virtualgoods.Virtualgoods virtualgoods;

    public UIButton Button;

    private BoxCollider collider;
    private UISprite image;

    private bool FirstTimeNotify = true;

    private void Start() {
        UIEventListener.Get(Button.gameObject).onClick += Buttonclicked;
        image = GetComponent<UISprite>();
        collider = Button.GetComponent<BoxCollider>();

        if (PlayerPrefs.GetInt(BuyButton_playerpref_warrior) == 1) {
            // Seconds since 1970 UTC, the same form Buttonclicked and OnDestroy save.
            epoch = (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
            // Defaults to "0" when nothing was saved; both sides use the current culture's number
            // format.
            oldEpoch = System.Convert.ToDouble(PlayerPrefs.GetString(lastSaveTime_playerpref_warrior, "0"));
            difftime = (float)(epoch - oldEpoch);
            if (difftime >= timer_left) {
                ShowWarrior();
            }
            // Example: 100 stored, reopened 30 s later gives timeLeft 70; 150 s later gives -50,
            // and the first tick, fired at zero delay, calls warriorReady.
            timeLeft = PlayerPrefs.GetFloat(timeleft_playerpref_warrior) - difftime;
            hideWarrior();
            // InvokeRepeating finds the method by name, so renaming startTimer stops the countdown
            // silently.
            InvokeRepeating("startTimer", 0.0f, 1.0f);
        }
        else if (SW_Virtualgoods.getGoodsBalance((int)virtualgoods) <= 0) {
            hideWarrior();
        }
        else {
            ShowWarrior();
        }
    }

    private void Buttonclicked(GameObject go) {
        timeLeft = timer_left;
        PlayerPrefs.SetInt(BuyButton_playerpref_warrior, 1);
        PlayerPrefs.SetFloat(timeleft_playerpref_warrior, timeLeft);
        PlayerPrefs.SetString(lastSaveTime_playerpref_warrior, (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds.ToString());
        hideWarrior();
        InvokeRepeating("startTimer", 0.0f, 1.0f);
    }

    /// <summary>
    /// CancelInvoke must come first so no further tick decrements timeLeft after the keys are
    /// reset.
    /// </summary>
    private void warriorReady() {
        CancelInvoke("startTimer");
        PlayerPrefs.SetInt(BuyButton_playerpref_warrior, 0);
        double epochnew = 0;
        PlayerPrefs.SetString(lastSaveTime_playerpref_warrior, epochnew.ToString());
        PlayerPrefs.SetFloat(timeleft_playerpref_warrior, timer_left);

        ShowWarrior();
    }

    /// <summary>
    /// Called once a second by InvokeRepeating; at zero warriorReady stops it and saves the button
    /// as ready.
    /// </summary>
    private void startTimer() {
        timeLeft -= 1;
        if (timeLeft <= 0) {
            warriorReady();
        }
    }

    /// <summary>
    /// A running cooldown saves its remaining time and the current time so Start can subtract the
    /// elapsed gap. Otherwise the full duration and a zero timestamp are saved.
    /// </summary>
    private void OnDestroy() {
        if (PlayerPrefs.GetInt(BuyButton_playerpref_warrior) == 1) {
            PlayerPrefs.SetFloat(timeleft_playerpref_warrior, timeLeft);
            epoch = (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
            PlayerPrefs.SetString(lastSaveTime_playerpref_warrior, epoch.ToString());
        }
        else {
            PlayerPrefs.SetFloat(timeleft_playerpref_warrior, timer_left);
            double epochnew = 0;
            PlayerPrefs.SetString(lastSaveTime_playerpref_warrior, epochnew.ToString());
        }
    }

    public double getTimeLeft() {
        return timeLeft;
    }

    /// <summary>
    /// Toggles only isEnabled; the object stays visible either way.
    /// </summary>
    private void ShowWarrior() {
        Button.isEnabled = true;
    }

    public void hideWarrior() {
        Button.isEnabled = false;
    }

}
