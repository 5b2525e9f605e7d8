/*
 * Drives the race scene and checks the race GUI controller: a countdown that frees the car,
 * checkpoints that must be passed in order, a win label, the time-out menu and pausing. Other
 * tests cover a checkpoint counter with its award, GUI helpers, car and body helpers, a colour
 * picker and two matrix helpers. Race loads the scene before its commands, and Text reads a
 * GUIText's string.
 */
using GARRITIX;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RaceTests : Play
    {
        string Race(string commands = "") => Run("scene race\n" + commands);
        static string Text(string name) => Get<GUIText>(name).text;

        [Fact]
        public void CountdownThenCheckpointsInOrderWinTheRace()
        {
            Race("GUIController SetTimer 10\nGUIController StartCountdown");
            // During the countdown the car's body is kinematic, so it cannot move.
            Assert.Equal(("4", "Time: 10.00", true), (Text("Countdown"), Text("Timer"), Get<Rigidbody>("Car").isKinematic));
            Run("wait 3.6");
            // 3.6 seconds later the countdown shows "GO !!!" and the car is free.
            Assert.Equal(("GO !!!", false), (Text("Countdown"), Get<Rigidbody>("Car").isKinematic));
            Run("wait 2\ntouch CarCollider Checkpoint1\ntouch CarCollider Checkpoint0\ntouch CarCollider Checkpoint2\ntouch CarCollider Finish");
            // Checkpoint1 came before Checkpoint0, so reaching Finish is not a win.
            Assert.Equal(("off", "off"), (Show("Countdown"), Show("LabelYouWin")));
            Run("touch Car Checkpoint1\ntouch CarCollider Checkpoint1\ntouch CarCollider Checkpoint2\ntouch CarCollider Finish");
            // Checkpoint0 was passed before, so 1, 2 and Finish now complete the order and win.
            Assert.Equal("on", Show("LabelYouWin"));
            string saved = Text("Timer");
            Run("wait 4.9");
            Assert.Equal("on", Show("LabelYouWin"));
            Run("wait 0.1");
            // The win label lasts 5 seconds, then the race GUI hides while the timer text keeps
            // the time of the win.
            Assert.Equal(("off", "off", "off", saved), (Show("LabelYouWin"), Show("Timer"), Show("MissionStatus"), Text("Timer")));
            // 4.6 seconds is the 3.6-second countdown plus the 1-second timer.
            Run("GUIController SetTimer 1\nGUIController StartCountdown\nwait 4.6");
            Assert.Equal(("Time is out ", "on"), (Text("Timer"), Show("MenuTimeIsOut")));
        }

        [Fact]
        public void RunningOutOfTimeShowsTheTimeOutMenuOnce()
        {
            Race("GUIController SetTimer 1\nGUIController StartCountdown\nwait 4.6");
            Assert.Equal(("Time is out ", "on", "off"), (Text("Timer"), Show("MenuTimeIsOut"), Show("Pedals")));
            // Time-out stops both the time scale and audio.
            Assert.True(Time.timeScale < 0.001f && AudioListener.pause);
            Run("GUIController HideMissionTimeIsOut\nwait 1");
            Assert.Equal(("off", 1f), (Show("MenuTimeIsOut"), Time.timeScale));
            Run("GUIController Paused");
            Assert.Equal(("on", "on", "off"), (Show("ResumeBtn"), Show("RestartBtn"), Show("Pedals")));
            Run("GUIController Unpaused\nGUIController SetMissionString Checkpoints of_3");
            // The mission text is the prefix, the count (0 at first) and the suffix.
            Assert.Equal(("off", "on", "Checkpoints 0 of_3"), (Show("ResumeBtn"), Show("Pedals"), Text("MissionStatus")));
            Run("GUIController UpdateMissionStatus 2");
            // UpdateMissionStatus replaces only the count.
            Assert.Equal("Checkpoints 2 of_3", Text("MissionStatus"));
        }

        [Fact]
        public void EachCheckPointCountsOnceWithAnAward()
        {
            Race("touch CarCollider CP0\ntouch CarCollider CP0\ntouch CarCollider CP2");
            // CP0 touched twice counts once, so CP0 and CP2 give "2 of 4", and the touched
            // checkpoint is destroyed.
            Assert.Equal(("2 of 4", "fadeOut", "missing"), (Get<TextMesh>("chepointCounter").text, Get<Animator>("Award").state, Show("CP0")));
            Assert.NotEmpty(Get<TextMesh>("Award").text);
            Assert.True(Get<AudioSource>("Main Camera").isPlaying);
            Get<soundPlayer>("Main Camera").HideGUI();
            // HideGUI hides the counter and the award, and ShowGUI brings the award back.
            Assert.Equal(("off", "off"), (Show("chepointCounter"), Show("Award")));
            Get<soundPlayer>("Main Camera").ShowGUI();
            Assert.Equal("on", Show("Award"));
        }

        [Fact]
        public void GuiHelpersSizeAndHide()
        {
            Race();
            // Height is scaled by the 1280x720 aspect: 0.25 × 1280 / 720 ≈ 0.444.
            Assert.Equal(new Vector3(0.5f, 0.25f * 1280 / 720, 1), Engine.FindAny("AspectScaled").transform.localScale);
            Assert.Equal((24, false, "on"), (Get<GUIText>("ResizedText").fontSize, Get<GUIText>("HiddenButton").enabled, Show("TimedHint")));
            Run("wait 1");
            // The button stays disabled for one second.
            Assert.True(Get<GUIText>("HiddenButton").enabled);
            Run("wait 2");
            // The hint hides 3 seconds after the scene loads.
            Assert.Equal("off", Show("TimedHint"));
        }

        [Fact]
        public void HelpersOfCarsBodiesAndColours()
        {
            Race("DriverCamera enabled true");
            // The driver's body is hidden while the driver camera is on.
            Assert.Equal(("off", "Untagged"), (Show("DriverMesh"), Engine.FindAny("Crate").tag));
            Run("DriverCamera enabled false");
            Assert.Equal("on", Show("DriverMesh"));
            Assert.Equal(new Vector3(0, 5, 0), Get<Rigidbody>("Arm").velocity);
            Run("Dummy ApplyDamage 100 0,0,0");
            // A killed dummy plays its death clip and becomes kinematic.
            Assert.Equal(("death", true), (Get<Animation>("Dummy").clip, Get<Rigidbody>("Dummy").isKinematic));
            Run("RedSlider value 0.5\nBlueSlider value 1");
            // Green was never set and stays 0, so the colour is (0.5, 0, 1).
            Assert.Equal(new Color(0.5f, 0, 1), Get<ColorPickerBySliders>("ColorPicker").color);
            Run("scene level\nCar0 SetDamageParts");
            // Uses the level scene's car, whose damage parts are two mesh filters.
            Assert.Equal(2, Get<RCC_CarControllerV3>("Car0").deformableMeshFilters.Length);
            Run("Car0 SetNoDamageParts");
            Assert.Empty(Get<RCC_CarControllerV3>("Car0").deformableMeshFilters);
        }

        [Fact]
        public void MatrixScaleAndDeterminant()
        {
            var m = new Matrix4x4 { m00 = -2, m11 = 3, m22 = 4, m33 = 1 };
            // Scale takes magnitudes, so -2 gives 2. The determinant is -2 × 3 × 4 × 1 = -24.
            Assert.Equal(new Vector3(2, 3, 4), m.GetScale());
            Assert.Equal(-24f, m.GetDeterminant());
            // rows (2,-1,3) (1,4,-2) (5,2,1): 2*(4+4) + 1*(1+10) + 3*(2-20) = -27
            m = new Matrix4x4 { m00 = 2, m01 = -1, m02 = 3, m10 = 1, m11 = 4, m12 = -2, m20 = 5, m21 = 2, m22 = 1, m33 = 1 };
            Assert.Equal(-27f, m.GetDeterminant());
            // scale (2,3,4) turned 90 degrees about z: the columns carry the scale
            m = new Matrix4x4 { m01 = -3, m10 = 2, m22 = 4, m33 = 1 };
            Assert.Equal(new Vector3(2, 3, 4), m.GetScale());
        }
    }
}
