/*
 * Pulls any ball inside this trigger toward a fixed point on every physics step, damping its
 * sideways velocity and pushing it along that direction.
 */
using UnityEngine;

public class BallGoalSuckVolume : MonoBehaviour
{
	[SerializeField]
	private float m_suckForce;

	[SerializeField]
	private float m_lateralVelocityDamping;

	private Vector3 m_suckTarget = Vector3.zero;

	protected void Awake()
	{
		CalculateSuckTarget();
	}

	private void CalculateSuckTarget()
	{
		Bounds bounds = GetComponent<Collider>().bounds;
		// The target is computed only once in Awake, so moving the object later does not change
		// it.
		m_suckTarget = bounds.center + transform.forward * bounds.extents.y;
	}

	protected void OnTriggerStay(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			Vector3 toTarget = (m_suckTarget - ball.transform.position).normalized;
			ball.DampVelocityLateralTo(toTarget, 1f - m_lateralVelocityDamping);
			ball.AddForce(toTarget * m_suckForce);
		}
	}
}
