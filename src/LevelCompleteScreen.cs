using System;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using I2.Loc;

public class LevelCompleteScreen : GameScreen
{
    #region Private data members
    private const float WIN_TRANSITION_TIME = 2f;
    private const float LEVEL_INTRO_TRANSITION_TIME = 1f;
    private const float MAIN_MENU_TRANSITION_TIME = 1f;

    // Text displaying the completion time
    [SerializeField]
    private Text m_timeText;

    [SerializeField]
    private Text m_nextButtonText; 

    // Text indicating a new level was just unlocked
    [SerializeField]
    private Text m_unlockedText;

    [SerializeField]
    private LevelCompleteLevels m_levels;

    [SerializeField]
    private CanvasScaler m_scaler;

    [SerializeField]
    private RectTransform m_introScreenCircle;

    [SerializeField]
    private RectTransform m_levelSelectLevels;

    /// <summary>
    /// Button parent objects we need to hide and shiw at the right time
    /// </summary>
    [SerializeField]
    private GameObject m_achievementsButton, m_sectionSwitchButton, m_puchaseBlackButton;

    /// <summary>
    /// Text for the price of black
    /// </summary>
    [SerializeField]
    private Text m_blackPrice;

    /// <summary>
    /// The current level
    /// </summary>
    private Level m_currentLevel;

    /// <summary>
    /// The next level to play.
    /// </summary>
    private LevelData m_unlockedLevel, m_nextLevel;

    private LevelAreaData m_unlockedArea, m_nextArea;

    /// <summary>
    /// Transition object managing the transitions.
    /// </summary>
    private LevelCompleteScreenTransition m_transition;

    /// <summary>
    /// There medal the player had on the current level when they 
    /// started it.
    /// </summary>
    private LevelData.Medal m_levelStartMedal;

    /// <summary>
    /// Flag to keep track of whether or not we've started transitioning out
    /// </summary>
    private bool m_transitioningOut = false;

    /// <summary>
    /// The number of levels complete.  This resets every time the player reloads the main menu.
    /// </summary>
    static int s_numLevelsComplete;

    /// <summary>
    /// The number of levels complete for which should trigger the first asking of a rating.
    /// </summary>
    const int NUM_LEVELS_COMPLETE_TO_ASK_FOR_REVIEW = 2;

    #endregion

    #region MonoBehaviour messages
    protected void Awake()
    {
        // OnLevelInit sets the level that the time text and the next target are based on.
        Level.OnLevelInit += HandleLevelInit;
        Level.OnLevelSuccess += HandleLevelSuccess;
        Level.OnLevelReset += HandleLevelReset;
    }

    protected void OnDestroy()
    {
        Level.OnLevelInit -= HandleLevelInit;
        Level.OnLevelSuccess -= HandleLevelSuccess;
        Level.OnLevelReset -= HandleLevelReset;
        LevelData.OnLevelNameRefreshed -= RefreshLocalisations;
    }

    /// <summary>
    /// The GameData events are subscribed in Start rather than Awake because
    /// GameController.Instance is used.
    /// </summary>
    protected void Start()
    {
        GameController.Instance.GameData.OnLevelUnlocked += HandleLevelUnlocked;
        GameController.Instance.GameData.OnAreaUnlocked += HandleAreaUnlocked;

        m_transition = new LevelCompleteScreenTransition(this, m_levelSelectLevels, m_scaler);

        LevelData.OnLevelNameRefreshed += RefreshLocalisations;

        // Back returns to the main menu only while this screen is visible. Otherwise it returns
        // false so other listeners can handle it.
        HardwareBackButton.RegisterListener(HandleBackPressed);
    }
    #endregion

    #region Private methods

    private void HandleLevelInit(Level level)
    {
        m_currentLevel = level;
    }

    private bool HandleBackPressed()
    {
        if (gameObject.activeInHierarchy)
        {
            GotoMainMenu();
            return true; 
        }

        // Nothing done.
        return false;
    }

    private void RefreshLocalisations()
    { 
        RefreshNext();
        RefreshNextButton();
        RefreshTimeText();
    }

