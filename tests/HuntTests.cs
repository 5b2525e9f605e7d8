/*
 * Drives the game scene through console commands and checks the hunt: the selected car, leaving
 * and entering it, animals wandering and fleeing, a lion ending the game, payment for dead
 * animals, and the map markers. Hunt loads the scene before its commands, and later Run calls keep
 * driving the same running game. Each test reads state back by object name, where Show gives "on",
 * "off" or "missing", At gives a world position and Get a component.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class HuntTests : Play
    {
        /// <summary>
        /// Unity appends "(Clone)" to instantiated objects, so the spawned player on foot is found
        /// under this name.
        /// </summary>
        const string Player = "PlayerFPS(Clone)";
        string Hunt(string commands = "") => Run("scene game\n" + commands);
        /// <summary>
        /// At throws on an object that cannot be found, whereas Show reports it as "missing".
        /// </summary>
        static Vector3 At(string name) => Engine.FindAny(name).transform.position;

        [Fact]
        public void TheSelectedCarSpawnsWithItsCameraAndThePlayerOnFootHidden()
        {
            // Set before the scene loads so that the spawn reads index 2 and Car2(Clone) is the
            // car expected below.
            PlayerPrefs.SetInt("SelectedCarIndex", 2);
            Hunt();
            Assert.Equal(new Vector3(100, 0, 100), At("Car2(Clone)"));
            // Assert.Same compares references, so the camera must follow this exact spawned
            // transform and not merely a car at the same place.
            Assert.Same(Engine.FindAny("Car2(Clone)").transform, Get<RCC_Camera>("CarCamera").playerCar);
            Assert.Equal(("off", "on", "off"), (Show(Player), Show("CarGui"), Show("FpsGui")));
        }

        [Fact]
        public void LeavingAndEnteringTheCarSwitchesCameraGuisPlayerAndEngine()
        {
            // Run returns only the text written during its own commands, so the ad line must have
            // come from leaving the car in this call.
            string ad = Hunt("wait 1\nkey Q");
            var car = Get<RCC_CarControllerV3>("Car0(Clone)");
            Assert.Equal(("off", "on", "on", "off"), (Show("CarCamera"), Show(Player), Show("FpsGui"), Show("CarGui")));
            Assert.False(car.canControl || car.engineRunning);
            Assert.Contains("Heyzap interstitial shown", ad);
            // Entering goes through the entrance trigger: touching it shows the button, and after
            // leaving the trigger and calling EnterCar the button is hidden again.
            Run("touch " + Player + " CarEntrance");
            Assert.Equal("on", Show("EnterCarBtn"));
            Run("leave " + Player + " CarEntrance\nMAIN EnterCar");
            Assert.Equal(("off", "on", "off"), (Show("EnterCarBtn"), Show("CarCamera"), Show(Player)));
            Assert.True(car.canControl && car.engineRunning);
            Run("move Car0(Clone) 10 0 10");
            // The player is kept two units behind the car on x: car at (10,0,10) gives (8,0,10).
            Assert.Equal(new Vector3(8, 0, 10), At(Player));
            // ExitCar and then E end with the driver back in the car, so both directions work in
            // one run.
            Run("MAIN ExitCar\nkey E");
            Assert.Equal(("on", "off"), (Show("CarCamera"), Show(Player)));
        }

        [Fact]
        public void AnimalsWanderAndFleeAShotOrAPlayerNearby()
        {
            Hunt();
            // Waits in 2-second steps, at most 30 times (60 seconds), until the stag leaves its
            // start, so the test does not depend on when wandering begins.
            for (int i = 0; i < 30 && At("Stag") == new Vector3(300, 0, 100); i++) Run("wait 2");
            Assert.NotEqual(new Vector3(300, 0, 100), At("Stag"));
            Run("MAIN PlayerShoot");
            Assert.Equal("run", Get<Animation>("Lion").clip);
            // The scene is loaded afresh. On foot the player stands at (98,0,100), so a stag moved
            // to (98,0,105) is 5 units away.
            Hunt("key Q\nmove Stag 98 0 105\nwait 0.2");
            Assert.Equal("run", Get<Animation>("Stag").clip);
        }

        [Fact]
        public void ALionAttacksThePlayerOnFootAndTheGameIsOverOnce()
        {
            // The player is still in the car, so a lion right beside it does no damage.
            Hunt("move Lion 100 0 101\nwait 0.3");
            Assert.Equal("off", Show("DamagedGui"));
            Run("key Q\nmove Lion 98 0 110\nwait 0.2");
            // Ten units off, the lion runs at the player's spot (98,0,100) but has not hurt the
            // player yet.
            Assert.Equal(("run", new Vector3(98, 0, 100), "off"), (Get<Animation>("Lion").clip, Get<Enemy2>("Lion").targetPosition, Show("DamagedGui")));
            Run("move Lion 98 0 101\nwait 0.3");
            // Damage hides the gun at once, but the game-over screen waits.
            Assert.Equal(("on", "off", "off"), (Show("DamagedGui"), Show("GunModel"), Show("GameOverGui")));
            Run("wait 2.1");
            // 2.1 seconds after the damage the game is over and time is stopped.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(("on", "on", "off", "on", "on", "off"), (Show("GameOverGui"), Show("StatisticPanel"), Show("BackStatsBtn"), Show("Claw1"), Show("Claw2"), Show("Crosshair")));
            Assert.False(Get<FPSInputController>(Player).enabled);
            Vector3 lion = At("Lion");
            Run("wait 1");
            // With time stopped the lion stays where it was, and the gun stays hidden, so the game
            // ends only once.
            Assert.Equal(lion, At("Lion"));
            Assert.Equal("off", Show("GunModel"));
        }

        [Fact]
        public void OnlyADeadAnimalPaysOnceAndComesBackFarFromThePlayer()
        {
            Hunt("key Q\nwait 1.1\nmove " + Player + " 200 0 200\ntouch " + Player + " Stag");
            // A living stag pays nothing when touched.
            Assert.Equal(("0", "on"), (Get<UnityEngine.UI.Text>("MoneyTxt").text, Show("Stag")));
            // The second touch on the dead stag must add nothing: 5000 money and one kill, not
            // two.
            Run("Stag ApplyDamage 100 0,0,0\ntouch " + Player + " Stag\ntouch " + Player + " Stag");
            Assert.Equal(("5000", "1", "20", "得分 20"), (Get<UnityEngine.UI.Text>("MoneyTxt").text, Get<UnityEngine.UI.Text>("stagKills").text,
                Get<UnityEngine.UI.Text>("ScoreTable").text, Get<UnityEngine.UI.Text>("ScoreScreen").text));
            Assert.Equal(("off", "+5000"), (Show("Stag"), Get<UnityEngine.UI.Text>("FloatingMessage(Clone)").text));
            Assert.Contains("Report score 20 of leaderboard", Output);
            Assert.False(Get<EnemyIcon>("Stag").enabled);
            Run("wait 2");
            Assert.Equal("missing", Show("FloatingMessage(Clone)"));
            Run("wait 3");
            Assert.Equal("on", Show("Stag"));
            // The stag returns 5 seconds after the kill near (900,0,900), far from the player at
            // (200,0,200).
            Assert.True((At("Stag") - new Vector3(900, 0, 900)).magnitude < 1);
            Run("Stag ApplyDamage 100 0,0,0\ntouch " + Player + " Stag");
            // An alpha above 0.9 shows that the second kill gets a fresh message and not the faded
            // one.
            Assert.True(Get<UnityEngine.UI.Text>("FloatingMessage(Clone)").color.a > 0.9f);
        }

        [Fact]
        public void TheMapFollowsTheCarOrThePlayerAndShowsAFarCarOnItsRange()
        {
            Hunt("move Car0(Clone) 100 0 100\nwait 1.1");
            // Markers sit 300 above the car, the map camera 600 above it and the car arrow 20
            // above it.
            Assert.Equal(new Vector3(100, 300, 100), At("CarMarkerNear"));
            // the stag 200 away shows far, the lion beyond maxDistance shows neither
            Assert.Equal(("on", "off"), (Show("AnimalIconFar(Clone)"), Show("AnimalIconNear(Clone)")));
            Assert.Equal((new Vector3(100, 600, 100), new Vector3(100, 20, 100)), (At("MapCamera"), At("CarArrow")));
            Run("key Q\nmove " + Player + " 200 0 200\nwait 0.1");
            Assert.Equal(("on", "on", "off"), (Show("PlayerMarker"), Show("CarMarkerFar"), Show("CarMarkerNear")));
            Assert.Equal(new Vector3(200, 600, 200), At("MapCamera"));
            // The car is about 141 units away (100 on x and on z), yet its far marker sits exactly
            // 50 from the player marker.
            Assert.Equal(50f, (At("CarMarkerFar") - At("PlayerMarker")).magnitude, 2);
            Assert.Equal((new Vector3(200, 670, 200), new Vector3(200, 600, 200)), (At("GPSArrow"), At("MapCameraFix")));
            Run("move " + Player + " 110 0 110\nwait 0.1");
            // At (110,0,110) the player is about 14 units from the car, so the near marker
            // replaces the far one.
            Assert.Equal(("off", "on"), (Show("CarMarkerFar"), Show("CarMarkerNear")));
        }
    }
}
