/*
 * Portal that flips a ball's gravity when the ball enters it while the portal is on. The portal is
 * on while the button is held and its optional charger still has charge. Each frame the button is
 * held draws charge, an empty charger clears Activated, and a level reset restores the charger.
 */
using UnityEngine;

public class GravityTogglePortal : InteractiveElement
{
    private bool m_userPressed;
    private bool m_on;

    [SerializeField]
    private IChargeable m_charger;

    protected override void Awake()
    {
        base.Awake();
        Level.OnLevelReset += HandleOnLevelReset;
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
        Level.OnLevelReset -= HandleOnLevelReset;
    }

    private void HandleOnLevelReset(Level level)
    {
        if (m_charger != null)
        {
            m_charger.Reset();
        }
    }

    protected void Update()
    {
        // With no charger the portal follows the button alone; with one, it also needs charge
        // left.
        if (m_userPressed && (m_charger == null || (m_charger != null && !m_charger.IsEmpty)))
        {
            m_on = true;
        }
        else
        {
            m_on = false;
        }

        if (m_userPressed && m_charger != null)
        {
            // Charge is drawn on each frame the button is held, whether or not a ball passes
            // through.
            m_charger.UseCharge();
        }

        if (Activated && m_charger != null && m_charger.IsEmpty)
        {
            // Clearing Activated when the charge runs out can change the colour even though the
            // button is still down.
            Activated = false;
        }
    }

    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[] { SRResources.Prefabs.Audio.DynamicSoundGroups.GravityPortal };
    }

    protected void OnTriggerEnter(Collider collider)
    {
        // m_on is set in Update, so an entry is judged by the state from the latest update.
        if (m_on)
        {
            Ball ball = collider.GetComponent<Ball>();
            if (ball != null)
            {
                ball.ToggleGravity();
                DarkTonic.MasterAudio.MasterAudio.PlaySound("GravityPortal");
            }
        }
    }

    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        m_userPressed = true;
    }

    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        m_userPressed = false;
    }
}
