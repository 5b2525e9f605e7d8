/*
 * Builds scene 0: an AdsManager object set for Google Play with a delay of 30 between ads, plus
 * SocialInstance. Eleven menu buttons each get Utils2. Single objects handle social help, Esc exit
 * to "level", scene reset and test.
 */
using UnityEngine;
using static Example.Build;

namespace Example
{
    static partial class Scenes
    {
        /// <summary>Scene 0: the ads and social services, kept across scenes, and the menu's buttons.</summary>
        public static void Menu()
        {
            var ads = Obj("AdsManager");
            ads.Add<AdsManager>(a => { a.market = Market.GooglePlay; a.appKeyGP = "gp-app-key"; a.delayBetweenAds = 30; });
            ads.Add<SocialInstance>();
            foreach (var button in new[] { "BtnPlay", "BtnMoreGames", "BtnQuit", "BtnAchievements", "BtnLeaderboard", "BtnSignOut", "BtnShowAds", "BtnTestAds", "BtnNoAds", "BtnAnalytics", "BtnTimeScale" })
                Obj(button).Add<Utils2>();
            Obj("SocialHelper").Add<SocialHelper>();
            Obj("ExitByEsc").Add<ExitByEscBtn>(e => e.levelName = "level");
            Obj("ResetScene").Add<RCC_ResetScene>();
            Obj("Test").Add<test>();
        }
    }
}
