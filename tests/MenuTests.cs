/*
 * Starts at the menu and checks the services it sets up: ads with a shared cooldown that stay off
 * once disabled, one ad manager kept across scenes, a payment channel that never pays, an ad
 * client's event order, score and achievement reporting, and utilities. Most tests drive the game
 * through Run and search its output. The channel, ad client and social tests also call those
 * objects directly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ELTAVEL.ChannelAds.Common;
using ELTAVEL.ChannelSDK.Common;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : Play
    {
        /// <summary>
        /// Regex.Escape makes the line match literally, so Count is the number of non-overlapping
        /// occurrences of it in the text.
        /// </summary>
        static int Count(string text, string line) => Regex.Matches(text, Regex.Escape(line)).Count;

        [Fact]
        public void AdsShowOnlyAfterTheSharedCooldownAndStayOffOnceDisabled()
        {
            // Right after start no video is shown, even on request.
            Assert.Equal(0, Count(Run("BtnShowAds ShowAds"), "Heyzap video shown"));
            // Three requests from three entry points, one second in, show a single ad, because all
            // of them share one cooldown.
            Assert.Equal(1, Count(Run("wait 1\nBtnShowAds ShowAds\nAdsManager ShowAdsStatic\nAdsManager ShowAds 0"), "shown"));
            // 30 seconds later the cooldown allows one more ad, again only one.
            Assert.Equal(1, Count(Run("wait 30\nAdsManager ShowAdsStatic\nBtnShowAds ShowAds"), "shown"));
            Assert.Equal(0, Count(Run("wait 30\nAdsManager DisableAds\nwait 30\nBtnShowAds ShowAds"), "Heyzap video shown"));
            Restart();
            // Restart keeps the PlayerPrefs, so ads disabled in the earlier run stay off in the
            // new one.
            Assert.Equal(0, Count(Run("wait 30\nBtnShowAds ShowAds\nAdsManager ShowAdsStatic"), "shown"));
        }

        [Fact]
        public void OneAdsManagerIsKeptAcrossScenes()
        {
            // An empty command still starts the game, which creates the ad manager.
            Run("");
            var first = AdsManager.Instance;
            Run("scene garage\nscene menu");
            // Each scene load logs that the manager is kept, twice for two loads, while the SDK is
            // initialised only once.
            Assert.Equal(2, Count(Output, "不删除AdsManager"));
            Assert.Equal(1, Count(Output, "Unity内初始化SDK"));
            Assert.Same(first, AdsManager.Instance);
            // No second AdsManager exists in the scene, beyond the instance being unchanged.
            Assert.Same(first, Object.FindObjectOfType<AdsManager>());
        }

        [Fact]
        public void PaymentChannelLogsItsEventsQuitsAndAnswersUnpaid()
        {
            Run("BtnMoreGames OpenUrl more");
            Assert.Contains("Payment channel: more games", Output);
            ChannelClient channel = AdsManager.Instance.channelControl;
            // Invoke raises the channel's callbacks by name, and each must write its log line with
            // the argument.
            channel.Invoke("onInitializeFailed", "no network");
            channel.Invoke("onResumePurchase", "coins");
            Assert.Contains("初始化支付SDK失败:no network", Output);
            Assert.Contains("检测漏单ID:coins", Output);

            string failed = "";
            // Success would add "PAID", so the exact string below also proves that no purchase
            // succeeded.
            channel.OnPurchaseFailed += (s, e) => failed += e.Message + ";";
            channel.OnPurchaseSuccess += (s, e) => failed += "PAID";
            channel.InitiatePurchase("coins");
            channel.InitiatePurchase(new ProductInfo("noads", "No ads", "", "1"));
            channel.ConstructItem(new ProductInfo("car", "Car", "", "2"));
            channel.CheckPay();
            // Each purchase path fails with "unpaid: " and its id, in call order.
            Assert.Equal("unpaid: coins;unpaid: noads;unpaid: car;", failed);
            Assert.Null(channel.GetProductInfo("coins"));
            Assert.Empty(channel.GetProductInfos());
            Assert.Equal(0, channel.getJinKeControlNumber());

            Run("BtnQuit Quit");
            // Quitting is only recorded by Engine.Quitting, which the test can read.
            Assert.True(Engine.Quitting);
        }

        [Fact]
        public void ChannelAdsClientLoadsShowsAndRaisesEachEvent()
        {
            // The ad client is used on its own, without the game running.
            var ads = new ChannelAdsClient();
            string events = "";
            ads.OnAdLoaded += (s, e) => events += "loaded ";
            ads.OnAdOpening += (s, e) => events += "opening ";
            ads.OnAdStarted += (s, e) => events += "started ";
            ads.OnAdRewarded += (s, e) => events += "rewarded:" + e.Message + " ";
            ads.OnVideoCloseAfterComplete += (s, e) => events += "complete ";
            ads.OnAdClosed += (s, e) => events += "closed";
            ads.CreateChannelAds("unit1");
            Assert.False(ads.IsLoaded());
            ads.LoadChannelAds();
            // Loading makes an ad ready, and showing it uses it up.
            Assert.True(ads.IsLoaded());
            ads.ShowChannelAds();
            Assert.False(ads.IsLoaded());
            // One show raises every event in this order, and the reward carries the unit id.
            Assert.Equal("loaded opening started rewarded:unit1 complete closed", events);
            ads.HideChannelAds();
            ads.DestroyChannelAds();
            // Hide and Destroy only have to run without throwing.
            Assert.NotEmpty(ads.MediationAdapterClassName());
        }

        [Fact]
        public void PlayGamesConnectsReportsAndShowsItsScreens()
        {
            // Play Games connects during startup.
            Run("");
            Assert.Contains("Connection to PlayGames result : True", Output);
            string shown = Run("SocialHelper ReportScore board 120\nSocialHelper ReportProgress ach 50\nSocialHelper IncrementAchievement ach2 2 10\nSocialHelper UnlockAchievement ach3\n"
                + "BtnAchievements OpenAchiv\nBtnLeaderboard OpenLeadBoard\nSocialHelper ShowLeaderboard board\nBtnSignOut SignOut");
            Assert.Contains("Report score 120 of leaderboard board - result:True", shown);
            // An increment of 2 out of 10 is reported as 2, and an unlock as 100.
            Assert.Contains("Achievements: ach 50, ach2 2, ach3 100", shown);
            Assert.Contains("Leaderboards: board 120", shown);
            Assert.Contains("Leaderboard board: Local Player 120", shown);
            Assert.Contains("退出1", shown);
            long loaded = 0;
            SocialInstance.Instance.LoadScores("board", scores => loaded = scores.Single().value);
            // LoadScores hands back one score, the 120 reported above.
            Assert.Equal(120, loaded);
        }

        [Fact]
        public void NothingIsSentWhileSignedOut()
        {
            // Built outside the game, with connecting turned off, so the instance stays signed
            // out.
            Engine.Reset();
            var social = new GameObject("Social").AddComponent<SocialInstance>();
            social.autoConnect = false;
            social.Init();
            social.ReportScore("board", 5L);
            social.UnlockAchievement("ach");
            social.ShowLeaderboards();
            bool called = false;
            social.LoadScores("board", s => called = true);
            // While signed out, the callback is never called and nothing is reported or shown.
            Assert.False(called);
            Assert.DoesNotContain("Report", Output);
            Assert.DoesNotContain("Leaderboards", Output);
        }

        [Fact]
        public void UtilitiesLoadScenesSetTimeAndLog()
        {
            Run("");
            // Startup logs the digest Utilities.Md5Sum gives for "10000".
            Assert.Contains(Utilities.Md5Sum("10000"), Output);
            Run("BtnTimeScale TimeScale 0\nBtnPlay LoadScene garage\nwait 2");
            Assert.Equal(1f, Time.timeScale);
            // Two seconds on, the garage has not loaded yet and the time scale is back at 1.
            Assert.Equal(0, Application.loadedLevel);
            Run("wait 0.2");
            // The garage loads within a further 0.2 seconds.
            Assert.Equal(1, Application.loadedLevel);
            Run("scene menu\nkey Escape");
            // Escape in the menu loads scene 3.
            Assert.Equal(3, Application.loadedLevel);
            Run("scene menu");
            // R writes the same digest again.
            Assert.Contains(Utilities.Md5Sum("10000"), Run("key R"));
            string lines = Run("BtnNoAds PlayerBuyNoAds\nBtnAnalytics Analytics Started\nBtnTestAds ShowTestAds");
            Assert.Contains("Analytics event: BuyNoAds", lines);
            Assert.Contains("Analytics event: Started", lines);
            Assert.Contains("Heyzap mediation test suite", lines);
        }
    }
}
