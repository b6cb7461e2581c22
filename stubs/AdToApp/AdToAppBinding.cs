// Stand-in for the AdToApp SDK (AdToApp.AdToAppBinding): asking for an interstitial logs it and
// answers that it was shown.
using UnityEngine;

namespace AdToApp
{
    public static class AdToAppBinding
    {
        public static bool showInterstitial(string adContentType = "interstitial")
        {
            Debug.Log("AdToApp: showInterstitial " + adContentType);
            return true;
        }
    }
}
