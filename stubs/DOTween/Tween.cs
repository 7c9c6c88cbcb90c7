// Stand-in for DOTween (DG.Tweening): small working replacement; tweens run over the engine's frames from a hidden runner.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UObject = UnityEngine.Object;

namespace DG.Tweening.Core
{
    /// <summary>
    /// A hidden runner advances each top-level tween once a frame by scaled or unscaled delta time.
    /// Step turns the tween's position into a 0..1 fraction, eases it and hands it to Apply. A
    /// Sequence instead maps its own fraction to each inserted tween's local time and renders that
    /// tween through RenderAt. A tween is killed before its step once its target, or a Unity object
    /// held by its setter's closure, has been destroyed.
    /// </summary>
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // Only named by SRResources as a resource type.
    public class DOTweenSettings : ScriptableObject { }
}

// src imports these namespaces but uses none of their types; the markers only make the namespaces exist.
namespace DG.Tweening.Plugins { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Options { internal static class NamespaceMarker { } }

namespace DG.Tweening
{
    using DG.Tweening.Core;

    /// <summary>
    /// DOTween defines many more ease types, but only these five exist here. Evaluate computes
    /// OutQuad, the default, and any unlisted value as t × (2 − t), so t 0.5 eases to 0.75.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, OutQuad, InOutQuad }
    public enum AxisConstraint { None }
    public enum RotateMode { Fast }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(setter.Target, duration, () => { float from = getter(); return e => setter(from + (endValue - from) * e); });
        }

