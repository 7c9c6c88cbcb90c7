/*
 * Slides a UI rect between its starting anchored position (in) and that position plus a fixed
 * offset (out). Each move kills any running tween before starting a new one and stores the
 * callback that the tween's completion invokes.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class MoveTransition
{
    private System.Action m_onComplete         = null;
    private Tweener m_tweener                  = null;
    private Vector2 m_inPosition               = Vector2.zero;
    private Vector2 m_outPosition              = Vector2.zero;
    private RectTransform m_transform          = null;
    private bool m_useScaledTime               = true;

    public MoveTransition(Graphic graphic, float outdeltaX, float outdeltaY, bool useScaledTime = true)
        : this(graphic.GetComponent<RectTransform>(), outdeltaX, outdeltaY, useScaledTime)
    {
       
    }

    public MoveTransition(RectTransform transform, float outdeltaX, float outdeltaY, bool useScaledTime = true)
    {
        Vector2 outDelta = new Vector2(outdeltaX, outdeltaY);
        m_transform = transform;
        m_inPosition = m_transform.anchoredPosition;
        // Example: in (0, 50) with offsets (0, -200) gives out (0, -150).
        m_outPosition = m_inPosition + outDelta;
        // False makes the tweens use SetUpdate(true), which ignores Time.timeScale, so moves still
        // run while the game is paused at scale 0.
        m_useScaledTime = useScaledTime;
    }

    public void SetOut()
    {
        m_transform.anchoredPosition = m_outPosition;
    }

    public void SetIn()
    {
        m_transform.anchoredPosition = m_inPosition;
    }

    public void MoveOut(float duration, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;      
        m_tweener = m_transform.DOAnchorPos(m_outPosition, duration).
            SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete).SetUpdate(!m_useScaledTime);
    }

    public void MoveIn(float duration, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;
        m_tweener = m_transform.DOAnchorPos(m_inPosition, duration).
            SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete).SetUpdate(!m_useScaledTime);
    }

    /// <summary>
    /// Kill skips OnComplete, so the replaced move's callback is dropped.
    /// </summary>
    private void KillTween()
    {
        if (m_tweener != null)
        {
            m_tweener.Kill();
            m_tweener = null;
        }
    }

    /// <summary>
    /// Clears the tweener first, so a callback that starts another move finds nothing to kill.
    /// </summary>
    private void OnTweenComplete()
    {
        m_tweener = null;
        if (m_onComplete != null)
        {
            m_onComplete();
        }
    }
}
