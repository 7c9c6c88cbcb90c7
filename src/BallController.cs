using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the pool of balls that emitters launch. Balls are made on demand, kept under this object
/// (so they outlive level scene loads with the Systems set-up) and hidden again when they reach a
/// goal, when the level resets and before a scene load.
/// </summary>
public class BallController : MonoBehaviour
{
	private const int BOUNCE_PARTICLE_COUNT = 12;

	public event Action<Ball> OnBallHidden;

	[SerializeField]
	private Vector3 m_defaultBallScale = Vector3.one;

	// Balls out in the level, and hidden balls ready to be handed out again.
	private List<Ball> m_activeBalls = new List<Ball>();
	private Stack<Ball> m_freeBalls = new Stack<Ball>();
	private int m_numBallsMade;

	private ParticleSystem m_bounceParticles;

	public Vector3 DefaultBallScale { get { return m_defaultBallScale; } }

	protected void Awake()
	{
		Level.OnLevelReset += HandleLevelReset;
	}

	protected void Start()
	{
		GameController.Instance.LoadingController.OnPreSceneLoad += HideAllBalls;
	}

	protected void OnDestroy()
	{
		Level.OnLevelReset -= HandleLevelReset;
	}

	/// <summary>
	/// Hands out a hidden ball at the given scale; the caller places and launches it with Ball.Show.
	/// </summary>
	public Ball GetBall(Vector3 scale)
	{
		Ball ball = null;
		// A ball destroyed from outside compares equal to null and is skipped.
		while (ball == null && m_freeBalls.Count > 0)
		{
			ball = m_freeBalls.Pop();
		}
		if (ball == null)
		{
			ball = CreateBall();
		}

		ball.transform.localScale = scale;
		m_activeBalls.Add(ball);
		return ball;
	}

	/// <summary>
	/// Hides a ball that has reached a goal and takes it back into the pool. The event is raised only
	/// for a ball that was shown, so once per ball in play. A ball not from the pool (ResetABall) is
	/// hidden but not pooled.
	/// </summary>
	public void Release(Ball ball)
	{
		if (ball == null)
		{
			return;
		}

		bool wasShown = ball.gameObject.activeSelf;
		if (m_activeBalls.Remove(ball))
		{
			m_freeBalls.Push(ball);
		}

		if (wasShown)
		{
			ball.Hide();
			if (OnBallHidden != null)
			{
				OnBallHidden(ball);
			}
		}
	}

	/// <summary>
	/// Marks a bounce with a burst of particles at the ball.
	/// </summary>
	public void AddBounceParticles(Ball ball)
	{
		if (m_bounceParticles == null)
		{
			GameObject particles = SRResources.Prefabs.BounceBallParticles.Instantiate();
			particles.transform.SetParent(transform, false);
			m_bounceParticles = particles.GetComponent<ParticleSystem>();
			if (m_bounceParticles == null)
			{
				m_bounceParticles = particles.AddComponent<ParticleSystem>();
			}
		}

		m_bounceParticles.transform.position = ball.transform.position;
		m_bounceParticles.Emit(BOUNCE_PARTICLE_COUNT);
	}

	private Ball CreateBall()
	{
		GameObject go = new GameObject("Ball" + m_numBallsMade, typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(Ball));
		m_numBallsMade++;
		go.transform.SetParent(transform, false);
		go.SetActive(false);
		return go.GetComponent<Ball>();
	}

	private void HandleLevelReset(Level level)
	{
		HideAllBalls();
	}

	private void HideAllBalls()
	{
		// Copied, since Release removes from the list.
		foreach (Ball ball in m_activeBalls.ToArray())
		{
			Release(ball);
		}
		// Destroyed balls never come back through Release.
		m_activeBalls.Clear();
	}
}
