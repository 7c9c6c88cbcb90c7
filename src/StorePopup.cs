/*
 * Store popup that buys continue packs and shows the current continue count. Initialise caches the
 * controllers and subscribes to count changes, so it must run before Show or Purchase. Show
 * refreshes the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePopup : Popup
{
	/// <summary>
	/// Values index CONTINUES_PRODUCT_IDS in the same order; InvalidContinuePurchaseType equals the
	/// count, so the range checks reject it.
	/// </summary>
	public enum ContinuePurchaseType
	{
		Continues1000 = 0,
		Continues100 = 1,
		Continues20 = 2,
		Continues5 = 3,
		NumContinuePurchaseTypes,
		InvalidContinuePurchaseType = NumContinuePurchaseTypes,
	};

	[SerializeField]
	private Text m_continuesCountText = null;

	[SerializeField]
	private Text m_adRemovalMessage = null;

	private ContinueController m_continuesController = null;
	private BillingController m_billingController = null;

	private readonly string[] CONTINUES_PRODUCT_IDS = { "com.alvivik.alvivik.1000continues",
														"com.alvivik.alvivik.100continues",
														"com.alvivik.alvivik.20continues",
														"com.alvivik.alvivik.5continues"};
	#region Overriden Methods
	public override void Initialise()
	{
		m_continuesController = GameController.Instance.ContinueController;
		m_billingController = GameController.Instance.BillingController;

		m_continuesController.NumContinuesChanged += RefreshContinuesText;
	}

	public override void Show()
	{
		base.Show();
		RefreshContinuesText();
	}
	#endregion

	public void Purchase(ContinuePurchaseType type)
	{
		// Out-of-range types are ignored and start no purchase.
		if (type < ContinuePurchaseType.NumContinuePurchaseTypes)
		{
			m_billingController.Purchase(CONTINUES_PRODUCT_IDS[(int)type]);
		}
	}

	public string ProductId(ContinuePurchaseType type)
	{
		// Returns an empty string for a type with no product.
		return type < ContinuePurchaseType.NumContinuePurchaseTypes ? CONTINUES_PRODUCT_IDS[(int)type] : string.Empty;
	}

	private void RefreshContinuesText()
	{
		m_continuesCountText.text = m_continuesController.NumContinues.ToString();
	}
}
