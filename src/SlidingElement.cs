using UnityEngine;

/// <summary>
/// Pushed along m_moveDirection while held and pulled back at half force when released.
/// </summary>
public class SlidingElement : InteractiveElement
{
	private Rigidbody m_rigidBody;

	[SerializeField]
	private float m_moveForce = 100f;

	[SerializeField]
	private Vector3 m_moveDirection = Vector3.up;

	private bool m_applyForceInMoveDirection;

	[SerializeField]
	private float m_audioPitchModification;

	protected override void Awake()
	{
		base.Awake();
		this.m_rigidBody = base.GetComponent<Rigidbody>();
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
		InteractiveElementMaterialCache.ApplyMaterial(base.gameObject, this.ElementType, true, this.m_activated && this.m_useActivatedMaterial);
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		this.m_applyForceInMoveDirection = true;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlide", 1f, new float?(1f + this.m_audioPitchModification), 0f, null, null, false, false);
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		this.m_applyForceInMoveDirection = false;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlideBack", 1f, new float?(1f + this.m_audioPitchModification), 0f, null, null, false, false);
	}

	protected void FixedUpdate()
	{
		// The return force is half the push, so the element returns more slowly than it moves out.
		float num = (!this.m_applyForceInMoveDirection) ? (-this.m_moveForce / 2f) : this.m_moveForce;
		// m_moveDirection is not normalized, so its length scales the force.
		this.m_rigidBody.AddForce(num * this.m_moveDirection, ForceMode.Acceleration);
	}
}
