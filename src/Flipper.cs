/*
 * Flipper driven by torque about its local z axis: holding the button turns it one way, and
 * releasing turns it back at half the strength.
 */
using UnityEngine;

public class Flipper : InteractiveElement
{
    private bool m_flipping;
    private Rigidbody m_rigidBody;

    [SerializeField]
    private float m_rotationForce = 100.0f;

    protected override void Awake()
    {
        base.Awake();
        m_rigidBody = GetComponent<Rigidbody>();
    }

    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[] { SRResources.Prefabs.Audio.DynamicSoundGroups.Flipper };
    }

    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        m_flipping = true;
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Flipper");
    }

    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        m_flipping = false;
    }

    protected void FixedUpdate()
    {
        // Torque is applied on every physics step, not only when the button changes; with the
        // default 100 it is +100 while held and −50 when released, so the return swing is weaker.
        float resultingForce = (m_flipping) ? m_rotationForce : -m_rotationForce * 0.5f;
        m_rigidBody.AddRelativeTorque(0.0f, 0.0f, resultingForce, ForceMode.Acceleration);
    }
}
