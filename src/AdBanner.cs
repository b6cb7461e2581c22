using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The game's banner ad.
/// </summary>
public class AdBanner : MonoBehaviour
{
    // The game's own ad unit id is not in this project; this is a placeholder of the same form.
    private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";

    private static AdBanner _instance;

    private BannerView bannerView;

    /// <summary>
    /// Singelton instance of the Ad Banner
    /// </summary>
    public static AdBanner Instance
    {
        get
        {
            // Created lazily on first access and kept across scene loads, so the banner is
            // requested once for the whole session.
            if (_instance == null)
            {
                GameObject gameObject = new GameObject("AdBanner");
                DontDestroyOnLoad(gameObject);

                _instance = gameObject.AddComponent<AdBanner>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        bannerView = new BannerView(AD_UNIT_ID, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAd()
    {
        bannerView.Show();
    }

    public void HideAd()
    {
        bannerView.Hide();
    }
}
