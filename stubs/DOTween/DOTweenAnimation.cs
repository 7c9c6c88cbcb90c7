// Stand-in for DOTween Pro's DOTweenAnimation component (DG.Tweening): small working replacement; fades its object's Graphic or CanvasGroup back and forth.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        // Inspector settings (named as in DOTween Pro); the defaults are the game's one use, a pulsing text.
        [SerializeField] private float duration = 1f;
        [SerializeField] private float delay = 0f;
        [SerializeField] private Ease easeType = Ease.OutQuad;
        [SerializeField] private int loops = -1;
        [SerializeField] private float endValueFloat = 0f;
        [SerializeField] private bool autoPlay = true;

        private Tween m_tween;

        private void Start()
        {
            if (autoPlay && m_tween == null) GetTween();
        }

        public void DOPause()
        {
            Tween t = GetTween();
            if (t != null) t.Pause();
        }

        public void DORestart()
        {
            Tween t = GetTween();
            if (t != null) t.Restart(true);
        }

        private Tween GetTween()
        {
            if (m_tween != null && !m_tween.m_killed) return m_tween;
            Graphic graphic = GetComponent<Graphic>();
            CanvasGroup group = graphic == null ? GetComponent<CanvasGroup>() : null;
            if (graphic == null && group == null) return null;
            Tweener t = graphic != null ? graphic.DOFade(endValueFloat, duration) : group.DOFade(endValueFloat, duration);
            t.SetDelay(delay).SetEase(easeType).SetAutoKill(false);
            t.m_loops = loops;
            m_tween = t;
            return t;
        }
    }
}
