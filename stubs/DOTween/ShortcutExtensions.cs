// Stand-in for DOTween's shortcut extensions (DG.Tweening): small working replacement; each reads its start value when the tween starts.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut builds a Tweener that sets start + (end − start) × eased position, or slerps
    /// between rotations. For example, a CanvasGroup at alpha 1 fading to 0 holds 0.5 at eased
    /// position 0.5. The RotateMode and AxisConstraint arguments are ignored, and only their Fast
    /// and None values exist here, whereas DOTween uses them to choose the rotation path and to
    /// lock axes.
    /// </summary>
    public static class ShortcutExtensions
    {
        private static Tweener Make(object target, float duration, Func<Action<float>> setup) { return new Tweener(target, duration, setup); }

        private static Tweener Rotate(object target, float duration, Func<Quaternion> get, Func<Quaternion> end, Action<Quaternion> set)
        {
            return Make(target, duration, () => { Quaternion from = get(), to = end(); return e => set(Quaternion.Slerp(from, to, e)); });
        }

        public static int DOKill(this Component target) { return TweenRunner.Kill(target); }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float from = target.color.a;
                return e => { Color c = target.color; c.a = from + (endValue - from) * e; target.color = c; };
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Make(target, duration, () => { float from = target.alpha; return e => target.alpha = from + (endValue - from) * e; });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return Make(target, duration, () => { Vector2 from = target.anchoredPosition; return e => target.anchoredPosition = from + (endValue - from) * e; });
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                float from = target.anchoredPosition.x;
                return e => target.anchoredPosition = new Vector2(from + (endValue - from) * e, target.anchoredPosition.y);
            });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Make(target, duration, () => { Vector2 from = target.sizeDelta; return e => target.sizeDelta = from + (endValue - from) * e; });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () => { Vector3 from = target.localScale; return e => target.localScale = from + (endValue - from) * e; });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () => { Vector3 from = target.position; return e => target.position = from + (endValue - from) * e; });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, duration, () => target.rotation, () => Quaternion.Euler(endValue), q => target.rotation = q);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Rotate(target, duration, () => target.rotation, () => endValue, q => target.rotation = q);
        }

        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None)
        {
            return Rotate(target, duration, () => target.rotation, () =>
            {
                Vector3 dir = towards - target.position;
                return dir == Vector3.zero ? target.rotation : Quaternion.LookRotation(dir);
            }, q => target.rotation = q);
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return Make(target, duration, () => { float from = target.fieldOfView; return e => target.fieldOfView = from + (endValue - from) * e; });
        }

        public static Tweener DOMove(this Rigidbody target, Vector3 endValue, float duration, bool snapping)
        {
            return Make(target, duration, () =>
            {
                Vector3 from = target.position;
                return e =>
                {
                    Vector3 p = from + (endValue - from) * e;
                    target.MovePosition(snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p);
                };
            });
        }

        public static Tweener DORotate(this Rigidbody target, Vector3 endValue, float duration, RotateMode mode)
        {
            return Rotate(target, duration, () => target.rotation, () => Quaternion.Euler(endValue), q => target.MoveRotation(q));
        }
    }
}
