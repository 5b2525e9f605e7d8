/*
 * Handles shop buttons: each purchase grants money or disables ads, then closes the shop GUI after
 * one second.
 */
using System.Collections;
using UnityEngine;

public class Shop : MonoBehaviour
{

 public GameObject shopGui;
 public bool readyAddMoney, readyNoAds;
 private WaitForSeconds delay = new WaitForSeconds(1f);

 public void AddMoney(int _money)
 {
  // The flag ignores repeat clicks until CloseShop clears both flags.
  if (!readyAddMoney)
   {
    readyAddMoney = true;		
    GetComponent<PlayerMoney>().AddMoney(_money, false);
    StartCoroutine(CloseShop());
      
   }
 }

 public void NoAds()
 {
  if (!readyNoAds)
   {
    readyNoAds = true;

        if (AdsManager.Instance) AdsManager.Instance.DisableAds();
    

    StartCoroutine(CloseShop());
   }
 }

 private IEnumerator CloseShop()
 {
  yield return delay;

  readyNoAds = false;
  readyAddMoney = false;
  shopGui.SetActive(false);
 }
}
