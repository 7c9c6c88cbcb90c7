using UnityEngine;

/// <summary>
/// Launches its level's balls one at a time, m_ballsPerSecond of them a second, from StartEmitting
/// until StopEmitting or until the number set by its BallEmitterLevelData have left. Each ball comes
/// from the BallController at the level's ball scale.
/// </summary>
public class BallEmitter : MonoBehaviour
{
	[SerializeField]
	private float m_ballsPerSecond = 2f;

	// In the emitter's local space.
	[SerializeField]
	private Vector3 m_launchVelocity = Vector3.zero;

	// Null keeps the ball's own material and physic material.
	[SerializeField]
	private Material m_ballMaterial;

	[SerializeField]
	private PhysicMaterial m_ballPhysicMaterial;

	[SerializeField]
	private float m_gravityMultiplier = 1f;

	private Level m_level;
	private int m_numBalls;
	private int m_ballsEmitted;
	private float m_timeToNextBall;
	private bool m_emitting;

	protected void Awake()
	{
		Level.OnLevelInit += HandleLevelInit;
	}

	protected void OnDestroy()
	{
		Level.OnLevelInit -= HandleLevelInit;
	}

	private void HandleLevelInit(Level level)
	{
		m_level = level;
	}

	/// <summary>
	/// Stops emitting and sets the number of balls to launch after the next StartEmitting.
	/// </summary>
	public void Reset(int numBalls)
	{
		m_numBalls = numBalls;
		m_ballsEmitted = 0;
		m_timeToNextBall = 0f;
		m_emitting = false;
	}

	public void StartEmitting()
	{
		m_emitting = true;
	}

	public void StopEmitting()
	{
		m_emitting = false;
	}

	protected void Update()
	{
		if (!m_emitting || m_ballsEmitted >= m_numBalls)
		{
			return;
		}

		// Scaled time, so emission slows with the end of level slow motion and stops while the
		// level is frozen. The first ball leaves on the first frame; at most one ball a frame.
		m_timeToNextBall -= Time.deltaTime;
		if (m_timeToNextBall <= 0f)
		{
			EmitBall();
			m_timeToNextBall += 1f / m_ballsPerSecond;
		}
	}

	private void EmitBall()
	{
		BallController ballController = GameController.Instance.BallController;
		Vector3 scale = (m_level != null) ? m_level.BallScale : ballController.DefaultBallScale;

		Ball ball = ballController.GetBall(scale);
		ball.Show(transform.position, transform.TransformDirection(m_launchVelocity), m_ballMaterial, m_ballPhysicMaterial, m_gravityMultiplier);
		m_ballsEmitted++;
	}
}
