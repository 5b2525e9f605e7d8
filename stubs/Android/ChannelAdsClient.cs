// Stand-in for the channel ads Java class (an ad service, not rebuilt): it loads and shows an ad
// unit and calls back its listener.
using UnityEngine;

namespace Android
{
    public class ChannelAdsClient
    {
        readonly AndroidJavaProxy listener;
        string adUnitId;
        bool loaded;

        public ChannelAdsClient(object activity, AndroidJavaProxy listener) { this.listener = listener; }

        public void CreateChannelAds(object adUnit) => adUnitId = adUnit.ToString();

        public void LoadChannelAds()
        {
            loaded = adUnitId != null;
            if (loaded) listener.Invoke("onAdLoaded");
            else listener.Invoke("onAdFailedToLoad", "no ad unit");
        }

        public bool IsLoaded() => loaded;

        public void ShowChannelAds()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Channel ad " + adUnitId + " shown");
            listener.Invoke("onAdOpening");
            listener.Invoke("onAdStarted");
            listener.Invoke("onAdRewarded", adUnitId);
            listener.Invoke("onVideoCloseAfterComplete");
            listener.Invoke("onAdClosed");
        }

        public void HideChannelAds() => Debug.Log("Channel ad " + adUnitId + " hidden");
        public void DestroyChannelAds() { loaded = false; adUnitId = null; }
        public string MediationAdapterClassName() => GetType().FullName;
    }
}
