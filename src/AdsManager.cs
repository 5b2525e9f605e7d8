/*
 * Singleton MonoBehaviour that wraps Heyzap interstitial, video and rewarded ads together with a
 * ChannelClient store SDK. Awake keeps one instance across scenes and sets up the ChannelClient.
 * Start fetches ads, reads the persisted disable flag and registers the rewarded listener.
 * Interstitial and video shows share one cooldown, timeToShowAdsDelay, which Update counts down to
 * zero. A rewarded show records rewardType first, so that the static Reward can dispatch the
 * matching garage reward once a rewarded video completes.
 */
using UnityEngine;
using Heyzap;
using ELTAVEL.ChannelSDK.Common;

public class AdsManager : MonoBehaviour
{

    public static AdsManager Instance { get; private set; }

    public Market market;

    [Space(5f)]
    [Header("Appodeal")]
    [Space(5f)]
    public string appKeyAm;
    public string appKeyGP;

    [Space(5f)]
    [Header("Show Options")]
    [Space(5f)]
    public float delayBetweenAds;

    private bool adsEnabled = true;

    private float timeToShowAdsDelay;

    /// <summary>
    /// Static because Reward is static and is reached from the listener delegate; -1, and any value
    /// other than 1 or 2, grants nothing.
    /// </summary>
    private static int rewardType = -1;
    public ChannelClient channelControl;

    /// <summary>
    /// Only the completed-result state grants a reward; every other display state is ignored.
    /// </summary>
    private HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
    {
        if (adState.Equals("incentivized_result_complete"))
        {
            Reward();
        }
    };

    void Awake()
    {
        Debug.Log("不删除AdsManager ");
        // A later copy is destroyed at once and returns before InitSDK, so only the surviving
        // instance creates a store client.
        if (Instance)
        {
            DestroyImmediate(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        Instance = this;
        this.InitSDK();
    }

    void Start()
    {

        // Heyzap is started only for the GooglePlay market, but the fetches below run for every
        // market.
        if (market == Market.GooglePlay)
        {
            HeyzapAds.Start(appKeyGP, HeyzapAds.FLAG_NO_OPTIONS);
        }


        HZInterstitialAd.Fetch();
        HZVideoAd.Fetch();
        HZIncentivizedAd.Fetch();
        // A one-second grace period: no interstitial or video can show until Update has counted
        // this down.
        timeToShowAdsDelay = 1;

        // This compares against the same key and value that DisableAds writes, so disabling ads
        // persists across launches.
        if (PlayerPrefs.GetString("nY9Eo5l", string.Empty) == "ssfo75fb")
        {
            adsEnabled = false;
        }
        else
            adsEnabled = true;

        HZIncentivizedAd.SetDisplayListener(listener);

    }
    public void ShowAds(int ads)
    {

        if (!adsEnabled)
            return;

        // Cooldown example: with delayBetweenAds 30, a show sets the delay to 30, and Update needs
        // about 30 seconds of frames to bring it back to 0.
        if (timeToShowAdsDelay > 0)
            return;

        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
            timeToShowAdsDelay = delayBetweenAds;
        }
    }

    public void ShowAdsStatic()
    {

        if (!adsEnabled)
            return;

        if (timeToShowAdsDelay > 0)
            return;

        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
            timeToShowAdsDelay = delayBetweenAds;
        }
    }

    public void ShowAds()
    {

        if (!adsEnabled)
            return;

        if (timeToShowAdsDelay > 0)
            return;

        if (HZVideoAd.IsAvailable())
        {
            HZVideoAd.Show();
            timeToShowAdsDelay = delayBetweenAds;
        }
    }

    public bool ShowAdsReward()
    {
        return ShowAdsReward(-1);
    }

    public bool ShowAdsReward(int type)
    {
        // This is stored even when no ad is available; in that case false is returned and nothing
        // shows.
        rewardType = type;

        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            return true;
        }

        return false;
    }

    public void onRewardedVideoLoaded(bool isPrecache)
    {
        print("Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    public void onRewardedVideoClosed(bool finished)
    {
        print("Video closed");
    }

    /// <summary>
    /// Grants the reward through the same path as the display listener.
    /// </summary>
    public void onRewardedVideoFinished(double amount, string name)
    {
            Reward();
    }

    private static void Reward()
    {
        switch (rewardType)
        {
            case 1:
                // Found at reward time, so a GarageController must exist in the loaded scene.
                FindObjectOfType<GarageController>().OpenedRewardColor();
                break;

            case 2:
                FindObjectOfType<GarageController>().FreeCoinsReward();
                break;
        }
    }

    public void onRewardedVideoExpired()
    {
        print("Video expired");
    }

    void Update()
    {
        if (!adsEnabled)
            return;

        // Zero means idle; the clamp below makes this exact comparison reachable and stops further
        // countdown.
        if (timeToShowAdsDelay == 0)
            return;

        timeToShowAdsDelay -= Time.deltaTime;

        if (timeToShowAdsDelay < 0)
            timeToShowAdsDelay = 0;
    }


    //Отключение рекламы
    public void DisableAds()
    {
        adsEnabled = false;
        PlayerPrefs.SetString("nY9Eo5l", "ssfo75fb");
        Debug.Log("Disable Ads");
    }


    public void ShowTestAds()
    {
        HeyzapAds.ShowMediationTestSuite();
    }

    public void InitSDK()
    {
        Debug.Log("Unity内初始化SDK");
        channelControl = new ChannelClient();
        channelControl.InitStoreClient();
        channelControl.OnInitializeFailed += (sender, args) =>
        {
            Debug.Log("初始化支付SDK失败:" + args.Message);
        };
        channelControl.OnResumePurchase += (sender, args) =>
        {
            Debug.Log("检测漏单ID:" + args.Message);
        };
    }
    public void OnExit()
    {
        Debug.Log("退出");
        // These forwarders need channelControl, which only InitSDK, called from Awake, creates.
        channelControl.OnExit();
    }
    public void MoreGameDisplay()
    {
        Debug.Log("更多游戏");
        channelControl.MoreGame();
    }

    public void Tips(string msg)
    {
        Debug.Log("提示");
        channelControl.ShowTips(msg);
    }

}
