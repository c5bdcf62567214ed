// Stands in for the Google Play in-app billing plugin: calls go to GoogleIAB, answers come back as events on
// GoogleIABManager. It lists a fixed set of products with prices. Nothing is ever paid: every purchase and every
// restore ends failed. Only a test can report a purchase, by calling GoogleIAB.reportPurchaseForTest(productId).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleSkuInfo
{
	public string productId;
	public string price;
	public string currencySymbol;

	public GoogleSkuInfo(string productId, string price, string currencySymbol)
	{
		this.productId = productId;
		this.price = price;
		this.currencySymbol = currencySymbol;
	}
}

public static class GoogleIABManager
{
	public static event Action<List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> restoreFailedEvent;

	internal static void raiseQueryInventorySucceeded(List<GoogleSkuInfo> products)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(products);
	}

	internal static void raisePurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}

	internal static void raisePurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}

	internal static void raiseRestoreFailed(string error)
	{
		if (restoreFailedEvent != null)
			restoreFailedEvent(error);
	}
}

public static class GoogleIAB
{
	// The products set up for this game in the store.
	private static readonly GoogleSkuInfo[] products = new GoogleSkuInfo[]
	{
		new GoogleSkuInfo("dream_maker", "2.99", "$"),
		new GoogleSkuInfo("orb_pack_1", "0.99", "$"),
		new GoogleSkuInfo("orb_pack_2", "1.99", "$"),
		new GoogleSkuInfo("orb_pack_3", "4.99", "$"),
		new GoogleSkuInfo("orb_pack_4", "9.99", "$"),
		new GoogleSkuInfo("orb_pack_5", "19.99", "$")
	};

	// Answers with the listed products among those asked for.
	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> found = new List<GoogleSkuInfo>();
		foreach (GoogleSkuInfo product in products)
		{
			if (System.Array.IndexOf(skus, product.productId) < 0)
				continue;
			Debug.Log("Store product " + product.productId + ": " + product.currencySymbol + product.price);
			found.Add(product);
		}
		GoogleIABManager.raiseQueryInventorySucceeded(found);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("Store purchase of " + sku + " failed: not paid");
		GoogleIABManager.raisePurchaseFailed("purchase of " + sku + " not paid");
	}

	public static void restoreTransactions()
	{
		Debug.Log("Store restore failed: nothing paid");
		GoogleIABManager.raiseRestoreFailed("nothing to restore");
	}

	// Test hook: reports a paid purchase of productId now.
	public static void reportPurchaseForTest(string productId)
	{
		Debug.Log("Store purchase of " + productId + " reported");
		GoogleIABManager.raisePurchaseSucceeded(productId);
	}
}
