// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase).
// There is no store here, so every purchase answers unpaid: purchaseProduct raises
// purchaseFailedEvent and never purchaseSucceededEvent. The events are public static delegate
// fields, so a test can raise a paid answer from its own code.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("billing: purchase " + sku);
		if (GoogleIABManager.purchaseFailedEvent != null)
			GoogleIABManager.purchaseFailedEvent("billing unavailable: " + sku + " was not paid");
	}
}
