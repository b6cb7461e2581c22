using UnityEngine;

/// <summary>
/// The game's analytics. No analytics service is reachable, so each event is logged.
/// </summary>
public class GoogleAnalytics : MonoBehaviour
{
    private static GoogleAnalytics _instance;

    /// <summary>
    /// Singelton instance of the Google Analytics
    /// </summary>
    public static GoogleAnalytics Instance
    {
        get
        {
            // Created lazily on first access and kept across scene loads.
            if (_instance == null)
            {
                GameObject gameObject = new GameObject("GoogleAnalytics");
                DontDestroyOnLoad(gameObject);

                _instance = gameObject.AddComponent<GoogleAnalytics>();
            }

            return _instance;
        }
    }

    public void TrackEvent(string category, string label, string action, int value = 0)
    {
        Debug.Log("GoogleAnalytics event: " + category + ", " + label + ", " + action + ", " + value);
    }
}
