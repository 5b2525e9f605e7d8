using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public Transform mapCamera;    //地图相机
    public Transform cameraCar;    //跟随车辆相机
    public GameObject playerCar;    //玩家车辆
    public GameObject playerFirstPersonPrefab;  //玩家第一人称 预设
    public GameObject carArrow;   //汽车箭头
    public GameObject carGui;     //汽车 GUI
    public GameObject fpsGui;     //第一人称 GUI

    private PlayerMoney money;       // 玩家金钱
    private MusicPlayer musicPlayer; // 音乐播放器
    private CarEntrance carEntrance; // 车辆入口
    private SmoothFollowCSharp smoothFollowCam; //平滑跟随
    private GameObject playerFirstPerson; //玩家第一人称
    private Transform spawnPoint;       //生成点
    private GUIController2 guiCtrl;   //GUIController2
    private GameObject[] enemies = new GameObject[0];   //敌人
    private string previewSceneName = "preview";    //预览场景 名字
    private string menuSceneName = "menu";      //菜单场景 名字

    // Delay before the deceased animal appears
    private WaitForSeconds resurrectionDelay = new WaitForSeconds(5.0f); //等待 resurrection 出现的延时

    // Whether the player is in their car or not.
    public bool playerInCar { get; private set; }
    //玩家进入车里 公共bool值
    // Whether the game is paused or not.
    public bool paused { get; private set; }
    //是否暂停 公共bool值
    // Whether the game is over or not.
    public bool gameOver { get; private set; }
    //游戏是否结束 公共bool值
    // Whether to show the leaderboard or not.
    public bool leaderboardShow { get; private set; }
    //是否显示排行榜 公共bool值
    void Awake()
    {
        guiCtrl = GetComponent<GUIController2>();
        money = GetComponent<PlayerMoney>();
        musicPlayer = GetComponent<MusicPlayer>();

        UnpausedTime();

        if (!this.spawnPoint)
        {
            spawnPoint = GetSpawnPoint();
            this.carEntrance = spawnPoint.GetComponent<CarEntrance>();
        }

        this.playerFirstPerson = GameObject.Instantiate(playerFirstPersonPrefab, spawnPoint.position, spawnPoint.parent.rotation);
        //生成玩家 并赋值出生点
        this.playerFirstPerson.SetActive(false);
        //禁用此GameObject，使其所有组件停止工作。
    }

    IEnumerator Start()
    {
        this.paused = false;
        this.playerInCar = true;

        // Make sure that the enemy list is populated.
        yield return new WaitForSeconds(1.0f);

        this.enemies = GameObject.FindGameObjectsWithTag("Enemy"); //查找敌人
        this.FindPlayerByAnimals(this.playerCar); //根据动物查找玩家 调用此方法传入玩家车辆
    }

    // Exit the player's car.
    private void ExitFromCar()
    {
        if (this.playerInCar)
        {
            this.playerFirstPerson.SetActive(true);  //玩家第一人称 激活
            this.playerFirstPerson.transform.position = this.spawnPoint.position; // 转换第一人称 位置为 出生点位置
            this.playerFirstPerson.transform.rotation = Quaternion.Euler(0.0f, this.playerCar.transform.eulerAngles.y, 0.0f);

            this.cameraCar.gameObject.SetActive(false);  //相机车辆 失效
            this.FindPlayerByAnimals(this.playerFirstPerson); //根据动物查找玩家 调用此方法传入玩家第一人称

            this.musicPlayer.MuteNatureSound(false);  //音乐播放器 设置自然声音 一个bool值

            this.carGui.SetActive(false);
            this.fpsGui.SetActive(true);

            this.playerInCar = false;  //玩家进入车内 失效

            playerCar.GetComponent<RCC_CarControllerV3>().canControl = false;   //可控制
            playerCar.GetComponent<RCC_CarControllerV3>().engineRunning = false;   //引擎在运行
            
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAdsStatic(); //激活静态广告
            }
        }
    }

    // Enter the player's car.
    private void EnterToCar()
    {
        if (!this.playerInCar)
        {
            this.playerFirstPerson.SetActive(false);     //玩家第一人称 失效

            this.cameraCar.gameObject.SetActive(true);     //相机车辆 激活 

            this.FindPlayerByAnimals(this.playerCar); //根据动物查找玩家 调用此方法传入玩家车辆

            musicPlayer.MuteNatureSound(true);

            this.carGui.SetActive(true);
            this.fpsGui.SetActive(false);

            this.playerInCar = true;

            playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            playerCar.GetComponent<RCC_CarControllerV3>().engineRunning = true;

            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAdsStatic(); //激活静态广告
            }
        }
    }

    // This function does the same as the GUI exit/ enter a car buttons.
    public void EnterExitCar()
    {
        if (this.playerInCar)
        {
            this.ExitFromCar();
        }
        else
        {
            this.EnterToCar();
        }
    }

    //获得出生点
    private Transform GetSpawnPoint()
    {
        Transform result = null;

        try
        {
            result = GameObject.FindGameObjectWithTag("CarEntrance").transform;
        }
        catch
        {
            Debug.LogError("CarEntrance not found !");
        }
        return result;
    }

    // Set the game to the paused state.
    public void SetPause()
    {
        if (!this.guiCtrl.statisticPanel.activeSelf && !this.gameOver)
        {
            this.paused = !this.paused;
            this.guiCtrl.Pause(this.paused, this.playerInCar);

            this.HideCrosshairZoom();

            this.playerFirstPerson.GetComponent<FPSInputController>().enabled = !this.paused;

            if (this.paused)
            {
                PausedTime();
            }
            else
            {
                UnpausedTime();
            }
        }
    }

    //隐藏 准星
    private void HideCrosshairZoom()
    {
        if (FindObjectOfType(typeof(Gun)))
        {
            Gun gun = (Gun)FindObjectOfType(typeof(Gun));
            gun.Active = !this.paused;
        }
    }

    // 重新设置车辆
    public void OnBtnResetCar()
    {
    }

    // 重启游戏
    public void OnRestartBtn()
    {
        UnpausedTime();

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(); //激活动态广告
        }

        Application.LoadLevel(Application.loadedLevel);
    }

    // 退出到菜单
    public void OnMenuBtn()
    {
        UnpausedTime();
        Application.LoadLevel(menuSceneName);
    }

    //暂停时间
    public void PausedTime()
    {
        Time.timeScale = 0.000000001f;

        if (this.paused)
        {
            musicPlayer.PlayPauseMusic(true);
        }

        if (this.leaderboardShow)
        {
            musicPlayer.PlayLeaderboardMusic(true);
        }

        if (!this.playerInCar)
        {
            musicPlayer.MuteNatureSound(true);
        }
    }

    //恢复时间
    public void UnpausedTime()
    {
        Time.timeScale = 1.0f;

        musicPlayer.PlayPauseMusic(false);

        if (!this.playerInCar)
        {
            musicPlayer.MuteNatureSound(false);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) //如果 按键 输入为 ESC
        {
            this.SetPause(); //暂停
        }

        if (Input.GetKeyUp(KeyCode.Q))
        {
            this.ExitFromCar();
        }

        if (Input.GetKeyUp(KeyCode.E))
        {
            this.EnterToCar();
        }
    }

    // 向全体敌人 发送射击 信息
    public void PlayerShoot()
    {
        foreach (GameObject animal in this.enemies)
        {
            if (animal)
            {
                animal.SendMessage("Shoot", 1000);
            }
        }
    }

    //根据动物查找玩家 传参 玩家
    private void FindPlayerByAnimals(GameObject player)
    {
        foreach (GameObject animal in this.enemies)
        {
            if (animal)
            {
                animal.SendMessage("FindPlayer", player);
            }
        }
    }

    //玩家奖励
    public void PlayerReward(int _reward)
    {
        this.money.AddMoney(_reward, false); //玩家添加金钱

        this.guiCtrl.ShowFloatingMessage("+" + _reward.ToString()); //GUIController2 显示 浮动信息 传参 + 获得的奖励

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(); //激活动态广告
        }
    }

    //玩家到达所有检查点
    public void PlayerTakeAllCheckpoints()
    {
        this.Invoke("SetPause", 5f); //调用pause 此处设定为延时5秒

    }

     //设置玩家车辆
    public void SetPlayerCar(Transform car)
    {
        this.playerCar = car.gameObject;

    }

    //改变相机
    public void ChangeCamera()
    {

    }

    //排行榜按钮
    public void OnBtnStatistic(bool show)
    {
        this.leaderboardShow = show; //leaderboardShow 为玩家排行榜 的值

        if (show)
        {
            this.PausedTime(); //暂停
        }
        else
        {
            this.UnpausedTime(); //恢复暂停 调用 Time.timeScale
        }

        this.guiCtrl.statisticPanel.SetActive(show);
    }

    //复生 野生动物
    IEnumerator Resurrection(GameObject animal)
    {
        yield return this.resurrectionDelay; //延时 5 秒

        animal.SetActive(true);
        animal.GetComponent<Enemy2>().Resurrection();  //激活该物体 调用 Resurrection方法 开始活动状态
    }

    // 玩家受伤 显示 游戏结束
    public void PlayerDamaged()
    {
        guiCtrl.damagedGui.SetActive(true);

        // Hide the shotgun because it obscures the view of the screen.
        playerFirstPerson.GetComponent<FPSInputController>().SwitchGun(); //切换武器

        this.StartCoroutine("GameOver"); //开始协程
    }

    // 游戏结束
    IEnumerator GameOver()
    {
        // Prevent the game from doing anything else.
        this.gameOver = true;  //游戏结束

        yield return new WaitForSeconds(2f); //过两秒

        this.PausedTime(); //暂停时间

        this.guiCtrl.gameOverGui.SetActive(true); //GUIController2 GameOverGui激活
        this.guiCtrl.statisticPanel.SetActive(true); //GUIController 2 statisticPanel 激活 统计面板

        this.HideCrosshairZoom(); //一个bool值 隐藏准星缩放

        playerFirstPerson.GetComponent<FPSInputController>().enabled = false; //禁用玩家第一人称 FPSInput 控制器
    }
}
