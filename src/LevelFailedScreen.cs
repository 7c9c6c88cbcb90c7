/*
 * Drives the level failed screen. Show resets and plays the transition, and the main menu, restart
 * and continue handlers each start one exit. The m_transitioningOut flag stops repeated presses or
 * the back button from starting a second exit. Start must run before Show, because it builds the
 * transition and subscribes the back button, section switch and continue-count listeners. Every
 * way of leaving except a successful continue calls CancelContinue on the game controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailedScreen : GameScreen
{
    /// <summary>
    /// Length of the entry transition. The ad attempt in Show is delayed by the same amount, so it
    /// waits until the screen has appeared.
    /// </summary>
    const float TRANSITION_TIME = 1.5f;

    [SerializeField]
    RectTransform m_mainMenuButton;

    [SerializeField]
    RectTransform m_sectionSwitchButton;

    [SerializeField]
    RectTransform m_restartButton;

    [SerializeField]
    RectTransform m_videoButtons;

    [SerializeField]
    RectTransform m_continueButton;
    [SerializeField]
    RectTransform m_continueText;
    [SerializeField]
    RectTransform m_popupRoot;

    [SerializeField]
    CanvasGroup m_textRoot;

    [SerializeField]
    Image m_backgroundImage;

    LevelFailedScreenTransition m_transition;
    /// <summary>
    /// Anchored x of the popup root, captured in Start and passed to the store popup.
    /// </summary>
    float    m_popupRootDefaultX;
    bool m_transitioningOut;

    protected void Start()
    {
        m_transition = new LevelFailedScreenTransition(m_mainMenuButton, m_sectionSwitchButton, m_restartButton, m_videoButtons, m_textRoot, m_backgroundImage, m_continueButton, m_continueText);

        HardwareBackButton.RegisterListener(HandleBackPressed);
        m_sectionSwitchButton.GetComponent<SectionSwitchButton>().OnSwitchSection += CancelContinue;
        GameController.Instance.ContinueController.NumContinuesChanged += RefreshContinueText;

        m_popupRootDefaultX = m_popupRoot.anchoredPosition.x;
    }

    /// <summary>
    /// The back press is handled only while the screen is active in the hierarchy; otherwise false
    /// is returned.
    /// </summary>
    bool HandleBackPressed()
    {
        if (gameObject.activeInHierarchy)
        {
            GotoMainMenu();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called when the level failed screen shows.
    /// </summary>
    public override void Show()
    {
        m_transition.Reset();
        m_transition.MoveIn(TRANSITION_TIME, 0);
        RefreshContinueText();

        m_transitioningOut = false;
        // If an exit has started by the time the delay ends, no ad is tried.
        Timer.DelayedCall(TRANSITION_TIME, () =>
        {
            if (!m_transitioningOut)
                GameController.Instance.TryShowAd(false);
        });
    }

    public void GotoMainMenu()
    {
        if (!m_transitioningOut)
        {
            m_transitioningOut = true;

            LevelAreaData nextArea = null;
            // After failing a gold boss level, level select opens on the next area; otherwise null
            // is passed.
            if (GameController.Instance.CurrentLevelData.IsGoldBossLevel())
            {
                nextArea = GameController.Instance.GameData.NextArea(GameController.Instance.CurrentLevelData.Area);
            }
            GameController.Instance.UIController.FadeDownUIAndThenShowLevelSelectScreen(nextArea, 1);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
            CancelContinue();
        }
    }

    public void RestartLevel()
    {
        if (!m_transitioningOut)
        {
            m_transitioningOut = true;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");

            // The restart itself waits until StartRecording invokes RestartLevel_Internal.
            GameController.Instance.RecordingController.StartRecording(RestartLevel_Internal);
        }
    }

    public void Continue()
    {
        // Ignores presses once a transition has started.
        if (!m_transitioningOut)
        {
            // With no continues left the store opens and m_transitioningOut stays false, so
            // Continue can be pressed again after a purchase.
            if (GameController.Instance.ContinueController.NumContinues > 0)
            {
                m_transitioningOut = true;
                GameController.Instance.UIController.FadeDownUI(GameController.Instance.ContinueLevel, 1);
                GameController.Instance.ContinueController.UseContinue();
            }
            else
            {
                ShowStore();
            }
        }
    }

    public void ShowStore()
    {
        GameController.Instance.UIController.ShowPopup(Popups.Type.Store, m_popupRoot, m_popupRootDefaultX);
    }

    void CancelContinue()
    {
        GameController.Instance.CancelContinue();
    }

    void RestartLevel_Internal()
    {
        GameController.Instance.UIController.FadeDownUI(GameController.Instance.RestartLevel, 1);
        CancelContinue();
    }

    void RefreshContinueText()
    {
        // Also subscribed to the continue-count event, so the label follows every purchase and
        // use.
        m_continueText.GetComponentInChildren<Text>().text = GameController.Instance.ContinueController.NumContinues.ToString();
    }
}
