/*
 * Dismisses the trivia panel on click and reports a Trivia "Skip" analytics event.
 */
using UnityEngine;

public class SkipTriviaQuestion : MonoBehaviour {

    public Enums.SceneName Currentscence;
    
    public void OnClick()
	{
        SWUI_LevelUIManager.DismissTrivia();
        GoogleAnalytics.Instance.TrackEvent(Enums.GoogleAnalyticsEventCategory.Trivia.ToString(), "Skip", string.Empty, 0);       
    }
}
