/*
 * Runs one level: a countdown, coin tallies, play and pause state, and the events that listeners
 * use. The manager is a lazily cached instance that static properties reach through getInstance.
 * Awake stops play and freezes time, so nothing moves until StartGame runs. Update counts down and
 * calls GameOver at zero. GameOver saves a win and, after two seconds, stops play and freezes
 * time. The two continue methods revive the sponge and call StartGame again.
 */
using UnityEngine;

public class SpongeWorldLevelGameplayManager : MonoBehaviour
{
    /// <summary>
    /// Reward paid only when a level beyond the saved completed level is won.
    /// </summary>
    private const int COINS_TO_WIN = 100;

    /// <summary>
    /// Set by the first Awake or by getInstance's scene search, and never replaced by a later
    /// manager.
    /// </summary>
    private static SpongeWorldLevelGameplayManager instance;
    public int levelNumber;
    private float m_startTime;
    private float m_Timeleft;
    private bool m_isGamePlaying;
    private bool m_isGameOver;
    private Sponge m_sponge;
    private Gamedata m_gamedata;
    private int m_coinsearned;
    private int m_Trivacoinsearned;
    private int m_fbsharecoinsearned;
    /// <summary>
    /// Time scale saved by TogglePause when pausing and restored on resume; starts at 1.
    /// </summary>
    private float m_prevtimescale = 1f;
    public delegate void delGameplayEvent();

    public event delGameplayEvent GameplayStarted;
    public event delGameplayEvent GameplayStopped;
    public event delGameplayEvent GameplayOver;
    public event delGameplayEvent OnLayerCompleted;
    public static event delGameplayEvent ContinueClicked;

