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
			return this.m_spinning;
		}
		set
		{
			this.m_spinning = value;
		}
	}

	public float AngularVelocityProp
	{
		get
		{
			// Fraction of the top speed, 0 to 1, since the rigidbody is capped at
			// m_maxAngularVelocity in Awake; a zero cap divides by zero.
			return this.m_rigidBody.angularVelocity.magnitude / this.m_maxAngularVelocity;
		}
	}

	protected void Awake()
	{
		this.m_rigidBody = base.GetComponent<Rigidbody>();
		this.m_meshRenderer = base.GetComponent<MeshRenderer>();
		this.m_rigidBody.maxAngularVelocity = this.m_maxAngularVelocity;
		// A random start angle so several rotors do not swoop at once.
		this.m_lastPlayRotation = UnityEngine.Random.Range(0f, 180f);
	}

	protected void FixedUpdate()
	{
		if (this.m_spinning)
		{
			Vector3 torque = base.gameObject.transform.up * this.m_rotationForce;
			this.m_rigidBody.AddTorque(torque, ForceMode.Acceleration);
		}
	}

	protected void Update()
	{
		float num = 0f;
		Quaternion localRotation = base.transform.localRotation;
		Vector3 eulerAngles = localRotation.eulerAngles;
		num = eulerAngles.y;
		// Signed shortest difference of yaw, wrapped to -180..180 and then made absolute, so a
		// turn crossing 0/360 still counts.
		float num2 = Mathf.Abs(((num - this.m_lastPlayRotation + 540f) % 360f - 180f));
		if (num2 >= this.m_angularDiffToPlay)
		{
			this.m_lastPlayRotation = base.transform.localRotation.eulerAngles.y;
			// The sound plays on every second 120 degree step, so about once in 240 degrees of
			// turn.
			if (this.m_rotationCountSinceLastPlay >= ROTATION_COUNT_ON_WHICH_TO_PLAY)
			{
				this.PlaySwoopSound(this.AngularVelocityProp, this.m_pitchMin, this.m_pitchMax, this.m_volumeMin, this.m_volumeMax);
				this.m_rotationCountSinceLastPlay = 0;
			}
			else
			{
				this.m_rotationCountSinceLastPlay++;
			}
		}
	}

	private void PlaySwoopSound(float velocityProp, float minPitch, float maxPitch, float minVolume, float maxVolume)
	{
		// Linear blend from the fraction of top speed: at 0.5 the pitch is 0.9 and the volume 0.5.
		float num = minPitch + velocityProp * (maxPitch - minPitch);
		float num2 = minVolume + velocityProp * (maxVolume - minVolume);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("FanSwoop", num2, new float?(num), 0f, null, null, false, false);
	}
}
