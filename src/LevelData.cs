/*
 * Describes one level: its scene data, its place in an area, a localised display name, its lock
 * and the medal it awards for a given time left. The game-side Init stores the lock, area and
 * indices, builds a save key from the indices, and subscribes to PlayerProgress completion and
 * reset events and to language changes. The editor-side Init only assigns the scene data. After
 * any completion, each LevelData initialised with that progress refreshes its own lock, and raises
 * OnLevelUnlocked only on a change from locked to unlocked.
 */
using System;
using FullInspector;
using I2.Loc;

public class LevelData : BaseScriptableObject {
    /// <summary>
    /// Raised with this instance when a completion turns this level's lock from locked to unlocked.
    /// </summary>
    public event Action<LevelData> OnLevelUnlocked; 

    public event Action OnReset;

    /// <summary>
    /// Static, so one subscription hears a name refresh from any level.
    /// </summary>
    public static event Action OnLevelNameRefreshed;

    //------------

    [UnityEngine.SerializeField]
    private SceneData m_sceneData;
    
    //------------

    private LevelLock m_lock;

    private LevelAreaData m_area;

    private int m_levelInAreaIdx;
    
    private int m_areaIndex;

    private string m_serialisationId = string.Empty;

    private string m_name = string.Empty;


    //------------

    public string Name { get { return m_name; }}

    public SceneData SceneData { get { return m_sceneData; } }

    public string SerialisationId { get { return m_serialisationId; } }

    public LevelAreaData Area { get { return m_area; }}

    public int LevelInAreaIndex { get { return m_levelInAreaIdx; } }

    //- Public Methods

    /// <summary>
    /// Initialise this instance. (GAME)
    /// </summary>
    public void Init(LevelLock levelLock, LevelAreaData area, int areaIndex, int levelIdx, PlayerProgress progress) {
        m_lock =  levelLock;
        m_area = area;
        m_levelInAreaIdx = levelIdx;
        m_areaIndex = areaIndex;

        // Zero-padded save key: area 3 and level 7 give "03_07". Indices of 100 or more keep all
        // their digits.
        m_serialisationId = areaIndex.ToString("D2")+"_"+levelIdx.ToString("D2");
        
        // Every level's completion reaches this handler, not only this level's, so the lock is
        // re-checked after each completion.
        progress.OnLevelHasBeenCompleted += HandleLevelCompleted;
        progress.OnProgressReset += Reset;
        // Builds the name now, and again on each language change.
        RefreshLevelName();

        SROptions.OnLanguageChanged += RefreshLevelName;
    }

    /// <summary>
    /// Initialise this instance. (EDITOR)
    /// </summary>
    public void Init(SceneData sceneData) {
        m_sceneData = sceneData;
    }
    
    /// <summary>
    /// Refreshs the name of the level.
    /// </summary>
    private void RefreshLevelName() {
        m_name = DetermineLevelName(m_areaIndex, m_levelInAreaIdx);

        if (OnLevelNameRefreshed != null) OnLevelNameRefreshed.Invoke();
    }

    /// <summary>
    /// Determines the name of the level.
    /// </summary>
    /// <returns>The level name.</returns>
    /// <param name="areaIdx">Area index.</param>
    /// <param name="levelInAreaIdx">Level in area index.</param>
    private string DetermineLevelName(int areaIdx, int levelInAreaIdx) {
        if (levelInAreaIdx == LevelAreaData.GOLD_RUN_LEVEL_INDEX) {
            // This is the gold boss level...
            return LocalizationManager.GetTermTranslation("GOLD_RUN") + " " + (areaIdx + 1);
        }

        // Build a normal level name...
        var levelTxt = LocalizationManager.GetTermTranslation("LEVEL");

        if(levelInAreaIdx == LevelAreaData.BOSS_LEVEL_INDEX) {
            // This is a boss level....
            levelTxt = levelTxt.ToUpper();
        }

        // Numbering runs across areas and starts at 1: if NUM_NON_GOLD_LEVELS_PER_AREA were 5,
        // area 1 level 2 would read as the translated term plus " 8".
        return levelTxt + " " + (((areaIdx * LevelAreaData.NUM_NON_GOLD_LEVELS_PER_AREA) + levelInAreaIdx) + 1);                    
    }

    //- Level Lock Callbacks

    private void Reset() {
        // PlayerProgress clears its saved times before raising its reset event, so the lock
        // re-evaluates against cleared progress before listeners here are told.
        m_lock.Refresh();
        
        if(OnReset != null) OnReset();
    }

    public bool IsBossLevel() {
        return m_levelInAreaIdx == LevelAreaData.BOSS_LEVEL_INDEX;
    }    
    
    public bool IsGoldBossLevel() {
        return m_levelInAreaIdx == LevelAreaData.GOLD_RUN_LEVEL_INDEX;
    }
      

    /// <summary>
    /// Handles the level completed.
    /// </summary>
    private void HandleLevelCompleted(LevelData level, float timeLeft) {        
        // The lock state is captured before Refresh so that only a change from locked to unlocked
        // raises the event. An already unlocked level stays silent.
        var wasLocked = m_lock.Locked;

        m_lock.Refresh();
        
        // Only invoke unlock if we've become unlocked.
        if(wasLocked && !m_lock.Locked) {
            OnLevelUnlocked.Invoke(this);
        }
    }

    public bool IsLocked() {
        return m_lock.Locked;
    }


    public enum Medal {
        NoMedal,
        
        Bronze,
        Silver,
        Gold,
        
        NumMedals
    }

    /// <summary>
    /// Thresholds are checked from Gold down, so the highest one that timeLeft reaches wins. A time
    /// below all three gives NoMedal.
    /// </summary>
    public Medal DetermineMedalFromTimeLeft(float timeLeft) {
        var medal = Medal.NoMedal;
        
        if (timeLeft >= m_sceneData.GoldTimeLimit) {
            medal = Medal.Gold;
        }
        else if (timeLeft >= m_sceneData.SilverTimeLimit) {
            medal = Medal.Silver;
        }
        else if (timeLeft >= m_sceneData.BronzeTimeLimit) {
            medal = Medal.Bronze;
        }

        return medal;
    }

}
