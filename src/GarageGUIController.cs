/*
 * Holds the garage UI objects and switches them on request from GarageController: lock and price
 * display, selected state, dialogs, money text and the loading screen. The money text colour is
 * saved in Awake so that ChangeColor can restore it after a one-second tint.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GarageGUIController : MonoBehaviour
{

    public GameObject selectBtn;
    public GameObject selectLbl;
    public GameObject priceLbl;
    public GameObject buyBtn;
    public GameObject lockIcon;
    public GameObject dialogBuying;
    public GameObject dialogNoMoney;
    public GameObject dialogFreeCoins;
    public GameObject dialogShowVideo;
    public GameObject dialogTimeRemain;
    public GameObject dialogNoConnection;
    public GameObject dialogNoVideo;
    public Text moneyTxt;
    public GameObject loadingGui;
    public GameObject colorPanel;

    private string prefacePrice = "价格 : ";
    private Color moneyColor;

    private void Awake()
    {
        moneyColor = moneyTxt.color;
    }

    public void CarLocked(bool locked)
    {
        // A locked car shows price, buy button and lock icon, and hides select and colours. The
        // selected label is always hidden here, and CarSelected sets it afterwards for unlocked
        // cars.
        selectBtn.SetActive(!locked);
        selectLbl.SetActive(false);
        priceLbl.SetActive(locked);
        buyBtn.SetActive(locked);
        lockIcon.SetActive(locked);
        colorPanel.SetActive(!locked);
    }

    public void SetPrice(int price)
    {
        // Price 1500 is shown as the prefix followed by "1500".
        priceLbl.GetComponent<Text>().text = prefacePrice + price;
        Debug.Log("GarageGUIController ------------ SetPrice()" + price);
    }

    public void CarSelected(bool selected)
    {
        selectBtn.SetActive(!selected);
        selectLbl.SetActive(selected);
    }

    public void ShowDialogBuying()
    {
        dialogBuying.SetActive(true);
    }

    public void ShowDialogNoMoney()
    {
        dialogNoMoney.SetActive(true);
    }

    public void ShowDialogNoVideo()
    {
        dialogNoVideo.SetActive(true);
    }

    public void ShowDialogFreeCoins()
    {
        dialogFreeCoins.SetActive(true);
    }

    public void ShowMoney(string message)
    {
        moneyTxt.text = message;
    }

    public void ShowMoney(string message, Color clr)
    {
        moneyTxt.text = message;
        // Each call starts its own one-second coroutine; the first one to finish puts back the
        // colour saved in Awake.
        StartCoroutine("ChangeColor", clr);
    }

    private IEnumerator ChangeColor(Color clr)
    {
        moneyTxt.color = clr;
        yield return new WaitForSeconds(1f);
        moneyTxt.color = moneyColor;
    }

    public void LoadingGUI()
    {
        loadingGui.SetActive(true);
    }
}
