/*
 * A component that adds frame time while running and fires a callback once the elapsed total
 * reaches the target. DelayedCall builds a throwaway object, sets it with Reset to destroy itself
 * after firing, then starts it; a reusable timer needs Reset before StartTimer. Unscaled time is
 * capped per frame so one long frame cannot jump the count.
 */
using UnityEngine;
using System;

public class Timer : MonoBehaviour
{
    public const float MAX_UNSCALED_FRAME_TIME = 0.2f;

    private event Action OnFinished;
    private bool m_running;
    private float m_target;
    private float m_elapsed;
    private bool m_destroyOnFinished;
    private bool m_useScaledTime;

    public float Elapsed { get { return m_elapsed; } }

    public bool IsRunning { get { return m_running; } }

    public static void DelayedCall(float delay, Action func)
    {
        DelayedCall(delay, false, func);
    }

    public static void DelayedCall(float delay, bool useScaledTime, Action func)
    {
        GameObject obj = new GameObject("Timer");
        Timer timer = obj.AddComponent<Timer>();
        timer.Reset(delay, true, useScaledTime, func);
        timer.StartTimer();
    }

    private void Update()
    {
        if (m_running)
        {
            // In unscaled mode a 0.5 second hitch adds only 0.2; scaled time is added as is.
            m_elapsed += m_useScaledTime ? Time.deltaTime : Mathf.Clamp(Time.unscaledDeltaTime, 0f, MAX_UNSCALED_FRAME_TIME);
            if (m_elapsed >= m_target)
            {
                // Cleared before the callback so a callback that calls StartTimer restarts the
                // timer instead of having it stopped afterwards.
                m_running = false;
                if (OnFinished != null)
                {
                    OnFinished();
                }

                if (m_destroyOnFinished)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    public void Reset(float target, bool destroyOnFinished, bool useScaledTime, Action onFinished)
    {
        m_running = false;
        m_elapsed = 0.0f;
        m_useScaledTime = useScaledTime;
        m_target = target;
        m_destroyOnFinished = destroyOnFinished;
        OnFinished = onFinished;
    }

    public void Reset()
    {
        m_running = false;
        m_elapsed = 0f;
    }

    public void StartTimer()
    {
        m_running = true;
    }

    public void StopTimer()
    {
        m_running = false;
    }
}
