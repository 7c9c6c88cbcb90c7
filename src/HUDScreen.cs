/*
 * In-game HUD driven by static Level events subscribed in Awake. During the countdown, large
 * digits animate while the gameplay root stays hidden. Gameplay start or a tutorial crossfades the
 * root in and the countdown out. m_canExit is set on gameplay start or unpause and cleared by any
 * exit, so pause, restart, fail and success each fire once. Update polls the stored level every
 * frame for the countdown and remaining time.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
    
public class HUDScreen : GameScreen
{
    public const float GAMEPLAY_START_CROSSFADE_TIME = 1f;
    public const float COUNTDOWN_DIGIT_SCALE_TIME = 0.2f;
    [SerializeField] private CanvasGroup m_gameplayRoot;
    [SerializeField] private Text m_timerText;
    [SerializeField] private Text m_countdownText;
    [SerializeField] private Tutorials m_tutorials;

    private Level m_level;

    private CanvasGroup m_canvasGroup;

    private bool m_canExit;
    private bool m_gameplayHUDIn;

    [SerializeField] private float m_countdownLargeScale = 10f;
    private int m_lastCountdownTime = 3;

    protected void Awake()
    {
        m_canvasGroup = GetComponent<CanvasGroup>();
        Level.OnLevelInit += delegate(Level level) { m_level = level; };
        Level.OnLevelReset += HandleLevelReset;
        Level.OnCountdownStart += HandleCountdownStart;
        Level.OnLevelContinueCountdownStart += HandleContinueCountdownStart;
        Level.OnTutorialStart += HandleTutorialStart;
        Level.OnGameplayStart += HandleGameplayStart;
        Level.OnLevelContinueGameplayStart += HandleGameplayStart;
        Level.OnLevelSuccess += HandleLevelSuccess;
        Level.OnLevelFail += HandleLevelFail;
    }

    protected void Start()
    {
        HardwareBackButton.RegisterListener(HandleBackPressed);
    }

    private bool HandleBackPressed()
    {
        // Returns true whenever the HUD is active, even if Pause then declines because exits are
        // blocked.
        if (gameObject.activeInHierarchy) //Keep this in in case this is listening without gaining focus.
        {
            Pause();
            return true;
        }
        return false;
    }

    private void HandleTutorialStart(TutorialData tutorialsData, LevelCameras cameras, float duration, Action onTutorialComplete)
    {
        m_tutorials.ShowNextTutorial(tutorialsData, cameras, duration, onTutorialComplete);
        //Crossfade in UI
        ShowGameplayHUD();
    }

    private void HandleLevelReset(Level level)
    {
        // Restores the countdown text's alpha, which ShowGameplayHUD faded to zero, and blocks
        // exits until gameplay starts.
        m_gameplayRoot.alpha = 0f;
        m_countdownText.SetAlpha(1f);
        m_canExit = false;
    }

    private void HandleContinueCountdownStart(Level level)
    {
        //Ensure the UI is ready for gameplay.
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.HUD);
        // The shared countdown setup does not touch m_gameplayRoot, so it is hidden here.
        m_gameplayRoot.alpha = 0f;
        HandleCountdownStart(level);
    }

    private void HandleCountdownStart(Level level)
    {
        //Ensure the UI is ready for gameplay.
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.HUD);
        // The 3 is animated here, so Update does not replay it while the ceiling of
        // CountdownTimeLeft is still 3.
        m_lastCountdownTime = 3;
        SetCountdownTime(m_lastCountdownTime, m_countdownText);
        m_gameplayHUDIn = false;
    }

    private void HandleGameplayStart(Level level)
    {
        // Skips the crossfade if a tutorial already brought the HUD in during this countdown.
        if (m_gameplayHUDIn == false)
        {
            ShowGameplayHUD();
        }
        m_canExit = true;
    }

    private void ShowGameplayHUD()
    {
        DOTween.To(delegate { return m_gameplayRoot.alpha; }, delegate(float alpha) { m_gameplayRoot.alpha = alpha; }, 1f, GAMEPLAY_START_CROSSFADE_TIME);
        m_countdownText.DOFade(0f, GAMEPLAY_START_CROSSFADE_TIME);
        m_gameplayHUDIn = true;
    }

    private void HandleLevelFail(Level level)
    {
        if (m_canExit)
        {
            GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen(UIController.ScreenType.LevelFailed);
            m_canExit = false;
        }
    }

    private void HandleLevelSuccess(Level level)
    {
        if (m_canExit)
        {
            GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen(UIController.ScreenType.LevelComplete);
            m_canExit = false;
        }
    }

    public override void Show()
    {
        if (PauseScreen.Paused)
        {
            // UnPause is the fade's callback, so the paused flag clears and exits re-enable only
            // after the 0.5-second fade-up.
            GameController.Instance.UIController.FadeUpUIWithoutPanel(UnPause, 0.5f);
        }
        else{
            m_canvasGroup.alpha = 1f;
            if (GameController.Instance.UIController.FadePanelIsVisible())
            {
                GameController.Instance.UIController.FadeUpUI(null);
            }
        }
    }

    private void UnPause() {
        PauseScreen.Paused = false;
        m_canExit = true;
    }

    public void RestartLevel()
    {
        // Clearing m_canExit first stops repeated taps from queuing a second restart during the
        // fade.
        if (m_canExit)
        {
            GameController.Instance.TryShowAd();
            m_canExit = false;
            GameController.Instance.UIController.FadeDownUI(GameController.Instance.RestartLevel);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
        }
    }

    public void Pause()
    {
        // Refused during the countdown, after an exit, or while paused. UnPause restores
        // m_canExit.
        if (m_canExit && PauseScreen.Paused == false)
        {
            GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen(UIController.ScreenType.Pause, 0.5f);
            m_canExit = false;
            PauseScreen.Paused = true;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
        }
    }

    protected void Update() {
        if (m_level != null) { 
            // For example, 2.4 seconds ceils to 3 and 2.0 to 2, so each whole-second crossing
            // triggers one digit animation.
            int countdownTime = Mathf.CeilToInt(m_level.CountdownTimeLeft);
            if (countdownTime != m_lastCountdownTime)
            {
                SetCountdownTime(countdownTime, m_countdownText);
                m_lastCountdownTime = countdownTime;
            }
            //Set the timer over the load screen first.
            SetTimeText(m_level.TimeLeft, m_timerText);
        }
    }

    private void SetTimeText(float timeValue, Text textElement)
    {
        // Rounds rather than truncates, so 9.6 shows 10 and 9.4 shows 9.
        int timeValueAsInt = (int)Mathf.Round(timeValue);
        textElement.text = timeValueAsInt.ToString();
    }

    private void SetCountdownTime(int timeValue, Text textElement)
    {
        // Zero or negative values leave the last digit in place.
        if (timeValue > 0)
        {
            textElement.text = timeValue.ToString();
            RectTransform rectTransform = textElement.GetComponent<RectTransform>();
            rectTransform.localScale = new Vector3(m_countdownLargeScale, m_countdownLargeScale, m_countdownLargeScale);
            // Digits shrink from m_countdownLargeScale to 1 while fading in over 0.2 seconds.
            // SetUpdate(true) uses unscaled time, so this runs even when timeScale is 0.
            rectTransform.DOScale(new Vector3(1f, 1f, 1f), COUNTDOWN_DIGIT_SCALE_TIME).SetEase(Ease.OutSine).SetUpdate(true);
            textElement.SetAlpha(0);
            textElement.DOFade(1f, COUNTDOWN_DIGIT_SCALE_TIME).SetEase(Ease.InSine).SetUpdate(true);
        }
    }
}
