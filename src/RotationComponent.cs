using UnityEngine;

/// <summary>
/// Hinge-limited rotation driven by constant torque toward the target end or back to the rest end.
/// </summary>
[RequireComponent(typeof(HingeJoint))]
public class RotationComponent : InteractiveElement
{
	[SerializeField]
	private InteractiveElement.InteractionType m_type = InteractiveElement.InteractionType.Hold;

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
		this.m_rigidBody = base.GetComponent<Rigidbody>();
		this.m_resetRotation = base.gameObject.transform.localRotation;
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
		// Hold rotates only while pressed; otherwise each press toggles the direction.
		this.m_rotatingTowardsTarget = (this.m_type == InteractiveElement.InteractionType.Hold || !this.m_rotatingTowardsTarget);
		this.PlayMoveSound();
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		if (this.m_type == InteractiveElement.InteractionType.Hold)
		{
			this.m_rotatingTowardsTarget = false;
			this.PlayMoveSound();
		}
	}

	public override void OnForceReset()
	{
		// Only the rotation is restored; the rigidbody's angular velocity is left as it is.
		base.gameObject.transform.localRotation = this.m_resetRotation;
	}

	private void PlayMoveSound()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound((!this.m_rotatingTowardsTarget) ? "ElementRotateBack" : "ElementRotate", 1f, new float?(1f + this.m_audioPitchModification), 0f, null, null, false, false);
	}

	protected void FixedUpdate()
	{
		// Torque is always applied, so with nothing pressed the part rests against the opposite
		// hinge limit.
		float num = (!this.m_rotatingTowardsTarget) ? (-this.m_rotationForce) : this.m_rotationForce;
		// Torque acts about the hinge axis that m_rotationAxis sets.
		Vector3 torque = ElementAxis.CalculateForceVector(num, this.m_rotationAxis);
		this.m_rigidBody.AddTorque(torque, ForceMode.Acceleration);
	}

	protected override void OnValidate()
	{
		base.OnValidate();
		HingeJoint component = base.GetComponent<HingeJoint>();
		component.anchor = Vector3.zero;
		component.axis = ElementAxis.CalculateAxisVector(this.m_rotationAxis);
		// Runs in the editor on inspector changes, so the joint always follows the serialized
		// limits and axis.
		component.useLimits = true;
		JointLimits limits = component.limits;
		limits.min = this.m_RotationLimitMin;
		limits.max = this.m_RotationLimitMax;
		component.limits = limits;
	}
}
