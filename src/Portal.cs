using UnityEngine;

/// <summary>
/// Links a PortalEntry to a PortalExit; a ball entering is carried across only while the button is
/// held and, if a charger is set, it still has charge.
/// </summary>
public class Portal : InteractiveElement
{
	[SerializeField]
	private PortalEntry m_entry;
	[SerializeField]
	private PortalExit m_exit;
	[SerializeField]
	private GameObject m_entryMesh;
	[SerializeField]
	private GameObject m_exitMesh;
	[SerializeField]
	private IChargeable m_charger;
	private PortalActiveMeshes m_activeMeshes;
	private bool m_userPressed;
	private bool m_on;

	protected override void Awake()
	{
		base.Awake();
		// Static event, so the handler is removed in OnDestroy to avoid calls on a destroyed
		// portal after a level reset.
		Level.OnLevelReset += this.HandleOnLevelReset;
		this.m_entry.OnBallEntered += this.HandleBallEntered;
		this.m_activeMeshes = new PortalActiveMeshes(this.m_entryMesh, this.m_exitMesh);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Level.OnLevelReset -= this.HandleOnLevelReset;
	}

	private void HandleOnLevelReset(Level level)
	{
		if (this.m_charger != null)
		{
			this.m_charger.Reset();
		}
	}

	protected void Update()
	{
		// With no charger the portal runs on the button alone; with one it also needs charge left.
		if (this.m_userPressed && (this.m_charger == null || (this.m_charger != null && !this.m_charger.IsEmpty)))
		{
			this.m_on = true;
		}
		else
		{
			this.m_on = false;
		}
		if (this.m_userPressed && this.m_charger != null)
		{
			// Charge is drawn every frame the button is held, even on the frame it runs out.
			this.m_charger.UseCharge();
		}
		this.m_activeMeshes.Update(Time.deltaTime, this.m_on);
		// Clears Activated once the portal goes dark, such as when charge runs out while the
		// button is still held.
		if (this.Activated && !this.m_on)
		{
			this.Activated = false;
		}
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.Portal
		};
	}

	/// <summary>
	/// A ball entering while the portal is off passes through the entry with no effect.
	/// </summary>
	private void HandleBallEntered(Ball ball, PortalEntry entry)
	{
		if (this.m_on)
		{
			this.m_exit.EmitBall(ball, entry);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Portal", 1f, null, 0f, null, null, false, false);
		}
	}

	protected override void OnElementTypeChanged()
	{
		PortalEntry portalEntry = this.m_entry;
		PortalExit portalExit = this.m_exit;
		// In edit mode the serialized references may not be set yet, so the child components are
		// looked up directly.
		if (Application.isEditor && !Application.isPlaying)
		{
			portalEntry = base.gameObject.GetComponentInChildren<PortalEntry>();
			portalExit = base.gameObject.GetComponentInChildren<PortalExit>();
		}
		if (portalEntry != null)
		{
			InteractiveElementMaterialCache.ApplyMaterial(portalEntry.gameObject, this.ElementType, false, this.m_activated && this.m_useActivatedMaterial);
		}
		if (portalExit != null)
		{
			InteractiveElementMaterialCache.ApplyMaterial(portalExit.gameObject, this.ElementType, false, this.m_activated && this.m_useActivatedMaterial);
		}
	}

	public override void OnControllingButtonPressed()
	{
		base.OnControllingButtonPressed();
		this.m_userPressed = true;
	}

	public override void OnControllingButtonReleased()
	{
		base.OnControllingButtonReleased();
		this.m_userPressed = false;
	}

	public override void CreateClickableChild()
	{
		this.CreateClickable(this.m_entry.GetComponent<MeshFilter>().sharedMesh, this.m_entry.gameObject, Vector3.zero, Quaternion.identity, Vector3.one);
		this.CreateClickable(this.m_exit.GetComponent<MeshFilter>().sharedMesh, this.m_exit.gameObject, Vector3.zero, Quaternion.identity, Vector3.one);
	}
}
