/*
 * Base behaviour for red or blue elements that the player works with a controlling button. Awake
 * records the starting colour type and the colour-change component. Start registers the element
 * with the game's element controller and builds a trigger child on the clickable layer that points
 * back to it; OnDestroy unregisters it. Setting ElementType, or setting Activated when the
 * activated material is enabled, recolours the renderers. Press and release set Activated, and
 * subclasses override them, calling the base first, to add behaviour.
 */
using FullInspector;
using UnityEngine;

public abstract class InteractiveElement : BaseBehavior
{
    public enum InteractionType
    {
        Press,
        Hold
    }

    public enum InteractiveElementType
    {
        Blue,
        Red,
        NumTypes
    }

    [SerializeField]
    private InteractiveElementType m_elementType;

    [SerializeField]
    protected bool m_useActivatedMaterial;

    private InteractiveElementController m_controller;

    private CustomInteractiveElementColourChange m_renderersToColour;

    /// <summary>
    /// Type captured in Awake and restored by ResetElementType.
    /// </summary>
    private InteractiveElementType m_resetElementType;

    protected bool m_activated;

    private const float CLICKABLE_SCALE = 1.25f;
    private const float MIN_CLICKABLE_DIMENSION = 1.5f;

    public abstract TypeSafe.PrefabResource[] AudioResources();

    public InteractiveElementType ElementType
    {
        get
        {
            return m_elementType;
        }
        set
        {
            m_elementType = value;
            // Every assignment recolours, even when the value is unchanged.
            OnElementTypeChanged();
        }
    }

    public bool Activated
    {
        get
        {
            return m_activated;
        }
        set
        {
            m_activated = value;
            // Activation changes the colour only for elements that opt into the activated
            // material.
            if (m_useActivatedMaterial)
            {
                OnElementTypeChanged();
            }
        }
    }

    public void ToggleElementType()
    {
        // Flips between the two colours; any value other than Blue, including NumTypes, becomes
        // Blue.
        ElementType = (m_elementType == InteractiveElementType.Blue) ? InteractiveElementType.Red : InteractiveElementType.Blue;
    }

    public void ResetElementType()
    {
        ElementType = m_resetElementType;
    }

    protected override void Awake()
    {
        base.Awake();
        // Taken in Awake, before any toggling, so it holds the serialized value.
        m_resetElementType = m_elementType;
        m_renderersToColour = GetComponent<CustomInteractiveElementColourChange>();
    }

    protected void Start()
    {
        // Needs GameController.Instance to exist by the time Start runs.
        m_controller = GameController.Instance.InteractiveElementController;
        m_controller.Register(this);
        CreateClickableChild();
    }

    protected virtual void OnDestroy()
    {
        // Start registers the element, so one destroyed before its Start has nothing to undo.
        if (m_controller != null)
        {
            m_controller.UnRegister(this);
        }
    }

    protected void CreateClickableChild(Mesh sourceMesh, Vector3 pos, Quaternion rot, Vector3 scale)
    {
        CreateClickable(sourceMesh, gameObject, pos, rot, scale);
    }

    // Creates a collider volume based off the supplied mesh, which will be used to detect input events related to the object.
    // The collider volume will be slightly larger than the actual mesh.
    protected void CreateClickable(Mesh sourceMesh, GameObject parent, Vector3 pos, Quaternion rot, Vector3 scale)
    {
        // The Clickable layer and the ClickableElement back-reference let whatever hits this
        // trigger find the owning element.
        GameObject child = new GameObject(gameObject.name + " ClickCollider");
        child.ParentTo(parent);
        child.transform.localPosition = pos;
        child.transform.localRotation = rot;
        child.transform.localScale = scale;
        child.layer = (int)SRLayers.Clickable;

        BoxCollider collider = child.AddComponent<BoxCollider>();
        collider.isTrigger = true;
        sourceMesh.ConfigureBoxColliderToContain(collider);
        // Enlarges each side by 25%, so a 2-unit side becomes 2.5.
        collider.size *= CLICKABLE_SCALE;

        // Passing the world scale makes the minimum apply in world units after all parent scaling.
        EnsureMinColliderDimension(collider, MIN_CLICKABLE_DIMENSION, child.transform.lossyScale);

        ClickableElement clickable = child.AddComponent<ClickableElement>();
        clickable.Element = this;
    }

    // Ensures that the collider is at least minSize on each axis, scaling it appropriately.
    private void EnsureMinColliderDimension(BoxCollider collider, float minSize, Vector3 scale)
    {
        // Sizes are compared in world units: a local size of 0.8 at scale 1 is 0.8 in the world
        // and becomes 1.5, but at scale 2 it is 1.6 in the world and stays 0.8.
        float x = (collider.size.x * scale.x < minSize) ? (minSize / scale.x) : collider.size.x;
        float y = (collider.size.y * scale.y < minSize) ? (minSize / scale.y) : collider.size.y;
        float z = (collider.size.z * scale.z < minSize) ? (minSize / scale.z) : collider.size.z;

        collider.size = new Vector3(x, y, z);
    }

    protected void CreateClickableChild(Mesh sourceMesh, Transform t)
    {
        // Uses the given transform's local position, rotation and scale for the child.
        CreateClickableChild(sourceMesh, t.localPosition, t.localRotation, t.localScale);
    }

    protected override void OnValidate()
    {
        base.OnValidate();
        // Recolours as soon as serialized values change in the inspector.
        OnElementTypeChanged();
    }

    // Changes the colours of the synched objects to indicate if this object is red or blue.
    protected virtual void OnElementTypeChanged()
    {
        var colourChange = m_renderersToColour;

        // In edit mode we want to respond immediately to changes to the colour type.
        if (Application.isEditor)
        {
            // OnValidate can run before Awake fills the cached field, so in the editor the
            // component is looked up on each call.
            colourChange = gameObject.GetComponent<CustomInteractiveElementColourChange>();
        }

        if (colourChange == null)
        {
            // Without the component the whole object is coloured; with it, only the listed
            // renderers are.
            InteractiveElementMaterialCache.ApplyMaterial(gameObject, ElementType, false, m_useActivatedMaterial && m_activated);
        }
        else
        {
            foreach (var renderer in colourChange.RenderersToColour)
            {
                InteractiveElementMaterialCache.ApplyMaterial(renderer.gameObject, ElementType, false, (m_useActivatedMaterial && m_activated));
            }
        }
    }

    public virtual void OnControllingButtonPressed()
    {
        OnControllingButtonToggled(true);
    }

    public virtual void OnControllingButtonReleased()
    {
        OnControllingButtonToggled(false);
    }

    public virtual void OnForceReset()
    {
    }

    private void OnControllingButtonToggled(bool active)
    {
        // A press sets Activated true and a release sets it false, which may recolour through the
        // setter.
        Activated = active;
    }

    // Grabs the first collider and mesh filter to automatically create a clickable child.
    public virtual void CreateClickableChild()
    {
        // Non-static objects use their MeshFilter's mesh and static ones their MeshCollider's
        // mesh, so each case needs that component on the object.
        if (!gameObject.isStatic)
        {
            CreateClickableChild(GetComponent<MeshFilter>().sharedMesh, Vector3.zero, Quaternion.identity, Vector3.one);
        }
        else
        {
            MeshCollider collider = gameObject.GetComponent<MeshCollider>();
            CreateClickableChild(collider.sharedMesh, Vector3.zero, Quaternion.identity, Vector3.one);
        }
    }
}
