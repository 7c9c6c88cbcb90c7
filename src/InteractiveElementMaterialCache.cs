/*
 * Maps an element type and an activation state to one of four materials. Each material is loaded
 * from Resources on its first request and kept in a static field for later calls. ApplyMaterial
 * puts the chosen shared material on an object's own renderer and, if asked, on the renderers
 * beneath it.
 */
using UnityEngine;

public static class InteractiveElementMaterialCache
{
    #region Variables

    private static Material s_blue;
    private static Material s_blueActivated;
    private static Material s_red;
    private static Material s_redActivated;

    #endregion

    #region Methods

    private static Material LoadMaterial(ref Material material, string path)
    {
        // A load happens only while the cached field is null; a load that yields no Material
        // stores null, so the next call tries again.
        return material ?? (material = Resources.Load(path) as Material);
    }


    public static Material GetMaterial(InteractiveElement.InteractiveElementType type, bool activated)
    {
        // The result stays null for any type other than Blue or Red.
        Material material = null;
        switch (type)
        {
            case InteractiveElement.InteractiveElementType.Blue:
            {
                if (activated)
                    material = LoadMaterial(ref s_blueActivated, SRResources.Materials.BlueInteractiveActive.Path);
                else
                    material = LoadMaterial(ref s_blue, SRResources.Materials.BlueInteractive.Path);
                break;
            }
            case InteractiveElement.InteractiveElementType.Red:
            {
                if(activated)
                    material = LoadMaterial(ref s_redActivated, SRResources.Materials.RedInteractiveActive.Path);
                else
                    material = LoadMaterial(ref s_red, SRResources.Materials.RedInteractive.Path);
                break;
            }
        }

        return material;
    }

    public static void ApplyMaterial(GameObject obj, InteractiveElement.InteractiveElementType elementType,
                                        bool includeChildren, bool activated)
    {
        MeshRenderer renderer = obj.GetComponent<MeshRenderer>();

        if (renderer != null)
        {
            // Assigning sharedMaterial puts the cached asset itself on the renderer, so no
            // per-renderer copy is made.
            renderer.sharedMaterial = GetMaterial(elementType, activated);
        }

        if (includeChildren)
        {
            // GetComponentsInChildren also returns obj's own renderer, so that renderer is
            // assigned a second time.
            MeshRenderer[] renderers = obj.GetComponentsInChildren<MeshRenderer>();

            foreach (MeshRenderer childRenderer in renderers)
            {
                childRenderer.sharedMaterial = GetMaterial(elementType, activated);
            }
        }
    }
    #endregion
}
