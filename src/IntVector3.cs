using UnityEngine;

/// <summary>
/// A point of the block grid in whole numbers: a cell, or (doubled) an attach point on a face.
/// </summary>
public struct IntVector3
{
    public int x;
    public int y;
    public int z;

    public IntVector3(Vector3 v)
    {
        x = Mathf.RoundToInt(v.x);
        y = Mathf.RoundToInt(v.y);
        z = Mathf.RoundToInt(v.z);
    }

    public static implicit operator Vector3(IntVector3 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    /// <summary>
    /// The world position of the attach point this holds doubled, on the tech of that transform.
    /// </summary>
    public Vector3 APtoWorld(Transform tankTrans)
    {
        return tankTrans.TransformPoint((Vector3)this * 0.5f);
    }

    public override bool Equals(object obj)
    {
        return obj is IntVector3 other && other.x == x && other.y == y && other.z == z;
    }

    public override int GetHashCode()
    {
        return (x * 73856093) ^ (y * 19349663) ^ (z * 83492791);
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ", " + z + ")";
    }
}
