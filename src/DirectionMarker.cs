/*
 * Tints the first mesh renderer found under this object, including inactive ones, through its
 * material's _TintColor vector. It keeps a cached copy of that colour so alpha can change on its
 * own without losing the colour.
 */
using UnityEngine;
using System.Linq;
public class DirectionMarker : MonoBehaviour
{
    MeshRenderer markerRenderer;
    Vector4 currentColour;
    void Awake()
    {
        markerRenderer = GetComponentsInChildren<MeshRenderer>(true).FirstOrDefault();
        if (markerRenderer != null)
        {
            currentColour = markerRenderer.material.GetVector("_TintColor");
        }
    }

    public void SetColour(Color newCol)
    {
        if (markerRenderer != null)
        {
            currentColour = new Vector4(newCol.r, newCol.g, newCol.b, newCol.a);
            markerRenderer.material.SetVector("_TintColor", currentColour);
        }
    }
    public void SetAlpha(float alpha)
    {
        if (markerRenderer != null)
        {
            // Only alpha changes here; RGB stays as the last SetColour value, or the value read in
            // Awake.
            currentColour.w = alpha;
            markerRenderer.material.SetVector("_TintColor", currentColour);
        }
    }
}
