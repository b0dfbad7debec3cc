using UnityEngine;


/// <summary>
/// Attached to any type of UI element
/// </summary>
public class SetUISettings : MonoBehaviour
{
    /// <summary>
    /// Defines the different modes that the UI element can be edited by
    /// </summary>
    public enum UIChangeElement
    {
        /// <summary>
        /// Unity saves enums as integers, so inserting values anywhere but the end changes settings
        /// already saved.
        /// </summary>
        ButtonColours,
        TextSize,
        TextColour,
        RectSize
    }
    // Shows the different settings that can be set 
    public UIChangeElement m_State;
}
