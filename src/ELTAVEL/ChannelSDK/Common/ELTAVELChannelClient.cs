/*
 * Bridges Unity to a Java store and channel control object on Android. ChannelClient creates that
 * object with the current activity and itself as listener, then forwards purchase, restore, exit,
 * tips and more-games requests to it by method name. The Java callbacks for init failure, purchase
 * success or failure and resumed purchase come back as C# events carrying one string. Purchases
 * built from a ProductInfo are first turned into a Java product object by ConstructProductInfo and
 * then passed to InitiatePurchase.
 */
using UnityEngine;
namespace ELTAVEL.ChannelSDK.Common
{
    public class ChannelClient : AndroidJavaProxy, IChannelControlListener
    {
        /// <summary>
        /// Java control object that every request below calls by name; it is created once in the
        /// constructor.
        /// </summary>
        private AndroidJavaObject channelClient;
        /// <summary>
        /// Registers this proxy as the Java listener interface so Java can call the on... methods;
        /// it needs the current UnityPlayer activity to exist.
        /// </summary>
        public ChannelClient() : base("com.dorvotia.channelSDK.Common.IChannelControlListener")
        {
            AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            this.channelClient = new AndroidJavaObject("com.dorvotia.channelSDK.Android.ChannelControl", currentActivity, this);
        }
    #region SDK回调接口
        /// <summary>
        /// Each event gets PurchaseResultEventArgs whose Message is the raw string from Java, which
        /// for OnResumePurchase is a product id.
        /// </summary>
        public event System.EventHandler<PurchaseResultEventArgs> OnInitializeFailed;
        public event System.EventHandler<PurchaseResultEventArgs> OnPurchaseFailed;
        public event System.EventHandler<PurchaseResultEventArgs> OnPurchaseSuccess;
        public event System.EventHandler<PurchaseResultEventArgs> OnResumePurchase;
        //初始化失败接口

        public void onInitializeFailed(string error)
        {
            Debug.Log("onInitializeFailed");
            // The log line is written first, so it appears even when no handler is subscribed.
            if(OnInitializeFailed != null)
            {
                PurchaseResultEventArgs args = new PurchaseResultEventArgs
                {
                    Message = error
                };
                this.OnInitializeFailed(this, args);
            }
        }

        // 购买成功接口
        public void onPurchaseSuccess(string error)
        {
            // Here the log comes after raising, so a handler that throws skips the log line.
            if (OnPurchaseSuccess != null)
            {
                PurchaseResultEventArgs args = new PurchaseResultEventArgs
                {
                    Message = error
                };
                this.OnPurchaseSuccess(this, args);
            }
            Debug.Log("onPurchaseSuccess");
        }
        //购买失败接口
        public void onPurchaseFailed(string error)
        {
            if (OnPurchaseFailed != null)
            {
                PurchaseResultEventArgs args = new PurchaseResultEventArgs
                {
                    Message = error
                };
                this.OnPurchaseFailed(this, args);
            }
            Debug.Log("onPurchaseFailed");
        }
        //继续购买
        public void onResumePurchase(string ProductId)
        {
            Debug.Log("onResumePurchase");
            if (OnResumePurchase != null)
            {
                PurchaseResultEventArgs args = new PurchaseResultEventArgs
                {
                    Message = ProductId
                };
                this.OnResumePurchase(this, args);
            }
        }
    #endregion

    #region 获取SDK的一些信息

        //获取计费方案
        public int getJinKeControlNumber()
        {
            // Reads an int straight from the Java method of the same name; nothing is cached on
            // the C# side.
            return channelClient.Call<int>("getJinKeControlNumber");
        }
    #endregion

    #region SDK支持的功能方法
        //初始化应用内支付的(所有平台都要)
        public void InitStoreClient()
        {
            channelClient.Call("InitStoreClient");
        }
        public void ConstructItem(ProductInfo product)
        {
            // Builds a Java product object from the four strings in the order id, name,
            // description, price, then starts a purchase with it, the same steps as
            // InitiatePurchase(ProductInfo).
            AndroidJavaObject javaProduct = channelClient.Call<AndroidJavaObject>("ConstructProductInfo", product.getProductID(), 
                                                                        product.getProductName(),
                                                                        product.getProductDes(),
                                                                        product.getProductPrice());
            channelClient.Call("InitiatePurchase", javaProduct);
        }
        public void ConstructItem(ProductInfo[] products)
        {
   
        }
        //获取商品的信息
        public ProductInfo GetProductInfo(string _itemID)
        {
           return channelClient.Call<ProductInfo>("GetProductInfo", _itemID);   
        }
        //获取所有商品的信息
        public ProductInfo[] GetProductInfos()
        {
            return channelClient.Call<ProductInfo[]>("GetProductInfos");
        }
        //购买
        public void InitiatePurchase(string ID)
        {
            // Passes the id string unchanged; the overload below sends a constructed Java product
            // object instead.
            channelClient.Call("InitiatePurchase",ID);
        }
        public void InitiatePurchase(ProductInfo product)
        {
            AndroidJavaObject javaProduct = channelClient.Call<AndroidJavaObject>("ConstructProductInfo", product.getProductID(),
                                             product.getProductName(),
                                             product.getProductDes(),
                                             product.getProductPrice());
            channelClient.Call("InitiatePurchase", javaProduct);
        }
        //恢复购买
        public void CheckPay()
        {
            // Calls the Java method named checkPay, lowercase unlike the C# name.
            channelClient.Call("checkPay");
        }
        //退出支付
        public void OnExit()
        {
            channelClient.Call("OnExit");
        }
        //调用SDK 的更多游戏
        public void MoreGame()
        {
            // The Java method invoked here is jumpLeisureSubject.
            channelClient.Call("jumpLeisureSubject");
        }
        public void ShowTips(string message)
        {
            channelClient.Call("ShowTips", message);
        }
        //调用安卓方法 切换游戏应用 自己可以在Java处理方法
        public T Call<T>(string _methodName, object[] _content)
        {
           // The array's elements become the Java call's arguments, one per element, and the
           // result is converted to T.
           return  channelClient.Call<T>(_methodName, _content);
        }
        public void Call(string _methodName, object[] _content)
        {
            channelClient.Call(_methodName, _content);
        }
        #endregion
    }

    /// <summary>
    /// Fields are set only in the constructor and read through getters, so an instance never
    /// changes after creation; the price is kept as a string.
    /// </summary>
    public class ProductInfo
    {
        private string ProductID;
        private string ProductName;
        private string ProductDes;
        private string ProductPrice;

        public ProductInfo(string _id, string _name, string _Des, string _Price)
        {
            ProductID = _id;
            ProductName = _name;
            ProductDes = _Des;
            ProductPrice = _Price;
        }
        public string getProductID()
        {
            return ProductID;
        }
        public string getProductName()
        {
            return ProductName;
        }
        public string getProductDes()
        {
            return ProductDes;
        }
        public string getProductPrice()
        {
            return ProductPrice;
        }
    }
    #region 添加的一些实用方法

    /// <summary>
    /// Shared argument type for all four ChannelClient events; Message carries the Java string
    /// unchanged.
    /// </summary>
    public class PurchaseResultEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }
    #endregion
}
