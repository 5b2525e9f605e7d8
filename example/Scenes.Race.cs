/*
 * Builds the race scene. A GUIController is wired to the pedals, pause and time-out menus,
 * countdown, timer and labels. A finish trigger, three checkpoint triggers and a kinematic car
 * tagged Player follow, then two TextMesh objects and four CP triggers. Single objects cover GUI
 * helpers, the driver camera, a ragdoll, a dummy and a slider color picker.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    static partial class Scenes
    {
        /// <summary>The race: countdown, timer, checkpoints in order to the finish, the checkpoint
        /// counter, and the GUI helpers.</summary>
        public static void Race()
        {
            var controller = Obj("GUIController");
            var menuPause = Obj("MenuPause");
            Obj("ResumeBtn", menuPause, active: false);
            Obj("RestartBtn", menuPause, active: false);
            var timer = GuiText("Timer", active: false);
            controller.Add<GUIController>(g =>
            {
                g.pedals = Obj("Pedals").transform;
                g.menuPause = menuPause.transform;
                g.menuTimeIsOut = Obj("MenuTimeIsOut", active: false).transform;
                // The Timer component is created here, inside the init, and handed to Countdown.
                g.countdown = GuiText("Countdown", active: false).gameObject.Add<Countdown>(c => c.timer = timer.gameObject.Add<Timer>()).transform;
                g.timerT = timer.transform;
                g.missionStatus = GuiText("MissionStatus").transform;
                g.buttonFinishT = Obj("ButtonFinish").transform;
                g.brief = Obj("Brief").transform;
                g.labelYouWinT = Obj("LabelYouWin", active: false).transform;
                g.moneyT = Obj("Money").transform;
            });
            // Must run after the GUIController init, since that is where the Timer was added; this
            // link back completes the pair.
            timer.GetComponent<Timer>().guiController = controller.GetComponent<GUIController>();

            // checkpoint has one slot per CheckpointTrigger id, 0 to 2, so changing the count
            // means changing both.
            Obj("Finish").Add<FinishTrigger>(f => f.checkpoint = new bool[3]).gameObject.Add<BoxCollider>(c => c.isTrigger = true);
            foreach (int i in Enumerable.Range(0, 3)) Obj("Checkpoint" + i).Add<CheckpointTrigger>(c => c.id = i).gameObject.Add<BoxCollider>(c => c.isTrigger = true);
            var car = Obj("Car", tag: "Player");
            // Kinematic, so physics does not move the car.
            car.Add<Rigidbody>(r => r.isKinematic = true);
            car.Add<BoxCollider>();
            Obj("CarCollider", car, "CarCollider").Add<BoxCollider>();

            // Unlike the other scenes, this MAIN gets no MAIN tag.
            var main = Obj("MAIN");
            // Each gets a TextMesh, whose text and color the console's show command can read, and
            // an Animator.
            foreach (var name in new[] { "chepointCounter", "Award" })
            {
                var text = Obj(name, main);
                text.Add<TextMesh>();
                text.Add<Animator>();
            }
            var camera = Obj("Main Camera");
            camera.Add<AudioSource>();
            camera.Add<soundPlayer>();
            var checkPoints = Obj("CheckPoints");
            // Four CP triggers, CP0 to CP3, separate from the three Checkpoint objects.
            foreach (int i in Enumerable.Range(0, 4)) Obj("CP" + i, checkPoints).Add<BoxCollider>(c => c.isTrigger = true).gameObject.Add<CheckPoint>();

            // A 256 by 128 texture, scaled with sizePercent 50.
            Obj("AspectScaled").Add<GUITexture>(t => t.texture = new Texture2D { name = "blank", width = 256, height = 128 }).gameObject.Add<GUIAspectRatioScale>(s => s.sizePercent = 50);
            GuiText("ResizedText").gameObject.Add<GUITextResize>();
            GuiText("HiddenButton").gameObject.Add<ButtonHide>(b => b.hideTime = 1);
            Obj("TimedHint").Add<DisableByTime>(d => d.delay = 3);

            var driverMesh = Obj("DriverMesh", car);
            // DriverCamera starts disabled; its mesh is DriverMesh, a child of the car.
            Obj("DriverCamera").Add<DriverCamera>(d => { d.meshes = new[] { driverMesh.transform }; d.enabled = false; });
            Obj("InteractiveTags").Add<InteractiveTagSetter>(t => t.objects = new[] { Obj("Crate", tag: "Stuff").transform });
            var ragdoll = Obj("Ragdoll");
            ragdoll.Add<Rigidbody>();
            Obj("Arm", ragdoll).Add<Rigidbody>();
            // Both the root and Arm have Rigidbodies, and the start velocity is 5 upward.
            ragdoll.Add<RagdollForce>(r => r.startingVelocity = new Vector3(0, 5, 0));
            var dummy = Obj("Dummy");
            dummy.Add<Rigidbody>();
            dummy.Add<Animation>();
            dummy.Add<Status2>(s => s.Myself = dummy.transform);
            var picker = Obj("ColorPicker");
            picker.Add<ColorPickerBySliders>(p => (p.redSlider, p.greenSlider, p.blueSlider) =
                (Obj("RedSlider").Add<Slider>(), Obj("GreenSlider").Add<Slider>(), Obj("BlueSlider").Add<Slider>()));
        }
    }
}
