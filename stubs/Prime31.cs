/*
 * Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, GoogleIABManager and its
 * events): no store here, so it answers unpaid. Setting up and queries answer that billing is not
 * available; a purchase or a consumption answers failed. Each answer comes on a later frame.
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
		public override string ToString () => "purchase " + productId;
	}

	public class GoogleSkuInfo
	{
		public string productId, price;
		public override string ToString () => productId + " " + price;
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal const string NotAvailable = "billing is not available";
		internal static void Refuse (string what, Action answer) => Engine.Later (0, () => { Engine.Print ("billing: " + what + ": " + NotAvailable); answer (); });
		internal static void NotSupported () => billingNotSupportedEvent?.Invoke (NotAvailable);
		internal static void QueryFailed () => queryInventoryFailedEvent?.Invoke (NotAvailable);
		internal static void PurchaseFailed () => purchaseFailedEvent?.Invoke (NotAvailable, 3);
		internal static void ConsumeFailed () => consumePurchaseFailedEvent?.Invoke (NotAvailable);
	}

	public static class GoogleIAB
	{
		/// <summary>
		/// Unlike the plug-in, which connects to the Play Store's billing service, init here
		/// ignores the public key and only answers billingNotSupportedEvent, so
		/// billingSupportedEvent is never raised.
		/// </summary>
		public static void init (string publicKey) => GoogleIABManager.Refuse ("set up", GoogleIABManager.NotSupported);
		public static void queryInventory (string[] skus) => GoogleIABManager.Refuse ("query of " + skus.Length + " products", GoogleIABManager.QueryFailed);
		public static void purchaseProduct (string sku) => GoogleIABManager.Refuse ("purchase of " + sku + " failed", GoogleIABManager.PurchaseFailed);
		public static void consumeProduct (string sku) => GoogleIABManager.Refuse ("consumption of " + sku + " failed", GoogleIABManager.ConsumeFailed);
	}

	public static class Utils
	{
		public static void logObject (object obj) =>
			Debug.Log (obj is IEnumerable list && !(obj is string) ? string.Join (", ", System.Linq.Enumerable.Cast<object> (list)) : obj);
	}
}
