/*
 * Reveals a level area. Each level button except hidden gold ones plays its show animation while
 * the fade image fades to clear over the same duration. When the fade ends, the callback runs and
 * Transitioning turns false. Reset makes the fade image opaque for the next run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelectShowTransition
{
	private Image m_transitionFadeImage;
	private LevelSelectLines m_lines;
	private Action m_onComplete;

	private bool m_transitioning = false;
	public bool Transitioning { get { return m_transitioning; } }

	public LevelSelectShowTransition(Image transitionFadeImage, LevelSelectLines lines, Action onComplete)
	{
		m_transitionFadeImage = transitionFadeImage;
		m_lines = lines;
		m_onComplete = onComplete;
	}

	public void Reset()
	{
		m_transitionFadeImage.SetAlpha(1.0f);
		m_transitioning = false;
	}

	public void StartTransition(LevelAreaUI areaUi, float duration)
	{
		foreach (var button in areaUi.LevelButtons)
		{
			if (!button.IsHiddenGoldLevel)
				button.Transition.StartShowAnimation(duration);
		}

		m_transitionFadeImage.DOFade(0f, duration).OnComplete(HandleTransitionComplete);
		m_transitioning = true;
	}

	private void HandleTransitionComplete()
	{
		m_onComplete();
		m_transitioning = false;
	}
}
