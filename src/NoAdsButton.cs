/*
 * Keeps the button clickable at full alpha while the game can show ads, and otherwise disables the
 * Button and sets its graphics to zero alpha. The GameObject stays active throughout. Visibility
 * is rechecked on enable and right after a press starts the no-ads purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsButton : MonoBehaviour
{
	private Button  			m_button;
	private MaskableGraphic[] 	m_graphics;

	protected void Awake()
	{
		m_button 	= GetComponent<Button>();
		m_graphics 	= gameObject.GetComponentsInChildren<MaskableGraphic>();
	}

	protected void OnEnable()
	{
		RefreshVisibility();
	}

	public void OnPressed()
	{
		GameController.Instance.PurchaseNoAds();
		RefreshVisibility();
	}

	private void RefreshVisibility()
	{
		if(GameController.Instance.CanShowAds())
		{
			Show();
		}
		else
		{
			Hide();
		}
	}

	private void Show()
	{
		m_button.enabled = true;

		foreach (var graphic in m_graphics)
		{
			graphic.SetAlpha(1.0f);
		}
	}

	private void Hide()
	{
		m_button.enabled = false;

		foreach (var graphic in m_graphics)
		{
			graphic.SetAlpha(0f);
		}
	}
}
