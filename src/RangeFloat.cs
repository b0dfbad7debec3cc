/*
 * Stores a min/max interval in a Vector2 (x = min, y = max) so it serializes in Unity, and offers
 * ways to grow it. Equality, hashing and text all defer to the Vector2.
 */
using UnityEngine;

[System.Serializable]
public struct RangeFloat
{
    Vector2 v;

    public static RangeFloat zero;
    public static RangeFloat one;
    public static RangeFloat invalid;

    public RangeFloat(float min, float max)
    {
        v.x = min;
        v.y = max;
    }

    static RangeFloat()
    {
        zero = new RangeFloat() { v = Vector2.zero };
        // Vector2.up makes this the range 0 to 1.
        one = new RangeFloat() { v = Vector2.up };
        // Min above max lets any Encapsulate replace both ends: invalid.Encapsulate(3) gives min
        // 3, max 3.
        invalid = new RangeFloat() { v = new Vector2(int.MaxValue, int.MinValue) };
    }

    public float min
    {
        get { return v.x; }
        set { v.x = value; }
    }
    public float max
    {
        get { return v.y; }
        set { v.y = value; }
    }

    /// <summary>
    /// Index 0 is min and index 1 is max.
    /// </summary>
    public float this[int i]
    {
        get { return v[i]; }
        set { v[i] = value; }
    }

    /// <summary>
    /// Returns a new range and leaves this one unchanged.
    /// </summary>
    public RangeFloat Encapsulate(float v)
    {
        return new RangeFloat(
            Mathf.Min(min, v),
            Mathf.Max(max, v)
            );
    }

    public RangeFloat Encapsulate(RangeFloat r)
    {
        return new RangeFloat(
            Mathf.Min(min, r.min),
            Mathf.Max(max, r.max)
            );
    }

    public override bool Equals(object obj)
    {
        if (!(obj is RangeFloat)) return false;
        return this == (RangeFloat)obj;
    }
    public override int GetHashCode()
    {
        return v.GetHashCode();
    }
    public override string ToString()
    {
        return v.ToString();
    }

    public static bool operator ==(RangeFloat a, RangeFloat b)
    {
        return a.v == b.v;
    }
    public static bool operator !=(RangeFloat a, RangeFloat b)
    {
        return a.v != b.v;
    }
}
