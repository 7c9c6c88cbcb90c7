/*
 * Section chooser screen that opens the original levels, plays a trailer link and shows the offer
 * texts for the black levels while those are unavailable. Start subscribes to purchase, access and
 * language events so the texts refresh on any of them. Show fades the UI up and refreshes as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class SectionSelectScreen : GameScreen
{
	[SerializeField]
	private LevelSelectScreen m_levelSelectScreen;

	[SerializeField]
	private Text m_blackDescriptionText;

	[SerializeField]
	private Text m_blackPriceText;

	[SerializeField]
	private RectTransform m_mainTextRoot;

	[SerializeField]
	private Text m_noAdsText;

	[SerializeField]
	private Button m_blackTrailerButton;

	private Vector3 m_mainTextRootDefaultPos = Vector3.zero;

	#region MonoBehaviour

	protected void Start() {
		HardwareBackButton.RegisterListener( HandleBackPressed );

		AlvivikBilling.PurchaseStateChanged += HandlePurchaseStateChanged;

		// Refresh the UI when the black levels become accessible
		SROptions.Current.OnBlackLevelsCanBeAccessed += ( bool b ) => {
			RefreshUIBasedOnBlackPurchased();
		};

		// Refresh the UI when the language changes
		SROptions.OnLanguageChanged += RefreshUIBasedOnBlackPurchased;

		// Captured once so the refresh can put the text root back when the black levels are not
		// available.
		m_mainTextRootDefaultPos = m_mainTextRoot.anchoredPosition;
	}
	#endregion

	#region Overriden Methods
	public override void Show()
	{
		GameController.Instance.UIController.FadeUpUI(null, 1.0f);
		RefreshUIBasedOnBlackPurchased();
	}
	#endregion

	public void MoveToOriginalLevelSelect()
	{
		m_levelSelectScreen.Section = GameData.SECTION.ORIGINAL;
		GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelSelect, 1.0f);
	}

	public void ShowBlackTrailer()
	{
		Application.OpenURL("https://www.youtube.com/watch?v=DNXejuHLJUA");
	}

	#region Private Methods
	private void RefreshUIBasedOnBlackPurchased()
	{
		bool blackPurchased = GameController.Instance.BlackLevelsAvailable();
		string blackPriceStr = GameController.Instance.BillingController.LocalisedProductPrice("com.alvivik.alvivik.black");

		m_blackDescriptionText.text = blackPurchased ? string.Empty : I2.Loc.LocalizationManager.GetTermTranslation("BLACK_DESC");
		// A fixed fallback price is shown when the store returns no localised price.
		m_blackPriceText.text = blackPurchased ? string.Empty : (!string.IsNullOrEmpty(blackPriceStr) ? blackPriceStr : "$1.99");
		// With the offer texts blank, the text root is moved to zero.
		m_mainTextRoot.anchoredPosition = blackPurchased ? Vector3.zero : m_mainTextRootDefaultPos;

		m_noAdsText.text = blackPurchased ? string.Empty : I2.Loc.LocalizationManager.GetTermTranslation("BLACK_AD_DESC");

		if(blackPurchased)
		{
			// The button is only ever hidden here; nothing in this class shows it again.
			m_blackTrailerButton.gameObject.SetActive(false);
		}
	}

	void HandlePurchaseStateChanged (string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
	{
		// Any product and any state change triggers a refresh.
		RefreshUIBasedOnBlackPurchased ();
	}


	bool HandleBackPressed()
	{
		// Quits only while this screen is active in the hierarchy; otherwise it returns false.
		if( gameObject.activeInHierarchy ) {
			Application.Quit();
			return true;
		}

		return false;
	}
	#endregion
}
