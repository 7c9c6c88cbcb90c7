/*
 * A store button for one continue-purchase type. It shows that product's localised price, passes
 * presses to the parent StorePopup, and watches purchase state changes for that product id. A
 * DEFERRED state swaps in the deferred sprite and spins it; any other state restores the normal
 * sprite and upright rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePurchaseButton : MonoBehaviour
{
	private const float ROTATION_RATE = 180f;

	[SerializeField]
	private StorePopup.ContinuePurchaseType m_purchaseType = StorePopup.ContinuePurchaseType.NumContinuePurchaseTypes;
	[SerializeField]
	private Image 	m_continueIcon;
	[SerializeField]
	private Sprite  m_deferredSprite;
	[SerializeField]
	private Text	m_priceText;

	private StorePopup  m_storePopup;
	private RectTransform	m_iconTransform;
	private bool 			m_deferredPurchase = false;

	protected void Awake()
	{
		m_storePopup = gameObject.GetComponentInParent<StorePopup>();
		m_iconTransform = m_continueIcon.GetComponent<RectTransform>();
		m_priceText.text = GameController.Instance.BillingController.LocalisedProductPrice(m_storePopup.ProductId(m_purchaseType));

		// Subscribed in Awake, so the state is tracked even while the button is disabled.
		AlvivikBilling.PurchaseStateChanged += HandlePurchaseStateChanged;
	}

	private void HandlePurchaseStateChanged(string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
	{
		if(id == m_storePopup.ProductId(m_purchaseType))
		{
			if(purchaseState == BillingController.PURCHASE_STATE.DEFERRED)
			{
				m_deferredPurchase = true;
				m_continueIcon.overrideSprite = m_deferredSprite;
			}
			else
			{
				m_deferredPurchase = false;
				m_continueIcon.overrideSprite = null;
				m_iconTransform.localRotation = Quaternion.identity;
			}
		}
	}

	public void Purchase()
	{
		m_storePopup.Purchase(m_purchaseType);
	}

	protected void Update()
	{
		if(m_deferredPurchase)
		{
			// At 180 degrees per second, a frame with deltaTime of about 0.0167 turns the icon by
			// about 3 degrees.
			m_iconTransform.localRotation *= Quaternion.Euler(0f, 0f, ROTATION_RATE * Time.deltaTime);
		}
	}
}
