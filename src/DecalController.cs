/*
 * Projects decal prefabs onto scene geometry and keeps them in a list capped at 256, so they can
 * be destroyed together when a level resets or before a new scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using ch.sycoforge.Decal;

public class DecalController : MonoBehaviour 
{
	const int MAX_NUM_DECALS = 256;

	Material m_material;
	GameObject m_decalPrefab;
	List<EasyDecal> m_decalCache = new List<EasyDecal>(MAX_NUM_DECALS);

	protected void Awake() 
	{
		m_material = SRResources.Materials.Decal.Load();
		m_decalPrefab = SRResources.Prefabs.Decal.Load();

		Level.OnLevelReset += HandleLevelReset;
		GameController.Instance.LoadingController.OnPreSceneLoad += Reset;
	}

	void HandleLevelReset (Level level)
	{
		Reset();
	}

	public void Add( Vector3 position, Vector3 normal, Vector3 forward, GameObject parent)
	{
		// No decal is added while device quality disables decals. Once 256 exist, further calls
		// are dropped until Reset.
		if (GameController.Instance.DeviceQuality.DecalsEnabled && m_decalCache.Count < MAX_NUM_DECALS) 
		{
			// The yaw of the rotation from world forward to the given forward becomes the decal's
			// spin; for example forward = (1,0,0) gives 90 degrees.
			float angle = Quaternion.FromToRotation( Vector3.forward, forward ).eulerAngles.y;
			m_decalCache.Add( EasyDecal.ProjectAt( m_decalPrefab, parent, position, normal, angle ) );
		}
	}

	public void Reset()
	{
		foreach( EasyDecal decal in m_decalCache )
		{
			// Entries whose objects Unity has already destroyed compare equal to null and are
			// skipped.
			if( decal != null )
			{
				Destroy( decal.gameObject );
			}
		}

		m_decalCache.Clear();
	}

	private Decal CreateDecal(int index)
	{
		var go = new GameObject("Decal" + index, typeof(Decal));
		Decal decal = go.GetComponent<Decal>();
		decal.Init( this, m_material );
		return decal;
	}
}
