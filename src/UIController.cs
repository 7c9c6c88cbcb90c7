/*
 * Owns the UI that persists across scenes: one screen per ScreenType, a full-screen fade panel, a
 * broadcast panel and popups. Awake finds each screen by name, and ShowScreen leaves only the
 * chosen one active. The fade methods tween either the panel or the active screen's canvas group
 * through one shared tweener, so a new fade cancels the previous one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class UIController : MonoBehaviour 
{
	public enum ScreenType
	{
        CompanySplash,
		HUD,
		LevelComplete,
		LevelFailed,
		LevelSelect,
        LevelIntro,
        Pause,
		SectionSelect,
        SmartPassCheck,

		NumScreens
	}

	public const float DEFAULT_SCREEN_TRANSITION_DURATION = 1f;
    public const float DEFAULT_SCREEN_TRANSITION_DURATION_HALF = DEFAULT_SCREEN_TRANSITION_DURATION * 0.5f;

    [SerializeField] private Popups m_popups = null;
    [SerializeField] private CanvasScaler m_canvasScaler = null;

    private Image m_fadePanel = null;
    private List<GameScreen> m_screens = new List<GameScreen> ();
    private BroadcastPanel m_broadcastPanel = null;

    private Tweener m_fadeTweener = null;

    public BroadcastPanel BroadcastPanel
    {
        get { return m_broadcastPanel; }
    }

    public bool PopupsShowing
    {
        get { return m_popups.Showing; }
    }

    protected void Awake()
    {
        m_fadePanel = gameObject.FindChild ("FadePanel", true).GetComponent<Image> ();
        // Starts fully opaque so the UI begins covered; HideFadePanel or a fade up reveals it.
        m_fadePanel.SetAlpha (1f);

        m_broadcastPanel = gameObject.FindChild("BroadcastPanel", true).GetComponent<BroadcastPanel>();
        m_broadcastPanel.Init();

        for (int i = 0 ; i < (int)ScreenType.NumScreens ; ++i)
        {
            // Names come from the enum, so HUD looks for "HUDScreen". Adding list entries in enum
            // order lets the enum value index m_screens.
            string goName = ((ScreenType)i).ToString() + "Screen";
            GameObject screenGameobject = gameObject.FindChild(goName, true);
            // Each screen stays active until the first ShowScreen deactivates all but one.
            screenGameobject.SetActive(true);

            GameScreen[] screens = screenGameobject.GetComponents<GameScreen>();
            // Only the first GameScreen component on each object is used.
            m_screens.Add(screens[0]);
        }

        DontDestroyOnLoad(gameObject);
    }

    protected void Start()
    {
        m_popups.Initialise ();
    }

    public bool FadePanelIsVisible()
    {
        // True during any part of a fade, not only when the panel is fully opaque.
        return m_fadePanel.color.a > 0f;
    }

    public void HideFadePanel()
    {
        m_fadePanel.SetAlpha (0f);
    }

    public void FadeDownUI(System.Action onFadeComplete = null, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        Fade(1f, onFadeComplete, duration);
    }

    /// <summary>
    /// Without the panel, down fades the active screen's canvas group to 0 and up fades it to 1,
    /// the opposite alpha targets of the panel versions.
    /// </summary>
    public void FadeDownUIWithoutPanel(Action onFadeComplete = null, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeWithoutPanel(0f, onFadeComplete, duration);
    }

    public void FadeUpUI(Action onFadeComplete = null, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        Fade(0f, onFadeComplete, duration);
    }

    public void FadeUpUIWithoutPanel(Action onFadeComplete = null, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeWithoutPanel(1f, onFadeComplete, duration);
    }

    public void FadeDownUIAndThenShowScreen(ScreenType screenType, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeDownUI(() =>
        {
            ShowScreen(screenType);
        }, duration);
    }

    public void FadeDownUIWithoutPanelAndThenShowScreen(ScreenType screenType, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        FadeWithoutPanel(0f, () =>
        {
            ShowScreen(screenType);
        }, duration);
    }

    public void ShowLevelSelectScreen(LevelAreaData areaToScrollTo = null)
    {
        LevelSelectScreen screen = FindScreen(ScreenType.LevelSelect) as LevelSelectScreen;

        screen.AreaToScrollToOnShow = areaToScrollTo;

        ShowScreen(ScreenType.LevelSelect);
    }

    /// <summary>
    /// The scroll area is set before fading so it is in place when ShowScreen calls Show.
    /// </summary>
    public void FadeDownUIAndThenShowLevelSelectScreen(LevelAreaData areaToScrollTo = null, float duration = DEFAULT_SCREEN_TRANSITION_DURATION)
    {
        LevelSelectScreen screen = FindScreen(ScreenType.LevelSelect) as LevelSelectScreen;

        screen.AreaToScrollToOnShow = areaToScrollTo;

        FadeDownUI(() =>
        {
            ShowScreen(ScreenType.LevelSelect);
        }, duration);
    }

    public void ShowPopup(Popups.Type popupType, RectTransform existingScreenRoot, float existingScreenRootDefaultX, Action onPopupHidden = null)
    {
        // Slides the current screen left by the canvas width over half the default duration; for
        // example, default X 0 on a 1080-wide canvas goes to -1080. SetUpdate(true) keeps it
        // moving while timeScale is 0.
        existingScreenRoot.DOAnchorPosX(existingScreenRootDefaultX - m_canvasScaler.GetComponent<RectTransform>().sizeDelta.x, DEFAULT_SCREEN_TRANSITION_DURATION_HALF).SetUpdate(true);
        // The callback handed to Popups slides the screen back to its default X and, when given,
        // runs onPopupHidden after that slide.
        m_popups.Show(popupType, DEFAULT_SCREEN_TRANSITION_DURATION_HALF, () =>
        {
            Tweener tween = existingScreenRoot.DOAnchorPosX(existingScreenRootDefaultX, DEFAULT_SCREEN_TRANSITION_DURATION_HALF).SetUpdate(true);
            if (onPopupHidden != null)
                tween.OnComplete(() => { onPopupHidden(); });
        });

        MasterAudio.PlaySound("Pressed");
    }

	public void ShowScreen (ScreenType screenType)
	{
		// Deactivates every screen and reactivates only the chosen one, calling its Show; a type
		// outside the range leaves all screens hidden.
		for (int i = 0 ; i < (int)ScreenType.NumScreens ; ++i)
		{
			m_screens[i].gameObject.SetActive (false);

			if (i == (int)screenType)
			{
				m_screens[i].gameObject.SetActive (true);
				m_screens[i].Show ();
			}
		}
	}
	
	public GameScreen FindScreen (ScreenType screenType)
	{
		for (int i = 0 ; i < (int)ScreenType.NumScreens ; ++i)
		{
			// Returns null for NumScreens or any value outside the enum.
			if (i == (int)screenType)
				return m_screens[i];
		}

		return null;
	}

    private GameScreen FindActiveScreen()
    {
        for (int i = 0; i < (int)ScreenType.NumScreens; ++i)
        {
            // Finds the first active screen in enum order; after ShowScreen this is the one shown.
            if (m_screens[i].isActiveAndEnabled)
                return m_screens[i];
        }

        return null;
    }

    private void Fade(float target, Action onFadeComplete, float duration)
    {
        // Kill leaves the old tween's callback unrun, whether it was a panel fade or a screen
        // fade.
        if (m_fadeTweener != null)
        {
            m_fadeTweener.Kill();
        }

        // SetUpdate(true) runs the fade on unscaled time so it works while paused.
        m_fadeTweener = m_fadePanel.DOFade(target, duration).SetUpdate(true).OnComplete(() =>
        {
            m_fadeTweener = null;

            if (onFadeComplete != null)
            {
                onFadeComplete();
            }
        });
    }

    private void FadeWithoutPanel(float target, Action onFadeComplete, float duration)
    {
        if (m_fadeTweener != null)
        {
            m_fadeTweener.Kill();
        }

        // Fades whichever screen is active when the call starts.
        CanvasGroup canvasGroup = FindActiveScreen().GetComponent<CanvasGroup>();
        m_fadeTweener = canvasGroup.DOFade(target, duration).SetUpdate(true).OnComplete(() =>
        {
            m_fadeTweener = null;

            if (onFadeComplete != null)
            {
                onFadeComplete();
            }
        });
    }
}
