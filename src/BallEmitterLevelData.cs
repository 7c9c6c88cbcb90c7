using System.Collections.Generic;
using FullInspector;
using UnityEngine;

/// <summary>
/// Data defined in the <see cref="Level"/> inspector to control a <see cref="BallEmitter"/> in a level
/// </summary>
[System.Serializable]
public class BallEmitterLevelData : BaseObject
{
	[SerializeField]
	private BallEmitter m_emitter;

	[SerializeField]
	private int m_numBalls = 10;

	public BallEmitter Emitter { get { return m_emitter; } }

	/// <summary>
	/// Applies this data to the emitter
	/// </summary>
	public void ApplyDataToEmitter()
	{
		// Stops the emitter and gives it this level's number of balls to launch again.
		m_emitter.Reset(m_numBalls);
	}

	/// <summary>
	/// Level calls every entry's emitter on each reset and start, so an entry without an emitter is
	/// reported and dropped, and a negative ball count is reported and taken as none.
	/// </summary>
	public static void ValidateEmitterDatas(List<BallEmitterLevelData> levelEmitterDatas)
	{
		for (int i = levelEmitterDatas.Count - 1; i >= 0; i--)
		{
			BallEmitterLevelData data = levelEmitterDatas[i];
			if (data == null || data.m_emitter == null)
			{
				Debug.LogError("Emitter data " + i + " has no emitter and is ignored");
				levelEmitterDatas.RemoveAt(i);
			}
			else if (data.m_numBalls < 0)
			{
				Debug.LogError("Emitter " + data.m_emitter.name + " has a negative number of balls (" + data.m_numBalls + ")");
				data.m_numBalls = 0;
			}
		}
	}
}
