/*
 * Builds the free ride scene. Three cars under GameCarList each get a car controller, a colorable
 * body, a deformable body and bumper, and lights wired to four shared light buttons. MAIN carries
 * the game and GUI controllers, money, music and car buttons. Checkpoint cubes, hidden coins and a
 * tachometer complete it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    static partial class Scenes
    {
        /// <summary>A car of the free ride: lights, saved paint, deformable parts.</summary>
        static GameObject LevelCar(int n, GameObject parent, Image[] buttons)
        {
            // Tagged Player and named Car n, so car n matches the garage's car of the same number.
            var car = Obj("Car" + n, parent, "Player");
            car.Add<Rigidbody>();
            car.Add<BoxCollider>();
            car.Add<RCC_CarControllerV3>();
            var body = Part("Body" + n, car, Color.white);
            // A marker tagged CarEntrance, placed at local x = -2 on the car.
            Obj("CarEntrancePoint" + n, car, "CarEntrance", position: new Vector3(-2, 0, 0));
            car.Add<CarSettingsLevel>(s => { s.carId = n; s.colorableParts = new[] { body.transform }; });
            // Both meshes come from Part, which adds the MeshFilter looked up here.
            car.Add<DamageParts>(d => d.deformMeshesList = new[] { body, Part("Bumper" + n, car, Color.white) }.Select(p => p.GetComponent<MeshFilter>()).ToList());
            // Lights are visible mesh parts, while their sprites start inactive.
            GameObject Light(string name) => Part(name + n, car, Color.white);
            GameObject Sprite(string name) => Obj(name + n, car, active: false);
            car.Add<CarLights>(l =>
            {
                l.delay = 1;
                l.lightOnMaterial = new Material("LightOn");
                l.lightOnMaterialPovorot = new Material("IndicatorOn");
                l.lightOffMaterial = new Material("LightOff");
                l.backLeftLight = Light("BackLeftLight"); l.backRightLight = Light("BackRightLight");
                l.frontLeftLight = Light("FrontLeftLight"); l.frontRightLight = Light("FrontRightLight");
                l.rearLight = Light("RearLight"); l.stopLight = Light("StopLight"); l.frontLight = Light("FrontLight");
                l.backLeftLightSprite = Sprite("BackLeftSprite"); l.backRightLightSprite = Sprite("BackRightSprite");
                l.frontLeftLightSprite = Sprite("FrontLeftSprite"); l.frontRightLightSprite = Sprite("FrontRightSprite");
                l.stopLightSprite = new[] { Sprite("StopSprite") };
                l.rearLightSprite = new[] { Sprite("RearSprite") };
                l.spotlight1 = Sprite("Spotlight1"); l.spotlight2 = Sprite("Spotlight2");
                // The tuples below take the buttons by index: 0 left, 1 right, 2 emergency, 3
                // front, the order Level creates them in.
                l.horn = new AudioClip { name = "horn" };
                (l.btnLeftLight, l.btnRightLight, l.btnEmergencyLight, l.btnFrontLight) = (buttons[0], buttons[1], buttons[2], buttons[3]);
                (l.leftLightColor, l.rightLightColor, l.emergencyLightColor, l.frontLightColor) = (Color.green, Color.green, Color.red, new Color(1, 1, 0));
                (l.alphaBtnOff, l.alphaBtnOn) = (0.5f, 1);
            });
            return car;
        }

        /// <summary>The free ride: the selected car at StartPoint, checkpoint cubes, lights, tachometer.</summary>
        public static void Level()
        {
            var list = Obj("GameCarList"); // wakes before MAIN: GameController takes the selected car's entrance
            var main = Obj("MAIN", tag: "MAIN");
            var gui = Obj("LevelCanvas");
            GameObject Ui(string name, bool active = true) => Obj(name, gui, active: active);
            // This order fixes the button indices used in LevelCar, and every car shares these
            // four Images.
            var buttons = new[] { "BtnLeftLight", "BtnRightLight", "BtnEmergencyLight", "BtnFrontLight" }.Select(b => Ui(b).Add<Image>()).ToArray();
            // The FPS GUI starts hidden, and with it the crosshair and zoom made under it.
            var fpsGui = Ui("FpsGui", false);
            // One car per CarPrices entry, made before GameCarList is added, so they are already
            // its children.
            foreach (int n in Enumerable.Range(0, CarPrices.Length)) LevelCar(n, list, buttons);
            list.Add<GameCarList>();
            Obj("StartPoint", position: new Vector3(10, 0, 20));
            Obj("Camera");

            main.Add<GameController>(g =>
            {
                g.mapCamera = Obj("MapCamera").transform;
                g.cameraCar = Obj("CarCamera").transform;
                // Each PlayerOnFoot call builds a new PlayerFPS prefab under the Prefabs holder.
                g.playerFirstPersonPrefab = PlayerOnFoot(Obj("Crosshair", fpsGui), Obj("Zoom", fpsGui));
                g.carArrow = Obj("CarArrow");
                g.carGui = Ui("CarGui");
                g.fpsGui = fpsGui;
            });
            main.Add<GUIController2>(g =>
            {
                g.pauseGUI = Ui("PauseGui", false);
                g.pedalsGUI = Ui("PedalsGui");
                g.buttonsGUI = Ui("ButtonsGui");
                g.enterExitBtn = Ui("EnterExitBtn");
                g.changeCamBtn = Ui("ChangeCamBtn");
                g.resetCarBtn = Ui("ResetCarBtn");
                g.btnPause = Ui("BtnPause");
                g.statisticPanel = Ui("StatisticPanel", false);
                g.damagedGui = Ui("DamagedGui", false);
                g.gameOverGui = Ui("GameOverGui", false);
                g.messagesGUI = Ui("MessagesGUI");
                // Label returns a Text, and the field takes its GameObject.
                g.money = Label("MoneyTxt", gui).gameObject;
                g.floatingMessages = FloatingMessage();
                g.score = Label("ScoreTxt", gui);
            });
            main.Add<PlayerMoney>();
            // Each source is a child of MAIN; MusicPlayer mutes them or plays and stops them.
            main.Add<MusicPlayer>(m =>
            {
                m.natureSound = Obj("NatureSound", main).Add<AudioSource>();
                m.pauseMusic = Obj("PauseMusic", main).Add<AudioSource>();
                m.leaderboardMusic = Obj("LeaderboardMusic", main).Add<AudioSource>();
            });
            main.Add<CarButtons>();

            var cubes = Obj("Checkpoints");
            foreach (int i in Enumerable.Range(0, 3))
            {
                var cube = Part("Cube" + i, cubes, Color.white);
                cube.tag = "Stuff";
                cube.Add<BoxCollider>(c => c.isTrigger = true);
                // Three trigger cubes tagged Stuff, made before Checkpoints2 is added, so its
                // object already holds them.
                cube.Add<CheckCube>();
            }
            cubes.Add<Checkpoints2>();
            var gold = Obj("Gold");
            // Two coins start inactive and tagged Stuff, under the object that is given
            // CheckPoints.
            foreach (int i in Enumerable.Range(0, 2)) Part("Coin" + i, gold, Color.white, active: false).tag = "Stuff";
            gold.Add<CheckPoints>();
            var tacho = Obj("Tachometr");
            tacho.Add<SpriteRenderer>();
            tacho.Add<Tachometr>();
        }
    }
}
