/*
 * Shows the shared ad banner when asked, or at Start if AutoShow is set.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class ShowAd : MonoBehaviour
{
    public bool AutoShow;

    protected void Start()
    {
        if (AutoShow)
        {
            this.Show();
        }
    }

	public void Show()
	{
		AdBanner.Instance.ShowAd();
	}
}
