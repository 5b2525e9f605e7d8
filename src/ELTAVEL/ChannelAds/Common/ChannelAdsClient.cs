/*
 * Bridges Unity C# to a Java ad object on Android. The constructor creates that object with the
 * current activity and this proxy as its listener, and each ad method forwards a call by name to
 * it. In the other direction, the Java side invokes the lowercase on... methods on this proxy,
 * which raise the matching C# events. Rewards, load failures and network errors all arrive as
 * AdFailedToLoadEventArgs, whose Message holds the string the Java side passed.
 */
using UnityEngine;
using ELTAVEL.ChannelAds.Api;
namespace ELTAVEL.ChannelAds.Common
{
    public class ChannelAdsClient : AndroidJavaProxy, IChannelAdsClient
    {
        /// <summary>
        /// Java ad object that every forwarding method calls; it is created once in the constructor
        /// and never replaced.
        /// </summary>
        private AndroidJavaObject AdsView;
        /// <summary>
        /// The base call registers this proxy as the Java listener interface, so the Java object
        /// can call back into the on... methods below; the current activity is read from
        /// UnityPlayer, so an Android Unity player must be running.
        /// </summary>
        public ChannelAdsClient() : base("com.dorvotia.channelAds.IChannelAdsListener")
        {
            AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            AdsView = new AndroidJavaObject("com.dorvotia.channelAds.ChannelAdsClient", currentActivity, this);
        }
        //预先根据广告的单元Id 不同 创建出 不同的 adView  adView只与广告单元Id 有关
        public void CreateChannelAds(object adUnitId)
        {
            // Wraps the single id in a one-element array so it reaches Java as exactly one
            // argument.
            CreateChannelAds(new object[] { adUnitId });
        }
        public void CreateChannelAds(object[] adUnitId)
        {
           
            // The array is passed as the params list of Call, so each element becomes a separate
            // Java argument rather than one array argument.
            AdsView.Call("CreateChannelAds", adUnitId); 
        }
        //请求广告
        public void LoadChannelAds()
        {
            AdsView.Call("LoadChannelAds");
        }
        public bool IsLoaded()
        {
            // Returns the Java side's boolean answer; it does not start a load itself.
            return AdsView.Call<bool>("IsLoaded");
        }
        //显示广告
        public void ShowChannelAds()
        {
            AdsView.Call("ShowChannelAds");
        }
        //隐藏广告
        public void HideChannelAds()
        {
            AdsView.Call("HideChannelAds");
        }
        //销毁广告
        public void DestroyChannelAds()
        {
            AdsView.Call("DestroyChannelAds");
      
        }
        public string MediationAdapterClassName()
        {
            return AdsView.Call<string>("MediationAdapterClassName");
        }
        #region "添加的一些原有处理"
        /// <summary>
        /// Events raised from the Java listener callbacks; with no subscribers, the matching
        /// callback does nothing.
        /// </summary>
        public event System.EventHandler<System.EventArgs> OnAdLoaded;
        public event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event System.EventHandler<System.EventArgs> OnAdOpening;
        public event System.EventHandler<System.EventArgs> OnAdStarted;
        /// <summary>
        /// OnAdRewarded reuses AdFailedToLoadEventArgs; its Message holds the reward type string,
        /// not an error.
        /// </summary>
        public event System.EventHandler<AdFailedToLoadEventArgs> OnAdRewarded;
        public event System.EventHandler<System.EventArgs> OnAdClick;
        public event System.EventHandler<System.EventArgs> OnAdClosed;
        public event System.EventHandler<System.EventArgs> OnAdLeavingApplication;
        public event System.EventHandler<System.EventArgs> OnVideoCloseAfterComplete;
        public event System.EventHandler<System.EventArgs> OnFrequency;
        public event System.EventHandler<AdFailedToLoadEventArgs> OnNetError;

        public void onAdLoaded()
        {
            // Each callback checks for subscribers first, because invoking a null event delegate
            // would throw a NullReferenceException.
            if (OnAdLoaded != null)
            {
                this.OnAdLoaded(this, System.EventArgs.Empty);
            }
        }

        public void onAdFailedToLoad(string errorReason)
        {
            if (OnAdFailedToLoad != null)
            {
                AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs { Message = errorReason };
                this.OnAdFailedToLoad(this, args);
            }
            
        }

        public void onAdStarted()
        {
            if (OnAdStarted != null)
            {
                this.OnAdStarted(this, System.EventArgs.Empty);
            }
        }

        public void onAdClick()
        {
            if (OnAdClick != null)
            {
                this.OnAdClick(this, System.EventArgs.Empty);
            }
        }

        public void onAdClosed()
        {
            if (OnAdClosed != null)
            {
                this.OnAdClosed(this, System.EventArgs.Empty);
            }
        }

        public void onAdRewarded(string type)
        {
            if (OnAdRewarded != null)
            {
                // The type string goes into Message; no Reward args object is built here.
                AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs { Message = type };
                this.OnAdRewarded(this, args);
            }
        }

        public void onVideoCloseAfterComplete()
        {
            if (OnVideoCloseAfterComplete != null)
            {
                this.OnVideoCloseAfterComplete(this, System.EventArgs.Empty);
            }
        }
        public void onFrequency()
        {
            if (OnFrequency != null)
            {
                this.OnFrequency(this, System.EventArgs.Empty);
            }
        }

        public void onNetError(string type)
        {
            if (OnNetError != null)
            {
                // Network errors carry their string in Message, the same way as load failures.
                AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs { Message = type };
                this.OnNetError(this, args);
            }
        }

        /// <summary>
        /// The Java-side name onAdLeftApplication raises the event named OnAdLeavingApplication.
        /// </summary>
        public void onAdLeftApplication()
        {
            if (OnAdLeavingApplication != null)
            {
                this.OnAdLeavingApplication(this, System.EventArgs.Empty);
            }
        }
	    #endregion
        /// <summary>
        /// Forwards any method name with no arguments by passing an empty array to the overload
        /// below.
        /// </summary>
        public T Call<T>(string _methodName)
        {
            return this.Call<T>(_methodName, new object[0]);
        }

        public T Call<T>(string _methodName, object[] _content)
        {
            // The array's elements become the Java call's arguments one by one, and the result is
            // converted to T.
            return AdsView.Call<T>(_methodName, _content);
        }

        public void Call(string _methodName)
        {
            this.Call(_methodName, new object[0]);
        }

        public void Call(string _methodName, object[] _content)
        {
            AdsView.Call(_methodName, _content);
        }

        #region 添加的一些实用方法
        /// <summary>
        /// Raises OnAdOpening when the Java listener reports it, but only if a handler is
        /// subscribed.
        /// </summary>
        public void onAdOpening()
        {
            if (OnAdOpening != null)
            {
                this.OnAdOpening(this, System.EventArgs.Empty);
            }
        }
        #endregion
    }
}
