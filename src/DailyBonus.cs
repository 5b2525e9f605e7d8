/*
 * Tracks a one-day wait for one car color, keyed by carNum and colorNum in PlayerPrefs. Awake
 * turns tracking off when the color state is stored as 0, or when a car other than car 0 has no
 * Open key. Start then loads or creates the deadline, and Update writes the remaining hours,
 * minutes and seconds to both Text fields. When the deadline passes, Update calls
 * GarageController.OpenedTimeColor and stops. PlayerBuyedCar turns tracking back on and reloads
 * the deadline.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {

    public int carNum;
    public int colorNum;   
    
    public Text timer;
    public Text timer2;    
    
    private DateTime dateNow;
    private DateTime dateLate;

    public string formattedTime;

    private bool isWorked = true;

	void Awake () {
        if(PlayerPrefs.HasKey("ColorState_" + carNum + "_" + colorNum))
        {
            if(PlayerPrefs.GetInt("ColorState_"+carNum+"_"+colorNum) == 0)
            {
                isWorked = false;
            }
        }

        if (!PlayerPrefs.HasKey("Car" + carNum + "Open"))
        {
                if(carNum != 0)
                {
                    isWorked = false;
                }     
        }
    }


	void Start () {
        if (isWorked)
        {
            CheckDailyBonus();
        }
    }

    void CheckDailyBonus()
    {
        dateNow = DateTime.Now;
        dateLate = DateTime.Now;

        string prefsStr = "LastPlayTime_" + carNum + "_" + colorNum;
        if (PlayerPrefs.HasKey(prefsStr))
        {
            // An existing key keeps its saved deadline, so restarting the scene does not push the
            // wait further out.
            dateLate = DateTime.Parse(PlayerPrefs.GetString(prefsStr));
        }
        else
        {
            // With no saved key, the deadline is set one day ahead and stored at once.
            dateLate = dateNow.AddDays(1);
            PlayerPrefs.SetString(prefsStr, dateLate.ToString());
        }
    }

    void Update()
    {
        if (!isWorked)
        {
            return;
        }

        TimeSpan ts = dateLate - DateTime.Now;
        formattedTime = string.Format("{0:00}:{1:00}:{2:00}",
        ts.Hours, ts.Minutes, ts.Seconds);
        timer.text = formattedTime;
        timer2.text = formattedTime;

        // Clearing isWorked here stops all later updates, so OpenedTimeColor is called only once
        // per tracking run.
        if (dateLate < DateTime.Now)
        {
            FindObjectOfType<GarageController>().OpenedTimeColor();
            isWorked = false;
        }
    }

    public void PlayerBuyedCar()
    {
        isWorked = true;
        CheckDailyBonus();
    }
}
