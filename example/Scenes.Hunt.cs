/*
 * Builds the hunt scene. Car prefabs, the on-foot player and the floating message are kept under
 * the inactive Prefabs holder. A lion and a stag are placed in the scene, each with a damage
 * trigger child and map icons. Three spawn points, a stats panel and the map objects follow. The
 * MAIN object's GameController2 receives these references in its init.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    static partial class Scenes
    {
        /// <summary>The on-foot player (tag PlayerFPS); its first child is what the map follows.</summary>
        static GameObject PlayerOnFoot(GameObject crosshair, GameObject zoom)
        {
            var player = Prefab("PlayerFPS", "PlayerFPS");
            player.Add<CapsuleCollider>();
            // Head is the first child made, so it is the one the map follows; adding another child
            // before it would change that.
            var gun = Obj("Gun", Obj("Head", player));
            gun.Add<Gun>(g => { g.crosshair = crosshair; g.zoom = zoom; });
            // The input controller toggles GunModel, a child of Gun, so the object carrying the
            // Gun component stays active.
            player.Add<FPSInputController>(f => f.gun = Obj("GunModel", gun));
            return player;
        }

        static GameObject FloatingMessage()
        {
            var message = Prefab("FloatingMessage");
            message.AddComponent<RectTransform>();
            message.Add<Text>();
            message.Add<FloatingMessages>();
            return message;
        }

        static GameObject Animal(string name, Animal kind, Vector3 at, int award, GameObject near, GameObject far)
        {
            var animal = Obj(name, tag: "Enemy", position: at);
            animal.Add<Rigidbody>();
            animal.Add<Animation>();
            animal.Add<Enemy2>(e =>
            {
                e.animal = kind; e.Myself = animal.transform; e.moneyAward = award; e.attackRange = 3;
                e.anims = new[] { "idle", "walk", "run" };
                e.idle1AnimName = "idle"; e.idle2AnimName = "idle2"; e.walkAnimName = "walk"; e.runAnimName = "run"; e.attackAnimName = "attack";
                // The body collider is added while Enemy2 is being set up, after Enemy2 itself
                // exists.
                e.body = animal.Add<CapsuleCollider>();
            });
            animal.Add<EnemyIcon>(i => { i.iconPrefabNear = near; i.iconPrefabFar = far; i.objectsDistance = 50; i.maxDistance = 500; });
            var damage = Obj(name + "Damage", animal);
            damage.Add<BoxCollider>(c => c.isTrigger = true);
            damage.Add<Damage>(d => d.rootObject = animal);
            return animal;
        }

        /// <summary>The hunt: the selected car at its spawn point, the player on foot, a lion and a stag, the map.</summary>
        public static void Hunt()
        {
            var main = Obj("MAIN", tag: "MAIN");
            var fpsGui = Obj("FpsGui");
            var cars = CarPrices.Select((p, n) =>
            {
                var car = Prefab("Car" + n);
                car.Add<BoxCollider>();
                car.Add<RCC_CarControllerV3>();
                // One prefab per CarPrices entry, so car n here matches the garage's car n. Its
                // entrance trigger sits at local x = -2.
                var entrance = Obj("CarEntrance", car, position: new Vector3(-2, 0, 0));
                entrance.Add<BoxCollider>(c => c.isTrigger = true);
                entrance.Add<CarEntrance>();
                return car;
            }).ToArray();
            var near = Prefab("AnimalIconNear");
            var far = Prefab("AnimalIconFar");
            // global:: is needed because, inside Scenes, the name Animal means the Animal method
            // above, not the type.
            var lion = Animal("Lion", global::Animal.lion, new Vector3(500, 0, 500), 10000, near, far);
            var stag = Animal("Stag", global::Animal.stag, new Vector3(300, 0, 100), 5000, near, far);
            var spawnPoints = Obj("AnimalSpawnPoints");
            // SpawnPoints.GetFarSpawnPoint picks the child farthest from the player. From
            // (100,0,100), the squared distances are 1,280,000, 5,000 and 650,000, so SpawnPoint0
            // wins. It starts from GetChild(0), so at least one point must remain.
            foreach (var (point, i) in new[] { new Vector3(900, 0, 900), new Vector3(50, 0, 50), new Vector3(900, 0, 0) }.Select((v, i) => (v, i)))
                Obj("SpawnPoint" + i, spawnPoints, position: point);
            var stats = Obj("Stats");
            var statsPanel = Obj("StatisticPanel", active: false);
            // Labels take the enum's name, e.g. lionKills and lionScore, and sit under the
            // inactive stats panel.
            Stats.AnimalClass Entry(Animal kind, int score) => new Stats.AnimalClass
            {
                animalType = kind, animalScore = score, animalKillCountTxt = Label(kind + "Kills", statsPanel), animalScoreSumTxt = Label(kind + "Score", statsPanel)
            };
            var damaged = Obj("DamagedGui", active: false);
            damaged.Add<Image>();
            damaged.Add<LionClaw>(c => c.image = new[] { Obj("Claw1", damaged, active: false), Obj("Claw2", damaged, active: false) });

            main.Add<GameController2>(g =>
            {
                // The player is built inside the init, with its crosshair and zoom under the FPS
                // GUI.
                g.playerFirstPersonPrefab = PlayerOnFoot(Obj("Crosshair", fpsGui), Obj("Zoom", fpsGui));
                g.playerCarPrefab = cars;
                g.floatingMessages = FloatingMessage();
                g.playerCarCamera = Obj("CarCamera");
                g.playerCarCamera.Add<RCC_Camera>();
                g.carSpawnPoint = Obj("CarSpawnPoint", position: new Vector3(100, 0, 100)).transform;
                // animalList holds the same lion and stag, and the component sits on the object
                // whose children are the spawn points.
                g.animalSpawnPoints = spawnPoints.Add<SpawnPoints>(s => s.animalList = new[] { lion.transform, stag.transform });
                g.stats = stats.Add<Stats>(s =>
                {
                    s.scoreTableTxt = Label("ScoreTable", statsPanel);
                    s.scoreScreenTxt = Label("ScoreScreen", fpsGui);
                    // A lion scores 50 and a stag 20, beside money awards of 10000 and 5000.
                    s.animalEntity = new[] { Entry(global::Animal.lion, 50), Entry(global::Animal.stag, 20) };
                });
                g.playerCarGui = Obj("CarGui");
                g.playerFpsGui = fpsGui;
                g.damagedGui = damaged;
                g.gameOverGui = Obj("GameOverGui", active: false);
                g.statisticPanel = statsPanel;
                g.messagesGUI = Obj("MessagesGUI");
                g.enterCarBtn = Obj("EnterCarBtn", fpsGui, active: false);
                g.backStatsBtn = Obj("BackStatsBtn", statsPanel);
            });
            // GUIController2 on MAIN, beside PlayerMoney, lets the money total reach MoneyTxt.
            main.Add<GUIController2>(g => g.money = Label("MoneyTxt", Obj("HuntCanvas")).gameObject);
            main.Add<PlayerMoney>();
            Obj("MiniMap").Add<MiniMap>(m =>
            {
                m.playerFpsIndicatorTransform = Obj("PlayerMarker").transform;
                m.playerCarIndicatorTransformNear = Obj("CarMarkerNear").transform;
                m.playerCarIndicatorTransformFar = Obj("CarMarkerFar").transform;
                m.miniMapCamera = Obj("MapCamera").transform;
                m.carDistance = 50;
            });
            Obj("CarArrow").Add<CarArrow>();
            // Find locates the MapCamera made in the MiniMap init above, so these two lines must
            // stay after it.
            Obj("GPSArrow").Add<GPSArrow>(a => a.player = GameObject.Find("MapCamera").transform);
            Obj("MapCameraFix").Add<CamFixTo>(c => c.target = GameObject.Find("MapCamera").transform);
        }
    }
}
