using UnityEngine;

/// <summary>
/// The player's money, kept in PlayerPrefs beside its checksum; a total whose checksum does not
/// match counts as 0. It is shown through ShowMoney of the GUI controller on this object.
/// </summary>
public class PlayerMoney : MonoBehaviour
{
    private string moneyField = "money";

    void Start()
    {
        ShowMoney(false, 0);
    }

    public int GetMoney()
    {
        int money = PlayerPrefs.GetInt(moneyField, 0);
        if (money != 0 && !Utilities.Md5Sum(money + string.Empty).Equals(PlayerPrefs.GetString(Utilities.moneyVerifyField)))
        {
            return 0;
        }
        return money;
    }

    /// <summary>
    /// flash shows the new total in green for a gain or red for a loss for a moment.
    /// </summary>
    public void AddMoney(int money, bool flash)
    {
        int total = GetMoney() + money;
        PlayerPrefs.SetInt(moneyField, total);
        PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(total + string.Empty));
        ShowMoney(flash, money);
    }

    private void ShowMoney(bool flash, int change)
    {
        GarageGUIController garageGui = GetComponent<GarageGUIController>();
        GUIController2 gameGui = GetComponent<GUIController2>();
        string text = GetMoney().ToString();
        Color color = change < 0 ? Color.red : Color.green;

        if (garageGui)
        {
            if (flash) garageGui.ShowMoney(text, color); else garageGui.ShowMoney(text);
        }
        if (gameGui)
        {
            if (flash) gameGui.ShowMoney(text, color); else gameGui.ShowMoney(text);
        }
    }
}
