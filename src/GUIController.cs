/*
 * Drives a race HUD built from legacy GUIText and Transform groups. It starts the countdown and
 * race timer, shows mission progress, and shows then hides the win label after RaceOver. It also
 * pauses or resumes play for the pause menu and the time-out message. Pausing pauses audio, sets a
 * near-zero time scale and hides the pedals, and resuming sets all three back. Mission text has a
 * preface and an epilogue stored by the two-argument SetMissionString, and UpdateMissionStatus
 * puts each new value between them.
 */
using UnityEngine;

public class GUIController : MonoBehaviour
{
    public Transform pedals;
    public Transform menuPause;
    public Transform menuTimeIsOut;
    public Transform countdown;
    public Transform timerT;
    public Transform missionStatus;
    public Transform buttonFinishT;
    public Transform brief;
    public Transform labelYouWinT;
    public Transform moneyT;

    public GUIText briefText;
    public GUITexture briefPic;

    // strings for the mission status - preface value epilogue
    private string prefaceStr;
    private string epilogueStr;

    private float delayBetweenMissions = 10.0f;

    /// <summary>
    /// Private because it is reached by SendMessage("RaceOver"), which can call non-public methods.
    /// </summary>
    private void RaceOver()
    {
        MissionComplete();
    }

    public void SetTimer(float outTime)
    {
        timerT.gameObject.SetActive(true);
        Timer t = timerT.gameObject.GetComponent<Timer>();
        t.InitRaceTime(outTime);
    }

    public void MissionComplete()
    {
        Timer t = timerT.gameObject.GetComponent<Timer>();
        // A time is saved only when the timer reports more than zero.
        if (t.GetTime() > 0)
        {
            t.SaveTime();
        }

        ShowWinLabels();
        // After five seconds, HideWinLabels hides the win label, the timer and the mission status
        // together.
        Invoke("HideWinLabels", 5.0f);
    }

    public void ShowWinLabels()
    {
        labelYouWinT.gameObject.SetActive(true);
    }

    public void HideWinLabels()
    {
        labelYouWinT.gameObject.SetActive(false);
        timerT.gameObject.SetActive(false);
        missionStatus.gameObject.SetActive(false);
    }
    
    // resume game
    public void Unpaused()
    {
        AudioListener.pause = false;
        Time.timeScale = 1.0f;

        // pause menu off
        foreach (Transform t in menuPause)
        {
            // Looping over a Transform visits only its direct children, so the children toggle
            // while menuPause keeps its own active state.
            t.gameObject.SetActive(false);
        }

        // car pedals on
        pedals.gameObject.SetActive(true);
    }

    // pause game
    public void Paused()
    {
        AudioListener.pause = true;
        // This scale nearly freezes gameplay; Unpaused and HideMissionTimeIsOut set it back to 1.
        Time.timeScale = 0.000000001f;

        // pause menu on
        foreach (Transform t in menuPause)
        {
            t.gameObject.SetActive(true);
        }

        // car pedals off
        pedals.gameObject.SetActive(false);
    }

    public void SetMissionString(string preface, string epilogue)
    {
        prefaceStr = preface;
        epilogueStr = epilogue;

        // When both parts are empty, the status is cleared rather than showing a bare " 0 ".
        if (prefaceStr.Equals(string.Empty) && epilogueStr.Equals(string.Empty))
        {
            missionStatus.gameObject.GetComponent<GUIText>().text = string.Empty;
        }
        else
        {
            // Example: preface "Checkpoints" and epilogue "/ 5" show "Checkpoints 0 / 5" until
            // UpdateMissionStatus replaces the 0.
            missionStatus.gameObject.GetComponent<GUIText>().text = prefaceStr + " 0 " + epilogueStr;
        }
    }

    public void SetMissionString(string message)
    {
        // This overwrites the whole text but keeps the stored preface and epilogue for later
        // UpdateMissionStatus calls.
        missionStatus.gameObject.GetComponent<GUIText>().text = message;
    }

    public void HideBrief(bool accept)
    {
    }

    private void AudioListenerUnpause()
    {
        AudioListener.pause = false;
    }

    public void ShowStartMissionButton()
    {
    }

    private void ShowStartMissionBtn()
    {
    }

    // show mission status in GUI (checkpoints, targets, etc)
    public void UpdateMissionStatus(string value)
    {        
        // Uses the parts from the last two-argument SetMissionString; before any such call both
        // are null and concatenate as empty strings.
        missionStatus.gameObject.GetComponent<GUIText>().text = prefaceStr + " " + value + " " + epilogueStr;
    }

    public void StartCountdown()
    {
        countdown.gameObject.SetActive(true);
    }

    public void ShowMissionTimeIsOut()
    {
        // pause game
        AudioListener.pause = true;
        // Pauses the same way as Paused, but shows the time-out menu instead of the pause menu's
        // children.
        Time.timeScale = 0.000000001f;

        // hide pedals
        pedals.gameObject.SetActive(false);

        // show message
        menuTimeIsOut.gameObject.SetActive(true);        
    }

    public void HideMissionTimeIsOut()
    {
        // unpause
        AudioListener.pause = false;
        Time.timeScale = 1.0f;

        // show pedals
        pedals.gameObject.SetActive(true);

        // hide message
        menuTimeIsOut.gameObject.SetActive(false);
    }

    public void ShowMoney(string money, Color color)
    {
    }

    public void ShowMoney(string money)
    {

    }
}
