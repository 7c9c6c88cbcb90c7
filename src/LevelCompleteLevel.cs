/*
 * Shows one level slot on the level-complete screen. Reset stores the level and a load callback,
 * then Refresh reads the player's medal to set the medal panel, the lock icon, and a cursor shown
 * only on unlocked, uncompleted levels. GotoLevel loads only unlocked levels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteLevel : MonoBehaviour
{
    [SerializeField]
    private MedalPanel m_medalPanel;

    [SerializeField]
    private Image m_lockImage;

    [SerializeField]
    private Animator m_cursor;

    private LevelData m_levelData;
    
    private Action<LevelData> m_loadLevel;

    private bool m_lockedAtLevelStart;

    public LevelData LevelData { get { return m_levelData; } }

    public MedalPanel MedalPanel { get { return m_medalPanel; } }

    public bool LockedAtLevelStart { get { return m_lockedAtLevelStart; } }

    internal void Reset(LevelData levelData, Action<LevelData> loadLevel)
    {
        m_levelData = levelData;
        m_loadLevel = loadLevel;

        // Taken once here, while Refresh re-reads IsLocked, so the two can differ after an unlock.
        m_lockedAtLevelStart = levelData.IsLocked();

        Refresh();
    }

    public void Refresh()
    {
        LevelData.Medal currentMedal = LevelData.Medal.NoMedal;

        bool levelCompleted = GameController.Instance.GameData.PlayerProgress.CurrentMedalForLevel(m_levelData, ref currentMedal);

        m_medalPanel.Reset(levelCompleted, currentMedal);
        m_lockImage.gameObject.SetActive(m_levelData.IsLocked());
        m_cursor.gameObject.SetActive(!levelCompleted && !m_levelData.IsLocked());
        // Undoes any speed change made by CompleteCursorAnim.
        m_cursor.speed = 1;
    }

    public void GotoLevel()
    {
        if (!m_levelData.IsLocked())
        {
            m_loadLevel(m_levelData);
        }
    }

    /// <summary>
    /// Completes the cursor animation.
    /// </summary>
    /// <param name="timeToStop">The amount to time (in seconds) to complete the animation</param>
    public void CompleteCursorAnim(float timeToStop)
    {
        if(m_cursor.gameObject.activeSelf)
        {
            AnimatorStateInfo stateInfo = m_cursor.GetCurrentAnimatorStateInfo(0);
            // Seconds left in the current loop. For example, length 2 and normalizedTime 3.25 give
            // 2 × 0.75 = 1.5, so a timeToStop of 0.5 sets the speed to 3.
            float timeTilNextSec = (stateInfo.length * (1f- (stateInfo.normalizedTime % 1)));

            m_cursor.speed = timeTilNextSec/timeToStop;
        }
    }
}
