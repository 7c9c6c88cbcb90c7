// Stand-in for Easy Decal (ch.sycoforge.Decal): plain renderer stand-in; a decal is a GameObject placed at the projected point, nothing is drawn.
using UnityEngine;

namespace ch.sycoforge.Decal
{
    public class EasyDecal : MonoBehaviour
    {
        // Places a copy of the prefab at the point, facing along the normal and turned by angle (degrees) about it.
        public static EasyDecal ProjectAt(GameObject prefab, GameObject parent, Vector3 position, Vector3 normal, float angle)
        {
            GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject("Decal");
            go.transform.position = position;
            go.transform.rotation = Quaternion.AngleAxis(angle, normal) * Quaternion.FromToRotation(Vector3.up, normal);
            if (parent != null) go.transform.SetParent(parent.transform, true);
            EasyDecal decal = go.GetComponent<EasyDecal>();
            return decal != null ? decal : go.AddComponent<EasyDecal>();
        }
    }
}
