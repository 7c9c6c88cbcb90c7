/*
 * Pushes a rigidbody along a fixed world direction, forward at full force while the controlling
 * button is held and back at half force otherwise. A sound plays on each press and release.
 */
using UnityEngine;

public class SlidingElement : InteractiveElement
{
	private Rigidbody m_rigidBody;

	[SerializeField]
	private float m_moveForce = 100f;

	/// <summary>
	/// Used without normalizing, so its length scales the force.
	/// </summary>
	[SerializeField]
	private Vector3 m_moveDirection = Vector3.up;

	private bool m_applyForceInMoveDirection;

	[SerializeField]
	private float m_audioPitchModification;

	protected override void Awake()
	{
		base.Awake();
		m_rigidBody = GetComponent<Rigidbody>();
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.Flipper
		};
	}

	protected override void OnElementTypeChanged()
	{
		InteractiveElementMaterialCache.ApplyMaterial(gameObject, ElementType, true, m_activated && m_useActivatedMaterial);
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		m_applyForceInMoveDirection = true;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlide", 1f, 1f + m_audioPitchModification);
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		m_applyForceInMoveDirection = false;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlideBack", 1f, 1f + m_audioPitchModification);
	}

	protected void FixedUpdate()
	{
		// With m_moveForce 100 the part accelerates at 100 along m_moveDirection while the button
		// is held, and at 50 the other way after release.
		float force = (!m_applyForceInMoveDirection) ? (-m_moveForce / 2f) : m_moveForce;
		m_rigidBody.AddForce(force * m_moveDirection, ForceMode.Acceleration);
	}
}
