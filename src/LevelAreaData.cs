using UnityEngine;
using System;
using FullInspector;
using I2.Loc;

/*
 * Data Structure used to hold information about an "area" in our level. 
 * An area is a group of 6 levels
 */
public class LevelAreaData : BaseScriptableObject
{
    // Constants
    public const int NUM_LEVELS_PER_AREA = 6;
    /// <summary>
    /// Medal and unlock rules below are fixed to these indices: 0 to 3 normal levels, 4 the boss, 5
    /// the gold run.
    /// </summary>
    public const int NUM_UNLOCKED_LEVELS_PER_AREA = 4; //levels 0 - 3
    public const int MAX_DEMO_AREA = 3; //4 areas: 0, 1, 2, 3
    public const int BOSS_LEVEL_INDEX = 4;
    public const int NUM_NON_GOLD_LEVELS_PER_AREA = 5;
    public const int GOLD_RUN_LEVEL_INDEX = 5;
    //-------------------

    static string[] AREA_NAMES_KEYS = new string[] { "TEXT_ONE", "TEXT_TWO", "TEXT_THREE", "TEXT_FOUR", "TEXT_FIVE", "TEXT_SIX", "TEXT_SEVEN", "TEXT_EIGHT", "TEXT_NINE", "TEXT_TEN" };

    /// <summary>
    /// Raised without a null check, so a handler must be attached before any level completion can
    /// unlock this area.
    /// </summary>
    public event Action<LevelAreaData> OnAreaUnlocked;
    public event Action<LevelData> OnLevelUnlocked;
    public static event Action OnAreaNameRefreshed;

    private LevelAreaData m_previousLevelAreaData;
    [SerializeField]
    private LevelData[] m_levels = new LevelData[NUM_LEVELS_PER_AREA];
    private PlayerProgress m_progress;
    
    //Human-Readable name of this area
    private string m_name = string.Empty;
    public string Name { get { return m_name; } }
    public LevelData[] Levels { get { return m_levels; } }

    private GameData.SECTION m_section;
    private int m_areaIndexInSection;
    public int AreaIndexInSection { get { return m_areaIndexInSection; } }
    private bool m_locked;

    /// <summary>
    /// Return whether this area is locked and not accessible by the player yet
    /// </summary>
    public bool IsLocked()
    {
        return m_locked;
    }

    public void Init(LevelAreaData previousLevelAreaData, int areaIndex, GameData.SECTION section, int areaIndexInSection, PlayerProgress progress)
    {
        m_previousLevelAreaData = previousLevelAreaData;
        m_progress = progress;
        m_section = section;
        m_areaIndexInSection = areaIndexInSection;

        RefreshLock(progress);
        RefreshAreaName();

        // These handlers are never removed, so Init should run only once per area or each event
        // will fire its handler several times.
        SROptions.OnLanguageChanged += RefreshAreaName;
        progress.OnLevelHasBeenCompleted += HandleLevelCompleted;
        progress.OnProgressReset += () =>
        {
            RefreshLock(progress);
        };

        InitLevels(areaIndex, progress);
    }

    void RefreshAreaName()
    {
        // The "Zone" prefix is used only for the BLACK section when the language is English;
        // every other case uses the localized "AREA" term.
        if (m_section == GameData.SECTION.ORIGINAL || LocalizationManager.CurrentLanguage != "English")
        {
            // m_areaIndexInSection indexes AREA_NAMES_KEYS, so it must stay within 0 to 9 or this
            // throws.
            m_name = LocalizationManager.GetTermTranslation("AREA") + " " + LocalizationManager.GetTermTranslation(AREA_NAMES_KEYS[m_areaIndexInSection]);
        }
        else
        {
            m_name = "Zone " + LocalizationManager.GetTermTranslation(AREA_NAMES_KEYS[m_areaIndexInSection]);
        }

        if (OnAreaNameRefreshed != null)
        {
            OnAreaNameRefreshed();
        }
    }
    
    void HandleLevelCompleted(LevelData level, float timeLeft)
    {
        bool wasLocked = m_locked;
        RefreshLock(m_progress);

        // Fires only on the locked-to-unlocked transition, so completing further levels in an
        // already open area raises nothing.
        if (wasLocked && !m_locked)
        {
            OnAreaUnlocked(this);
        }
    }

    void InitLevels(int areaIndex, PlayerProgress progress)
    {
        for (int i = 0; i < m_levels.Length; ++i)
        {
            LevelData levelData = m_levels[i];

            switch (i)
            {
                case BOSS_LEVEL_INDEX:
                    //Boss level is locked on levels 0 to 3
                    levelData.Init(new LevelLock(m_levels, 0, 3, progress, LevelData.Medal.NoMedal), this, areaIndex, i, progress);
                    break;
                case GOLD_RUN_LEVEL_INDEX:
                    //Gold run level is locked on levels 0 to 4 with a gold medal
                    levelData.Init(new LevelLock(m_levels, 0, 4, progress, LevelData.Medal.Gold), this, areaIndex, i, progress);
                    break;
                default:
                    // Only the first area chains its normal levels one after another; other areas
                    // use the area-based lock for levels 0 to 3.
                    if (areaIndex == 0 && i > 0)
                    {
                        //In the first area, lock the level on the levels before it
                        levelData.Init(new LevelLock(m_levels, 0, i - 1, progress, LevelData.Medal.NoMedal), this, areaIndex, i, progress);
                    }
                    else
                    {
                        levelData.Init(new LevelLock(this, progress), this, areaIndex, i, progress);
                    }
                    break;
            }

            levelData.OnLevelUnlocked += (LevelData data) =>
            {
                // Re-raised without a null check; a subscriber to this area's OnLevelUnlocked must
                // exist before a level unlocks.
                OnLevelUnlocked(data);
            };
        }
    }

    void RefreshLock(PlayerProgress progress)
    {
        // The first area has no predecessor and is always open.
        if (m_previousLevelAreaData == null)
        {
            m_locked = false;
        }
        else
        {
            // NUM_LEVELS_PER_AREA - 2 is 4, so the previous area's levels 0 to 4, including the
            // boss but not the gold run, must be completed to unlock this one.
            m_locked = !progress.LevelRangeHasBeenCompleted(m_previousLevelAreaData.Levels, 0, NUM_LEVELS_PER_AREA - 2);
        }
    }
}
