using System;

/// <summary>
/// A physics layer of the engine, by number.
/// </summary>
[Serializable]
public struct Layer
{
    public int m_Index;

    public Layer(int index)
    {
        m_Index = index;
    }

    public int mask
    {
        get { return 1 << m_Index; }
    }

    public static explicit operator int(Layer layer)
    {
        return layer.m_Index;
    }
}
