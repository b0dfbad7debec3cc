using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Flips the value of the scale of an object
/// </summary>
public class ScaleFlipper : MonoBehaviour {

    /// <summary>
    /// This is the axis the scale value will be flipped by
    /// </summary>
    public Vector3 m_FlipVector = new Vector3(-1, 1, 1);

    private Transform m_Trans;

    public void Flip()
    {
        // The scale is multiplied per component, so (-1, 1, 1) negates x, and flipping twice
        // restores the original scale.
        m_Trans.localScale = Vector3.Scale(m_Trans.localScale, m_FlipVector);
    }

    void Awake()
    {
        // Cached here, so Flip must not be called before Awake.
        m_Trans = transform;
    }
}
