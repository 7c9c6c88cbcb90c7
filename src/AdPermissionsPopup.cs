/*
 * A popup asking whether ad data may be used. Either answer stores the choice on the privacy
 * controller and slides the popup stack out. Buying the product whose price it shows swaps to the
 * analytics permissions popup once that purchase reports PURCHASED.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdPermissionsPopup : Popup
{
	[SerializeField]
	private Text m_blackPriceText;

	public override void Initialise()
	{
		// Called from Popups.Initialise, so the label holds the localised price known at that
		// point.
		m_blackPriceText.text = GameController.Instance.BillingController.LocalisedProductPrice("com.alvivik.alvivik.black");
	}

	public override void Show()
	{
		base.Show();

		// The listener is added here and removed in Hide, so a purchase only swaps popups while
		// this one is open. The hardware back button stays off until Hide, so it cannot close the
		// question.
		AlvivikBilling.PurchaseStateChanged += HandlePurchase;
		HardwareBackButton.Enabled = false;
	}

	public override void Hide()
	{
		base.Hide();

		AlvivikBilling.PurchaseStateChanged -= HandlePurchase;
		HardwareBackButton.Enabled = true;
	}

	public void OnYesPressed()
	{
		GameController.Instance.PrivacyController.AdDataUseAllowed = true;
		Exit();
	}

	public void OnNoPressed()
	{
		GameController.Instance.PrivacyController.AdDataUseAllowed = false;
		Exit();
	}

	public void OnBuyBlackPressed()
	{
		GameController.Instance.BillingController.Purchase("com.alvivik.alvivik.black");
	}

	private void Exit()
	{
		GetComponentInParent<Popups>().Hide();
	}

	private void HandlePurchase(string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
	{
		// Other product ids and any other state, such as DEFERRED, leave the popup as it is.
		if(id == "com.alvivik.alvivik.black" && purchaseState == BillingController.PURCHASE_STATE.PURCHASED)
		{
			GetComponentInParent<Popups>().Swap(Popups.Type.AnalyticsPermissions);
		}
	}
}
