using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's store wrapper over the in-app billing plugin, on "Controller". Shop_Script drives its
/// busy spinner and message panel from these statics: a paid purchase comes back as pID, any failure
/// as a message (MtdState 1), and the shop's message sequence is what clears busy.
/// </summary>
[System.Serializable]
public class IAP_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static IAP_Script instance;
	[System.NonSerialized]
	public static androidBuildType setAndroidType = androidBuildType.GooglePlayStore;
	// [0] is Dream Maker, [1..5] are the orb packs in Shop_Script.CurrencyGainValue order. The shop
	// keeps this array, so it is filled in place and never replaced.
	[System.NonSerialized]
	public static string[] productList = new string[6]{"dream_maker", "orb_pack_1", "orb_pack_2", "orb_pack_3", "orb_pack_4", "orb_pack_5"};
	// Store prices in productList order, without the currency symbol.
	[System.NonSerialized]
	public static string[] prizeList = new string[0];
	[System.NonSerialized]
	public static string currencySymbol = string.Empty;
	[System.NonSerialized]
	public static bool busy;
	[System.NonSerialized]
	public static bool storeReady;
	[System.NonSerialized]
	public static bool iapUpdateReady;
	// The product of a paid purchase, until Shop_Script.applyIAP clears it.
	[System.NonSerialized]
	public static string pID = string.Empty;
	[System.NonSerialized]
	public static int MtdState;
	[System.NonSerialized]
	public static float MtdSinTime;
	[System.NonSerialized]
	public static string msgToDisplay = string.Empty;

	// Localization.Iap_Text lines: 0 purchase done and 3 store not ready are shown by the shop itself.
	private int Purchase_Failed_Msg = 1;
	private int Restore_Failed_Msg = 2;

	public virtual void Awake()
	{
		instance = this;
	}

	public virtual void OnEnable()
	{
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.restoreFailedEvent += restoreFailedEvent;
	}

	public virtual void OnDisable()
	{
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.restoreFailedEvent -= restoreFailedEvent;
	}

	public virtual void requestProductData()
	{
		GoogleIAB.queryInventory(productList);
	}

	public virtual void purchaseProduct(string productId, int quantity)
	{
		GoogleIAB.purchaseProduct(productId);
	}

	public virtual void restoreCompletedTransactions()
	{
		GoogleIAB.restoreTransactions();
	}

	private void queryInventorySucceededEvent(List<GoogleSkuInfo> products)
	{
		string[] prices = new string[productList.Length];
		for (int i = 0; i < productList.Length; i++)
		{
			// A product the store did not list shows a dash.
			prices[i] = "-";
			foreach (GoogleSkuInfo product in products)
			{
				if (product.productId == productList[i])
				{
					prices[i] = product.price;
					currencySymbol = product.currencySymbol;
				}
			}
		}
		prizeList = prices;
		iapUpdateReady = true;
		storeReady = true;
	}

	private void purchaseSucceededEvent(string productId)
	{
		// Only an id of productList, or the shop would try to apply it every frame.
		if (System.Array.IndexOf(productList, productId) >= 0)
			pID = productId;
	}

	private void purchaseFailedEvent(string error)
	{
		Debug.Log("Purchase failed: " + error);
		DisplayMessage(Purchase_Failed_Msg);
	}

	private void restoreFailedEvent(string error)
	{
		Debug.Log("Restore failed: " + error);
		DisplayMessage(Restore_Failed_Msg);
	}

	// Starts the shop's message sequence, which ends by clearing busy.
	private void DisplayMessage(int msg)
	{
		msgToDisplay = Localization.Iap_Text[msg];
		MtdSinTime = Time.time;
		MtdState = 1;
	}
}
