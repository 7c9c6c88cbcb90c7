using DarkTonic.MasterAudio;
using UnityEngine;

// 
// NOTE: This see that these are extensively documented as they form the base of 
// any new element created and thus we want any new person to the project to be able to understand
//

/// <summary>
/// This class represents the base functionality of a magnet element in the game. 
/// This is the sort of element that will grab a ball in a radius and apply a force to keep it
/// inside that area. It also inherits from 'InteractiveElement' meaning that the magnet
/// can have different states (e.g. activated/deactivated colours) and we must implement anything
/// specific to a magnet in relation to these states.
/// </summary>
public class Magnet : InteractiveElement
{
    #region Variables
    /// <summary>
    /// A reference to the sphere collider that is attached to the gameobject. This is
    /// the same SphereCollider that encapsulates the clickable area that the player can
    /// point and click to toggle the types of magnets.
    /// </summary>
    private SphereCollider m_sphereCollider;

    /// <summary>
    /// The maximum force that this magnet can apply to a ball.
    /// </summary>
    [SerializeField]
    private float m_maxForce = 100.0f;

    /// <summary>
    /// The maximum damping that this magnet can apply to a ball to help better
    /// control the direction that a ball move when within this magnets radius.
    /// </summary>
    [SerializeField]
    private float m_maxLateralDampingForce = 0.05f;

    /// <summary>
    /// A representation of which direction the ball shouldn't move in when
    /// inside the catch radius. Reducing the balls lateral movement in this direction means that the ball will appear
    /// to be caught and brought to the centre of the magnet. This should obviously also match the direction the magnet is pointing.
    /// </summary>
    [SerializeField]
    private Vector3 m_dampDirection = Vector3.up;

    /// <summary>
    /// Whether the magnet is currently active or not. This means the magnet has
    /// not been activated by a player press and so should no longer attract balls
    /// within it's radius.
    /// </summary>
    private bool m_on = false;
    #endregion

    #region Methods
    protected override void Awake()
    {
        base.Awake();
        // We need to grab a reference to the sphere collider that encapsulates the bounds of the element.
        m_sphereCollider = GetComponent<SphereCollider>();
    }

    /// <summary>
    /// Any audio resources that this game object wants to play should be returned in in this method.
    /// This will then cause us to onLoad these resources.
    /// </summary>
    public override TypeSafe.PrefabResource[] AudioResources()
    {
        return new TypeSafe.PrefabResource[]
        {
            SRResources.Prefabs.Audio.DynamicSoundGroups.Magnet
        };
    }

    #region Trigger Methods
    /// <summary>
    /// This method performs a check if a ball enters the magnets collider which composes of two parts.
    /// Firstly we check if the collider that entered the trigger belongs to a ball. If it does then we 
    /// verify that the magnet is 'on' (meaning it has been activated by a player press). If both of these
    /// checks pass we play the magnet catching sound to let the player know they got it below the catch radius.
    /// </summary>
    /// <param name="collider">The collider that has entered the trigger.</param>
    protected void OnTriggerEnter(Collider collider)
    {
        if (collider.GetComponent<Ball>() != null && m_on)
        {
            MasterAudio.PlaySound("Magnet");
        }
    }

    /// <summary>
    /// This method handles constant movement of a ball. If the ball is inside the magnets catch area while the magnet is
    /// active then we calculate a strength of portion and a strength of 'magnetism' with which to apply to the ball. We also
    /// add a damping strength to the y axis of the ball (depending on how deep inside the catch area it went) this causes the
    /// balls momentum to be effected in the y direction allowing for lifted shots into the magnet or displaced shots outside of
    /// the magnet.
    /// </summary>
    /// <param name="collider">The collider that has entered the trigger.</param>
    protected void OnTriggerStay(Collider collider)
    {
        Ball ball = collider.GetComponent<Ball>();

        if (ball != null && !ball.IsInMagnetBlocker && m_on)
        {
            // Vector from the ball to the sphere's centre in world space; its normalized form is
            // the pull direction.
            Vector3 ballToMagDir = ((transform.TransformPoint(m_sphereCollider.center) - ball.transform.position));
            // Assumes uniform scale, since only the x component of lossyScale is used for the
            // world radius.
            float radius = m_sphereCollider.radius * m_sphereCollider.transform.lossyScale.x;
            // Zero at the rim and 1 at the centre, e.g. radius 2 with the ball 0.5 away gives
            // 0.75. Beyond the rim it stays zero, so the pull never reverses.
            float dmgRat = Mathf.Max(0.0f, (radius - ballToMagDir.magnitude) / radius);
            float pullStr = dmgRat * m_maxForce;

            // The deeper the ball is inside, the less lateral velocity it keeps, e.g. 0.05 × 0.75
            // keeps 0.9625 per step.
            ball.DampVelocityLateralTo(m_dampDirection.normalized, 1.0f - m_maxLateralDampingForce * dmgRat);
            ball.AddForce(ballToMagDir.normalized * pullStr);
        }
    }

    #endregion

    #region InteractiveElement Methods

    /// <summary>
    /// This method is called when the player has pressed down (at this point the player can still release
    /// the button and it would count as a button up event). In this case we are making this magnet active
    /// so that it can attract balls within its catch radius.
    /// </summary>
    public override void OnControllingButtonPressed()
    {
        base.OnControllingButtonPressed();
        m_on = true;
    }

    /// <summary>
    /// This method is called when the player has pressed, and subsequently let go of the button which activates this magnet.
    /// At this point we are making this magnet inactive as the player no longer wants it to catch balls. 
    /// </summary>
    public override void OnControllingButtonReleased()
    {
        base.OnControllingButtonReleased();
        m_on = false;
    }

    #endregion
    #endregion
}
