/*
 * Decides when to start a level's end sequence from the balls that last-ball triggers report. Each
 * ball is remembered with its trigger until the ball is hidden or the level resets. The sequence
 * starts only after gameplay has started, and only when enough balls are tracked for the level's
 * remaining count and every goal has enough tracked balls predicted to reach it. It then starts
 * once, using the reporting trigger's time scale and zoom setting.
 */
using System.Collections.Generic;
using UnityEngine;

public class LastBallTriggerController : MonoBehaviour {
	private Level m_level = null;
	
	private bool m_levelGameplayStarted = false;
	private bool m_triggeredEndSequence = false;
	private Dictionary<Ball, LastBallTrigger> m_ballsInTriggers = new Dictionary<Ball, LastBallTrigger>(8);

	protected void Awake() {
		Level.OnLevelInit += HandleOnLevelInit;
		Level.OnLevelReset += HandleOnLevelReset;
		Level.OnGameplayStart += HandleOnGameplayStart;
	}

	protected void OnDestroy() {
		Level.OnLevelInit -= HandleOnLevelInit;
		Level.OnLevelReset -= HandleOnLevelReset;
		Level.OnGameplayStart -= HandleOnGameplayStart;
	}

	private void HandleOnLevelInit(Level level) {
		m_level = level;
	}

	private void HandleOnGameplayStart(Level level) {
		m_levelGameplayStarted = true;
	}
	
	protected void Start() {
		GameController.Instance.BallController.OnBallHidden += HandleBallHidden;
	}

	private void HandleOnLevelReset(Level level) {
		m_triggeredEndSequence = false;
		m_levelGameplayStarted = false;
		m_ballsInTriggers.Clear();
	}

	public void TryTriggerEndOfLevelSequence(Ball ball, LastBallTrigger trigger) {
		// A ball keeps the first trigger that reported it; later reports from another trigger do
		// not replace it.
		if (!m_ballsInTriggers.ContainsKey(ball)) {
			m_ballsInTriggers.Add(ball, trigger);
		}

		// The cheap count test runs first: with 3 balls still to go and only 2 tracked, the
		// per-goal prediction is skipped.
		if (m_levelGameplayStarted && !m_triggeredEndSequence && m_ballsInTriggers.Count >= m_level.BallsToGo()) {
			if (AllGoalsRequiringBallsHaveEnoughBallsThatWillReachThem(m_ballsInTriggers, m_level.BallGoalDatas)) {
				m_level.StartEndOfLevelSequence(ball, trigger.SlowedTimeScale, trigger.ZoomActive);
				// This latch stops repeated OnTriggerStay calls from restarting the sequence; only
				// a level reset clears it.
				m_triggeredEndSequence = true;
			}
		}
	}

	private bool AllGoalsRequiringBallsHaveEnoughBallsThatWillReachThem(Dictionary<Ball, LastBallTrigger> ballsInTriggers, List<BallGoalLevelData> goals) {
		foreach (var goal in goals) {
			List<Ball> ballsInTriggerForGoal = BallsInTriggerForGoal(goal, ballsInTriggers);
			int numBallsThatWillReachGoal = NumBallsInListThatWillReachGoal(ballsInTriggerForGoal, ballsInTriggers);

			// A goal needing zero balls passes even with no tracked balls, but one goal that is
			// short makes the whole check fail.
			if (numBallsThatWillReachGoal < goal.Goal.BallsToGo()) {
				return false;
			}
		}
		return true;
	}

	private List<Ball> BallsInTriggerForGoal(BallGoalLevelData goal, Dictionary<Ball, LastBallTrigger> ballsInTriggers) {
		List<Ball> ballsInTrigger = new List<Ball>();
		foreach (var ball in ballsInTriggers.Keys) {
			if (ballsInTriggers[ball].Goal == goal.Goal) {
				ballsInTrigger.Add(ball);
			}
		}
		return ballsInTrigger;
	}

	private int NumBallsInListThatWillReachGoal(List<Ball> ballsToTest, Dictionary<Ball, LastBallTrigger> ballsInTriggers) {
		int numBallsThatReaches = 0;

		foreach (var ball in ballsToTest) {
			if (ballsInTriggers[ball].BallIsGoingToReachTheGoal(ball)) {
				numBallsThatReaches += 1;
			}
		}

		return numBallsThatReaches;
	}

	private void HandleBallHidden(Ball ball) {
		if (ball != null && m_ballsInTriggers.ContainsKey(ball)) {
			m_ballsInTriggers.Remove(ball);
		}
	}
}
