/*
 * Spins a rigidbody about its local up axis while Spinning is set. As it turns it plays a swoop
 * sound that is louder and higher the faster it spins.
 */
using System;
using UnityEngine;

public class Rotor : MonoBehaviour
{
	private const int ROTATION_COUNT_ON_WHICH_TO_PLAY = 1;

	[SerializeField]
	private float m_rotationForce;

	[SerializeField]
	private float m_maxAngularVelocity;

	private float m_angularDiffToPlay = 120f;

	private float m_pitchMin = 0.8f;

	private float m_pitchMax = 1f;

	private float m_volumeMin;

	private float m_volumeMax = 1f;

	private Rigidbody m_rigidBody;

	private MeshRenderer m_meshRenderer;

	private bool m_spinning;

	private float m_lastPlayRotation;

	private int m_rotationCountSinceLastPlay;

	public bool Spinning
	{
		get
		{
			return m_spinning;
		}
		set
		{
			m_spinning = value;
		}
	}

	public float AngularVelocityProp
	{
		get
		{
			// Stays near 0 to 1 because Awake caps the rigidbody's angular speed at the same
			// maximum.
			return m_rigidBody.angularVelocity.magnitude / m_maxAngularVelocity;
		}
	}

	protected void Awake()
	{
		m_rigidBody = GetComponent<Rigidbody>();
		m_meshRenderer = GetComponent<MeshRenderer>();
		m_rigidBody.maxAngularVelocity = m_maxAngularVelocity;
		m_lastPlayRotation = UnityEngine.Random.Range(0f, 180f);
	}

	protected void FixedUpdate()
	{
		if (m_spinning)
		{
			Vector3 torque = gameObject.transform.up * m_rotationForce;
			m_rigidBody.AddTorque(torque, ForceMode.Acceleration);
		}
	}

	protected void Update()
	{
		float yaw = transform.localRotation.eulerAngles.y;
		// Wraps the yaw change into 0 to 180 degrees: yaw 10 with a last value of 350 gives (10 -
		// 350 + 540) % 360 - 180 = 20.
		float angleSinceLastPlay = Mathf.Abs(((yaw - m_lastPlayRotation + 540f) % 360f - 180f));
		if (angleSinceLastPlay >= m_angularDiffToPlay)
		{
			m_lastPlayRotation = transform.localRotation.eulerAngles.y;
			// Each 120 degrees of turn either counts or plays, so with a count of 1 the sound
			// plays on every second crossing.
			if (m_rotationCountSinceLastPlay >= ROTATION_COUNT_ON_WHICH_TO_PLAY)
			{
				PlaySwoopSound(AngularVelocityProp, m_pitchMin, m_pitchMax, m_volumeMin, m_volumeMax);
				m_rotationCountSinceLastPlay = 0;
			}
			else
			{
				m_rotationCountSinceLastPlay++;
			}
		}
	}

	private void PlaySwoopSound(float velocityProp, float minPitch, float maxPitch, float minVolume, float maxVolume)
	{
		// A velocityProp of 0.5 gives pitch 0.9 and volume 0.5 with the default ranges.
		float pitch = minPitch + velocityProp * (maxPitch - minPitch);
		float volume = minVolume + velocityProp * (maxVolume - minVolume);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("FanSwoop", volume, pitch);
	}
}
