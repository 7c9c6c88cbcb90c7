/*
 * Fades a UI Graphic or a CanvasGroup between two alpha levels with DOTween. The constructor wraps
 * the target in a getter and setter pair, and every later call reaches the target only through
 * that pair. The "in" level is the alpha at construction and the "out" level is that plus
 * outDeltaAlpha. SetIn and SetOut jump straight to a level, while MoveIn and MoveOut tween to it
 * and first kill any running tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

public class AlphaTransition
{
	private System.Action m_onComplete;

	private DOSetter<float> m_setAlpha = null;
	private DOGetter<float> m_getAlpha = null;

	private Tweener m_tweener = null;

	private float m_in;
	private float m_out;

	public AlphaTransition(Graphic graphic, float outDeltaAlpha = -1f)
	{
		m_setAlpha = (alpha) => {
			graphic.SetAlpha(alpha);
		};

		m_getAlpha = () => {
			return graphic.color.a;
		};

		m_in = graphic.color.a;
		// No clamping is done: alpha 1 with the default delta gives 0, but alpha 0.5 gives -0.5.
		m_out = m_in + outDeltaAlpha;
	}

	public AlphaTransition(CanvasGroup group, float outDeltaAlpha = -1f)
	{
		m_setAlpha = (alpha) => {
			group.alpha = alpha;
		};

		m_getAlpha = () => {
			return group.alpha;
		};

		m_in = group.alpha;
		m_out = m_in + outDeltaAlpha;
	}

	public void SetOut()
	{
		m_setAlpha(m_out);
	}

	public void SetIn()
	{
		m_setAlpha(m_in);
	}

	public void MoveOut(float duration, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad)
	{
		// Kill stops the old tween without completing it, so the old onComplete is dropped rather
		// than run.
		KillTween();

		m_onComplete = onComplete;

		m_tweener = DOTween.To(m_getAlpha, m_setAlpha, m_out, duration)
			               .SetDelay(delay)
						   .SetEase(ease)
						   .OnComplete(OnTweenComplete);
	}

	public void MoveIn(float duration, float delay = 0.0f, System.Action onComplete = null, Ease ease = Ease.OutQuad)
	{
		KillTween();
		
		m_onComplete = onComplete;

		m_tweener = DOTween.To(m_getAlpha, m_setAlpha, m_in, duration)
						   .SetDelay(delay)
						   .SetEase(ease)
						   .OnComplete(OnTweenComplete);
	}

	private void KillTween()
	{
		if(m_tweener != null)
		{
			m_tweener.Kill();
			m_tweener = null;
		}
	}

	private void OnTweenComplete()
	{
		m_tweener = null;

		if (m_onComplete != null)
		{
			m_onComplete();
		}
	}
}