        public static Sequence Sequence() { return new Sequence(); }
    }

    public abstract class Tween
    {
        internal float m_duration, m_delay, m_delayLeft, m_pos;
        internal Ease m_ease = Ease.OutQuad;
        internal bool m_unscaled, m_autoKill = true, m_paused, m_complete, m_killed, m_started, m_nested;
        internal int m_loops = 1, m_loopsDone;
        internal Action m_onComplete;

        public bool isBackwards { get; private set; }

        internal Tween() { TweenRunner.Add(this); }

        public void Kill()
        {
            m_killed = true;
            OnKill();
        }

        public bool IsPlaying() { return !m_killed && !m_paused && !m_complete; }

        public void Flip() { if (!m_killed) isBackwards = !isBackwards; }

        public void PlayBackwards()
        {
            if (m_killed) return;
            isBackwards = true;
            m_paused = m_complete = false;
        }

        public void Restart(bool includeDelay)
        {
            if (m_killed) return;
            isBackwards = false;
            m_paused = m_complete = false;
            m_pos = 0f;
            m_loopsDone = 0;
            m_delayLeft = includeDelay ? m_delay : 0f;
            Render();
        }

        internal virtual void OnKill() { }
        internal abstract bool TargetDead();
        internal abstract void Apply(float eased);

        internal void Step(float dt)
        {
            if (m_delayLeft > 0f && !isBackwards)
            {
                m_delayLeft -= dt;
                if (m_delayLeft > 0f) return;
                dt = -m_delayLeft;
                m_delayLeft = 0f;
            }
            m_pos += isBackwards ? -dt : dt;
            if (!isBackwards && m_pos >= m_duration && (m_loops < 0 || m_loopsDone + 1 < m_loops))
            {
                m_loopsDone++;
                m_pos = m_duration > 0f ? Mathf.Min(m_pos - m_duration, m_duration) : 0f;
            }
            if (isBackwards && m_pos <= 0f)
            {
                m_pos = 0f;
                m_complete = true;
                Render();
            }
            else if (!isBackwards && m_pos >= m_duration && m_loops >= 0)
            {
                m_pos = m_duration;
                m_complete = true;
                Render();
                if (m_onComplete != null) m_onComplete();
                if (m_autoKill) Kill();
            }
            else Render();
        }

        // Renders the tween at a time on its own timeline (used by a parent sequence).
        internal void RenderAt(float time)
        {
            m_pos = Mathf.Clamp(time, 0f, m_duration);
            Render();
        }

        private void Render()
        {
            float f = m_duration > 0f ? m_pos / m_duration : 1f;
            // DOTween's default loop type, Restart, begins every loop from the start. Here the
            // second loop (m_loopsDone 1) renders 1 − f instead, so it runs from end to start.
            if (m_loopsDone % 2 == 1) f = 1f - f; // loops run back and forth
            m_started = true;
            Apply(Evaluate(m_ease, f));
        }

        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return t * (2f - t);
            }
        }

        // True when the object the tween drives (or any Unity object captured by its setter) was destroyed.
        internal static bool Dead(object o)
        {
            if (o is UObject u) return u == null;
            if (o == null || !o.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false)) return false;
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.GetValue(o) is UObject v && v == null) return true;
            return false;
        }
    }

    public class Tweener : Tween
    {
        private readonly object m_target;
        private readonly Func<Action<float>> m_setup;
        private Action<float> m_apply;

        // setup runs when the tween first renders: it reads the start value and returns the function that applies an eased 0..1 position.
        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            m_target = target;
            m_duration = Mathf.Max(0f, duration);
            m_setup = setup;
        }

        internal override bool TargetDead() { return Dead(m_target); }

        internal bool HasTarget(object target) { return ReferenceEquals(m_target, target); }

        internal override void Apply(float eased)
        {
            if (m_apply == null) m_apply = m_setup();
            m_apply(eased);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> m_items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { m_ease = Ease.Linear; }

        public Sequence Insert(float atPosition, Tween t)
        {
            TweenRunner.Remove(t);
            t.m_nested = true;
            m_items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            m_duration = Mathf.Max(m_duration, atPosition + t.m_delay + t.m_duration);
            return this;
        }

        internal override void OnKill() { foreach (var item in m_items) item.Value.Kill(); }

        internal override bool TargetDead()
        {
            foreach (var item in m_items) if (item.Value.TargetDead()) return true;
            return false;
        }

        internal override void Apply(float eased)
        {
            float time = eased * m_duration;
            foreach (var item in m_items)
            {
                Tween t = item.Value;
                float local = time - item.Key - t.m_delay;
                if (local >= 0f || t.m_started) t.RenderAt(local);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_delay = t.m_delayLeft = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.m_unscaled = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.m_autoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.m_onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.m_paused = true; return t; }
    }

    // Hidden object that advances every running top-level tween once a frame.
    internal sealed class TweenRunner : MonoBehaviour
    {
        private static TweenRunner s_runner;
        private static readonly List<Tween> s_active = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (s_runner == null)
            {
                // A cleared world destroyed the old runner: its tweens belong to the old world.
                foreach (Tween old in s_active) old.m_killed = true;
                s_active.Clear();
                GameObject go = new GameObject("[DOTween]");
                UObject.DontDestroyOnLoad(go);
                s_runner = go.AddComponent<TweenRunner>();
            }
            s_active.Add(t);
        }

        internal static void Remove(Tween t) { s_active.Remove(t); }

        // Kills the running top-level tweens of a target and says how many.
        internal static int Kill(object target)
        {
            int killed = 0;
            foreach (Tween t in s_active)
                if (!t.m_killed && t is Tweener tweener && tweener.HasTarget(target)) { t.Kill(); killed++; }
            return killed;
        }

        private void Update()
        {
            if (s_runner != this) return;
            foreach (Tween t in s_active.ToArray())
            {
                if (t.m_killed || t.m_paused || t.m_complete || t.m_nested) continue;
                if (t.TargetDead()) { t.Kill(); continue; }
                try { t.Step(t.m_unscaled ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e)
                {
                    // A failing callback is logged, as in Unity, and does not stop the other tweens.
                    Debug.LogException(e);
                    if (t.m_complete && t.m_autoKill) t.Kill();
                }
            }
            s_active.RemoveAll(t => t.m_killed);
        }
    }
}
