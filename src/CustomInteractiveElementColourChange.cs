using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the renderers that should take the element colour, as assigned in the inspector; the list
/// starts empty rather than null.
/// </summary>
public class CustomInteractiveElementColourChange : MonoBehaviour
{
    [SerializeField]
    private List<MeshRenderer> m_elementsToColour = new List<MeshRenderer>();
    public List<MeshRenderer> RenderersToColour
    {
        get { return m_elementsToColour; }
    }
}
