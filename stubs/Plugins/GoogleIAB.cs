// Stand-in for the Google Play billing plug-in. It answers unpaid: purchaseProduct buys nothing.
// Only a test's own call to deliverPurchase delivers a purchase, as the store would after payment.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

	internal static void Purchased(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
	internal static void Consumed(GooglePurchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
}

public static class GoogleIAB
{
	static readonly HashSet<string> delivered = new HashSet<string>();

	public static void init(string publicKey) { }

	public static void purchaseProduct(string sku)
	{
		Debug.Log("billing: " + sku + " not paid");
	}

	/// <summary>Consumes a delivered, unconsumed product; anything else raises nothing.</summary>
	public static void consumeProduct(string sku)
	{
		if (delivered.Remove(sku)) GoogleIABManager.Consumed(new GooglePurchase { productId = sku });
	}

	/// <summary>For tests only: the store delivers a paid product.</summary>
	public static void deliverPurchase(string sku)
	{
		delivered.Add(sku);
		GoogleIABManager.Purchased(new GooglePurchase { productId = sku });
	}
}
