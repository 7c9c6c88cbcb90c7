/*
 * Field element that adds a fixed force to any ball inside its trigger while its controlling
 * button is held. Pressing also sets the force over lifetime of the child particle system to a
 * scaled copy of that force, and Awake and release set it back to zero. A change of type recolours
 * the particles' start colour from the shared material cache. The particle system is looked up
 * lazily and then cached.
 */
using UnityEngine;

public class GravityField : InteractiveElement
{
    #region Variables
    [SerializeField]
    private Vector3 m_force = Vector3.up;

    [SerializeField]
    private float m_particleMultiplier = 0.2f;

    private readonly Vector3 m_particlesUp = new Vector3(0, 2, 0);
    private readonly Vector3 m_particlesDown = new Vector3(0, -2, 0);

    private ParticleSystem m_particles;

    private bool m_on;
    #endregion

    #region Methods
    protected void Awake()
    {
        base.Awake();
        SetForceOverLifetime(Particles(), Vector3.zero);
    }

    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[]
        {
            SRResources.Prefabs.Audio.DynamicSoundGroups.Magnet
        };
    }

    #region Trigger Methods
    protected void OnTriggerStay(Collider collider)
    {
        Ball ball = collider.GetComponent<Ball>();

        if(ball != null && m_on)
        {
            // m_force is passed as it is, so rotating the field's transform does not change the
            // push direction.
            ball.AddForce(m_force);
        }
    }
    #endregion

    #region InteractiveElement Methods
    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        SetForceOverLifetime(Particles(), m_force * m_particleMultiplier);

        m_on = true;
    }

    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        SetForceOverLifetime(Particles(), Vector3.zero);
        m_on = false;
    }

    #region Particle Helper Methods
    private void SetForceOverLifetime(ParticleSystem particles, Vector3 force)
    {
        // This is null when no child ParticleSystem exists, and then the call does nothing.
        if(particles != null)
        {
            // The module is a struct that writes through to the system, so setting its fields
            // takes effect without assigning it back.
            ParticleSystem.ForceOverLifetimeModule forceMod = particles.forceOverLifetime;

            forceMod.enabled = true;
            forceMod.space = ParticleSystemSimulationSpace.World;
            forceMod.x = new ParticleSystem.MinMaxCurve(force.x);
            forceMod.y = new ParticleSystem.MinMaxCurve(force.y);
            forceMod.z = new ParticleSystem.MinMaxCurve(force.z);
        }
    }

    protected override void OnElementTypeChanged()
    {
        base.OnElementTypeChanged();
        // Passing Activated makes an active field show the activated colour of its type.
        Material material = InteractiveElementMaterialCache.GetMaterial(ElementType, Activated);

        if(Particles() != null)
        {
            Particles().startColor = material.color;
        }
    }
#endregion

    private ParticleSystem Particles()
    {
        // While no child particle system is found, each call searches again.
        if (m_particles == null)
        {
            m_particles = gameObject.GetComponentInChildren<ParticleSystem>();
        }

        return m_particles;
    }
    #endregion
    #endregion
}
