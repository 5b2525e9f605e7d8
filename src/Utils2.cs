/*
 * Holds small public actions for UI events. They load a scene after a delay, forward calls to the
 * ads and social singletons, send analytics events and set the time scale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;

public class Utils2 : MonoBehaviour
{

   public void LoadScene(string name)
   {
       Debug.Log("加载场景 ：" + name);      
      // Time scale is set to 1 first, because the scaled 2.1 second wait never finishes while time
      // is paused at 0.
      TimeScale(1);
      StartCoroutine(LoadSceneCoroutine(name));
   }

   IEnumerator LoadSceneCoroutine(string name)
   {
      yield return new WaitForSeconds(2.1f);
      SceneManager.LoadScene(name);
   }

    public void OpenUrl(string url)
    {
        Debug.Log("Utils2\u00A0-------\u00A0OpenUrl()" + EventSystem.current.currentSelectedGameObject.name);
        // This acts on the name of the currently selected UI object: a button named BtnMoreGames
        // opens the more-games display.
        if(EventSystem.current.currentSelectedGameObject.name.Equals("BtnMoreGames"))
        {
            Debug.Log("yksdk更多精彩");
            AdsManager.Instance.MoreGameDisplay();
            return;
        }
    }

   public void Analytics(string name)
   {
        UnityEngine.Analytics.Analytics.CustomEvent(name);
   }
   public void Quit()
   {
        Debug.Log("yksdk退出");
        AdsManager.Instance.OnExit();
   }

   public void TimeScale(float scale)
   {
      Time.timeScale = scale;
   }

   public void SetStatus(string value)
   {
      
   }

   public void SignOut()
   {
      // The social calls here are skipped when no SocialInstance exists.
      if (SocialInstance.Instance) SocialInstance.Instance.SignOut();
   }

   public void ShowAds()
   {
       if (AdsManager.Instance) AdsManager.Instance.ShowAds();
   }

    public void PlayerBuyNoAds()
    {
        Debug.Log("Utils2  -------- PlayerBuyNoAds  ");
        // Records the purchase as a custom analytics event named BuyNoAds.
        UnityEngine.Analytics.Analytics.CustomEvent("BuyNoAds");
    }

    public void OpenAchiv()
   {
      if (SocialInstance.Instance) SocialInstance.Instance.ShowAchievements();
   }

   public void OpenLeadBoard()
   {
      if (SocialInstance.Instance) SocialInstance.Instance.ShowLeaderboards();
   }

   public void ShowTestAds()
   {
      if (AdsManager.Instance) AdsManager.Instance.ShowTestAds();
   }
}
