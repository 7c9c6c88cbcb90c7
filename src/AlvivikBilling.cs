/// <summary>
/// The game-wide purchase notice. BillingController's callback raises it once the new state is
/// saved, so listeners that ask BillingController.IsPurchased already see the new state.
/// </summary>
public static class AlvivikBilling
{
	public static event System.Action<string, BillingController.PURCHASE_STATE, BillingController.PURCHASE_STATE> PurchaseStateChanged;

	public static void RaisePurchaseStateChanged(string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
	{
		if(PurchaseStateChanged != null)
		{
			PurchaseStateChanged(id, previousPurchaseState, purchaseState);
		}
	}
}
