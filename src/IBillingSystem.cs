using System;

/// <summary>
/// A store back end (Google Play, StoreKit or the dummy). It reports each product's purchase state
/// through the callback given to Init; BillingController keeps the states.
/// </summary>
public interface IBillingSystem
{
	void Init(BillingProduct[] products, Action<string, BillingController.PURCHASE_STATE> onPurchaseStateUpdated);
	void Purchase(string id);
	string LocalisedProductPrice(string id);
	void RestorePurchases();
}
