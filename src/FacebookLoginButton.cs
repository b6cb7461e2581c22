/*
 * Initialises the Facebook manager on Start and, on click, logs in first, then shows a share
 * panel, records an analytics event and publishes the current level's completion story. The
 * callback writes the result into the panel label and toggles its alpha tweens.
 */
using UnityEngine;

public class FacebookLoginButton : MonoBehaviour {
	public bool StartGameAfterLogin;
	public GameObject ShareMessageContainer;

    protected void Start()
    {
        FacebookManager.Instance.Initialise();
    }

	public void OnClick()
	{
		m_login_to_facebook_share();
	}


	private void m_login_to_facebook_share()
	{
		FacebookManager.Instance.RunAfterLogin(delegate
		{
			ShareMessageContainer.SetActive(true);
			GoogleAnalytics.Instance.TrackEvent(Enums.GoogleAnalyticsEventCategory.Facebook.ToString(), "Share Button", "Click");
			FacebookManager.Instance.PublishLevelCompleteStory(SpongeWorldLevelGameplayManager.LevelNumber, m_on_callback);
		});
	}

	void m_on_callback(bool was_a_success)
	{
		if (was_a_success)
		{
			ShareMessageContainer.GetComponentInChildren<UILabel>().text = "Success";
		}
		else
		{
			ShareMessageContainer.GetComponentInChildren<UILabel>().text = "Error!";
		}
        
		foreach (var tween in ShareMessageContainer.GetComponentsInChildren<TweenAlpha>())
		{
			tween.Toggle();
		}
        // The wait is unscaled, so the button hides after one real second even while timeScale is
        // 0.
        this.WaitAndDo(1f, m_disable_object, false);
	}

    private void m_disable_object()
    {
        gameObject.SetActive(false);
    }

    private void m_enable_object()
    {
        gameObject.SetActive(true);
    }
}
