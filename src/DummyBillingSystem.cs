/*
 * Stands in for a billing backend with no store: purchases and restores report success at once
 * through the callback given to Init.
 */
using System;
using System.Collections.Generic;

public class DummyBillingSystem : IBillingSystem
{
	private Action<string, BillingController.PURCHASE_STATE> m_onPurchaseStateUpdated;
	private Dictionary<string, BillingProduct> m_products = new Dictionary<string, BillingProduct>();

	public void Init(BillingProduct[] products, Action<string, BillingController.PURCHASE_STATE> onPurchaseStateUpdated)
	{
		foreach(BillingProduct product in products)
		{
			// Dictionary.Add throws if two products share an id.
			m_products.Add(product.Id, product);
		}

		m_onPurchaseStateUpdated = onPurchaseStateUpdated;
	}

	public void Purchase(string id)
	{
		// Reports success for any id, registered or not, without checking whether it is
		// consumable.
		if(m_onPurchaseStateUpdated != null) m_onPurchaseStateUpdated(id, BillingController.PURCHASE_STATE.PURCHASED);
	}

	public string LocalisedProductPrice(string id)
	{
		// Every product gets the same fixed price text.
		return "$12.34";
	}

	public void RestorePurchases()
	{
		foreach(BillingProduct product in m_products.Values)
		{
			// Only restore non-consumable products
			if(product.Consumable == true) continue;

			if(m_onPurchaseStateUpdated != null) m_onPurchaseStateUpdated(product.Id, BillingController.PURCHASE_STATE.PURCHASED);
		}
	}
}
