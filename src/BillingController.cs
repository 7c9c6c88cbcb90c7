/*
 * Stores each product's purchase state in PlayerPrefs, on top of a platform billing backend. The
 * backend reports changes to HandlePurchaseStateUpdated, which saves them and passes the old and
 * new state to the caller; the queries read only the saved values.
 */
using System;
using UnityEngine;

public class BillingController
{
	/// <summary>
	/// Stored as ints; IsPurchased accepts only 1, so DEFERRED (3) counts as not purchased.
	/// </summary>
	public enum PURCHASE_STATE
	{
		NOT_PURCHASED = 0,
		PURCHASED = 1,
		DEFERRED = 3,

		NUM_PURCHASE_STATES = 4
	}

	private const string ANY_PURCHASE_KEY = "ANYTHING_PURCHASED";
	private Action<string, PURCHASE_STATE, PURCHASE_STATE> m_onPurchaseStateUpdated;

	private BillingProduct[] m_products;

	private IBillingSystem m_system = new AndroidBillingSystem();

	public BillingController(BillingProduct[] products, Action<string, PURCHASE_STATE, PURCHASE_STATE> onPurchaseStateUpdated)
	{
		m_system.Init(products, HandlePurchaseStateUpdated);

		m_onPurchaseStateUpdated = onPurchaseStateUpdated;
		m_products = products;
	}

	public void Purchase(string id)
	{
		m_system.Purchase(id);
	}

	public string LocalisedProductPrice(string id)
	{
		return m_system.LocalisedProductPrice(id);
	}

	public void RestorePurchases()
	{
		m_system.RestorePurchases();
	}

	public bool IsPurchased(string id)
	{
		return PlayerPrefs.GetInt(GeneratePurchasedPrefsKey(id), 0) == 1;
	}

	public bool AnyIAPPurchased()
	{
		return PlayerPrefs.GetInt(ANY_PURCHASE_KEY, 0) != 0;
	}

	private void HandlePurchaseStateUpdated(string id, PURCHASE_STATE purchaseState)
	{
		// Read before overwriting so the callback gets the transition; a product never stored
		// reads as 0, NOT_PURCHASED.
		PURCHASE_STATE previousPurchaseState = (PURCHASE_STATE)PlayerPrefs.GetInt(GeneratePurchasedPrefsKey(id), 0);

		PlayerPrefs.SetInt(GeneratePurchasedPrefsKey(id), (int)purchaseState);

		// This flag is only ever set here, never cleared.
		if(purchaseState == PURCHASE_STATE.PURCHASED)  PlayerPrefs.SetInt(ANY_PURCHASE_KEY, 1);

		if(m_onPurchaseStateUpdated != null) m_onPurchaseStateUpdated(id, previousPurchaseState, purchaseState);
	}

	private string GeneratePurchasedPrefsKey(string id)
	{
		// For example, the id gold is stored under gold_PURCHASED.
		return id + "_PURCHASED";
	}
}
