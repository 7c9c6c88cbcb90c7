using UnityEngine;

/// <summary>
/// Joint-limited slide along one axis, pushed toward the limit or back by a constant force.
/// </summary>
[RequireComponent(typeof(ConfigurableJoint))]
public class SliderComponent : InteractiveElement
{
	[SerializeField]
	private InteractiveElement.InteractionType m_type = InteractiveElement.InteractionType.Hold;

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
		this.m_rigidBody = base.GetComponent<Rigidbody>();
		this.m_resetPosition = base.gameObject.transform.localPosition;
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
		// Hold slides only while pressed; otherwise each press toggles the direction.
		this.m_movingTowardsTarget = (this.m_type == InteractiveElement.InteractionType.Hold || !this.m_movingTowardsTarget);
		this.PlayMoveSound();
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		if (this.m_type == InteractiveElement.InteractionType.Hold)
		{
			this.m_movingTowardsTarget = false;
			this.PlayMoveSound();
		}
	}

	public override void OnForceReset()
	{
		// Only the position is restored; the rigidbody's velocity is left as it is.
		base.gameObject.transform.localPosition = this.m_resetPosition;
	}

	private void PlayMoveSound()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound((!this.m_movingTowardsTarget) ? "ElementSlideBack" : "ElementSlide", 1f, new float?(1f + this.m_audioPitchModification), 0f, null, null, false, false);
	}

	protected void FixedUpdate()
	{
		// Force is always applied, so an idle slider rests at the far end of the joint limit.
		float num = (!this.m_movingTowardsTarget) ? (-this.m_slideForce) : this.m_slideForce;
		Vector3 force = ElementAxis.CalculateForceVector(num, this.m_moveAxis);
		this.m_rigidBody.AddForce(force, ForceMode.Acceleration);
	}

	protected override void OnValidate()
	{
		base.OnValidate();
		ConfigurableJoint component = base.GetComponent<ConfigurableJoint>();
		component.anchor = Vector3.zero;
		// The joint axis is the chosen axis, so the joint's x motion runs along it.
		component.axis = ElementAxis.CalculateAxisVector(this.m_moveAxis);
		// Only motion along the joint axis is allowed, within m_limit; every other degree of
		// freedom is locked.
		component.xMotion = ConfigurableJointMotion.Limited;
		component.yMotion = ConfigurableJointMotion.Locked;
		component.zMotion = ConfigurableJointMotion.Locked;
		component.angularXMotion = ConfigurableJointMotion.Locked;
		component.angularYMotion = ConfigurableJointMotion.Locked;
		component.angularZMotion = ConfigurableJointMotion.Locked;
		SoftJointLimit linearLimit = component.linearLimit;
		linearLimit.limit = this.m_limit;
		component.linearLimit = linearLimit;
	}
}