    private void HandleLevelReset(Level level)
    {
        // Unlock state is per attempt, so it is cleared when a level restarts.
        m_unlockedLevel = null;
        m_unlockedArea = null;
        m_unlockedText.gameObject.SetActive(false);
        // Lock states are captured here, before the attempt, so the transition can show what the
        // attempt unlocked.
        m_levels.Reset(level.Data.Area, GotoLevel);

        // Keep track of the medal at the start to easily determine
        // which medal celebration animations to play at the end.
        GameController.Instance.GameData.PlayerProgress.CurrentMedalForLevel(level.Data, ref m_levelStartMedal);
    }

    private void HandleLevelSuccess(Level level)
    {
        RefreshTimeText();
        RefreshNext();
        RefreshNextButton();        
    }

    private void RefreshTimeText()
    {
        if (m_currentLevel != null)
        {
            // Time taken is the limit minus the time left, e.g. 30 - 12.345 gives "17.65".
            string time = (m_currentLevel.Data.SceneData.TimeLimit - m_currentLevel.TimeLeft).ToString("F2");
            m_timeText.text = LocalizationManager.GetTermTranslation("COMPLETED_IN") + " " + time + LocalizationManager.GetTermTranslation("SECONDS_ABV");
        }
    }

    private void HandleAreaUnlocked(LevelAreaData area)
    {
        m_unlockedArea = area;
        RefreshNext();
        RefreshNextButton();
    }

    private void HandleLevelUnlocked(LevelData level)
    {
        // When several levels unlock at once, a gold boss level beats a boss level, and a boss
        // level beats a normal level. Otherwise the first one is kept.
        if(m_unlockedLevel == null)
        {
            m_unlockedLevel = level;
        }
        else if(level.IsGoldBossLevel())
        {
            m_unlockedLevel = level;
        }
        else if (level.IsBossLevel() && !m_unlockedLevel.IsGoldBossLevel())
        {
            m_unlockedLevel = level;
        }

        RefreshNext();
        RefreshNextButton();
    }

    public override void Show()
    {
        Level currentLevel = GameController.Instance.CurrentLevel;
        m_levels.Refresh();

        // This is the current medal the player achieved.
        LevelData.Medal currentMedal = currentLevel.Data.DetermineMedalFromTimeLeft(currentLevel.TimeLeft);
        m_blackPrice.text = GameController.Instance.BillingController.LocalisedProductPrice("com.alvivik.alvivik.black");
        m_puchaseBlackButton.SetActive(!GameController.Instance.BillingController.IsPurchased("com.alvivik.alvivik.black"));
        // Ad is deferred until the win transition has played.
        m_transition.Reset();
        m_transition.DoPostLevelTransition(WIN_TRANSITION_TIME, currentLevel.Data, m_levelStartMedal, currentMedal);

        // We'll wait for the level transition to finish before trying to show an ad.
        Timer.DelayedCall(WIN_TRANSITION_TIME, () =>
        {
            s_numLevelsComplete++;

            // No ad is shown if the player has already left the screen during the delay.
            if(!m_transitioningOut)
            {
                GameController.Instance.TryShowAd(true);
            }
        });

        // Cleared after the delayed call is scheduled. Any button press before the delay ends sets
        // it again and stops the ad.
        m_transitioningOut = false;
    }

    public void RestartLevel()
    {
        // Ignores repeat presses once a transition has started.
        if(!m_transitioningOut)
        {
            m_transitioningOut = true;
            MasterAudio.PlaySound("Pressed");
            // Restarting waits for the recording to start, which then runs the fade.
            GameController.Instance.RecordingController.StartRecording(RestartLevel_Internal);
        }
    }

    private void RestartLevel_Internal()
    {
        GameController.Instance.UIController.FadeDownUI(GameController.Instance.RestartLevel, 1f);
    }

    public void GotoAchievements()
    {
        GameController.Instance.GameServices.ShowAchievements();
        MasterAudio.PlaySound("Pressed");
    }

    private void GotoLevel(LevelData levelData)
    {
        // Choosing the level just played restarts it instead of opening the intro screen.
        if (levelData == GameController.Instance.CurrentLevelData)
        {
            RestartLevel();
        }
        else
        {
            m_transitioningOut = true;
            GameController.Instance.SetLevel(levelData);

            Action cb = () =>
            {
                GameController.Instance.UIController.ShowScreen(UIController.ScreenType.LevelIntro);
            };

            // The transition starts from the tile for this level. The value is null if the level
            // is not in the shown area.
            m_transition.DoIntroScreenTransition(LEVEL_INTRO_TRANSITION_TIME, m_levels.LevelCompleteLevel(levelData), m_introScreenCircle, cb);

            MasterAudio.PlaySound("Pressed");
        }
    }

