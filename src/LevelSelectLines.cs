using DG.Tweening;
using Scripts.Core.Tools.UIShapes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Use to draw the level select UI's horizontal lines
/// </summary>
[ExecuteInEditMode]
public class LevelSelectLines : MonoBehaviour
{
	/// <summary>
	/// Use to access the UI's canvas' scaler
	/// </summary>
	[SerializeField]
	private CanvasScaler m_canvasScaler = null;

	/// <summary>
	/// Use to control appearance of the line at the top of the screen
	/// </summary>
	[SerializeField]
	private UILine m_topLine = null;

	/// <summary>
	/// Use to control appearance of the line at the bottom of the screen
	/// </summary>
	[SerializeField]
	private UILine m_bottomLine = null;

	/// <summary>
	/// Use to control appearance of the "gold" lines
	/// </summary>
	[SerializeField]
	private UILine m_goldLine = null;

	/// <summary>
	/// Use to position the main line where the world map area anchor is
	/// </summary>
	[SerializeField]
	private RectTransform m_mainLinePos;

	/// <summary>
	/// Use to position the gold lines where the world map gold reminder anchor is
	/// </summary>
	[SerializeField]
	private RectTransform m_goldLinePos = null;

	/// <summary>
	/// Use to align the lines with the current world
	/// </summary>
	private UILine m_mainLine = null;

	/// <summary>
	/// Use to calculate main line changes when refreshing
	/// </summary>
	private float m_initialMainlineY = 0;

	/// <summary>
	/// Use to calculate top line changes when refreshing
	/// </summary>
	private float m_initialToplineY = 0;

	/// <summary>
	/// Use to store gold lines
	/// </summary>
	private List<UILine> m_goldLines = new List<UILine>();


	/// <summary>
	/// Access to gold lines
	/// </summary>
	public List<UILine> GoldLines
	{
		get
		{
			return m_goldLines;
		}
	}

	/// <summary>
	/// Initialise line positions based on the number of pages of lines there are
	/// </summary>
	public void Init(int maxPages, float pageSize)
	{
		var trans = GetComponent<RectTransform>();
		m_mainLine = GetComponent<UILine>();

		// The main line is shifted left by half its width and the gold line down by half its
		// width, so each line's stroke is centred on its anchor rather than starting at it.
		PositionToMatch(trans, m_mainLinePos, -m_mainLine.Width / 2.0f, 0.0f);
		PositionToMatch(m_goldLine.rectTransform, m_goldLinePos, 0.0f, -m_goldLine.Width / 2.0f);

		// Refresh measures its shift from these captured values, so Init must run before Refresh
		// or the shift is taken from zero.
		m_initialMainlineY = m_mainLine.Positions[0].y;
		m_initialToplineY = m_topLine.rectTransform.anchoredPosition.y;

		// The template gold line is page 1; copies are made only for pages 2 to maxPages, so
		// maxPages of 1 or less leaves just the template.
		m_goldLines.Clear();
		m_goldLines.Add(m_goldLine);
		float distance = 0.0f;
		for (int loop = 1; loop < maxPages; ++loop)
		{
			distance += pageSize;

			var copy = Instantiate(m_goldLine);
			copy.rectTransform.SetParent(m_goldLine.rectTransform.parent);
			copy.name = "GoldLineArea" + (loop + 1);
			// Each copy sits one page higher than the last, e.g. with pageSize 1920 the third
			// page's copy is 3840 above the template.
			copy.rectTransform.anchoredPosition = new Vector2(m_goldLine.rectTransform.anchoredPosition.x, m_goldLine.rectTransform.anchoredPosition.y + distance);
			m_goldLines.Add(copy);
		}
	}

	/// <summary>
	/// React to the number of pages of lines there are now changing
	/// </summary>
	public void Refresh(int numPages, float pageSize)
	{
		// With one page there is no shift; each extra page raises the main and top lines by one
		// pageSize, e.g. 3 pages of 1920 gives 3840.
		var yShift = pageSize * (numPages - 1);

		m_mainLine.Positions[0] = new Vector2(m_mainLine.Positions[0].x, m_initialMainlineY + yShift);
		m_topLine.rectTransform.anchoredPosition = new Vector2(m_topLine.rectTransform.anchoredPosition.x, m_initialToplineY + yShift);
	}

	/// <summary>
	/// Remove animation controlled alpha values
	/// </summary>
	public void ResetAlpha()
	{
		SetAlpha(1.0f);
	}

	/// <summary>
	/// Fade out the lines over the specified duration
	/// </summary>
	public void Fade(float duration)
	{
		// The tween starts from the main line's current alpha, so calling Fade again mid-fade
		// continues from where it is rather than jumping back to opaque.
		DOTween.To(() => { return m_mainLine.color.a; }, alpha => { SetAlpha(alpha); }, 0.0f, duration);
	}

	/// <summary>
	/// Set the alpha of all the lines
	/// </summary>
	private void SetAlpha(float alpha)
	{
		m_mainLine.SetAlpha(alpha);
		m_topLine.SetAlpha(alpha);
		m_bottomLine.SetAlpha(alpha);

		foreach (UILine line in m_goldLines)
		{
			line.SetAlpha(alpha);
		}
	}

	/// <summary>
	/// Called when this is updated
	/// </summary>
	protected void Update()
	{
		// In the editor this re-runs Init every frame so the layout can be previewed; each call
		// starts the gold line list again from the template.
		if (!Application.isPlaying)
		{
			Init(1, m_canvasScaler.referenceResolution.y);
		}
	}

	/// <summary>
	/// Use to align rectangles based on core Unity settings, not the cached ones
	/// </summary>
	private void PositionToMatch(RectTransform toPosition, RectTransform source, float offsetX = 0.0f, float offsetY = 0.0f)
	{
		var toPositionCanvasSpace = toPosition.CanvasSpacePosition(m_canvasScaler);
		var sourceCanvasSpace = source.CanvasSpacePosition(m_canvasScaler);
		// Both rects are compared in canvas space so the match holds even when they have different
		// parents or anchors.
		var diff = (Vector3)(sourceCanvasSpace - toPositionCanvasSpace);
		toPosition.anchoredPosition = new Vector2(toPosition.anchoredPosition.x + diff.x + offsetX, toPosition.anchoredPosition.y + diff.y + offsetY);
	}
}
