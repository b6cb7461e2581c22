// Stand-in for Google Mobile Ads (GoogleMobileAds.Api.BannerView, AdRequest, AdSize, AdPosition):
// a banner that is shown or hidden, and logs each call. No ad is fetched.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        /// <summary>As wide as the screen (Width 0 here).</summary>
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        public int Width { get; }
        public int Height { get; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public override string ToString() => Width == 0 ? "SmartBanner" : $"{Width}x{Height}";
    }

    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>A banner shows once its ad is loaded, until hidden or destroyed.</summary>
    public class BannerView
    {
        readonly string adUnitId;
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log($"BannerView: created {adUnitId} ({adSize}, {position})");
        }

        /// <summary>Whether the banner is on screen.</summary>
        public bool IsShowing { get; private set; }

        public void LoadAd(AdRequest request)
        {
            if (destroyed) return;
            IsShowing = true;
            Debug.Log($"BannerView: loaded ad {adUnitId}, shown");
        }

        public void Show()
        {
            if (destroyed) return;
            IsShowing = true;
            Debug.Log("BannerView: shown " + adUnitId);
        }

        public void Hide()
        {
            if (destroyed) return;
            IsShowing = false;
            Debug.Log("BannerView: hidden " + adUnitId);
        }

        public void Destroy()
        {
            if (destroyed) return;
            destroyed = true;
            IsShowing = false;
            Debug.Log("BannerView: destroyed " + adUnitId);
        }
    }
}
