using UnityEngine;

/// <summary>
/// Which tutorial comes next. The tutorials are shown once each, in the order of Type, each on its own
/// level; the next one is kept in PlayerPrefs with the rest of the progress.
/// </summary>
public class TutorialData
{
	/// <summary>
	/// In the order the tutorials are shown.
	/// </summary>
	public enum Type
	{
		RedButton,
		BlueButton,
		Power,
		Colour,
		ColourReminder,
		NumTypes
	}

	private const string NEXT_TUTORIAL_KEY = "NEXT_TUTORIAL";

	/// <summary>
	/// LevelData.SerialisationId ("area_level") of the level each tutorial is shown on, by Type. They
	/// are the first area's levels 1 to 5: only one tutorial is shown per countdown, and the first
	/// area's levels unlock one after another, so the player meets them in exactly this order.
	/// </summary>
	private static readonly string[] TUTORIAL_LEVEL_IDS = new string[(int)Type.NumTypes] { "00_00", "00_01", "00_02", "00_03", "00_04" };

	private Type m_nextTutorial;

	public TutorialData()
	{
		// A value out of range (e.g. a newer save with more tutorials) counts as all shown.
		int saved = PlayerPrefs.GetInt(NEXT_TUTORIAL_KEY, (int)Type.RedButton);
		m_nextTutorial = (Type)Mathf.Clamp(saved, 0, (int)Type.NumTypes);
	}

	/// <summary>
	/// The next tutorial not yet shown; NumTypes once all have been shown.
	/// </summary>
	public Type NextTutorial
	{
		get { return m_nextTutorial; }
	}

	public void MoveToNextTutorial()
	{
		if (m_nextTutorial < Type.NumTypes)
		{
			m_nextTutorial++;
			PlayerPrefs.SetInt(NEXT_TUTORIAL_KEY, (int)m_nextTutorial);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// True when the next tutorial not yet shown belongs to this level. A level made on the fly for a
	/// scene played on its own has no SerialisationId and gets none.
	/// </summary>
	public bool TutorialPendingForLevel(LevelData level)
	{
		return level != null
			&& m_nextTutorial < Type.NumTypes
			&& TUTORIAL_LEVEL_IDS[(int)m_nextTutorial] == level.SerialisationId;
	}

	/// <summary>
	/// Starts the tutorials over from the first.
	/// </summary>
	public void Reset()
	{
		m_nextTutorial = Type.RedButton;
		PlayerPrefs.DeleteKey(NEXT_TUTORIAL_KEY);
		PlayerPrefs.Save();
	}
}
