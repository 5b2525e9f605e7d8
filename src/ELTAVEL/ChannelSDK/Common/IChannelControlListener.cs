/*
 * Declares what a store client must provide: set up the store, register and look up product info,
 * start purchases by ID or product, and raise events when setup or a purchase fails or a purchase
 * succeeds.
 */
using UnityEngine;
using System;

namespace ELTAVEL.ChannelSDK.Common {
	public interface IChannelControlListener {
		void OnExit ();
		void InitStoreClient ();
		void ConstructItem (ProductInfo _infoID);
		void ConstructItem (ProductInfo[] _info);
		ProductInfo GetProductInfo (String _itemID);
		ProductInfo[] GetProductInfos ();

		event EventHandler<PurchaseResultEventArgs> OnInitializeFailed;

		event EventHandler<PurchaseResultEventArgs> OnPurchaseFailed;

		event EventHandler<PurchaseResultEventArgs> OnPurchaseSuccess;
		void InitiatePurchase (String ID);

		void InitiatePurchase (ProductInfo product);

		/// <summary>
		/// Calls a method by name and returns its result as T.
		/// </summary>
		T Call<T> (String _methodName, object[] _content);

		void Call (String _methodName, object[] _content);
	}
}
