using UnityEngine;

/// <summary>
/// One of the 24 ways a block can sit on the grid: which way its top faces, then a quarter-turn
/// about that. u000 to u030 are the upright ones, turned 0, 90, 180 and 270 degrees.
/// </summary>
public struct OrthoRotation
{
    public enum r
    {
        u000, u010, u020, u030,
        f000, f010, f020, f030,
        r000, r010, r020, r030,
        b000, b010, b020, b030,
        l000, l010, l020, l030,
        d000, d010, d020, d030
    }

    static readonly Quaternion[] s_Tops =
    {
        Quaternion.identity,
        Quaternion.Euler(90f, 0f, 0f),
        Quaternion.Euler(0f, 0f, -90f),
        Quaternion.Euler(-90f, 0f, 0f),
        Quaternion.Euler(0f, 0f, 90f),
        Quaternion.Euler(180f, 0f, 0f)
    };

    static OrthoRotation[] s_AllRotations;

    r m_Rotation;

    public OrthoRotation(r rotation)
    {
        m_Rotation = rotation;
    }

    public static OrthoRotation[] AllRotations
    {
        get
        {
            if (s_AllRotations == null)
            {
                s_AllRotations = new OrthoRotation[24];
                for (int i = 0; i < 24; i++)
                {
                    s_AllRotations[i] = new OrthoRotation((r)i);
                }
            }
            return s_AllRotations;
        }
    }

    public static implicit operator Quaternion(OrthoRotation r)
    {
        int index = (int)r.m_Rotation;
        return s_Tops[index / 4] * Quaternion.Euler(0f, 90f * (index % 4), 0f);
    }

    /// <summary>
    /// A grid point turned by this rotation, kept exactly on the grid's half steps.
    /// </summary>
    public static Vector3 operator *(OrthoRotation r, Vector3 v)
    {
        Vector3 turned = (Quaternion)r * v;
        return new Vector3(Mathf.Round(turned.x * 2f) / 2f, Mathf.Round(turned.y * 2f) / 2f, Mathf.Round(turned.z * 2f) / 2f);
    }

    public override string ToString()
    {
        return m_Rotation.ToString();
    }
}
