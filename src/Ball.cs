using UnityEngine;

/// <summary>
/// A ball in play. The BallController hands them out to emitters and hides them again; a ball placed
/// in a level with ResetABall is shown again on each level reset.
/// The Rigidbody's own gravity stays on; a gravity multiplier other than 1, or gravity reversed by a
/// gravity portal, is made up with an extra acceleration each physics step.
/// </summary>
[RequireComponent(typeof(Rigidbody), typeof(SphereCollider))]
public class Ball : MonoBehaviour
{
	private Rigidbody m_rigidBody;
	private SphereCollider m_collider;
	private Renderer m_renderer;

	// What the ball was made with, restored by Show when it is given no override.
	private Material m_defaultMaterial;
	private PhysicMaterial m_defaultPhysicMaterial;
	private float m_defaultDrag;

	private Material m_material;
	private float m_gravityMultiplier = 1f;
	// 1 falls with gravity, -1 rises after passing through a gravity portal.
	private float m_gravityDirection = 1f;
	private bool m_isInMagnetBlocker;

	public Collider Collider { get { return m_collider; } }

	public Rigidbody RigidBody { get { return m_rigidBody; } }

	/// <summary>
	/// Set by MagnetBlocker while the ball is inside it; magnets leave such a ball alone.
	/// </summary>
	public bool IsInMagnetBlocker
	{
		get { return m_isInMagnetBlocker; }
		set { m_isInMagnetBlocker = value; }
	}

	protected void Awake()
	{
		m_rigidBody = GetComponent<Rigidbody>();
		m_collider = GetComponent<SphereCollider>();
		m_renderer = GetComponent<Renderer>();

		m_defaultDrag = m_rigidBody.drag;
		m_defaultPhysicMaterial = m_collider.sharedMaterial;
		m_defaultMaterial = (m_renderer != null) ? m_renderer.sharedMaterial : null;
		m_material = m_defaultMaterial;
	}

	/// <summary>
	/// Places, activates and launches the ball. A null material or physic material gives the ball's
	/// own; drag, gravity direction and the magnet blocker flag are restored, since portals change them.
	/// </summary>
	public void Show(Vector3 position, Vector3 velocity, Material material, PhysicMaterial physicMaterial, float gravityMultiplier)
	{
		transform.position = position;
		gameObject.SetActive(true);

		m_material = (material != null) ? material : m_defaultMaterial;
		m_collider.sharedMaterial = (physicMaterial != null) ? physicMaterial : m_defaultPhysicMaterial;
		m_gravityMultiplier = gravityMultiplier;
		m_gravityDirection = 1f;
		m_isInMagnetBlocker = false;
		RefreshMaterial();

		m_rigidBody.useGravity = true;
		m_rigidBody.drag = m_defaultDrag;
		m_rigidBody.angularVelocity = Vector3.zero;
		m_rigidBody.velocity = velocity;
		m_rigidBody.WakeUp();
	}

	public void Hide()
	{
		m_isInMagnetBlocker = false;
		gameObject.SetActive(false);
	}

	public void AddForce(Vector3 force)
	{
		m_rigidBody.AddForce(force);
	}

	/// <summary>
	/// Keeps the velocity along axis and only keepFraction of the part across it, e.g. velocity
	/// (4, -10, 0) with axis up and 0.5 becomes (2, -10, 0).
	/// </summary>
	public void DampVelocityLateralTo(Vector3 axis, float keepFraction)
	{
		Vector3 velocity = m_rigidBody.velocity;
		Vector3 along = Vector3.Project(velocity, axis);
		m_rigidBody.velocity = along + (velocity - along) * keepFraction;
	}

	/// <summary>
	/// Reverses the ball's gravity; a reversed ball shows the anti-gravity material.
	/// </summary>
	public void ToggleGravity()
	{
		m_gravityDirection = -m_gravityDirection;
		RefreshMaterial();
	}

	protected void FixedUpdate()
	{
		// The Rigidbody already applies 1 x gravity, so only the difference is added: multiplier 2
		// adds 1 x gravity, reversed at multiplier 1 adds -2 x gravity.
		float extraGravity = m_gravityDirection * m_gravityMultiplier - 1f;
		if (extraGravity != 0f && !m_rigidBody.isKinematic && !m_rigidBody.IsSleeping())
		{
			m_rigidBody.AddForce(Physics.gravity * extraGravity, ForceMode.Acceleration);
		}
	}

	private void RefreshMaterial()
	{
		if (m_renderer != null)
		{
			m_renderer.sharedMaterial = (m_gravityDirection < 0f) ? SRResources.Materials.AntiGravityMaterial.Load() : m_material;
		}
	}
}
