/*
 * Thin forwarder that implements SocialBehaviour by passing every call, with its arguments
 * unchanged, to the shared SocialInstance.Instance. It keeps no state of its own, and all sign-in
 * checks and platform calls happen in SocialInstance. Instance is a static field set only in
 * SocialInstance.Init, so a call made before Init runs throws a NullReferenceException.
 */
using System;
using UnityEngine;


public class SocialHelper : SocialBehaviour {

    public override void Connect()
    {
        SocialInstance.Instance.Connect();
    }

    /// <summary>
    /// Both steps and max are passed on, but SocialInstance sends only steps to the platform.
    /// </summary>
    public override void IncrementAchievement(string achievement, int steps = 1, int max = 10)
    {
        SocialInstance.Instance.IncrementAchievement(achievement, steps, max);
    }

    /// <summary>
    /// If the player is not signed in, SocialInstance returns without invoking callback, so the
    /// caller may never get a reply.
    /// </summary>
    public override void LoadScores(string board, Action<UnityEngine.SocialPlatforms.IScore[]> callback)
    {
        SocialInstance.Instance.LoadScores(board, callback);
    }

    public override void ReportProgress(string achievement, double progress)
    {
        SocialInstance.Instance.ReportProgress(achievement,progress);
    }

    public override void ReportScore(string board, long score)
    {
        SocialInstance.Instance.ReportScore(board,score);
    }

    public override void ReportScore(string board, float timeInSeconds)
    {
        SocialInstance.Instance.ReportScore(board,timeInSeconds);
    }

    public override void ShowAchievements()
    {
        SocialInstance.Instance.ShowAchievements();
    }

    public override void ShowLeaderboard(string board)
    {
        SocialInstance.Instance.ShowLeaderboard(board);
    }

    public override void ShowLeaderboards()
    {
        SocialInstance.Instance.ShowLeaderboards();
    }

    public override void SignOut()
    {
        SocialInstance.Instance.SignOut();
    }

    public override void UnlockAchievement(string achievement)
    {
        SocialInstance.Instance.UnlockAchievement(achievement);
    }
}
