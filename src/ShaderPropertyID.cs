/*
 * Looks up the shader property ID on the first GetID call and returns the stored value afterwards;
 * -1 marks not yet looked up.
 */
using UnityEngine;

/// <summary>
/// Cache the result of PropertyToID
/// </summary>
public class ShaderPropertyID
{
    string m_PropertyName;
    int m_ID = -1;

    public ShaderPropertyID(string name) { m_PropertyName = name; }
    
    public int GetID()
    {
        if (m_ID == -1)
        {
            m_ID = Shader.PropertyToID(m_PropertyName);
        }
        return m_ID;
    }
}
