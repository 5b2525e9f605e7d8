/*
 * Declares what an ad client must provide: calls to create, load, show, hide and destroy an ad, a
 * check for whether it is loaded, and events for each stage from loading through closing. It also
 * has calls that reach other methods by name.
 */
using System;
using ELTAVEL.ChannelAds.Api;

namespace ELTAVEL.ChannelAds.Common
{
    public interface IChannelAdsClient
    {
        #region API Events
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdStarted;
        event EventHandler<AdFailedToLoadEventArgs> OnAdRewarded;
        event EventHandler<EventArgs> OnAdClick;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        event EventHandler<EventArgs> OnVideoCloseAfterComplete;
        event EventHandler<EventArgs> OnFrequency;
        event EventHandler<AdFailedToLoadEventArgs> OnNetError;
        #endregion

        /// <summary>
        /// Setup data is an untyped object array, so callers and implementers must agree on element
        /// order and types.
        /// </summary>
        void CreateChannelAds(object[] _node);

        void LoadChannelAds();

        bool IsLoaded();

        void ShowChannelAds();

        void HideChannelAds();

        void DestroyChannelAds();

        /// <summary>
        /// Invokes a method by name with loose arguments and returns its result as T.
        /// </summary>
        T Call<T>(string _methodName, object[] _content);

        void Call(string _methodName, object[] _content);

        string MediationAdapterClassName();
    }
}
