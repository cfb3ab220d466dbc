// Stand-in for the in-app billing plug-in: no store here, so every purchase and restore answers
// unpaid and the success event is never raised.
using System;
using UnityEngine;

public static class IAPPlugin
{
	public static event Action<string> onPurchaseSuccessfullEvent;

	public static void BuyProduct(string productId) { Debug.Log("IAPPlugin: would ask the store to buy " + productId + "; no store here, nothing is bought"); }
	public static void RestorePurchases() { Debug.Log("IAPPlugin: would ask the store to restore purchases; no store here, nothing is restored"); }
}
