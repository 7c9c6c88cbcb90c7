using UnityEngine;

/// <summary>
/// A decal made by the DecalController: kept under the controller and drawn with its decal material.
/// </summary>
public class Decal : MonoBehaviour
{
	public void Init(DecalController controller, Material material)
	{
		transform.SetParent(controller.transform, false);

		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		if (meshRenderer == null)
		{
			meshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
		meshRenderer.sharedMaterial = material;
	}
}
