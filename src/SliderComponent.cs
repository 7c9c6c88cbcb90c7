/*
 * Slides a part along one axis with constant force toward or away from its target. Button
 * callbacks set the direction and play a sound, and FixedUpdate pushes every physics step. The
 * joint settings from OnValidate confine the motion and stop it at the limit.
 */
using UnityEngine;

[RequireComponent(typeof(ConfigurableJoint))]
public class SliderComponent : InteractiveElement
{
	[SerializeField]
	private InteractionType m_type = InteractionType.Hold;

	[SerializeField]
	private float m_slideForce = 100f;

	[SerializeField]
	private ElementAxis.Axis m_moveAxis;

	[SerializeField]
	private float m_limit;

	private Vector3 m_resetPosition = Vector3.zero;

	private bool m_movingTowardsTarget;

	[SerializeField]
	private float m_audioPitchModification;

	private Rigidbody m_rigidBody;

	protected override void Awake()
	{
		base.Awake();
		m_rigidBody = GetComponent<Rigidbody>();
		m_resetPosition = gameObject.transform.localPosition;
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.ElementSlide,
			SRResources.Prefabs.Audio.DynamicSoundGroups.ElementSlideBack
		};
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		// Hold mode slides toward the target on each press; other modes toggle on each press and
		// ignore release.
		m_movingTowardsTarget = (m_type == InteractionType.Hold || !m_movingTowardsTarget);
		PlayMoveSound();
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		if (m_type == InteractionType.Hold)
		{
			m_movingTowardsTarget = false;
			PlayMoveSound();
		}
	}

	public override void OnForceReset()
	{
		gameObject.transform.localPosition = m_resetPosition;
	}

	private void PlayMoveSound()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound((!m_movingTowardsTarget) ? "ElementSlideBack" : "ElementSlide", 1f, 1f + m_audioPitchModification);
	}

	protected void FixedUpdate()
	{
		// ForceMode.Acceleration ignores mass, so m_slideForce is the acceleration itself, for
		// example 100 units per second squared.
		float signedForce = (!m_movingTowardsTarget) ? (-m_slideForce) : m_slideForce;
		Vector3 force = ElementAxis.CalculateForceVector(signedForce, m_moveAxis);
		m_rigidBody.AddForce(force, ForceMode.Acceleration);
	}

	protected override void OnValidate()
	{
		base.OnValidate();
		ConfigurableJoint joint = GetComponent<ConfigurableJoint>();
		joint.anchor = Vector3.zero;
		// The joint's primary axis is set to the move axis, so limiting only X motion lets the
		// part travel along that axis alone, at most m_limit from its starting point either way.
		joint.axis = ElementAxis.CalculateAxisVector(m_moveAxis);
		joint.xMotion = ConfigurableJointMotion.Limited;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;
		joint.angularXMotion = ConfigurableJointMotion.Locked;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		SoftJointLimit linearLimit = joint.linearLimit;
		linearLimit.limit = m_limit;
		joint.linearLimit = linearLimit;
	}
}
