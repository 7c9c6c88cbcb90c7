using System.Collections.Generic;
using FullInspector;
using UnityEngine;

/// <summary>
/// Data defined in the <see cref="LevelData"/> inspector to control a <see cref="BallGoal"/> in a level
/// </summary>
[System.Serializable]
public class BallGoalLevelData : BaseObject
{
	[SerializeField]
	private BallGoal m_ballGoal;

	[SerializeField]
	private int m_capacity = 10;

	public BallGoal Goal { get { return m_ballGoal; } }

	/// <summary>
	/// Applies this data to the ball goal
	/// </summary>
	public void ApplyDataToGoal()
	{
		// Restores the goal to this level's capacity and clears its count and lights.
		m_ballGoal.Reset(m_capacity);
	}

	/// <summary>
	/// Has no body, so any list, including an empty one, passes.
	/// </summary>
	public static void ValidateGoalDatas(List<BallGoalLevelData> levelGoalDatas)
	{
	}
}
