// Stand-in for the Heyzap ads SDK (an ad service, not rebuilt): starting, fetching and showing ads
// print a line. Interstitials and videos fetch again by themselves; a rewarded video is used up
// when shown, and tells its display listener "incentivized_result_complete" when it ends.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap started: " + publisherId);
        public static void ShowMediationTestSuite() => Debug.Log("Heyzap mediation test suite");
    }

    public static class HZInterstitialAd
    {
        static bool fetched;
        public static void Fetch() => fetched = true;
        public static bool IsAvailable() => fetched;
        public static void Show() => Debug.Log("Heyzap interstitial shown");
    }

    public static class HZVideoAd
    {
        static bool fetched;
        public static void Fetch() => fetched = true;
        public static bool IsAvailable() => fetched;
        public static void Show() => Debug.Log("Heyzap video shown");
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        static bool fetched;
        static AdDisplayListener listener;
        public static void Fetch() => fetched = true;
        public static bool IsAvailable() => fetched;
        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Show()
        {
            fetched = false;
            Debug.Log("Heyzap rewarded video shown");
            listener?.Invoke("incentivized_result_complete", "default");
        }
    }
}
