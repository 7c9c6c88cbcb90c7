// NOTE: LevelLock is a utility class used to determine when a model is "locked" by querying player progress against a given level array. (LevelLock, is not a Unity MonoBehavior)
public class LevelLock
{
	public LevelLock(LevelAreaData area, PlayerProgress progress)
	{
		m_area = area;
		m_progress = progress;
		
		// Lock state is cached; call Refresh after progress changes.
		Refresh();
	}
	
	public LevelLock(LevelData[] levelList, int levelRangeStart, int levelRangeEnd, PlayerProgress progress, LevelData.Medal minMedal = LevelData.Medal.NoMedal)
	{
		m_levelList = levelList;
		m_levelRangeStart = levelRangeStart;
		m_levelRangeEnd = levelRangeEnd;
		m_progress = progress;
		m_minMedal = minMedal;
		
		Refresh();
	}
	
	public bool Locked
	{
		get { return m_locked; }
	}
	
	public void Refresh()
	{
		if (m_levelList != null)
		{
			// Unlocked only when the player has completed the level range and met the minimum
			// medal; the level list takes priority over an area.
			m_locked = !(m_progress.LevelRangeCompletedAndMeetsMedalRequirement(m_levelList, m_levelRangeStart, m_levelRangeEnd, m_minMedal));
		}
		else if (m_area != null)
		{
			m_locked = m_area.IsLocked();
		}
		else
		{
			// With neither a level list nor an area, the lock is always open.
			m_locked = false;
		}
	}
	
	private LevelAreaData m_area;
	private LevelData[] m_levelList;
	private int m_levelRangeStart = -1;
	private int m_levelRangeEnd = -1;
	private LevelData.Medal m_minMedal;
	private PlayerProgress	m_progress;
	
	private bool	m_locked;
}
