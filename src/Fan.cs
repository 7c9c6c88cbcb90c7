/*
 * Fan element that pushes balls along its own up axis while its controlling button is held.
 * Pressing and releasing the button set the on flag and start or stop the child Rotor. While the
 * fan is on, each physics step damps the lateral velocity of a ball that is inside the trigger and
 * above the rotor, then pushes it with a force scaled by the rotor's angular velocity.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class Fan : InteractiveElement
{
	#region Variables

	[SerializeField]
	private float m_fanForce;

	[SerializeField]
	private float m_lateralVelocityDamping;

	// We reduce the scale to compensate for the surrounding sphere.
	private const float FAN_CLICK_SCALE = 0.8f;

	private Vector3 m_fanForceVector = Vector3.zero;

	private Rotor m_rotor;

	private bool m_on;

	#endregion

	#region Methods

	protected override void Awake()
	{
		base.Awake();
		m_rotor = gameObject.GetComponentInChildren<Rotor>();
		// This is built once in Awake, so changing m_fanForce later has no effect; it is a
		// local-space vector turned into world space on each push.
		m_fanForceVector = new Vector3(0, m_fanForce, 0);
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.FanSwoop
		};
	}

	#region Trigger Methods
	protected void OnTriggerStay(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();

		if (ball != null && m_on)
		{
			Vector3 ballToRotor = m_rotor.transform.position - ball.transform.position;

			// The result is negative only when the rotor lies below the ball along the fan's up
			// axis, so balls beneath the rotor get no push.
			if (Vector3.Dot(ballToRotor, transform.up) < 0)
			{
				// For example, a damping of 0.1 keeps 0.9 of the lateral velocity.
				ball.DampVelocityLateralTo(transform.up, 1f - m_lateralVelocityDamping);

				Vector3 pushDirection = transform.TransformVector(m_fanForceVector);
				// The push grows in proportion to the rotor's current angular velocity, so a still
				// rotor gives no force.
				pushDirection *= m_rotor.AngularVelocityProp;
				ball.AddForce(pushDirection);
			}
		}
	}
    #endregion

    #region InteractiveElement Methods

    public override void CreateClickableChild()
	{
		GameObject rotor = gameObject.FindChild("Rotor", true);
		Vector3 scale = new Vector3(FAN_CLICK_SCALE, FAN_CLICK_SCALE, FAN_CLICK_SCALE);
		CreateClickableChild(rotor.GetComponent<MeshFilter>().sharedMesh,
							 rotor.transform.localPosition,
							 rotor.transform.localRotation,
							 scale
							);
	}


	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		m_on = true;
		m_rotor.Spinning = true;
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		m_on = false;
		m_rotor.Spinning = false;
	}

	#endregion

	#endregion
}
