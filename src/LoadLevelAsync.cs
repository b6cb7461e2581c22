using System.Collections;
using UnityEngine;

/// <summary>
/// load level until it's been loaded
/// </summary>
public class LoadLevelAsync : MonoBehaviour
{
    // needs to wait till add for back screen finished
    private const int MINIMUM_SECONDS = 4;

    public Enums.SceneName Scene;
    public bool IsShowLoadingScene;
    public bool AutoLoad;
    public bool IsBackButtonActive;

    private AsyncOperation loadLevel;
    private float timeOfLoad = -1;

    /// <summary>
    /// Static so the target scene survives the switch into the Loading scene, where a fresh
    /// instance picks it up.
    /// </summary>
    private static Enums.SceneName sceneToLoadUsingLoadingScene = Enums.SceneName.NONE;

    protected void Start()
    {
        if (AutoLoad)
        {
            if (Application.loadedLevelName == Enums.SceneName.Loading.ToString()
                && sceneToLoadUsingLoadingScene != Enums.SceneName.NONE)
            {
                IsShowLoadingScene = true; // so it keeps on same chain
                Scene = sceneToLoadUsingLoadingScene;
                // Cleared at once so any later Loading scene does not reuse a stale target.
                sceneToLoadUsingLoadingScene = Enums.SceneName.NONE;
                StartCoroutine(LoadLevel(Scene));
            }
            else
            {
                LoadSelectedLevel();
            }
        }

    }

    /// <summary>
    /// back button will just load level
    /// </summary>
    protected void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && IsBackButtonActive)
        {
            LoadSelectedLevel();
        }

        CheckIfLevelFinishedLoading();
    }

    /// <summary>
    /// call when a button is clicked
    /// </summary>
    public void OnClick()
    {
        LoadSelectedLevel();
    }

    public void LoadSelectedLevel()
    {
        //called multiple times sometimes, fast clicking
        if (this.loadLevel == null)
        {
            //stop any sound
            SoundManager.Instance.StopSound(Enums.Sound.None);

            if (IsShowLoadingScene)// load LoadingLevelAsync through LoadingLevel
            {
                sceneToLoadUsingLoadingScene = Scene;
                // Here timeOfLoad stays -1, so the elapsed-time check runs against the wrong start
                // for this operation.
                loadLevel = Application.LoadLevelAsync(Enums.SceneName.Loading.ToString());
            }
            else
            {
                AdBanner.Instance.HideAd();

                StartCoroutine(LoadLevel(Scene));
            }
        }
    }

    //<summary>
    //Loads the Level asynchronously
    //</summary>
    private IEnumerator LoadLevel(Enums.SceneName sceneName)
    {
        // Guards against a second LoadLevelAsync if a load is already in progress.
        if (loadLevel == null)
        {
            timeOfLoad = Time.realtimeSinceStartup;
            loadLevel = Application.LoadLevelAsync(sceneName.ToString());
            // When routed through the loading screen, activation is held back until
            // CheckIfLevelFinishedLoading releases it.
            loadLevel.allowSceneActivation = !IsShowLoadingScene; // true if not isloading

        }
        yield return loadLevel;
    }

    private void CheckIfLevelFinishedLoading()
    {
        // only works for IsShowLoadingScene = true
        if (loadLevel != null && IsShowLoadingScene)
        {
            // Measured in real time, so the four-second floor still runs out when timeScale is
            // zero.
            float timeElapsed = Time.realtimeSinceStartup - timeOfLoad;
            // Unity holds progress at 0.9 while allowSceneActivation is false, so 0.9 means loaded
            // and waiting. Activation needs both that and the minimum time.
            if (loadLevel.progress >= 0.9f && timeElapsed > MINIMUM_SECONDS)
            {
                // fall when completed
                AdBanner.Instance.HideAd();
                loadLevel.allowSceneActivation = true;
            }
        }
    }
}
