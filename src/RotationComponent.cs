/*
 * Swings a hinged part with constant torque toward or away from its target, as chosen by the
 * controlling button. Press and release set a direction flag and play a matching sound.
 * FixedUpdate pushes that way every physics step, and the hinge limits set in OnValidate stop the
 * swing.
 */
using UnityEngine;

[RequireComponent(typeof(HingeJoint))]
public class RotationComponent : InteractiveElement
{
	[SerializeField]
	private InteractionType m_type = InteractionType.Hold;

	[SerializeField]
	private float m_rotationForce = 100f;

	[SerializeField]
	private ElementAxis.Axis m_rotationAxis = ElementAxis.Axis.ZAxis;

	[SerializeField]
	private float m_RotationLimitMin;

	[SerializeField]
	private float m_RotationLimitMax;

	private bool m_rotatingTowardsTarget;

	[SerializeField]
	private float m_audioPitchModification;

	private Rigidbody m_rigidBody;

	private Quaternion m_resetRotation = Quaternion.identity;

	protected override void Awake()
	{
		base.Awake();
		m_rigidBody = GetComponent<Rigidbody>();
		m_resetRotation = gameObject.transform.localRotation;
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.ElementRotate,
			SRResources.Prefabs.Audio.DynamicSoundGroups.ElementRotateBack
		};
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		// Hold mode turns toward the target on each press; any other mode flips direction on each
		// press and ignores release.
		m_rotatingTowardsTarget = (m_type == InteractionType.Hold || !m_rotatingTowardsTarget);
		PlayMoveSound();
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		if (m_type == InteractionType.Hold)
		{
			m_rotatingTowardsTarget = false;
			PlayMoveSound();
		}
	}

	public override void OnForceReset()
	{
		gameObject.transform.localRotation = m_resetRotation;
	}

	private void PlayMoveSound()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound((!m_rotatingTowardsTarget) ? "ElementRotateBack" : "ElementRotate", 1f, 1f + m_audioPitchModification);
	}

	protected void FixedUpdate()
	{
		// Torque never stops: without the target direction set, the part is driven back until it
		// rests against a limit.
		float force = (!m_rotatingTowardsTarget) ? (-m_rotationForce) : m_rotationForce;
		// Torque acts about the hinge axis that m_rotationAxis sets.
		Vector3 torque = ElementAxis.CalculateForceVector(force, m_rotationAxis);
		m_rigidBody.AddTorque(torque, ForceMode.Acceleration);
	}

	/// <summary>
	/// Runs in the editor when values change, rewriting the hinge so its axis and limits follow the
	/// serialized settings.
	/// </summary>
	protected override void OnValidate()
	{
		base.OnValidate();
		HingeJoint joint = GetComponent<HingeJoint>();
		joint.anchor = Vector3.zero;
		joint.axis = ElementAxis.CalculateAxisVector(m_rotationAxis);
		joint.useLimits = true;
		JointLimits limits = joint.limits;
		limits.min = m_RotationLimitMin;
		limits.max = m_RotationLimitMax;
		joint.limits = limits;
	}
}
