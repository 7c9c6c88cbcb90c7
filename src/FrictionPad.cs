/*
 * Pad that changes its surface friction while the button is held by swapping its collider's shared
 * physics material, and that plays a sound when a ball hits it while switched on.
 */
using UnityEngine;

public class FrictionPad : InteractiveElement
{
    [SerializeField]
    private PhysicMaterial m_normalMaterial;

    [SerializeField]
    private PhysicMaterial m_activatedMaterial;

    private Collider m_collider;

    protected override void Awake()
    {
        base.Awake();
        m_collider = GetComponent<Collider>();
    }

    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[] { SRResources.Prefabs.Audio.DynamicSoundGroups.BallOnFrictionPad };
    }

    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        // Release restores m_normalMaterial, so the pad returns to its normal surface as soon as
        // the button is let go.
        m_collider.sharedMaterial = m_activatedMaterial;
    }

    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        m_collider.sharedMaterial = m_normalMaterial;
    }

    protected void OnCollisionEnter(Collision collision)
    {
        Ball ball = collision.collider.GetComponent<Ball>();

        if (ball != null && IsSwitchedOn())
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound("BallOnFrictionPad");
        }
    }

    private bool IsSwitchedOn()
    {
        // The on state is read from which material is assigned, so no separate flag is kept; if
        // both fields hold the same material it reads as on.
        return (m_collider.sharedMaterial == m_activatedMaterial);
    }
}
