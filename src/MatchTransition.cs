/*
 * Tweens a UI rect between its starting layout and the position and size of another rect. The
 * constructor captures the current anchored position and scale as the out state. MoveIn animates
 * onto a match target and MoveOut animates back; each first kills running tweens, and only the
 * position tween fires the callback.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class MatchTransition
{
    private System.Action m_onComplete                             = null;
    private Tweener m_posTweener                                   = null;
    private Tweener m_scaleTweener                                 = null;
    private Vector2 m_outPosition                                  = Vector2.zero;
    private Vector3 m_outScale                                     = Vector3.zero;
    private RectTransform m_transform                              = null;
    private CanvasScaler m_canvasScaler                            = null;   

    public MatchTransition(RectTransform transform, CanvasScaler canvasScaler)
    {
        m_transform  = transform;
        m_canvasScaler = canvasScaler;
        m_outPosition = m_transform.anchoredPosition;
        m_outScale = m_transform.localScale;
    }

    public void SetOut()
    {
        m_transform.anchoredPosition = m_outPosition;
        m_transform.localScale = m_outScale;
    }

    public void MoveOut(float duration, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTweens();

        m_onComplete = onComplete;
        m_posTweener = m_transform.DOAnchorPos(m_outPosition, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
        m_scaleTweener = m_transform.DOScale(m_outScale, duration).SetDelay(delay).SetEase(ease);
    }
   
    public void MoveIn(float duration, RectTransform matchTransform, float delay = 0, System.Action onComplete = null, Ease ease = Ease.OutQuad)
    {
        KillTweens();

        m_onComplete = onComplete;

        // The ratio of world scales gives the local scale that matches the target's size. Example:
        // local 1, own lossy 0.5 and target lossy 1 give 1 × 2 = 2.
        float scaleX = m_transform.localScale.x * (matchTransform.lossyScale.x / m_transform.lossyScale.x);
        float scaleY = m_transform.localScale.y * (matchTransform.lossyScale.y / m_transform.lossyScale.y);

        Vector3 scale = new Vector3(scaleX, scaleY, m_transform.localScale.z);       
        // The gap between the two rects in the scaler's space is carried into world space and then
        // into the parent's local space, so it can be added to an anchored position. It is
        // measured from the current position but added to the out position.
        Vector2 delta = matchTransform.CanvasSpacePosition(m_canvasScaler) - m_transform.CanvasSpacePosition(m_canvasScaler);

        delta = m_canvasScaler.transform.TransformVector(delta);
        delta = m_transform.parent.InverseTransformVector(delta);
       
        m_posTweener = m_transform.DOAnchorPos(m_outPosition + delta, duration).SetDelay(delay).SetEase(ease).OnComplete(OnTweenComplete);
        m_scaleTweener = m_transform.DOScale(scale, duration).SetDelay(delay).SetEase(ease);
    }

    /// <summary>
    /// DOTween's Kill without the complete flag skips OnComplete, so a replaced callback never
    /// fires.
    /// </summary>
    private void KillTweens()
    {
        if(m_posTweener != null)
        {
            m_posTweener.Kill();
            m_posTweener = null;
        }       
        if(m_scaleTweener != null)
        {
            m_scaleTweener.Kill();
            m_scaleTweener = null;
        }
    }

    private void OnTweenComplete()
    {
        m_posTweener = null;  
        m_scaleTweener = null;
        if (m_onComplete != null)
            m_onComplete();
    }
 
}
