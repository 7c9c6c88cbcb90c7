/*
 * Button that switches the level-select screen between the original and black sections, or always
 * targets black when m_blackOnly is set. Going to black starts a store purchase if those levels
 * are not yet available. Purchase events for that product then either navigate or, while the
 * purchase is deferred, spin the black icon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SectionSwitchButton : MonoBehaviour
{
	[SerializeField]
	private LevelSelectScreen m_levelSelectScreen = null;

	[SerializeField]
	private Image m_blackIconImage = null;

	[SerializeField]
	private Image m_originalIconImage = null;

	[SerializeField]
	private bool m_blackOnly = false;

	public event Action OnSwitchSection;

	private const float ROTATION_RATE = 180.0f; // degrees per second

	private RectTransform m_iconTransform = null;

	private bool m_purchaseDeferred = false;

	#region MonoBehaviour
	protected void Awake()
	{
		m_iconTransform = m_blackIconImage.GetComponent<RectTransform>();

		AlvivikBilling.PurchaseStateChanged += HandlePurchaseStateChange;
	}

	protected void OnEnable()
	{
		// Shows the icon of the section that a press would switch to.
		m_blackIconImage.gameObject.SetActive(m_blackOnly || m_levelSelectScreen.Section == GameData.SECTION.ORIGINAL);

		if (m_originalIconImage != null)
		{
			m_originalIconImage.gameObject.SetActive(!m_blackOnly && m_levelSelectScreen.Section == GameData.SECTION.BLACK);
		}
	}
	#endregion

	public void OnPressed()
	{
		if (m_blackOnly || m_levelSelectScreen.Section == GameData.SECTION.ORIGINAL)
		{
			TryGotoBlackLevelSelectScreen();
		}
		else
		{
			GotoOriginalLevelSelectScreen();
		}

		// Raised after every press, including one that only started a purchase.
		if (OnSwitchSection != null)
		{
			OnSwitchSection();
		}
	}

	#region Private Methods
	private void TryGotoBlackLevelSelectScreen()
	{
		if (GameController.Instance.BlackLevelsAvailable())
		{
			GotoBlackLevelSelectScreen();
		}
		else
		{
			GameController.Instance.BillingController.Purchase("com.alvivik.alvivik.black");
		}
	}

	protected void Update()
	{
		if(m_purchaseDeferred)
		{
			// At 180 degrees per second, a frame of half a second turns the icon 90 degrees.
			m_iconTransform.localRotation *= Quaternion.Euler(0.0f, 0.0f, ROTATION_RATE * Time.deltaTime);
		}
	}

	private void HandlePurchaseStateChange(string id, BillingController.PURCHASE_STATE previousPurchaseState, BillingController.PURCHASE_STATE purchaseState)
	{
		if (id == "com.alvivik.alvivik.black")
		{
			// States other than PURCHASED and DEFERRED are ignored.
			switch (purchaseState)
			{
				case BillingController.PURCHASE_STATE.PURCHASED:
					{
						// A purchase that had been deferred only stops the spinning and does not
						// navigate; a direct purchase navigates unless a popup is showing.
						if (previousPurchaseState == BillingController.PURCHASE_STATE.DEFERRED)
						{
							m_purchaseDeferred = false;
						}
						else if (!GameController.Instance.UIController.PopupsShowing)
						{
							GotoBlackLevelSelectScreen();
						}
					}
					break;
				case BillingController.PURCHASE_STATE.DEFERRED:
					m_purchaseDeferred = true;
					break;
			}
		}
	}

	private void GotoBlackLevelSelectScreen()
	{
		m_levelSelectScreen.Section = GameData.SECTION.BLACK;
		GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelSelect, 1.0f);
	}

	private void GotoOriginalLevelSelectScreen()
	{
		m_levelSelectScreen.Section = GameData.SECTION.ORIGINAL;
		GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelSelect, 1.0f);
	}
	#endregion
}
