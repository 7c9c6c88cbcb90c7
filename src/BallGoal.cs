/*
 * Counts balls entering this trigger toward a capacity set by Reset, and drives the optional
 * BallGoalLights on the same object. Every ball that enters is released through the ball
 * controller. Only balls arriving below capacity are counted, play the goal sound and light the
 * next lamp.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class BallGoal : MonoBehaviour
{
	private BallGoalLights m_lights;

	private int m_ballsThatHaveReachedTheGoal;

	private int m_capacity = 10;

	protected void Awake()
	{
		m_lights = GetComponent<BallGoalLights>();
		gameObject.layer = (int)SRLayers.BallGoal;
	}

	public void Reset(int capacity)
	{
		m_capacity = capacity;
		m_ballsThatHaveReachedTheGoal = 0;
		if (m_lights != null)
		{
			m_lights.Reset();
		}
	}

	public void StartLightAnimation()
	{
		if (m_lights != null)
		{
			m_lights.StartLightAnimation();
		}
	}

	public int BallsToGo()
	{
		return m_capacity - m_ballsThatHaveReachedTheGoal;
	}

	public bool HasReachedCapacity()
	{
		return m_ballsThatHaveReachedTheGoal >= m_capacity;
	}

	protected void OnTriggerEnter(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			GameController.Instance.BallController.Release(ball);
			// Once the goal is full, further balls are still released but not counted, so
			// BallsToGo stays at zero.
			if (m_ballsThatHaveReachedTheGoal < m_capacity)
			{
				m_ballsThatHaveReachedTheGoal++;
				MasterAudio.PlaySound("BallInGoal");
				if (m_lights != null)
				{
					m_lights.TurnOnNextLight();
				}
			}
		}
	}
}
