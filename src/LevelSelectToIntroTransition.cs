/*
 * Zooms from a pressed level button into the intro screen's level circle. The transition root is
 * moved and scaled so the button lands on the circle at the circle's size, while the fade image,
 * lines, medals and buttons animate. Only the position tween's completion runs the callback and
 * clears Transitioning. Reset restores the root's zero offset and unit scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelectToIntroTransition
{
	private Image m_introScreenLevelCircle;
	private RectTransform m_transitionRoot;
	private Image m_transitionFadeImage;
	private LevelSelectLines m_lines;
	private CanvasScaler m_canvasScaler;
	private Action m_onComplete;

	private bool m_transitioning = false;
	public bool Transitioning { get { return m_transitioning; } }

	public LevelSelectToIntroTransition(LevelIntroScreen introScreen, RectTransform transitionRoot, Image transitionFadeImage, LevelSelectLines lines, CanvasScaler canvasScaler, Action onComplete)
	{
		m_introScreenLevelCircle = introScreen.LevelCircleImage;
		m_transitionRoot = transitionRoot;
		m_transitionFadeImage = transitionFadeImage;
		m_lines = lines;
		m_canvasScaler = canvasScaler;
		m_onComplete = onComplete;
	}

	public void Reset()
	{
		m_transitionRoot.anchoredPosition = Vector2.zero;
		m_transitionRoot.localScale = Vector3.one;
		m_transitioning = false;
	}

	public void StartTransition(AreaLevelButton triggeringButton, LevelAreaUI areaUi, float duration)
	{
		var triggeringButtonTrans = triggeringButton.GetComponent<RectTransform>();

		var targetTrans = m_introScreenLevelCircle.GetComponent<RectTransform>();
		// The ratio of on-screen heights, circle over button. A 200-high circle and a 50-high
		// button at equal lossy scale give 4.
		float scale = targetTrans.sizeDelta.y * targetTrans.lossyScale.y / (triggeringButtonTrans.sizeDelta.y * triggeringButtonTrans.lossyScale.y);
		// The offset below is measured with the root at its final scale. The scale is then set
		// back to 1, so the scale tween starts from normal size.
		m_transitionRoot.transform.localScale = new Vector3(scale, scale, scale);

		Vector2 offset = targetTrans.CanvasSpacePosition(m_canvasScaler) - triggeringButtonTrans.CanvasSpacePosition(m_canvasScaler);
		// Converts the canvas-space offset into world space and then into the parent's local
		// space, so it can be added to the anchored position.
		offset = m_canvasScaler.transform.TransformVector(offset);
		offset = m_transitionRoot.parent.transform.InverseTransformVector(offset);
		m_transitionRoot.transform.localScale = Vector3.one;

		m_transitionRoot.DOAnchorPos(m_transitionRoot.anchoredPosition + offset, duration).OnComplete(HandleTransitionComplete);
		m_transitionRoot.DOScale(new Vector3(scale, scale, scale), duration);

		// The fade image reaches full opacity in a tenth of the duration, and the lines fade in an
		// eighth.
		m_transitionFadeImage.DOFade(1.0f, duration * 0.1f);
		m_lines.Fade(duration / 8f);
		StartAreaButtonsTransition(areaUi, triggeringButton, duration);

		m_transitioning = true;
	}

	private void StartAreaButtonsTransition(LevelAreaUI areaUi, AreaLevelButton triggeringButton, float duration)
	{
		foreach (var button in areaUi.LevelButtons)
		{
			// The pressed button gets its trigger animation over half the duration; every other
			// button gets its intro animation over a quarter.
			if (button == triggeringButton)
				button.Transition.StartIntroTriggerAnimation(duration * 0.5f);
			else
				button.Transition.StartIntroAnimation(duration * 0.25f);

			button.Medals.Fade(duration / 2f);
			button.CompleteCursorAnim(duration);
		}
	}

	private void HandleTransitionComplete()
	{
		m_onComplete();
		m_transitioning = false;
	}
}
