/*
 * Makes the entry and exit pieces teleport balls while the controlling button is held and, if a
 * charger is set, while it has charge. Button callbacks set a pressed flag that Update reads each
 * frame to set the on state, spend charge and animate the meshes. Entry reports are passed to the
 * exit only while the portal is on.
 */
using UnityEngine;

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
		Level.OnLevelReset += HandleOnLevelReset;
		m_entry.OnBallEntered += HandleBallEntered;
		m_activeMeshes = new PortalActiveMeshes(m_entryMesh, m_exitMesh);
	}

	protected override void OnDestroy()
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
		// Releasing the button, or running out of charge while holding it, turns the portal off on
		// the next frame.
		if (m_userPressed && (m_charger == null || (m_charger != null && !m_charger.IsEmpty)))
		{
			m_on = true;
		}
		else
		{
			m_on = false;
		}
		// Charge is spent every frame the button is held.
		if (m_userPressed && m_charger != null)
		{
			m_charger.UseCharge();
		}
		m_activeMeshes.Update(Time.deltaTime, m_on);
		// Keeps the inherited Activated flag false while the portal is off, such as when charge
		// runs out mid-hold.
		if (Activated && !m_on)
		{
			Activated = false;
		}
	}

	public override TypeSafe.PrefabResource[] AudioResources()
	{
		return new TypeSafe.PrefabResource[]
		{
			SRResources.Prefabs.Audio.DynamicSoundGroups.Portal
		};
	}

	private void HandleBallEntered(Ball ball, PortalEntry entry)
	{
		if (m_on)
		{
			m_exit.EmitBall(ball, entry);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Portal");
		}
	}

	protected override void OnElementTypeChanged()
	{
		PortalEntry portalEntry = m_entry;
		PortalExit portalExit = m_exit;
		// Outside play mode in the editor the pieces are found among children rather than the
		// serialized fields, and either may be missing.
		if (Application.isEditor && !Application.isPlaying)
		{
			portalEntry = gameObject.GetComponentInChildren<PortalEntry>();
			portalExit = gameObject.GetComponentInChildren<PortalExit>();
		}
		if (portalEntry != null)
		{
			InteractiveElementMaterialCache.ApplyMaterial(portalEntry.gameObject, ElementType, false, m_activated && m_useActivatedMaterial);
		}
		if (portalExit != null)
		{
			InteractiveElementMaterialCache.ApplyMaterial(portalExit.gameObject, ElementType, false, m_activated && m_useActivatedMaterial);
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

	public override void CreateClickableChild()
	{
		CreateClickable(m_entry.GetComponent<MeshFilter>().sharedMesh, m_entry.gameObject, Vector3.zero, Quaternion.identity, Vector3.one);
		CreateClickable(m_exit.GetComponent<MeshFilter>().sharedMesh, m_exit.gameObject, Vector3.zero, Quaternion.identity, Vector3.one);
	}
}
