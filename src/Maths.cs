using UnityEngine;

/// <summary>
/// Number helpers: hashes that turn a whole number into repeatable values in [0, 1), so the world
/// comes out the same every time it is made, and a normally distributed random sample.
/// </summary>
public static class Maths
{
    /// <summary>
    /// Scrambles the bits so nearby inputs give unrelated outputs.
    /// </summary>
    static uint Scramble(uint h)
    {
        h ^= h >> 16;
        h *= 0x7feb352dU;
        h ^= h >> 15;
        h *= 0x846ca68bU;
        h ^= h >> 16;
        return h;
    }

    /// <summary>
    /// The top 24 bits as a fraction, so the result never reaches 1.
    /// </summary>
    static float ToFloat01(uint h)
    {
        return (h >> 8) * (1f / 16777216f);
    }

    /// <summary>
    /// One hash from three whole numbers, e.g. a grid point and a seed.
    /// </summary>
    public static int Hash(int x, int y, int z)
    {
        return (int)Scramble((uint)(x * 73856093) ^ Scramble((uint)(y * 19349663) ^ Scramble((uint)(z * 83492791))));
    }

    public static float HashToFloat01(int hash)
    {
        return ToFloat01(Scramble((uint)hash));
    }

    /// <summary>
    /// Two independent values from one hash.
    /// </summary>
    public static Vector2 HashToVec2_01(int hash)
    {
        uint h = Scramble((uint)hash);
        return new Vector2(ToFloat01(h), ToFloat01(Scramble(h ^ 0x9e3779b9U)));
    }

    /// <summary>
    /// A sample from the normal distribution around the mean (Box-Muller): about two thirds of
    /// the samples lie within one standard deviation.
    /// </summary>
    public static float RandomStdDev(float mean, float stdDev)
    {
        // Random.value can be 0, whose logarithm has no value.
        float u1 = Mathf.Max(1f - Random.value, 1e-7f);
        float u2 = Random.value;
        float standard = Mathf.Sqrt(-2f * (float)System.Math.Log(u1)) * Mathf.Cos(2f * Mathf.PI * u2);
        return mean + stdDev * standard;
    }
}
