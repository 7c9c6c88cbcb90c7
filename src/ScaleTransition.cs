/*
 * Scales a UI rect between its starting local scale (in) and that scale times a factor (out). Each
 * move kills the running tween, stores its callback and tweens local scale. On completion the
 * tweener is cleared before the callback runs.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class ScaleTransition
{
    private System.Action m_onComplete                         = null;
    private Tweener m_tweener                                  = null;
    private Vector3 m_inScale                                  = Vector3.zero;
    private Vector3 m_outScale                                 = Vector3.zero;
    private RectTransform m_transform                          = null;


    public ScaleTransition(Graphic graphic, float outDeltaScale, Action onComplete = null)
        : this (graphic.GetComponent<RectTransform>(), outDeltaScale)
    {
       
    }

    public ScaleTransition(RectTransform transform, float outDeltaScale)
    {
        m_transform = transform;
        m_inScale = m_transform.localScale;
        // Example: in (1, 1, 1) with factor 0 gives out (0, 0, 0); with 1.2 it gives (1.2, 1.2,
        // 1.2).
        m_outScale = m_inScale * outDeltaScale;
    }

    /// <summary>
    /// Exposes the rect so callers can reach the object being scaled.
    /// </summary>
    public RectTransform TransitioningTransform
    {
        get { return m_transform; }
    }

    public void SetOut()
    {
        m_transform.localScale = m_outScale;
    }

    public void SetIn()
    {
        m_transform.localScale = m_inScale;
    }

    public void MoveOut(float duration, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;    
        m_tweener = m_transform.DOScale(m_outScale, duration).
            SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    public void MoveIn(float duration, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTween();

        m_onComplete = onComplete;     
        m_tweener = m_transform.DOScale(m_inScale, duration).
            SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
    }

    /// <summary>
    /// Kill skips OnComplete, so a callback from an interrupted move never runs.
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
    /// Clearing first lets the callback start a new move without killing a finished tween.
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
