/*
 * Cannon that launches a ball sitting in its loading volume, with a force that grows with how long
 * the controlling button is held. The detector's stay event stores the ball. A press starts a
 * timer that Update advances and shows on an optional power meter. The shot fires on release, or
 * on its own once the timer reaches the maximum. Each shot clears the stored ball and the timer,
 * so a ball is launched once per load.
 */
using UnityEngine;

public class Cannon : InteractiveElement
{
    /// <summary>
    /// Hold time in seconds that gives full force; it also caps the timer and scales the power
    /// meter.
    /// </summary>
    private const float MAX_FIRING_TIME = 0.75f;

    [SerializeField]
    private float m_maxFiringForce = 5000;

    [SerializeField]
    private float m_minFiringForce = 2000;

    [SerializeField]
    private GameObject m_barrel;

    [SerializeField]
    private GameObject m_muzzle;

    [SerializeField]
    private TriggerVolume m_loadedBallDetector;

    private PowerMeter m_powerMeter;

    private Ball m_bullet;
    private float m_fireTimer;
    private bool m_pressed;

    protected override void Awake()
    {
        base.Awake();
        m_powerMeter = GetComponent<PowerMeter>();
        // A ball resting in the detector is stored again on every stay callback until it is fired.
        m_loadedBallDetector.OnVolumeStay += HandleDetectorStay;
    }

    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[] { SRResources.Prefabs.Audio.DynamicSoundGroups.Cannon };
    }

    private void HandleDetectorStay(Collider collider)
    {
        Ball ball = collider.GetComponent<Ball>();
        if (ball != null)
        {
            // Only the latest ball seen is kept, so a second ball in the volume replaces the
            // earlier reference.
            m_bullet = ball;
        }
    }

    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        m_pressed = true;
        // Each press restarts the charge from zero.
        m_fireTimer = 0.0f;
    }

    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        m_pressed = false;

        if (m_bullet != null)
        {
            Fire(ref m_bullet, m_muzzle, m_minFiringForce, m_maxFiringForce, ref m_fireTimer, MAX_FIRING_TIME);
        }
        else
        {
            // With nothing loaded, a release just discards the charge so the meter drops back to
            // empty.
            m_fireTimer = 0.0f;
        }
    }

    protected void Update()
    {
        if (m_pressed)
        {
            m_fireTimer += Time.deltaTime;
            UpdatePowerMeter(m_powerMeter, m_fireTimer, MAX_FIRING_TIME);

            if (m_bullet != null && m_fireTimer >= MAX_FIRING_TIME)
            {
                // Clamping stops a long frame from pushing the force past m_maxFiringForce.
                m_fireTimer = MAX_FIRING_TIME;
                Fire(ref m_bullet, m_muzzle, m_minFiringForce, m_maxFiringForce, ref m_fireTimer, MAX_FIRING_TIME);
            }
        }
        else
        {
            // While idle the meter keeps showing the timer, which both firing and an empty release
            // set to zero.
            UpdatePowerMeter(m_powerMeter, m_fireTimer, MAX_FIRING_TIME);
        }
    }

    private void UpdatePowerMeter(PowerMeter meter, float current, float max)
    {
        if (meter != null)
        {
            meter.Reset(current, max);
        }
    }

    public override void CreateClickableChild()
    {
        CreateClickableChild(m_barrel.GetComponent<MeshFilter>().sharedMesh, m_barrel.transform.localPosition, m_barrel.transform.localRotation, Vector3.one);
    }

    /// <summary>
    /// Force is linear in hold time: with the defaults 2000 and 5000, a 0.375 s hold gives 2000 +
    /// 3000 × 0.5 = 3500. The ref parameters let it clear the loaded ball and the timer, so the
    /// same ball is not fired twice.
    /// </summary>
    private void Fire(ref Ball bullet, GameObject muzzle, float minForce, float maxForce, ref float time, float maxTime)
    {
        float firingForce = (minForce + ((maxForce - minForce) * (time / maxTime)));
        Fire(bullet, muzzle, firingForce);
        bullet = null;
        time = 0.0f;
    }

    private void Fire(Ball bullet, GameObject muzzle, float firingForce)
    {
        var rigidBody = bullet.GetComponent<Rigidbody>();

        // Moving the ball to the muzzle and zeroing both velocities makes the launch depend only
        // on the force, not on how the ball was moving.
        bullet.transform.position = muzzle.transform.position;
        rigidBody.velocity = Vector3.zero;
        rigidBody.angularVelocity = Vector3.zero;
        // ForceMode.Acceleration ignores the ball's mass, so every ball gets the same push along
        // the muzzle's forward axis.
        rigidBody.AddForce((muzzle.transform.forward * firingForce), ForceMode.Acceleration);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Cannon");
    }
}
