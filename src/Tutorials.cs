/*
 * Runs one tutorial at a time over a fading canvas group. Awake maps each tutorial type to its
 * component and hides them all. ShowNextTutorial shows the one TutorialData names and fades in.
 * Update waits until the minimum time has passed and the tutorial reports completion, then fades
 * out, hides it, advances TutorialData and fires the callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class Tutorials : MonoBehaviour
{
    /// <summary>
    /// Indexed by TutorialData.Type; Reset walks every slot, so each slot needs a tutorial
    /// assigned.
    /// </summary>
    private Tutorial[] m_tutorials = new Tutorial[(int)TutorialData.Type.NumTypes];

    [SerializeField] private ButtonTutorial m_redButtonTutorial = null;
    [SerializeField] private ButtonTutorial m_blueButtonTutorial = null;
    [SerializeField] private MessageTutorial m_powerTutorial = null;
    [SerializeField] private ColourTutorial m_colourTutorial = null;
    [SerializeField] private MessageTutorial m_colourReminderTutorial = null;

    private enum STATE
    {
        FADING_IN = 0,
        IN,
        WAITING_TO_FADE_OUT,
        FADING_OUT,
        OUT,
        NUM_STATES,
        INVALID_STATE = NUM_STATES
    }
    private STATE m_state = STATE.OUT;
    private CanvasGroup m_canvasGroup = null;
    private TutorialData m_tutorialsData = null;
    private Action m_onTutorialComplete = null;
    private float m_duration = 0;

    protected void Awake()
    {
        m_tutorials[(int)TutorialData.Type.RedButton] = m_redButtonTutorial;
        m_tutorials[(int)TutorialData.Type.BlueButton] = m_blueButtonTutorial;
        m_tutorials[(int)TutorialData.Type.Power] = m_powerTutorial;
        m_tutorials[(int)TutorialData.Type.Colour] = m_colourTutorial;
        m_tutorials[(int)TutorialData.Type.ColourReminder] = m_colourReminderTutorial;

        // Runs before m_canvasGroup is fetched, which is fine because Reset does not use it.
        Reset();

        m_canvasGroup = GetComponent<CanvasGroup>();
    }

    public void Reset()
    {
        gameObject.SetActive(false);

        foreach (Tutorial tutorial in m_tutorials)
        {
            tutorial.Initialise();
            tutorial.Hide();
        }
    }

    public void ShowNextTutorial(TutorialData tutorialsData, LevelCameras cameras, float duration, Action onTutorialComplete)
    {
        m_tutorialsData = tutorialsData;
        m_onTutorialComplete = onTutorialComplete;
        m_duration = duration;

        gameObject.SetActive(true);
        m_tutorials[(int)m_tutorialsData.NextTutorial].Show(cameras);

        m_canvasGroup.alpha = 0;
        m_state = STATE.FADING_IN;
        // The duration splits 15/70/15. With 10 seconds: a 1.5 s fade in, then 7 s before
        // completion is checked, then a 1.5 s fade out once the tutorial is complete.
        m_canvasGroup.DOFade(1, m_duration * 0.15f).OnComplete(() =>
        {
            m_state = STATE.IN;

            Timer.DelayedCall(m_duration * 0.7f, () =>
            {
                m_state = STATE.WAITING_TO_FADE_OUT;
            });
        });
    }

    protected void Update()
    {
        if(m_state == STATE.WAITING_TO_FADE_OUT && m_tutorials[(int)m_tutorialsData.NextTutorial].IsComplete())
        {
            // Leaving WAITING_TO_FADE_OUT at once stops later frames from starting a second fade.
            m_state = STATE.FADING_OUT;

            m_canvasGroup.DOFade(0, m_duration * 0.15f).OnComplete(() =>
            {
                m_tutorials[(int)m_tutorialsData.NextTutorial].Hide();

                gameObject.SetActive(false);

                // Advanced only after hiding, since NextTutorial also indexes the tutorial hidden
                // above.
                m_tutorialsData.MoveToNextTutorial();

                if (m_onTutorialComplete != null)
                {
                    m_onTutorialComplete();
                    m_onTutorialComplete = null;
                }
            });
        }
    }
}
