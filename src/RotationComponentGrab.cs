using UnityEngine;

[RequireComponent(typeof(HingeJoint))]
public class RotationComponentGrab : MonoBehaviour
{
	[SerializeField]
	private float m_rotationForce = 100f;

	[SerializeField]
	private ElementAxis.Axis m_rotationAxis = ElementAxis.Axis.ZAxis;

	[SerializeField]
	private float m_RotationLimitMin;

	[SerializeField]
	private float m_RotationLimitMax;

	private Rigidbody m_rigidBody;

	protected void Awake()
	{
		m_rigidBody = GetComponent<Rigidbody>();
	}

	protected void FixedUpdate()
	{
		// Constant negative torque about the rotation axis holds the part against one hinge limit
		// until something else moves it.
		Vector3 torque = ElementAxis.CalculateForceVector(-m_rotationForce, m_rotationAxis);
		m_rigidBody.AddTorque(torque, ForceMode.Acceleration);
	}
}
