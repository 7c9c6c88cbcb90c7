using UnityEngine;
using UnityEngine.Assertions;

/// <summary>
/// Use to manage the buttons on the right of the Level Select Screen
/// </summary>
public class LevelSelectMenuButtons : MonoBehaviour
{
	/// <summary>
	/// Buttons the script controls, in the order of the expected result
	/// </summary>
	[SerializeField]
	private RectTransform[] m_buttonTransforms = null;

	/// <summary>
	/// Use to show if pressing this means level select can be overridden
	/// </summary>
	[SerializeField]
	private GameObject m_sectionSwitchButton = null;

	/// <summary>
	/// Use to show and hide achievements button
	/// </summary>
	[SerializeField]
	private RectTransform m_achievementsButton = null;

	/// <summary>
	/// Use to show and hide signout button
	/// </summary>
	[SerializeField]
	private RectTransform m_signoutButton = null;

	/// <summary>
	/// Use to refresh button locations
	/// </summary>
	private float m_firstButtonPositionY = 0.0f;

	/// <summary>
	/// Use to refresh button locations
	/// </summary>
	private float m_buttonSeparationY = 0.0f;


	/// <summary>
	/// Use to initialise buttons
	/// </summary>
	protected void Awake()
	{
		//Doesn't support a layout group because it needs to adapt to there being and not having achievements so the spacing would be broken regardless
		m_firstButtonPositionY = m_buttonTransforms[0].anchoredPosition.y;
		// At least two buttons must be set, and the separation is taken from the first two as laid
		// out in the scene, so their spacing defines the spacing for all.
		m_buttonSeparationY = m_buttonTransforms[1].anchoredPosition.y - m_firstButtonPositionY;
	}

	/// <summary>
	/// Use to show buttons, called when level select is shown
	/// </summary>
	public void Show()
	{
		RefreshButtonLocations();
	}

	/// <summary>
	/// Use to change positions of buttons based on which of them are active
	/// </summary>
	private void RefreshButtonLocations()
	{
		var position = m_firstButtonPositionY;

		foreach (RectTransform transform in m_buttonTransforms)
		{
			// Inactive buttons take no slot, so the remaining active ones close up the gap in
			// array order.
			if (transform.gameObject.activeSelf)
			{
				transform.anchoredPosition = new Vector2(transform.anchoredPosition.x, position);
				position += m_buttonSeparationY;
			}
		}

		//Position signout button at the level of achievements
		m_signoutButton.anchoredPosition = new Vector2(m_signoutButton.anchoredPosition.x, m_achievementsButton.anchoredPosition.y);
	}
}
