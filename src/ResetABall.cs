/*
 * Records the ball's starting pose on Awake and, on each level reset, returns it there at rest
 * through Ball.Show, using this object's material and gravity multiplier.
 */
using UnityEngine;
 
public class ResetABall : MonoBehaviour
{
	[SerializeField] private Material m_overrideMaterial;
	[SerializeField] private float m_gravityMultiplier = 1.0f;
	private Rigidbody				m_rigidBody;
	private Ball					m_ball;
	private Vector3					m_resetPosition = Vector3.zero;
	private Quaternion				m_resetRotation = Quaternion.identity;
	
	protected void Awake()
	{
		m_resetRotation = transform.rotation;
		m_resetPosition = transform.position;
		m_rigidBody = GetComponent<Rigidbody>();
		m_ball = GetComponent<Ball>();

		Level.OnLevelReset += HandleLevelReset;
	}

	protected void OnDestroy()
	{
		Level.OnLevelReset -= HandleLevelReset;
	}

	private void HandleLevelReset(Level level)
	{
		m_ball.Show(m_resetPosition, Vector3.zero, m_overrideMaterial, null, m_gravityMultiplier );
		transform.rotation = m_resetRotation;
		m_rigidBody.angularVelocity = Vector3.zero;
		m_rigidBody.velocity = Vector3.zero;
		// Sleep clears leftover motion, and the tiny downward force then wakes the body so it
		// settles under physics from rest.
		m_rigidBody.Sleep();
		m_rigidBody.AddForce( 0f, -0.001f, 0f );
	}
}
