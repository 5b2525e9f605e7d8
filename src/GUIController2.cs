/*
 * Controls the in-game UI canvas: the pause panel, car controls, enter/exit button, money text and
 * floating messages. Pause shows or hides these groups as opposites, and car controls appear only
 * when showCarControls is true. Awake caches the money Text and its starting color, which the
 * colored ShowMoney restores after a one-second flash. Floating messages are spawned under
 * messagesGUI, so pausing hides any that are on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIController2 : MonoBehaviour
{
    public GameObject pauseGUI;
    public GameObject pedalsGUI;
    public GameObject buttonsGUI;
    public GameObject enterExitBtn;
    public GameObject changeCamBtn;
    public GameObject resetCarBtn;
    public GameObject btnPause;
    public GameObject statisticPanel;
    public GameObject damagedGui;
    public GameObject gameOverGui;
    public GameObject messagesGUI;
    public GameObject money;
    public GameObject floatingMessages;
    public Text score;

    private Text moneyTxt;
    private Color moneyColor;

    private void Awake()
    {
        moneyTxt = money.GetComponent<Text>();
        moneyColor = moneyTxt.color;
    }

    // pause
    public void Pause(bool pause, bool showCarControls)
    {        
        pauseGUI.SetActive(pause);
        btnPause.SetActive(!pause);

        buttonsGUI.SetActive(!pause);
        
        // Without car controls, the pedals and camera button stay hidden even when unpausing.
        if (showCarControls)
        {
            pedalsGUI.SetActive(!pause);
            changeCamBtn.SetActive(!pause);                    
        }       
        else
        {
            pedalsGUI.SetActive(false);
            changeCamBtn.SetActive(false);
        } 

        messagesGUI.SetActive(!pause);
    }

    public void ShowCarControls(bool show)
    {
        pedalsGUI.SetActive(show);
        changeCamBtn.SetActive(show);    
    }    

    public void ShowEnterExitCarBtn(bool show)
    {
        enterExitBtn.SetActive(show);
    }

    public void ShowMoney(string message)
    {
        moneyTxt.text = message;
    }

    public void ShowMoney(string message, Color clr)
    {
        moneyTxt.text = message;
        // Started by name, so StopCoroutine with the same string could stop the color flash.
        StartCoroutine("ChangeColor", clr);
    }

    IEnumerator ChangeColor(Color clr)
    {
        moneyTxt.color = clr;
        yield return new WaitForSeconds(1.0f);
        // The restored color is the one cached in Awake, not whatever color the text had before
        // this call.
        moneyTxt.color = moneyColor;
    }

    public void ShowFloatingMessage(string msg)
    {
        GameObject go = Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
        // Passing false keeps the prefab's local position and scale under the canvas parent
        // instead of keeping its world placement.
        go.transform.SetParent(messagesGUI.transform, false);
        go.GetComponent<Text>().text = msg;
    }
}
