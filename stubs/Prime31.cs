/*
 * Stand-in for the Prime31 Google Play in-app billing plug-in, written from the game's calls. It is
 * a billing stand-in that always answers unpaid: queryInventory answers with no purchases and the
 * asked SKUs, and purchaseProduct answers purchaseFailedEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return "GooglePurchase " + productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() { return "GoogleSkuInfo " + productId; }
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void InventoryAnswered(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(purchases, skus);
		}

		internal static void PurchaseFailed(string error, int errorCode)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(error, errorCode);
		}
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
		}

		/// <summary>
		/// Answers before returning: no purchases, one bare entry per SKU; the real plug-in queries
		/// Google Play and answers later.
		/// </summary>
		public static void queryInventory(string[] skus)
		{
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
				infos.Add(new GoogleSkuInfo { productId = sku });
			GoogleIABManager.InventoryAnswered(new List<GooglePurchase>(), infos);
		}

		/// <summary>
		/// Always fails at once; the real plug-in opens Google Play's purchase flow.
		/// </summary>
		public static void purchaseProduct(string sku)
		{
			Debug.Log("purchase asked: " + sku);
			GoogleIABManager.PurchaseFailed("not paid: " + sku, 1);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)obj)
				items.Add(item.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
