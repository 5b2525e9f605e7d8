// Stand-in for the payment channel's Java class (a billing service, not rebuilt): it answers unpaid.
// Every purchase fails, there is nothing to resume and no product; exit quits the game; more games
// and tips print a line.
using UnityEngine;

namespace Android
{
    public class ChannelControl
    {
        readonly AndroidJavaProxy listener;

        public ChannelControl(object activity, AndroidJavaProxy listener) { this.listener = listener; }

        public void InitStoreClient() => Debug.Log("Payment channel: store client started");
        public object ConstructProductInfo(string id, string name, string description, string price) => id;
        public void InitiatePurchase(object product) => listener.Invoke("onPurchaseFailed", "unpaid: " + product);
        public void checkPay() => Debug.Log("Payment channel: no purchase to resume");
        public object GetProductInfo(string id) => null;
        public object[] GetProductInfos() => new object[0];
        public int getJinKeControlNumber() => 0;
        public void OnExit() => Application.Quit();
        public void jumpLeisureSubject() => Debug.Log("Payment channel: more games");
        public void ShowTips(string message) => Debug.Log("Payment channel tip: " + message);
    }
}
