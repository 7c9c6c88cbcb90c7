/*
 * Shows a message that completes only after it has been tapped and its timer, restarted on each
 * Show, has stopped running. A quick tap therefore still waits for the minimum show time.
 */
using UnityEngine;
using DG.Tweening;

public class MessageTutorial : Tutorial
{
    [SerializeField] private float m_minMessageShowTime = 3f;

    private Timer m_timer = null;

    private bool m_tapped = false;

	public override void Initialise()
    {
        // Adds the Timer once; Tutorials.Reset calls this on every reset.
        if (m_timer == null)
        {
            m_timer = gameObject.AddComponent<Timer>();
        }
        m_timer.Reset(m_minMessageShowTime, false, false, null);
    }

	public override void Show(LevelCameras cameras)
	{   
        gameObject.SetActive(true);
        m_timer.Reset();
        m_timer.StartTimer();

        m_tapped = false;
    }
    
    public override void Hide()
    {
        gameObject.SetActive(false);

        m_tapped = false;
    }

    public override bool IsComplete()
    {   
        return m_tapped && !m_timer.IsRunning;
    }

    /// <summary>
    /// Public hook for the tap; IsComplete still waits for the timer.
    /// </summary>
    public void Tap()
    {
        m_tapped = true;
    }
}
