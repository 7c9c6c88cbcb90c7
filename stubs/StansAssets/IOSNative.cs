// Stand-in for Stan's Assets iOS Native (StoreKit PaymentManager, settings): plain stand-in; the store is unpaid unless a test says so.
using System;
using System.Collections.Generic;
using SA.Common;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

public class IOSNativeSettings : ScriptableObject { }

public class SocialPlatfromSettings : ScriptableObject { }

namespace SA.IOSNative.StoreKit
{
	public enum PurchaseState { Purchased, Failed, Restored, Deferred }

	public class PurchaseResult : Result
	{
		public PurchaseState State { get; }
		public string ProductIdentifier { get; }
		public PurchaseResult(string productIdentifier, PurchaseState state) : base(state == PurchaseState.Failed ? new Error("cancelled") : null)
		{
			ProductIdentifier = productIdentifier;
			State = state;
		}
	}

	public class Product
	{
		public string Id;
		public string LocalizedPrice;
	}

	public class PaymentManager : Singleton<PaymentManager>
	{
		sealed class S { public Action<Result> initComplete; public Action<PurchaseResult> transactionComplete; }
		static S St => SA_Runner.State<S>();

		public static event Action<Result> OnStoreKitInitComplete { add { St.initComplete += value; } remove { St.initComplete -= value; } }
		public static event Action<PurchaseResult> OnTransactionComplete { add { St.transactionComplete += value; } remove { St.transactionComplete -= value; } }

		// Test hooks: the product counts as bought already / the next purchase of it succeeds.
		public static void TestMarkOwned(string productId) => SA_TestStore.MarkOwned(productId);
		public static void TestApproveNextPurchase(string productId) => SA_TestStore.Approve(productId);

		readonly List<string> m_ids = new List<string>();
		readonly List<Product> m_products = new List<Product>();

		public void AddProductId(string productId)
		{
			if (!m_ids.Contains(productId)) m_ids.Add(productId);
		}

		/// <summary>
		/// The forceLoad flag is ignored, and each price comes from the test store by the product's
		/// position in the list, whereas the real PaymentManager asks StoreKit for product details.
		/// </summary>
		public void LoadStore(bool forceLoad) => SA_Runner.Later(() =>
		{
			m_products.Clear();
			for (int i = 0; i < m_ids.Count; i++) m_products.Add(new Product { Id = m_ids[i], LocalizedPrice = SA_TestStore.PriceAt(i) });
			St.initComplete?.Invoke(new Result());
		});

		public Product GetProductById(string productId) => m_products.Find(p => p.Id == productId);

		/// <summary>
		/// The outcome is decided by the test store and no payment sheet is shown, unlike StoreKit,
		/// which runs its own purchase flow.
		/// </summary>
		public void BuyProduct(string productId) => SA_Runner.Later(() =>
		{
			var result = new PurchaseResult(productId, SA_TestStore.TryBuy(productId) ? PurchaseState.Purchased : PurchaseState.Failed);
			St.transactionComplete?.Invoke(result);
		});

		public void RestorePurchases() => SA_Runner.Later(() =>
		{
			foreach (string id in m_ids.ToArray())
				if (SA_TestStore.Owns(id)) St.transactionComplete?.Invoke(new PurchaseResult(id, PurchaseState.Restored));
		});
	}
}
