/*
 * Controls the level intro screen. Show fills in the level name and nickname, resets the
 * transition and plays the opening, whose callback loads the current level and plays the post-load
 * transition. StartLevel and BackToLevelSelect each start one exit, guarded by m_transitioningOut.
 * StartLevel goes through recording, then tweens to the game camera and closes the screen, passing
 * the transition's Reset as the camera call's callback. Start must run before Show, because it
 * builds the transition and registers the language, level-name and back-button listeners.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A script that controls the level intro screen.
/// </summary>
public class LevelIntroScreen : GameScreen
{
    const float LEVEL_LOAD_FADE_TRANSITION_TIME = 2f;
    const float START_TRANSITION_TIME = .5f;

    [SerializeField]
    Text m_levelNameText;

    [SerializeField]
    Text m_levelNickNameText;

    [SerializeField]
    Button m_startLevelButton;

    [SerializeField]
    Image m_levelLoadFadeImage;

    [SerializeField]
    Image m_levelCircleImage;

    [SerializeField]
    RectTransform m_lineTransform;

    [SerializeField]
    RectTransform m_textBox;

    [SerializeField]
    Image m_background;

    [SerializeField]
    Image m_backImage;

    [SerializeField]
    RectTransform m_videoButtons;

    LevelIntroScreenTransition m_transition;
    float m_textBoxIn;
    float m_lineIn;
    float m_textIn;

    bool m_transitioningOut;

    bool m_inShowCall;

    public Image LevelCircleImage
    {
        get { return m_levelCircleImage; }
    }

    protected void Start()
    {
        // Layout positions are read in Start, before any transition has moved these elements.
        m_textBoxIn = m_textBox.anchoredPosition.x;
        m_lineIn = m_lineTransform.anchoredPosition.y;
        m_textIn = m_levelNameText.GetComponent<RectTransform>().anchoredPosition.x;

        m_transition = new LevelIntroScreenTransition(m_levelNameText, m_levelNickNameText, m_startLevelButton, m_levelLoadFadeImage, m_levelCircleImage, m_lineTransform, m_textBox, m_background, m_videoButtons);

        SROptions.OnLanguageChanged += RefreshLevelNameFontSize;
        LevelData.OnLevelNameRefreshed += RefreshLevelName;

        HardwareBackButton.RegisterListener(HandleBackPressed);
    }

    void RefreshLevelName()
    {
        // The level-name event can fire when there is no current level, so both values are
        // checked.
        if (m_levelNameText != null && GameController.Instance.CurrentLevelData != null)
        {
            m_levelNameText.text = GameController.Instance.CurrentLevelData.Name;
        }
    }

    /// <summary>
    /// Called when the level intro screen shows.
    /// </summary>
    public override void Show()
    {
        m_inShowCall = true;

        LevelData level = GameController.Instance.CurrentLevelData;
        m_levelNameText.text = level.Name;
        // An empty or missing nickname falls back to the literal placeholder.
        m_levelNickNameText.text = !string.IsNullOrEmpty(level.SceneData.NickName) ? level.SceneData.NickName : "nickname";
        GetComponent<CanvasGroup>().alpha = 1;
        m_transition.Reset();
        // LoadLevelAndShowStartLevelButton is handed to the opening transition, so loading waits
        // on that animation.
        m_transition.DoScreenOpeningTransition(START_TRANSITION_TIME, LoadLevelAndShowStartLevelButton);

        EnableNickNameBasedOnGameLanguage();

        m_transitioningOut = false;

        // The back image is hidden only on devices classed as iPhone aspect.
        m_backImage.enabled = (EquivalentDevice.DetermineDeviceAspect() != EquivalentDevice.DEVICE_ASPECT.IPHONE);

        RefreshLevelNameFontSize();

        m_inShowCall = false;
    }

    bool HandleBackPressed()
    {
        if (gameObject.activeInHierarchy)
        {
            BackToLevelSelect();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Callback for pressing start.
    /// </summary>
    public void StartLevel()
    {
        if (!m_transitioningOut)
        {
            m_transitioningOut = true;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");

            GameController.Instance.RecordingController.StartRecording(StartLevel_Internal);
        }
    }

    void StartLevel_Internal()
    {
        // The closing transition runs over 1 while the camera tween proceeds.
        GameController.Instance.CurrentLevel.TweenToGameCameraAndThenStartCountdown(m_transition.Reset);
        m_transition.DoScreenClosingTranstion(1);
    }

    /// <summary>
    /// Callback for pressing the back button.
    /// </summary>
    public void BackToLevelSelect()
    {
        if (!m_transitioningOut)
        {
            m_transitioningOut = true;
            GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.LevelSelect, 1);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
        }
    }

    void LoadLevelAndShowStartLevelButton()
    {
        GameController.Instance.LoadCurrentlySetLevel();

        // The post-load transition takes a callback, so an empty one is passed.
        m_transition.DoPostLevelLoadTransition(LEVEL_LOAD_FADE_TRANSITION_TIME, () => { });
    }

    void EnableNickNameBasedOnGameLanguage()
    {
        if(GameController.Instance.GameLanguageIsEnglish())
        {
            m_levelNickNameText.gameObject.SetActive(true);
        }
        else
        {
            m_levelNickNameText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called from Show and on language change. English gets font size 100 and every other language
    /// gets 70.
    /// </summary>
    public void RefreshLevelNameFontSize()
    {
        if(GameController.Instance.GameLanguageIsEnglish())
        {
            m_levelNameText.fontSize = 100;
        }
        else
        {
            m_levelNameText.fontSize = 70;
        }
    }
}
