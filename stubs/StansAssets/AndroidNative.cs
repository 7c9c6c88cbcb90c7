// Stand-in for Stan's Assets Android Native (billing, permissions, messages, settings): plain stand-in; the store is unpaid unless a test says so.
using System;
using System.Collections.Generic;
using System.Globalization;
using SA.Common;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// Billing, permission and message calls answer through SA_Runner.Later instead of reaching Google
/// Play or Android. A purchase succeeds only for a SKU first passed to TestApproveNextPurchase, and
/// each approval covers one purchase. Products get made-up prices by their order in AddProduct.
/// Permission requests and messages are answered from the TestGrantRequests and TestAnswer hooks.
/// </summary>
public class AndroidNativeSettings : ScriptableObject { }

// The stand-in store shared by the Android and iOS billing stand-ins: what is owned, and what the next purchase may buy.
internal sealed class SA_TestStore
{
	readonly HashSet<string> m_owned = new HashSet<string>();
	readonly HashSet<string> m_approved = new HashSet<string>();
	static SA_TestStore S => SA_Runner.State<SA_TestStore>();

	/// <summary>
	/// Prices rise by one per index from 0.99, so the third product added (index 2) shows $2.99.
	/// </summary>
	internal static string PriceAt(int index) => "$" + (0.99 + index).ToString("0.00", CultureInfo.InvariantCulture);
	internal static bool Owns(string sku) => S.m_owned.Contains(sku);
	internal static void MarkOwned(string sku) => S.m_owned.Add(sku);
	internal static void Approve(string sku) => S.m_approved.Add(sku);
	internal static bool Consume(string sku) => S.m_owned.Remove(sku);

	internal static bool TryBuy(string sku)
	{
		bool ok = S.m_approved.Remove(sku);
		if (ok) S.m_owned.Add(sku);
		Debug.Log("Store: purchase of " + sku + (ok ? " approved" : " cancelled"));
		return ok;
	}
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
	public string LocalizedPrice;
}

public class BillingResult
{
	public bool IsSuccess { get; }
	public GooglePurchaseTemplate Purchase { get; }
	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase) { IsSuccess = isSuccess; Purchase = purchase; }
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
	public GoogleProductTemplate GetProductDetails(string sku) => Products.Find(p => p.SKU == sku);
	public bool IsProductPurchased(string sku) => SA_TestStore.Owns(sku);
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
	sealed class S { public Action<BillingResult> purchased, setup, retrieved, consumed; }
	static S St => SA_Runner.State<S>();

	public static event Action<BillingResult> ActionProductPurchased { add { St.purchased += value; } remove { St.purchased -= value; } }
	public static event Action<BillingResult> ActionBillingSetupFinished { add { St.setup += value; } remove { St.setup -= value; } }
	public static event Action<BillingResult> ActionRetrieveProducsFinished { add { St.retrieved += value; } remove { St.retrieved -= value; } }
	public static event Action<BillingResult> ActionProductConsumed { add { St.consumed += value; } remove { St.consumed -= value; } }

	// Test hooks: the product counts as bought already / the next purchase of it succeeds.
	public static void TestMarkOwned(string sku) => SA_TestStore.MarkOwned(sku);
	public static void TestApproveNextPurchase(string sku) => SA_TestStore.Approve(sku);

	public static AndroidInAppPurchaseManager Client => Instance;

	readonly List<string> m_skus = new List<string>();
	public AndroidInventory Inventory { get; } = new AndroidInventory();

	public void AddProduct(string sku)
	{
		if (!m_skus.Contains(sku)) m_skus.Add(sku);
	}

	public void Connect() => SA_Runner.Later(() => St.setup?.Invoke(new BillingResult(true, null)));

	public void RetrieveProducDetails() => SA_Runner.Later(() =>
	{
		Inventory.Products.Clear();
		for (int i = 0; i < m_skus.Count; i++)
			Inventory.Products.Add(new GoogleProductTemplate { SKU = m_skus[i], LocalizedPrice = SA_TestStore.PriceAt(i) });
		St.retrieved?.Invoke(new BillingResult(true, null));
	});

	public void Purchase(string sku) => SA_Runner.Later(() =>
	{
		var result = new BillingResult(SA_TestStore.TryBuy(sku), new GooglePurchaseTemplate { SKU = sku });
		St.purchased?.Invoke(result);
	});

	public void Consume(string sku) => SA_Runner.Later(() =>
	{
		// Consuming a SKU that is not owned reports failure, and a successful consume makes the
		// SKU purchasable as not owned again.
		var result = new BillingResult(SA_TestStore.Consume(sku), new GooglePurchaseTemplate { SKU = sku });
		St.consumed?.Invoke(result);
	});
}

public enum AN_Permission { READ_EXTERNAL_STORAGE, WRITE_EXTERNAL_STORAGE }

public enum AN_PermissionState { PERMISSION_GRANTED, PERMISSION_DENIED }

public class AN_GrantPermissionsResult
{
	public Dictionary<AN_Permission, AN_PermissionState> RequestedPermissionsState { get; } = new Dictionary<AN_Permission, AN_PermissionState>();
}

public class PermissionsManager : Singleton<PermissionsManager>
{
	sealed class S { public Action<AN_GrantPermissionsResult> completed; public readonly HashSet<AN_Permission> granted = new HashSet<AN_Permission>(); public bool grant = true; }
	static S St => SA_Runner.State<S>();

	public static event Action<AN_GrantPermissionsResult> ActionPermissionsRequestCompleted { add { St.completed += value; } remove { St.completed -= value; } }

	// Test hook: how the player answers permission requests (true = grant, the default).
	public static bool TestGrantRequests { get => St.grant; set => St.grant = value; }

	public static bool IsPermissionGranted(AN_Permission permission) => St.granted.Contains(permission);

	public void RequestPermissions(AN_Permission[] permissions)
	{
		var asked = (AN_Permission[])permissions.Clone();
		SA_Runner.Later(() =>
		{
			var result = new AN_GrantPermissionsResult();
			foreach (var p in asked)
			{
				// A denied request does not take back a permission granted by an earlier request.
				if (St.grant) St.granted.Add(p);
				result.RequestedPermissionsState[p] = St.grant ? AN_PermissionState.PERMISSION_GRANTED : AN_PermissionState.PERMISSION_DENIED;
			}
			St.completed?.Invoke(result);
		});
	}
}

public enum AndroidDialogResult { YES, NO, CLOSED }

public class AndroidMessage
{
	sealed class S { public AndroidDialogResult answer = AndroidDialogResult.YES; }

	// Test hook: how the player closes messages (YES, the OK button, by default).
	public static AndroidDialogResult TestAnswer { get => SA_Runner.State<S>().answer; set => SA_Runner.State<S>().answer = value; }

	public event Action<AndroidDialogResult> ActionComplete;

	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("AndroidMessage: " + title + ": " + message);
		var msg = new AndroidMessage();
		SA_Runner.Later(() => msg.ActionComplete?.Invoke(TestAnswer));
		return msg;
	}
}
