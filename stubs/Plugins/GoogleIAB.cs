// Stand-in for the Google Play in-app billing plug-in: billing is supported, but nobody pays:
// every purchase fails, and only a test's own call (completePurchase) makes one go through.
using System;
using UnityEngine;

public static class GoogleIAB
{
	/// <summary>Raised by init: whether billing is supported (a test may say it isn't).</summary>
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static bool supported = true;

	public static void init(string publicKey)
	{
		Engine.Log("GoogleIAB: init, billing " + (supported ? "supported" : "not supported"));
		billingSupportedEvent?.Invoke(supported);
	}

	public static void queryInventory(string[] skus)
	{
		Engine.Log("GoogleIAB: inventory of " + string.Join(", ", skus ?? new string[0]));
	}

	public static void purchaseProduct(string sku)
	{
		Engine.Log("GoogleIAB: purchase of " + sku + " failed: not paid");
		purchaseFailedEvent?.Invoke("not paid");
	}

	/// <summary>For tests only: the store reports a paid purchase of this product.</summary>
	public static void completePurchase(string sku)
	{
		Engine.Log("GoogleIAB: purchase of " + sku + " succeeded");
		purchaseSucceededEvent?.Invoke(sku);
	}

	public static void consumeProduct(string sku)
	{
		Engine.Log("GoogleIAB: consumed " + sku);
	}
}
