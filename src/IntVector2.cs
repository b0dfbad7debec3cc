using System;
using UnityEngine;

/// <summary>
/// A point of a grid in whole numbers: a terrain tile's coordinates, or a cell within a tile.
/// </summary>
[Serializable]
public struct IntVector2 : IEquatable<IntVector2>
{
    public int x;
    public int y;

    public IntVector2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// No point of any grid: what an unused terrain tile has for its coordinates.
    /// </summary>
    public static IntVector2 invalid
    {
        get { return new IntVector2(int.MinValue, int.MinValue); }
    }

    public int this[int index]
    {
        get
        {
            switch (index)
            {
                case 0:
                    return x;
                case 1:
                    return y;
                default:
                    throw new IndexOutOfRangeException("Invalid IntVector2 index " + index);
            }
        }
    }

    public static IntVector2 operator +(IntVector2 a, IntVector2 b)
    {
        return new IntVector2(a.x + b.x, a.y + b.y);
    }

    public static IntVector2 operator -(IntVector2 a, IntVector2 b)
    {
        return new IntVector2(a.x - b.x, a.y - b.y);
    }

    public static IntVector2 operator *(IntVector2 a, int b)
    {
        return new IntVector2(a.x * b, a.y * b);
    }

    /// <summary>
    /// Scaling by a fraction leaves the grid, so the result is a Vector2.
    /// </summary>
    public static Vector2 operator *(IntVector2 a, float b)
    {
        return new Vector2(a.x * b, a.y * b);
    }

    public static bool operator ==(IntVector2 a, IntVector2 b)
    {
        return a.x == b.x && a.y == b.y;
    }

    public static bool operator !=(IntVector2 a, IntVector2 b)
    {
        return !(a == b);
    }

    public bool Equals(IntVector2 other)
    {
        return this == other;
    }

    public override bool Equals(object obj)
    {
        return obj is IntVector2 other && this == other;
    }

    public override int GetHashCode()
    {
        return (x * 73856093) ^ (y * 19349663);
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ")";
    }
}
