using UnityEngine;

/// <summary>
/// Defines a transform used in the editor for testing a block's placement method.
/// </summary>
public class PlacementTransform : MonoBehaviour
{
    /// <summary>
    /// The colour used in debug rendering.
    /// </summary>
    public Color m_Colour = new Color(0, 255, 255, 0.5f); // Cyan

    /// <summary>
    /// Position and facing of the test placement this transform marks.
    /// </summary>
    public PositionWithFacing m_PositionWithFacing;

    public string m_PTName;
}
