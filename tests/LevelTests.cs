/*
 * Drives the level scene: the selected car in its saved colour, pausing and the statistics panel,
 * restarting and returning to the menu, leaving the car, checkpoint payouts, lights and horn, the
 * tachometer and the game over after damage. Level loads the scene before its commands, and later
 * Run calls go on in the same game. Money reads the money text afresh on each use, so it always
 * shows the latest payout.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelTests : Play
    {
        string Level(string commands = "") => Run("scene level\n" + commands);
        static string Money => Get<Text>("MoneyTxt").text;

        [Fact]
        public void OnlyTheSelectedCarRidesFromStartPointInItsSavedColour()
        {
            PlayerPrefs.SetInt("SelectedCarIndex", 1);
            // Saved before the scene loads, so Car1's body is expected to show exactly this
            // colour.
            PlayerPrefsX.SetColor("CarColor21", new Color(0, 0, 1));
            Level();
            // Only the selected car is active. The others stay in the scene, switched off.
            Assert.Equal(("off", "on", "off"), (Show("Car0"), Show("Car1"), Show("Car2")));
            Assert.Equal(new Vector3(10, 0, 20), Engine.FindAny("Car1").transform.position);
            Assert.Same(Engine.FindAny("Car1"), Get<GameController>("MAIN").playerCar);
            Assert.Equal(new Color(0, 0, 1), Get<Renderer>("Body1").material.GetColor("_Color"));
            // The player on foot exists but is hidden, two units behind the car on x: (10,0,20)
            // gives (8,0,20).
            Assert.Equal(("off", new Vector3(8, 0, 20)), (Show("PlayerFPS(Clone)"), Engine.FindAny("PlayerFPS(Clone)").transform.position));
        }

        [Fact]
        public void PauseStatisticsRestartAndMenu()
        {
            Level("key Escape");
            Assert.Equal(("on", "off", "off"), (Show("PauseGui"), Show("BtnPause"), Show("PedalsGui")));
            Assert.True(Get<AudioSource>("PauseMusic").isPlaying);
            Assert.False(Get<FPSInputController>("PlayerFPS(Clone)").enabled);
            // A pause brings the time scale to almost zero, so the check uses a bound and not
            // equality.
            Assert.True(Time.timeScale < 0.001f);
            Run("key Escape");
            Assert.Equal(("off", 1f), (Show("PauseGui"), Time.timeScale));
            Assert.False(Get<AudioSource>("PauseMusic").isPlaying);
            // While the statistics panel is open, Escape does not bring up the pause screen.
            Run("MAIN OnBtnStatistic true\nkey Escape");
            Assert.Equal(("on", "off"), (Show("StatisticPanel"), Show("PauseGui")));
            Assert.True(Get<AudioSource>("LeaderboardMusic").isPlaying);
            Run("MAIN OnBtnStatistic false");
            // Closing the statistics panel gives the time scale back as 1.
            Assert.Equal(("off", 1f), (Show("StatisticPanel"), Time.timeScale));
            var main = Engine.FindAny("MAIN");
            Run("MAIN OnRestartBtn");
            Assert.Equal(3, Application.loadedLevel);
            // The MAIN object is a new one, which shows that restarting reloaded scene 3 rather
            // than resetting it.
            Assert.NotSame(main, Engine.FindAny("MAIN"));
            Run("MAIN OnMenuBtn");
            Assert.Equal(0, Application.loadedLevel);
        }

        [Fact]
        public void LeavingAndEnteringTheCarSwitchesMusicAndControl()
        {
            // Waits a second before leaving the car. With the car at (50,0,50), the player appears
            // at (48,0,50).
            Level("wait 1\nmove Car0 50 0 50\nkey Q");
            var car = Get<RCC_CarControllerV3>("Car0");
            Assert.Equal(new Vector3(48, 0, 50), Engine.FindAny("PlayerFPS(Clone)").transform.position);
            Assert.Equal(("on", "off", "on", "off"), (Show("PlayerFPS(Clone)"), Show("CarCamera"), Show("FpsGui"), Show("CarGui")));
            Assert.False(car.canControl || car.engineRunning || Get<AudioSource>("NatureSound").mute);
            Run("key E");
            Assert.Equal(("off", "on", "off", "on"), (Show("PlayerFPS(Clone)"), Show("CarCamera"), Show("FpsGui"), Show("CarGui")));
            Assert.True(car.canControl && car.engineRunning && Get<AudioSource>("NatureSound").mute);
        }

        [Fact]
        public void CheckpointCubesPayTheTableOverTwoLapsThenPause()
        {
            // A cube touching Cube0 pays nothing. Only the car's touch pays 100 and hides the
            // cube.
            Level("touch Cube1 Cube0\ntouch Car0 Cube0");
            Assert.Equal(("100", "off", "+100"), (Money, Show("Cube0"), Get<Text>("FloatingMessage(Clone)").text));
            Run("touch Car0 Cube1\ntouch Car0 Cube2\nwait 2.4");
            // Cube1 and Cube2 add 450, for 550 after one lap. Cube0 is still hidden at 2.4
            // seconds.
            Assert.Equal(("550", "off"), (Money, Show("Cube0")));
            Run("wait 0.1");
            // Cube0 comes back 2.5 seconds after being hidden.
            Assert.Equal("on", Show("Cube0"));
            Run("touch Car0 Cube0\ntouch Car0 Cube1\ntouch Car0 Cube2");
            // The second lap pays 2700 - 550 = 2150, more than the first lap's 550.
            Assert.Equal("2700", Money);
            Run("wait 4.9");
            Assert.Equal("off", Show("PauseGui"));
            Run("wait 0.1");
            // The pause screen opens exactly 5 seconds after the second lap ends.
            Assert.Equal("on", Show("PauseGui"));
            Assert.Equal(("on", "on"), (Show("Coin0"), Show("Coin1")));
        }

        [Fact]
        public void IndicatorsBlinkInStepHazardHeadlightsHornAndBrakes()
        {
            Level("MAIN OnBtnOnLeftLight\nwait 0.4");
            Assert.Equal("off", Show("BackLeftSprite0"));
            Run("wait 0.2");
            // The left indicator is off at 0.4 seconds and on at 0.6, and its button turns green.
            Assert.Equal(("on", "on", new Color(0, 1, 0)), (Show("BackLeftSprite0"), Show("FrontLeftSprite0"), Get<Image>("BtnLeftLight").color));
            Run("MAIN OnBtnOnRightLight\nwait 0.6");
            // Choosing the right indicator stops the left one.
            Assert.Equal(("off", "on"), (Show("BackLeftSprite0"), Show("BackRightSprite0")));
            Run("MAIN OnBtnEmergencyLight\nwait 0.6");
            // Hazard lights blink both sides together and turn their button red. 0.5 seconds later
            // both are off.
            Assert.Equal(("on", "on", new Color(1, 0, 0)), (Show("BackLeftSprite0"), Show("BackRightSprite0"), Get<Image>("BtnEmergencyLight").color));
            Run("wait 0.5");
            Assert.Equal(("off", "off"), (Show("BackLeftSprite0"), Show("BackRightSprite0")));
            Run("MAIN OnBtnOnLeftLight\nwait 0.6");
            // An indicator chosen during the hazards ends them, and the hazard button returns to
            // half-transparent white.
            Assert.Equal(("on", "off", new Color(1, 1, 1, 0.5f)), (Show("BackLeftSprite0"), Show("BackRightSprite0"), Get<Image>("BtnEmergencyLight").color));
            Run("MAIN OnBtnFrontLight\nMAIN OnBtnHorn\nCar0 StopMove true\nCar0 RearMove true");
            Assert.Equal(("on", "on", "on", "on"), (Show("Spotlight10"), Show("Spotlight20"), Show("StopSprite0"), Show("RearSprite0")));
            Assert.Equal(("LightOn", "LightOn"), (Get<Renderer>("FrontLight0").sharedMaterial.name, Get<Renderer>("StopLight0").sharedMaterial.name));
            Assert.Equal(("horn", true), (Get<AudioSource>("Car0").clip.name, Get<AudioSource>("Car0").isPlaying));
            Run("MAIN OnBtnFrontLight\nCar0 StopMove false");
            // The front light button toggles, and releasing the brake puts the stop light's
            // material back to LightOff.
            Assert.Equal(("off", "off", "LightOff"), (Show("Spotlight10"), Show("StopSprite0"), Get<Renderer>("StopLight0").sharedMaterial.name));
        }

        [Fact]
        public void TachometerPointerFollowsTheRpm()
        {
            Level("Tachometr SetCurrentRpm 4000");
            // localEulerAngles gives angles in the range 0 to 360, so 315 is a turn of -45 degrees
            // at 4000 rpm.
            Assert.Equal(315f, Engine.FindAny("Tachometr").transform.localEulerAngles.z, 2);
            Run("Tachometr SetCurrentRpm -8000");
            // A negative rpm leaves the pointer at 180.
            Assert.Equal(180f, Engine.FindAny("Tachometr").transform.localEulerAngles.z, 2);
        }

        [Fact]
        public void DamageEndsTheGameAfterTwoSecondsAndPauseIsRefused()
        {
            // The player is on foot before the damage, so the gun can be checked as hidden.
            Level("wait 1\nkey Q\nMAIN PlayerDamaged");
            Assert.Equal(("on", "off", "off"), (Show("DamagedGui"), Show("GunModel"), Show("GameOverGui")));
            Run("wait 2");
            Assert.Equal(("on", "on"), (Show("GameOverGui"), Show("StatisticPanel")));
            Assert.False(Get<FPSInputController>("PlayerFPS(Clone)").enabled);
            Assert.True(Time.timeScale < 0.001f);
            Run("MAIN OnBtnStatistic false\nkey Escape");
            // Once the game is over, Escape no longer opens the pause screen, even after the
            // statistics panel is closed.
            Assert.Equal("off", Show("PauseGui"));
        }
    }
}