    public void NextLevel()
    {
        if (!m_transitioningOut)
        {
            if (m_nextLevel != null)
            {
                GotoLevel(m_nextLevel);
            }
            else if (m_nextArea != null)
            {
                GotoLevelSelectScreen(m_nextArea);
            }

            // GotoLevel plays the press sound itself.
            if (m_nextLevel == null)
            {
                MasterAudio.PlaySound("Pressed");
            }
        }
    }

    public void PurchaseBlack()
    {
        GameController.Instance.BillingController.Purchase("com.alvivik.alvivik.black");
    }

    public void GotoMainMenu()
    {
        // Ignores presses once a transition has started.
        if (!m_transitioningOut)
        {
            LevelAreaData nextAreaToUnlock = null;
            // If on last level of gold area pass that area
            if (m_currentLevel.Data.IsGoldBossLevel()){
                nextAreaToUnlock = GameController.Instance.GameData.NextArea(m_currentLevel.Data.Area);
            }

            GotoLevelSelectScreen(nextAreaToUnlock);
            MasterAudio.PlaySound("Pressed");
        }
    }

    private void GotoLevelSelectScreen(LevelAreaData areaToScrollTo = null)
    {
        m_transitioningOut = true;
        Action cb = () => { GameController.Instance.UIController.ShowLevelSelectScreen(areaToScrollTo); };
        m_transition.DoLevelSelectScreenTransition(MAIN_MENU_TRANSITION_TIME, cb);
    }

    private void RefreshNext()
    {
        // The next target is rebuilt from scratch each time, so values from an earlier refresh
        // never carry over.
        m_nextArea = null;
        m_nextLevel = null;

        if (m_currentLevel != null)
        {
            LevelData completedLevel = m_currentLevel.Data;

            if (m_unlockedLevel != null)
            {
                // An unlocked boss level or gold boss level takes priority and is announced. A
                // gold boss level sends the player to the area's level select, not straight into
                // the level.
                if(m_unlockedLevel.IsBossLevel() || m_unlockedLevel.IsGoldBossLevel())
                {
                    if (m_unlockedLevel.IsGoldBossLevel())
                    {
                        m_nextArea = completedLevel.Area;
                    }
                    else
                    {
                        m_nextLevel = m_unlockedLevel;
                    }

                    SetUnlockedText(m_unlockedLevel.Name);
                    return;
                }
            }

            // A newly unlocked area comes next, unless a boss or gold boss unlock has already been
            // chosen.
            if(m_unlockedArea != null)
            {
                m_nextArea = m_unlockedArea;
                SetUnlockedText(m_unlockedArea.Name);
                return;
            }

            LevelData nextLevel = GameController.Instance.GameData.NextLevel(completedLevel);

            // If boss level we want to jump to the next sectoin.
            if (completedLevel.IsGoldBossLevel() ||
                (nextLevel == null || completedLevel.IsBossLevel() && nextLevel.IsLocked()))
            {
                m_nextArea = GameController.Instance.GameData.NextArea(completedLevel.Area);

                // For the last area we want to allow them to jump back to the first area.
                if (m_nextArea == null)
                {
                    // After the last area, the player is pointed back to the completed level's own
                    // area.
                    m_nextArea = completedLevel.Area;
                }
            }
            else
            {
                m_nextLevel = nextLevel;
            }
        }
    }

    private void SetUnlockedText(string unlockedEntityName)
    {
        m_unlockedText.gameObject.SetActive(true);
        m_unlockedText.text = unlockedEntityName + " " + LocalizationManager.GetTermTranslation("UNLOCKED");
    }

    private void RefreshNextButton()
    {
        // The button is hidden when there is no next level or area.
        m_nextButtonText.transform.parent.gameObject.SetActive(true);

        if (m_nextLevel != null)
        {
            m_nextButtonText.text = m_nextLevel.Name;
        }
        else if (m_nextArea != null)
        {
            m_nextButtonText.text = m_nextArea.Name;
        }
        else
        {
            m_nextButtonText.transform.parent.gameObject.SetActive(false);
        }
    }
    #endregion
}
