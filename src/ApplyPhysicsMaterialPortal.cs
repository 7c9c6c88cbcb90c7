/*
 * Turns the object into a speed-up portal: a ball entering its trigger gets a new physics
 * material, a velocity boost, a set drag value, bounce particles and a sound. Separately, a
 * controlling button makes the portal slide: press and release only flip m_movingUp and play a
 * pitched slide sound, and FixedUpdate turns that flag into a constant vertical acceleration each
 * physics step.
 */
using TypeSafe;
using UnityEngine;

public class ApplyPhysicsMaterialPortal : InteractiveElement
{
    [SerializeField]
    private PhysicMaterial m_materialToApply;
    [SerializeField]
    private float m_audioPitchModification;

    private Rigidbody m_rigidBody;

    [SerializeField]
    private float m_movePortalUpForce = 100;
    [SerializeField]
    private float m_ballVelocityMultiplier = 1.5f;
    [SerializeField]
    private float m_dragToApplyToBall = 0.01f;
    private bool m_movingUp = false;

    protected override void Awake()
    {
        base.Awake();
        m_rigidBody = GetComponent<Rigidbody>();
    }

    public override PrefabResource[] AudioResources()
    {
        return new PrefabResource[] { SRResources.Prefabs.Audio.DynamicSoundGroups.SpeedUpPortal, SRResources.Prefabs.Audio.DynamicSoundGroups.ElementSlide, SRResources.Prefabs.Audio.DynamicSoundGroups.ElementSlideBack };
    }

    /// <summary>
    /// A collider with no Ball component is ignored.
    /// </summary>
    protected void OnTriggerEnter(Collider collider)
    {
        Ball ball = collider.GetComponent<Ball>();
        if (ball != null)
        {
            ball.Collider.sharedMaterial = m_materialToApply;
            // Scales the current velocity, so direction is kept. For example, a ball at 4 units/s
            // leaves at 6 with the 1.5 default.
            ball.RigidBody.velocity = ball.RigidBody.velocity * m_ballVelocityMultiplier;
            ball.RigidBody.drag = m_dragToApplyToBall;

            GameController.Instance.BallController.AddBounceParticles(ball);

            DarkTonic.MasterAudio.MasterAudio.PlaySound("SpeedUpPortal");
        }
    }

    public override void OnControllingButtonPressed()
    {
        if (m_rigidBody != null)
        {
            m_movingUp = true;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlide", 1.0f, 1f + m_audioPitchModification);
        }
    }

    public override void OnControllingButtonReleased()
    {
        if (m_rigidBody != null)
        {
            m_movingUp = false;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("ElementSlideBack", 1.0f, 1f + m_audioPitchModification);
        }
    }

    protected void FixedUpdate()
    {
        if (m_rigidBody != null)
        {
            // Press pushes up with the full force and release pulls down with half of it. With the
            // default 100, that is +100 held and -50 released, so the portal sinks back more
            // slowly than it rose.
            float force = !m_movingUp ? -m_movePortalUpForce / 2f : m_movePortalUpForce;
            m_rigidBody.AddForce(0, force, 0, ForceMode.Acceleration);
        }
    }
}
