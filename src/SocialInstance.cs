/*
 * Google Play Games backend for the SocialBehaviour contract, reached through the static Instance
 * that SocialHelper and Stats use. Start calls Init only when an AdsManager instance exists and
 * its market is GooglePlay. Init publishes this object as Instance and, when autoConnect is set,
 * starts authentication. Report, load and single-leaderboard calls return silently while the user
 * is not authenticated, but the two overview screens try to connect first.
 */
using System;
using System.Collections;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialInstance : SocialBehaviour {
    public static SocialInstance Instance;

    public delegate void AuthResultDelegate(bool result);

    /// <summary>
    /// Raised from the authentication callback with the success flag. It is static, so listeners
    /// can subscribe before any instance exists.
    /// </summary>
    public static event AuthResultDelegate onAuthResult;

    public Texture2D Avatar;
    public string AvatarUrl;
    public string Nickname;
    public bool autoConnect = true;

    private static Action<bool> callback;

    // Use this for initialization
    void Start()
    {
        if (AdsManager.Instance && AdsManager.Instance.market == Market.GooglePlay)
        {
            Init();
        }
    }

    public void Init()
    {
        Instance = this;
        Initialize();
    }

    /// <summary>
    /// Returns autoConnect, not whether sign-in succeeded. Connect only starts the sign-in, and the
    /// result arrives later through onAuthResult.
    /// </summary>
    bool Initialize()
    {
        if (autoConnect)
        {
            Connect();
        }
        return autoConnect;
    }

    public override void Connect()
    {
        // Activate makes Play Games the active Social platform, so it must run before
        // Social.localUser.Authenticate for the request to reach it.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            Debug.LogFormat("Connection to PlayGames result : {0}", success);

            if (onAuthResult != null)
                onAuthResult(success);
        });
    }

    IEnumerator TryAvatar()
    {
        // Coroutine that stops at once when there is no user name. Otherwise it polls until the
        // avatar image has loaded, then copies the avatar URL, image and display name into the
        // public fields.
        if (((PlayGamesLocalUser)Social.localUser).userName == null) yield break;

        while (((PlayGamesLocalUser)Social.localUser).image == null)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        AvatarUrl = ((PlayGamesLocalUser)Social.localUser).AvatarURL;
        Avatar = ((PlayGamesLocalUser)Social.localUser).image;
        Nickname = ((PlayGamesPlatform)Social.Active).GetUserDisplayName();
    }
    
    public override void ReportScore(string board, long score)
    {
        if (!Social.localUser.authenticated) return;

        PlayGamesPlatform.Instance.ReportScore(score, board, success =>
        {
            Debug.LogFormat("Report score {0} of leaderboard {1} - result:{2}", score, board, success);
        });
    }

    public override void ReportScore(string board, float timeInSeconds)
    {
        // The cast truncates toward zero, so 12.9 seconds is reported as 12.
        ReportScore(board, (long)timeInSeconds);
    }

    public override void ReportProgress(string achievement, double progress)
    {
        if (!Social.localUser.authenticated) return;

        PlayGamesPlatform.Instance.ReportProgress(achievement, progress, success =>
        {
            Debug.LogFormat("Report progress {0} of achievement {1} - result:{2}", progress, achievement, success);
        });
    }

    public override void IncrementAchievement(string achievement, int steps = 1, int max = 10)
    {
        if (!Social.localUser.authenticated) return;

        // Only steps goes to the platform, and max plays no part here.
        PlayGamesPlatform.Instance.IncrementAchievement(achievement, steps, success =>
        {
            Debug.LogFormat("Increment achievement {0} on {1} step(s) - result:{2}", achievement, steps, success);
        });
    }

    public override void UnlockAchievement(string achievement)
    {
        if (!Social.localUser.authenticated) return;

        // Unlocking is done by reporting 100 percent progress for the achievement.
        PlayGamesPlatform.Instance.ReportProgress(achievement, 100d, result => Debug.LogFormat("Unlock achievement {0} - result: {1}", achievement, result));
    }

    public override void ShowAchievements()
    {
        // When signed out with autoConnect false, nothing is shown. With autoConnect true,
        // Initialize starts sign-in and the UI call follows without waiting for its result.
        if (!Social.localUser.authenticated && !Initialize()) return;

        Social.ShowAchievementsUI();
    }

    public override void ShowLeaderboard(string board)
    {
        if (!Social.localUser.authenticated) return;

        PlayGamesPlatform.Instance.ShowLeaderboardUI(board);
    }

    public override void ShowLeaderboards()
    {
        if (!Social.localUser.authenticated && !Initialize())return;


        Social.ShowLeaderboardUI();
    }

    public override void LoadScores(string board, Action<IScore[]> callback)
    {
        if (!Social.localUser.authenticated) return;


        Social.LoadScores(board, callback);
    }

    public override void SignOut()
    {
        // Only writes a log line and makes no platform call.
        Debug.Log("退出1");
    }

}
