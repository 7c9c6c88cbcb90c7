/*
 * Trigger volume under a ball goal that, while the goal still has room, passes each ball staying
 * inside it to the last-ball controller. It also judges for that controller whether a ball will
 * reach the goal: the ball counts if it is slow enough (when that check is on), if it is moving
 * towards a goal, or if both checks are off.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class LastBallTrigger : MonoBehaviour {
    [SerializeField]
    private float m_slowedTimeScale = 0.1f;
    public float SlowedTimeScale { get { return m_slowedTimeScale; } }

    [SerializeField]
    private bool m_zoomActive = true;
    public bool ZoomActive { get { return m_zoomActive; } }

    [SerializeField]
	private bool m_triggerBelowMaxVelocity = false;

    [SerializeField]
    private float m_maxVelocity = 0f;

    bool m_triggerOnMovingTowardsGoal = true;

	BallGoal m_ballGoal = null;

	public BallGoal Goal { get { return m_ballGoal; } }

	protected void Awake() {
		// Searched from this object upward, and OnTriggerStay reads it every physics step, so a
		// BallGoal must be on this object or a parent.
		m_ballGoal = GetComponentInParent<BallGoal>();
	}

	protected void OnTriggerStay(Collider collider) {
		if (!m_ballGoal.HasReachedCapacity()) {
			Ball ball = collider.GetComponent<Ball>();
			if (ball != null) {
				GameController.Instance.LastBallTriggerController.TryTriggerEndOfLevelSequence(ball, this);
			}
		}
	}

	public bool BallIsGoingToReachTheGoal(Ball ball) {	
		if (m_triggerBelowMaxVelocity) {
			if (ball.RigidBody.velocity.magnitude <= m_maxVelocity) {
				return true;
			}
		}

		if (m_triggerOnMovingTowardsGoal && BallIsHeadingTowardsGoal(ball, m_ballGoal)) {
			return true;
		}

		if (!m_triggerBelowMaxVelocity && !m_triggerOnMovingTowardsGoal) {
			return true;
		}

		if (m_triggerBelowMaxVelocity) {
			Debug.Log("Ball too fast : " + ball.RigidBody.velocity.magnitude.ToString());
		}

		return false;
	}

	private bool BallIsHeadingTowardsGoal(Ball ball, BallGoal ballGoal) {
		Ray ray = new Ray(ball.transform.position, ball.RigidBody.velocity.normalized);
		// Casts 100 units along the ball's velocity against the ball-goal layer only, so a hit on
		// any goal counts, not only this trigger's.
		if (Physics.Raycast(ray, 100, 1 << SRLayers.BallGoal.index)) {
			return true;
		}
		return false;
	}
}
