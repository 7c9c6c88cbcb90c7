/*
 * Connects the iOS StoreKit plugin to the shared billing callback. Init registers the product ids,
 * subscribes to store events and loads the store. Each completed transaction is mapped to a
 * purchase state and reported. Prices are read from the plugin on demand, so no product list is
 * kept here.
 */
using System;
using SA.IOSNative.StoreKit;

public class IosBillingSystem : IBillingSystem
{
	private Action<string, BillingController.PURCHASE_STATE> m_onPurchaseStateUpdated;

	public void Init(BillingProduct[] products, Action<string, BillingController.PURCHASE_STATE> onPurchaseStateUpdated)
	{
		m_onPurchaseStateUpdated = onPurchaseStateUpdated;

		foreach(BillingProduct product in products)
		{
			PaymentManager.Instance.AddProductId(product.Id);
		}

		PaymentManager.OnStoreKitInitComplete += HandleStoreInitComplete;
		PaymentManager.OnTransactionComplete += HandleTransactionComplete;
		PaymentManager.Instance.LoadStore(false);
	}

	public void Purchase(string id)
	{
		PaymentManager.Instance.BuyProduct(id);
	}

	public string LocalisedProductPrice(string id)
	{
		Product product = PaymentManager.Instance.GetProductById(id);
		// Empty string when the plugin has no product for the id.
		return (product != null) ? product.LocalizedPrice : string.Empty;
	}
	
	public void RestorePurchases()
	{
		PaymentManager.Instance.RestorePurchases();
	}

	private void HandleStoreInitComplete(SA.Common.Models.Result result)
	{
		// Only unsubscribes; finishing store setup starts no further work here.
		PaymentManager.OnStoreKitInitComplete -= HandleStoreInitComplete;
	}
	
	private void HandleTransactionComplete(PurchaseResult result)
	{
		BillingController.PURCHASE_STATE purchaseState = BillingController.PURCHASE_STATE.NOT_PURCHASED;

		switch(result.State)
		{
			case SA.IOSNative.StoreKit.PurchaseState.Purchased:
			// Restored transactions count as purchases, so products returned by RestorePurchases
			// are reported as PURCHASED through this handler.
			case SA.IOSNative.StoreKit.PurchaseState.Restored:
				{
					purchaseState = BillingController.PURCHASE_STATE.PURCHASED;
					break;
				}
			
			case SA.IOSNative.StoreKit.PurchaseState.Deferred:
				{
					purchaseState = BillingController.PURCHASE_STATE.DEFERRED;
					break;
				}

			// Every other StoreKit state maps to NOT_PURCHASED.
			default:
				purchaseState = BillingController.PURCHASE_STATE.NOT_PURCHASED;
				break;
		}

		// The way this is done at the moment is that the caller has to track the state of the purchase as receiving the 
		// same notification twice in the case of just one purchase
		m_onPurchaseStateUpdated(result.ProductIdentifier, purchaseState);
	}
}