    /// <summary>
    /// Searches the scene only while nothing is cached, and returns null if no manager exists.
    /// </summary>
    public static SpongeWorldLevelGameplayManager getInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<SpongeWorldLevelGameplayManager>();
		}

        return instance;
    }

    /// <summary>
    /// A fresh scene search on every read.
    /// </summary>
    private Enemy[] m_enemy
    {
        get
        {
            return FindObjectsOfType<Enemy>();
        }
    }

    public static int LevelNumber
    {
        get
        {
            return SpongeWorldLevelGameplayManager.getInstance().levelNumber;
        }
    }

    /// <summary>
    /// The setter adds instead of assigning. CoinsEarned = 100 raises the tally by 100, saves 100
    /// more coins and refreshes the HUD coin amount.
    /// </summary>
    public static int CoinsEarned
    {
        set
        {
            SpongeWorldLevelGameplayManager.getInstance().m_coinsearned += value;
			PlayerPrefsWrapper.AddToCoinsAmount(value);
            SWUI_LevelUIManager.UpdateCoinAmount();
        }
        get
        {
            return SpongeWorldLevelGameplayManager.getInstance().m_coinsearned;
        }
    }
    /// <summary>
    /// Uses the same adding setter as CoinsEarned but keeps its own tally.
    /// </summary>
    public static int TrivaCoinsEarned
    {
        set
        {
            SpongeWorldLevelGameplayManager.getInstance().m_Trivacoinsearned += value;
            PlayerPrefsWrapper.AddToCoinsAmount(value);
            SWUI_LevelUIManager.UpdateCoinAmount();
        }
        get
        {
            return SpongeWorldLevelGameplayManager.getInstance().m_Trivacoinsearned;
        }
    }
    /// <summary>
    /// Uses the same adding setter as CoinsEarned but keeps its own tally.
    /// </summary>
    public static int FBShareCoinsEarned
    {
        set
        {
            SpongeWorldLevelGameplayManager.getInstance().m_fbsharecoinsearned += value;
            PlayerPrefsWrapper.AddToCoinsAmount(value);
            SWUI_LevelUIManager.UpdateCoinAmount();
        }
        get
        {
            return SpongeWorldLevelGameplayManager.getInstance().m_fbsharecoinsearned;
        }
    }

    public static Gamedata GameData
    {
        get
        {
            return SpongeWorldLevelGameplayManager.getInstance().m_gamedata;
        }
    }

    /// <summary>
    /// A Sponge and a Gamedata must be in the scene. The level begins stopped, with time frozen,
    /// until StartGame runs.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
			instance = this;
        }

        m_startTime = Time.time;
        m_sponge = FindObjectOfType<Sponge>();
        m_sponge.OnSpongeDeath += OnSpongeKilled;

        StopGame();
        m_stop_timescale();

		m_gamedata = FindObjectOfType<Gamedata>();
        m_Timeleft = m_gamedata.CountDownSeconds;
        levelNumber = m_gamedata.Levelnumber;
    }

    void Start()
    {
        SWUI_LevelUIManager.UpdateCoinAmount();
    }

    void Update()
    {
        // Scaled delta time is zero while time is frozen, so pausing holds the clock.
        m_Timeleft -= Time.deltaTime;
        if (m_Timeleft <= 0)
        {
            // Running out of time counts as a loss with the no-time flag set.
            GameOver(false, true);
            this.enabled = false;
        }

        UpdateHudUI();
    }

    /// <summary>
    /// Listeners get GameplayStarted before the playing flag is set. Time scale is reset to 1, not
    /// to any value saved by a pause.
    /// </summary>
    public void StartGame()
    {
        if (GameplayStarted != null)
        {
			GameplayStarted();
		}

        IsGamePlaying = true;
        this.enabled = true;
        // A continue within the last game over's 2 s delay drops its pending stop and time freeze.
        StopAllCoroutines();

        m_reset_timescale();
    }

    /// <summary>
    /// Called from Awake and again two seconds after a game over.
    /// </summary>
    void StopGame()
    {
		if (GameplayStopped != null)
        {
			GameplayStopped();
		}

        IsGamePlaying = false;
    }

	/// <summary>
	/// Raises OnLayerCompleted, then activates each enemy the scene search returns; on level 22 no
	/// enemy is changed.
	/// </summary>
	public void OnLayerDone ()
	{
		if (OnLayerCompleted != null)
		{
			OnLayerCompleted ();
		}

		foreach (var enemy in m_enemy)
		{
			if (LevelNumber != 22)
            {   
                enemy.gameObject.SetActive (true);
            }
		}
	}

    /// <summary>
    /// A sponge death is always a loss without the timeout flag.
    /// </summary>
    public void OnSpongeKilled()
    {
		getInstance().GameOver(false);
    }

    /// <summary>
    /// Paid continue: it removes 500 coins and then follows the same revive path as
    /// WatchVideoContinueGame.
    /// </summary>
    public void Continuegame()
    {
		if (ContinueClicked != null)
        {
			ContinueClicked();
		}
        PlayerPrefsWrapper.RemoveCoinsAmount(500);
        SWUI_LevelUIManager.UpdateCoinAmount();
        m_sponge.Revive();
        // Enabling a StopFollow runs its OnEnable again, which pauses its Follow for that
        // component's delay; components with IgnoreRevive are skipped.
        StopFollow[] list = FindObjectsOfType<StopFollow>();
        foreach (StopFollow stopfollow in list)
        {
            if (!stopfollow.IgnoreRevive)
            {
                stopfollow.enabled = true;
            }
        }

        SoundManager.Instance.ReplayMusic();
        // Game over is cleared before StartGame, so the IsGamePlaying setter refreshes the pause
        // screen again.
        m_isGameOver = false;
        StartGame ();
    }

    /// <summary>
    /// Free continue: identical to Continuegame except that it charges no coins and does not
    /// refresh the coin amount.
    /// </summary>
    public void WatchVideoContinueGame()
    {
        if (ContinueClicked != null)
        {
            ContinueClicked();
        }

        m_sponge.Revive();
        StopFollow[] list = FindObjectsOfType<StopFollow>();
        foreach (StopFollow stopfollow in list)
        {
            if (!stopfollow.IgnoreRevive)
            {
                stopfollow.enabled = true;
            }
        }

        SoundManager.Instance.ReplayMusic();
        m_isGameOver = false;
        StartGame();
    }

    public void GameOver(bool isWin,bool isNoTimeLeft = false )
    {
        // Set first, so the IsGamePlaying setter below skips the pause screen refresh.
        m_isGameOver = true;
        IsGamePlaying = false;
        // The countdown stops with the game, so it cannot end it a second time; StartGame enables
        // it again.
        this.enabled = false;

        if (GameplayOver != null)
        {
			GameplayOver();
		}

        // StopGame and the time freeze both run two seconds later, and until then time keeps
        // moving.
        this.WaitAndDo(2.0f, StopGame);

		this.WaitAndDo(2.0f, m_stop_timescale);
        Camera.main.gameObject.SetX(0);
        if (isWin)
        {
            Debug.Log("CurrentLevelenumber "+levelNumber);
			Debug.Log ("CompletedLevelNumber " + PlayerPrefsWrapper.GetCompletedLevelNumber ());

            SoundManager.Instance.StopSound(Enums.Sound.None);
            SoundManager.Instance.PlaySound(Enums.Sound.WinLevelEffect, false);

            // Only a level beyond the saved one pays out and saves progress. Winning level 5 with
            // 4 completed adds 100 coins and saves 5, while replaying level 3 adds nothing.
            if (LevelNumber > PlayerPrefsWrapper.GetCompletedLevelNumber ())
            {
				CoinsEarned = COINS_TO_WIN;
                SWUI_LevelUIManager.UpdateCoinAmount();
				PlayerPrefsWrapper.SetLevelState (levelNumber, true);
				PlayerPrefsWrapper.SetCompletedLevelNumber (levelNumber);
            }
            m_sponge.SetSpongeWinningState();
        }

        SWUI_LevelUIManager.SetGameOver(isWin, isNoTimeLeft);
    }

    /// <summary>
    /// Pausing saves and freezes the time scale. Resuming re-enables every Sponge and restores the
    /// saved scale.
    /// </summary>
    public void TogglePause()
    {
        if (IsGamePlaying)
        {
            IsGamePlaying = false;
            m_prevtimescale = Time.timeScale;
            m_stop_timescale();
        }
        else
        {
            IsGamePlaying = true;
            var objs = FindObjectsOfType<Sponge>() as Sponge[];
            if (objs != null)
            {
                foreach (Sponge s in objs)
                {
                    s.enabled = true;
                }
            }

            m_resume_timescale();
        }
    }

    /// <summary>
    /// No bounds apply, so reduceTime can push the clock below zero, and the next enabled Update
    /// then ends the game.
    /// </summary>
    public void addTime(int t)
    {
        m_Timeleft += t;
    }

    public void reduceTime(int t)
    {
        m_Timeleft -= t;
    }

    /// <summary>
    /// The pause screen is refreshed on every change except after game over.
    /// </summary>
    public bool IsGamePlaying
    {
        set
        {
            m_isGamePlaying = value;

            if (!m_isGameOver)
            {
                SWUI_LevelUIManager.getInstance().UpdatePauseScreen();
            }
        }

        get
        {
            return m_isGamePlaying;
        }
    }

    void m_stop_timescale()
    {
        Time.timeScale = 0;
    }

    void m_reset_timescale()
    {
        Time.timeScale = 1;
    }

    void m_resume_timescale()
    {
        Time.timeScale = m_prevtimescale;
    }

    void UpdateHudUI()
    {
        // Rounding up means 4.2 s shows 0:05 and 65.0 s shows 1:05. Minutes wrap at 60.
        int timeInSeconds = Mathf.CeilToInt(m_Timeleft);

        int seconds = timeInSeconds % 60;//Use the euclidean division for the seconds.
        int minutes = ((timeInSeconds / 60) % 60);//Use the euclidean division for the minutes.
		
		string niceTime = minutes + ":" ;
        // Below zero only the minutes and colon are built; -1.5 s rounds to -1 and shows "0:".
        if (timeInSeconds >= 0)
        {
            if (seconds >= 10)
            {
                niceTime = niceTime + seconds;
            }
            else
            {
                niceTime = niceTime + "0" + seconds;
            }

            // Only the frame that crosses into the fifth second starts the warning.
            if (timeInSeconds == 5 && m_Timeleft + Time.deltaTime > 5)
            {
                // For example, 5.01 s dropping to 4.99 s in a 0.02 s frame plays the sound; on the
                // next frame 4.99 is not above 5.
                SoundManager.Instance.PlaySound(Enums.Sound.FiveSecClock, false);
            }
        }


        SWUI_LevelUIManager.getInstance().getTopItemsModal().setTimeLeft(niceTime);

    }
}
