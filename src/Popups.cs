/*
 * Runs the popup stack. Initialise stores each child named after a Type, initialises it and
 * deactivates it. Show places the stack one canvas width to the right, activates the chosen popup
 * and slides the stack in. Hide slides it out, deactivates the popup and stack when the tween
 * ends, and calls the closing callback at once. Swap replaces the open popup with no slide. The
 * tweens ignore timeScale, so they run while paused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class Popups : MonoBehaviour
{
	public enum Type
	{
		Settings,
		Info,
		Store,
		DemoFeatureDisabled,
		AdPermissions,
		AnalyticsPermissions,
		NumTypes,
        /// <summary>
        /// None shares the sentinel value, so it also means no popup.
        /// </summary>
        None = NumTypes
    }

	public bool Showing { get{ return gameObject.activeInHierarchy;} }

	[SerializeField]
	private CanvasScaler m_scaler;

	private System.Action m_onClosing = null;
	private RectTransform m_popupsTransform = null;
	private Dictionary<Type, Popup> m_popups = new Dictionary<Type, Popup>();
	/// <summary>
	/// NumTypes marks that no popup is open, or that one is already sliding out.
	/// </summary>
	private Type m_currentType = Type.NumTypes;
	private float m_inX;
	private float m_transitionDuration = 1f;
	
	public void Initialise()
	{
		m_popupsTransform = GetComponent<RectTransform>();
		m_inX = m_popupsTransform.anchoredPosition.x;

		for(int i = 0; i < (int)Type.NumTypes; ++i)
		{
			// Only types with a matching child get an entry, and indexing the table with any other
			// type throws.
			GameObject popup = gameObject.FindChild(((Type)i).ToString(), false);
			if(popup != null)
			{
				Popup popupObj = popup.GetComponent<Popup>();
				popupObj.Initialise();
				
				m_popups.Add((Type)i, popupObj);

				popup.SetActive(false);
			}
		}

		gameObject.SetActive(false);
		HardwareBackButton.RegisterListener(HandleBackPressed);
	}
	
	private bool HandleBackPressed()
	{
		if(gameObject.activeInHierarchy)
		{
			Hide();
			return true;
		}
		
		return false;
	}
	
	public void Show(Type type, float transitionDuration, System.Action onClosing)
	{
		m_currentType = type;
		m_transitionDuration = transitionDuration;
		m_onClosing = onClosing;
		
		// For a canvas 1080 wide with m_inX of 0, the stack starts at 1080, just off the right
		// edge, and slides to 0.
		float outX = m_inX + m_scaler.GetComponent<RectTransform>().sizeDelta.x;
		m_popupsTransform.anchoredPosition = new Vector2(outX, m_popupsTransform.anchoredPosition.y);
			
		m_popups[type].Show();
		
		m_popupsTransform.DOAnchorPosX(m_inX, transitionDuration).SetUpdate(true);
		
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		// A popup already sliding out is not hidden again.
		Type hidingType = m_currentType;
		if (hidingType == Type.NumTypes)
		{
			return;
		}
		m_currentType = Type.NumTypes;

		float outX = m_inX + m_scaler.GetComponent<RectTransform>().sizeDelta.x;
		m_popupsTransform.DOAnchorPosX(outX, m_transitionDuration).SetUpdate(true).OnComplete(
			() => {
				// Uses the captured hidingType, not the field, because Show or Swap may change
				// m_currentType before the tween completes.
				m_popups[hidingType].Hide();
				gameObject.SetActive(false);
			});
			
		m_onClosing();

		MasterAudio.PlaySound("Pressed");
	}

	public void Swap(Type type)
	{
		if(m_currentType != Type.NumTypes)
		{
			// Swapping to the sentinel closes the stack through the normal Hide.
			if(type == Type.NumTypes)
			{
				Hide();
			}
			else
			{
				m_popups[m_currentType].Hide();
				m_popups[type].Show();
				m_currentType = type;
			}
		}
		else
		{
			Debug.LogError("Cannot swap to a new popup if there is none to swap from");
		}
	}
}
