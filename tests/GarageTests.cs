/*
 * Drives the garage scene through the text script of the Play base class and checks what the scene
 * shows and what it saves. Each Garage call sends a "scene garage" line ahead of its own command
 * lines, while Run sends more lines to the scene already running. Assertions read state through
 * Show, Text and Get, or read PlayerPrefs directly. Several facts write PlayerPrefs between two
 * Garage calls, so the next load starts from a prepared save.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class GarageTests : Play
    {
        /// <summary>
        /// The commands are newline-separated, and the scene line goes first so that every later
        /// line runs in the garage.
        /// </summary>
        string Garage(string commands = "") => Run("scene garage\n" + commands);
        static string Text(string name) => Get<Text>(name).text;

        [Fact]
        public void BrowsingWrapsRoundAndShowsPriceOrSelect()
        {
            Garage("MAIN OnBtnPrev");
            // Going back from Car0 lands on Car2, so browsing wraps to the end. That car is
            // locked, so its buy button, lock icon and price show.
            Assert.Equal(("on", "off", "on", "on", "off"), (Show("Car2"), Show("Car0"), Show("BuyBtn"), Show("LockIcon"), Show("ColorPanel")));
            Assert.Equal("价格 : 20000", Text("PriceLbl"));
            Run("MAIN OnBtnNext");
            Assert.Equal(("on", "off", "off", "on", "off"), (Show("Car0"), Show("Car2"), Show("BuyBtn"), Show("SelectLbl"), Show("SelectBtn")));
            Assert.Equal("off", Show("ShopIcon"));
            Run("key Escape");
            // Escape and the exit button both lead back to scene 0.
            Assert.Equal(0, Application.loadedLevel);
            Garage("MAIN OnBtnExit");
            Assert.Equal(0, Application.loadedLevel);
        }

        [Fact]
        public void BuyingTakesThePriceAndOpensTheCarForGood()
        {
            Garage("MAIN OnBtnNext\nMAIN OnBtnBuy");
            // With no money, Buy opens the no-money dialog and not the buying one.
            Assert.Equal(("on", "off"), (Show("DialogNoMoney"), Show("DialogBuying")));
            // The rewarded video adds 1000, as the tampering fact shows. That is enough here, and
            // buying then leaves "0" on the money label.
            Run("MAIN OnBtnShowRewardedVideo\nMAIN OnBtnBuy");
            Assert.Equal("on", Show("DialogBuying"));
            Run("MAIN PlayerBuyCar");
            Assert.Equal(("0", "off", "on"), (Text("MoneyTxt"), Show("BuyBtn"), Show("SelectBtn")));
            Assert.True(PlayerPrefs.HasKey("LastPlayTime_1_3"));
            // A fresh load still shows this car unlocked, so the purchase is saved and not only
            // shown.
            Garage("MAIN OnBtnNext");
            Assert.Equal(("off", "on"), (Show("LockIcon"), Show("SelectBtn")));
        }

        [Fact]
        public void TamperedMoneyCountsAsNothing()
        {
            Garage("MAIN OnBtnShowRewardedVideo");
            Assert.Equal("1000", Text("MoneyTxt"));
            // Money written straight into PlayerPrefs, without the game's own save, shows as 0 on
            // the next load.
            PlayerPrefs.SetInt("money", 99999);
            Garage();
            Assert.Equal("0", Text("MoneyTxt"));
        }

        [Fact]
        public void SelectedCarIsSavedAndShownNextTime()
        {
            // Car 1 is opened in the save beforehand, so its select button is offered at once.
            PlayerPrefs.SetInt("Car1Open", 1);
            Garage("MAIN OnBtnNext\nMAIN OnBtnSelect");
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedCarIndex"));
            Assert.Equal(("on", "off"), (Show("SelectLbl"), Show("SelectBtn")));
            Garage();
            Assert.Equal(("on", "on"), (Show("Car1"), Show("SelectLbl")));
        }

        [Fact]
        public void OpenColoursPaintAndAreSavedLockedOnesOpenTheirDialog()
        {
            // Colour 1 paints Body0 blue and saves both the index under CarColor0 and the colour
            // itself under CarColor20.
            Garage("MAIN SetColor 1");
            Assert.Equal(new Color(0, 0, 1), Get<Renderer>("Body0").material.GetColor("_Color"));
            Assert.Equal((1, new Color(0, 0, 1)), (PlayerPrefs.GetInt("CarColor0"), PlayerPrefsX.GetColor("CarColor20")));
            Run("MAIN SetColor 2");
            // Colour 2 asks for a video and colour 3 shows the time left. Neither changes the
            // saved colour index, which stays 1.
            Assert.Equal(("on", "off"), (Show("DialogShowVideo"), Show("DialogTimeRemain")));
            Run("MAIN SetColor 3");
            Assert.Equal("on", Show("DialogTimeRemain"));
            Assert.Equal(1, PlayerPrefs.GetInt("CarColor0"));
            Garage();
            Assert.Equal(new Color(0, 0, 1), Get<Renderer>("Body0").material.GetColor("_Color"));
        }

        [Fact]
        public void RewardedVideoOpensTheTappedColourAndTipsShow()
        {
            // With ads disabled, a type-1 reward opens colour 2, the colour tapped just before.
            // Its state becomes 0, where the default of -1 would mean no key.
            Garage("AdsManager DisableAds\nMAIN SetColor 2\nAdsManager ShowAdsReward 1");
            Assert.Equal(("off", 0), (Show("ColorLock2"), PlayerPrefs.GetInt("ColorState_0_2", -1)));
            Run("MAIN OnBtnShowRewardedVideo");
            Assert.Equal(("on", "0"), (Show("DialogNoVideo"), Text("MoneyTxt")));
            // A type-2 reward is refused in the same state.
            Assert.False(AdsManager.Instance.ShowAdsReward(2));
            string tips = Run("MAIN OnBtnFreeCoins\nMAIN OnBtnUnlockColor");
            // Splitting on the tip and subtracting one counts how often it was printed: once for
            // each of the two buttons.
            Assert.Equal(2, tips.Split("Payment channel tip: 广告暂未接入,敬请期待").Length - 1);
            Garage();
            Assert.Equal("off", Show("ColorLock2"));
        }

        [Fact]
        public void DailyColourCountsDownThenOpens()
        {
            Garage("wait 0.1");
            // Right after loading, the daily colour shows 22 or 23 hours left, as hh:mm:ss, and
            // both timer labels agree.
            Assert.Matches(@"^2[23]:\d\d:\d\d$", Text("TimerText"));
            Assert.Equal(Text("TimerText"), Text("TimerText2"));
            Assert.Equal("on", Show("ColorLock3"));
            Run("MAIN SetColor 3");
            // The last play time is moved back a second, so on the next load the countdown has
            // ended and colour 3 opens.
            PlayerPrefs.SetString("LastPlayTime_0_3", DateTime.Now.AddSeconds(-1).ToString());
            Garage("MAIN SetColor 3\nwait 0.1");
            Assert.Equal(("off", "off", 0), (Show("ColorLock3"), Show("DialogTimeRemain"), PlayerPrefs.GetInt("ColorState_0_3", -1)));
        }

        [Fact]
        public void ShopAddsMoneyOrTurnsAdsOffOnceUntilItCloses()
        {
            Garage();
            var shop = Get<Shop>("MAIN");
            shop.AddMoney(500);
            // A second purchase while the shop is still open is ignored, so the total is 500 and
            // not 1000.
            shop.AddMoney(500);
            Assert.Equal("500", Text("MoneyTxt"));
            // After one second the shop has closed, and the next AddMoney counts again: 500 + 500
            // = 1000.
            Run("wait 1");
            Assert.Equal("off", Show("ShopGui"));
            shop.AddMoney(500);
            shop.NoAds();
            Assert.Equal(("1000", "ssfo75fb"), (Text("MoneyTxt"), PlayerPrefs.GetString("nY9Eo5l")));
            // After NoAds, even 30 seconds later, ShowAds prints no video line.
            Assert.DoesNotContain("Heyzap video shown", Run("wait 30\nAdsManager ShowAds"));
        }
    }
}
