// Stand-in for the store's in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase).
// No store is reached and nobody pays: every purchase fails as unpaid, and a product still owned
// (bought, not consumed) cannot be bought again. Only a test's own call, PayForNextPurchase, makes
// the next purchase succeed.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	internal static void Succeeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
	internal static void Failed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
	public static void Reset()
	{
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	public static string PublicKey;
	public static readonly List<string> Requested = new List<string>();
	public static readonly List<string> Owned = new List<string>();
	public static readonly List<string> Consumed = new List<string>();
	static bool paid;

	public static void Reset()
	{
		PublicKey = null;
		Requested.Clear();
		Owned.Clear();
		Consumed.Clear();
		paid = false;
	}

	/// <summary>For tests only: the player pays for the next purchase.</summary>
	public static void PayForNextPurchase() { paid = true; }

	public static void init(string publicKey) { PublicKey = publicKey; }

	public static void purchaseProduct(string productId)
	{
		Requested.Add(productId);
		if (Owned.Contains(productId)) { GoogleIABManager.Failed("Item already owned", 7); return; }
		if (!paid) { GoogleIABManager.Failed("Payment declined", 6); return; }
		paid = false;
		Owned.Add(productId);
		GoogleIABManager.Succeeded(new GooglePurchase { productId = productId });
	}

	public static void consumeProduct(string productId)
	{
		if (Owned.Remove(productId)) Consumed.Add(productId);
	}
}
