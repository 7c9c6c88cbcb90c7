/*
 * Modal panel offering a resume yes/no popup, an error popup and a three-second countdown.
 * ShowResumePopup and ShowCountdown activate the panel and store callbacks, while ShowError only
 * turns on its popup. Button handlers invoke the stored callback and then Hide, which deactivates
 * the panel and every child. Update drives the countdown once ShowCountdown starts the timer.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BroadcastPanel : MonoBehaviour
{
    [SerializeField] private GameObject m_resumePopupRoot;
    [SerializeField] private GameObject m_errorPopup;

    [SerializeField] private Text m_countdownText;
    [SerializeField] private Text m_errorText;

    [SerializeField] private RectTransform m_frontCameraRectTransform;
    [SerializeField] private CanvasScaler m_canvasScaler;

    /// <summary>
    /// Recomputed from the rect transform and canvas scaler on every read.
    /// </summary>
    public Rect FrontCameraRect { 
        get {
            return m_frontCameraRectTransform.CalculateScreenPixelRect(m_canvasScaler);
        }
    }

    private const float COUNTDOWN_START_TIME = 3f;
    private Action m_onYes;
    private Action m_onNo;
    private Action m_onCountdownComplete;

    private float m_countdownTimer;
    private bool m_counterRunning;

    public void Init()
    {
        Hide();
    }

    public void ShowResumePopup(Action onYes, Action onNo)
    {
        gameObject.SetActive(true);
        m_resumePopupRoot.SetActive(true);

        m_onYes = onYes;
        m_onNo = onNo;
    }

    public void ShowCountdown(Action onCountdownComplete)
    {
        gameObject.SetActive(true);
        m_countdownText.gameObject.SetActive(true);

        m_countdownTimer = COUNTDOWN_START_TIME;
        m_counterRunning = true;
        m_onCountdownComplete = onCountdownComplete;
    }

    public void ShowError(string error)
    {
        m_errorText.text = error;
        m_errorPopup.SetActive(true);
    }

    public void OnYesPressed()
    {
        m_onYes();
        Hide();
    }
    public void OnNoPressed()
    {
        m_onNo();
        Hide();
    }

    public void OnErrorOkPressed()
    {
        Hide();
    }

    private void Hide()
    {
        gameObject.SetActive(false);
        m_resumePopupRoot.SetActive(false);
        m_errorPopup.SetActive(false);
        m_countdownText.gameObject.SetActive(false);
    }

    protected void Update()
    {
        if (m_counterRunning)
        {
            m_countdownTimer -= Time.deltaTime;
            if (m_countdownTimer > 0)
            {
                // CeilToInt shows 3 while more than 2 seconds remain, so the digits read 3, 2, 1
                // and 0 is never displayed.
                m_countdownText.text = Mathf.CeilToInt(m_countdownTimer).ToString();
            }
            else
            {
                // The timer stops and Hide runs before the callback, so the callback can open a
                // new countdown or popup without it being hidden again.
                m_counterRunning = false;
                Hide();
                m_onCountdownComplete();
            }
        }
    }
}
