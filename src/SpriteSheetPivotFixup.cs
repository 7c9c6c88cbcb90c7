/*
 * Sets the RectTransform pivot from the sprite's own pivot, turned from pixels into a 0 to 1
 * fraction of the sprite rect. It can also rescale the rect by comparing the sprite's preferred
 * size with a stored pre-trimmed size.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteSheetPivotFixup : MonoBehaviour
{
	[SerializeField]
	private bool m_scaleBasedPreTrimmedSize = false;
	[SerializeField]
	private Vector2 m_preTrimmedSize = Vector2.zero;

	private RectTransform m_transform = null;
	private Image m_image = null;

	private Vector2 m_originalSizeDelta = Vector2.zero;

	private bool m_inited = false;

	#region Private Methods
	private void Init()
	{
		m_transform = GetComponent<RectTransform>();
		m_image = GetComponent<Image>();

		// Captured on the first call only, so every later rescale starts from this size.
		m_originalSizeDelta = m_transform.sizeDelta;

		m_inited = true;
	}

	public void FixupSpritePivot()
	{
		if(!m_inited)
		{
			Init();
		}

		Rect rect = m_image.sprite.rect;
		Vector2 pivot = m_image.sprite.pivot;

		if(m_scaleBasedPreTrimmedSize)
		{
			// e.g. an original width of 100, a pre-trimmed width of 200 and a preferred width of
			// 150 give 75.
			float x = m_originalSizeDelta.x / m_preTrimmedSize.x * m_image.preferredWidth;
			float y = m_originalSizeDelta.y / m_preTrimmedSize.y * m_image.preferredHeight;
			
			m_transform.sizeDelta = new Vector2(x, y);
		}

		Debug.Log("texture offset x=" + m_image.sprite.textureRectOffset.x.ToString() + " y=" + m_image.sprite.textureRectOffset.y.ToString());

		// A pivot of (32, 16) in a 64x64 rect gives (0.5, 0.25).
		Vector2 pivotPoint = new Vector2(pivot.x / rect.width, pivot.y / rect.height);
		m_transform.pivot = pivotPoint;
	}
	#endregion
}
