/*
 * Lets the player browse a fixed array of car objects in the garage, buy locked ones with
 * PlayerMoney and pick one as the selected car. Two indices are kept apart: curCarIndex is the car
 * on show, and selCarIndex is the chosen car, saved in PlayerPrefs under "SelectedCarIndex". Every
 * change of view goes through ShowCar, which activates one car and calls CheckCarLock, which then
 * sets either the lock and price display or the selected display on GarageGUIController. Buying
 * takes two steps: OnBtnBuy only opens a dialog, and PlayerBuyCar takes the money and saves the
 * unlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GarageController : MonoBehaviour
{

    public GameObject[] cars;				//车辆
    /// <summary>
    /// Index of the car on show; the wrap logic in OnBtnNext and OnBtnPrev keeps it in
    /// 0..cars.Length-1.
    /// </summary>
    private int curCarIndex;				//当前车辆序列
    /// <summary>
    /// Stays 0 when no selection has been saved, so the first car counts as selected.
    /// </summary>
    private int selCarIndex;				//选中的车辆的序列
    private GarageGUIController guiController;
    private PlayerMoney money;
    public int freeCoinsReward = 1000;
    private string menuSceneName = "menu";


    // Use this for initialization
    void Start()
    {
        guiController = GetComponent<GarageGUIController>();
        money = GetComponent<PlayerMoney>();
        // The garage opens on the saved selection; the saved value is not checked against
        // cars.Length.
        if (PlayerPrefs.HasKey("SelectedCarIndex"))
        {
            selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
        }
        curCarIndex = selCarIndex;
        ShowCar(curCarIndex);

        //销毁场景里首次进入车库显示的无用按钮
        GameObject gui=GameObject.Find("GUI");
        if (gui != null)
        {
            Debug.Log("找到home");
            // 子节点只能根据名字循环查找
            Transform[] children =gui.transform.GetComponentsInChildren<Transform>(true);
            for (int index = 0; index < children.Length; index++)
            {
                if (children[index].name == "ShopIcon")
                {
                    children[index].gameObject.SetActive(false);
                    Debug.Log("找到！！！！！！！！！！！！！！！"+children[index].name);
                }

            }
        }
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(menuSceneName);
        }
    }

    public void OnBtnExit()
    {
        guiController.LoadingGUI();
        Application.LoadLevel(menuSceneName);
    }

    public void OnBtnNext()
    {
        // Wraps forward: with 3 cars, index 2 becomes 3 and then resets to 0.
        curCarIndex++;
        if (curCarIndex == cars.Length)
        {
            curCarIndex = 0;
        }
        ShowCar(curCarIndex);
    }

    public void OnBtnPrev()
    {
        // Wraps backward: with 3 cars, index 0 becomes -1 and then 2.
        curCarIndex--;
        if (curCarIndex == -1)
        {
            curCarIndex = cars.Length - 1;
        }
        ShowCar(curCarIndex);
    }

    public void OnBtnBuy()
    {
        Debug.Log("OnBtnBuy  点击购买");
        int curCarMoney = money.GetMoney();
        int carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;

        // Equal money is enough, so money 500 and price 500 opens the buying dialog. Nothing is
        // deducted here.
        if (curCarMoney >= carPrice)
        {
            guiController.ShowDialogBuying();
        }
        else
        {
            guiController.ShowDialogNoMoney();
        }
    }

    public void FreeCoinsReward()
    {
        Debug.Log("FreeCoinsReward  免费金币");
        money.AddMoney(freeCoinsReward, false);
    }

    public void OnBtnFreeCoins()
    {
        Debug.Log("OnBtnFreeCoins 点击 免费金币");
        //暂未开放
        AdsManager.Instance.Tips("广告暂未接入,敬请期待");
    }

    public void OnBtnShowRewardedVideo()
    {
        Debug.Log("OnBtnShowRewardedVideo  显示广告");
        if (AdsManager.Instance)
        {
            // A false result means no rewarded video was shown. If there is no AdsManager
            // instance, the button does nothing.
            if (!AdsManager.Instance.ShowAdsReward(2))
            {
                guiController.ShowDialogNoVideo();
            }
        }
    }

    public void OnBtnSelect()
    {
        // The choice is saved at once, and ShowCar reruns so CheckCarSelect switches to the
        // selected label.
        selCarIndex = curCarIndex;
        PlayerPrefs.SetInt("SelectedCarIndex", selCarIndex);
        ShowCar(curCarIndex);
    }

    private void ShowCar(int index)
    {
        // All cars are deactivated first, so only cars[index] stays active.
        foreach (GameObject car in cars)
        {
            car.SetActive(false);
        }
        cars[index].SetActive(true);
        CheckCarLock();
    }

    private void CheckCarLock()
    {
        CarLocked carLocked = cars[curCarIndex].GetComponent<CarLocked>();
        if (carLocked.carLocked)
        {
            // The saved flag (for example "Car2Open" = 1) can only clear a lock set on the
            // component. Once cleared, the component stays unlocked for the rest of the session.
            int carOpen = PlayerPrefs.GetInt("Car" + curCarIndex + "Open", 0);
            carLocked.carLocked = carOpen != 1;
        }
        if (carLocked.carLocked)
        {
            guiController.CarLocked(true);
            guiController.SetPrice(carLocked.carPrice);
        }
        else
        {
            guiController.CarLocked(false);
            CheckCarSelect();
        }
    }

    private void CheckCarSelect()
    {
        if (curCarIndex == selCarIndex)
        {
            guiController.CarSelected(true);
        }
        else
        {
            guiController.CarSelected(false);
        }
    }

    public void PlayerBuyCar()
    {
        Debug.Log("PlayerBuyCar  购买车辆");
        int carPrice = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
        // A negative amount subtracts the price. The only balance check is the one in OnBtnBuy.
        money.AddMoney(-carPrice, false);
        PlayerPrefs.SetInt("Car" + curCarIndex + "Open", 1);
        // Clearing the flag directly lets the ShowCar call below show the car as unlocked. The
        // PlayerPrefs key keeps it unlocked in later sessions.
        cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
        ShowCar(curCarIndex);

        // Requires a DailyBonus component on the bought car.
        cars[curCarIndex].GetComponent<DailyBonus>().PlayerBuyedCar();//玩家购买汽车工程暂定
    }

    public void SetColor(int num)
    {
        cars[curCarIndex].GetComponent<ColorSetting>().SetColor(num);//设置颜色
    }

    public void OpenedRewardColor()
    {
        Debug.Log("OpenedRewardColor 打开奖励颜色");
        cars[curCarIndex].GetComponent<ColorSetting>().OpenedRewardColor();
    }

    public void OpenedTimeColor()
    {
        Debug.Log("OpenedTimeColor 时间到了");
        cars[curCarIndex].GetComponent<ColorSetting>().OpenedTimeColor();

        // Closes the time-remaining dialog only if it is still open.
        if (guiController.dialogTimeRemain.activeSelf)
        {
            guiController.dialogTimeRemain.SetActive(false);
        }
    }

    public void OnBtnUnlockColor()
    {
        //暂未开放
        AdsManager.Instance.Tips("广告暂未接入,敬请期待");
    }

    IEnumerator CheckInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        // A failed request opens the no-connection dialog; otherwise the no-video dialog opens.
        if (www.error != null)
        {
            guiController.dialogNoConnection.SetActive(true);
        }
        else
        {
            guiController.dialogNoVideo.SetActive(true);
        }
    }
}
