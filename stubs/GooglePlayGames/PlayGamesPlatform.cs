// Stand-in for the Play Games sign-in service (not rebuilt): one local player signs in offline;
// scores, progress and achievements are kept in memory, and the screens are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static PlayGamesPlatform Instance => instance ?? (instance = new PlayGamesPlatform());

        /// <summary>Makes this the active platform; after an engine reset, a new one with nobody signed in.</summary>
        public static PlayGamesPlatform Activate()
        {
            if (Social.Active != instance) instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return instance;
        }

        public ILocalUser localUser => user;
        public string GetUserDisplayName() => user.userName;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            // The larger of the new and stored score is kept for every board; Play Games also has
            // boards where the lower score is the better one.
            if (user.authenticated) scores[board] = Math.Max(score, scores.TryGetValue(board, out var s) ? s : 0);
            callback(user.authenticated);
        }

        public void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            if (user.authenticated) achievements[achievement] = Math.Max(progress, Progress(achievement));
            callback(user.authenticated);
        }

        public void IncrementAchievement(string achievement, int steps, Action<bool> callback)
        {
            if (user.authenticated) achievements[achievement] = Progress(achievement) + steps;
            callback(user.authenticated);
        }

        double Progress(string achievement) => achievements.TryGetValue(achievement, out var p) ? p : 0;

        public void ShowAchievementsUI() =>
            Debug.Log("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value)));

        public void ShowLeaderboardUI() =>
            Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));

        public void ShowLeaderboardUI(string board) =>
            Debug.Log("Leaderboard " + board + ": " + (scores.TryGetValue(board, out var s) ? user.userName + " " + s : "no score"));

        /// <summary>
        /// At most the local player's own score comes back here; the real plug-in loads a board's
        /// top scores, other players' included.
        /// </summary>
        public void LoadScores(string board, Action<IScore[]> callback) =>
            callback(scores.TryGetValue(board, out var s) ? new IScore[] { new Score(board, s, user.userName) } : new IScore[0]);

        class Score : IScore
        {
            public Score(string board, long value, string user) { leaderboardID = board; this.value = value; userID = user; }
            public string leaderboardID { get; }
            public long value { get; }
            public string userID { get; }
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public string userName { get; private set; }
        public Texture2D image { get; private set; }
        public string AvatarURL => "";

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            userName = "Local Player";
            image = new Texture2D();
            callback(true);
        }
    }
}
