/// <summary>
/// Holds global build flags and a version string as static members; Demo and Show are only settable
/// within this class.
/// </summary>
public class SKU // Platform
{
    public static bool Demo
    {
        get;
        private set;
    }
    public static bool Show
    {
        get;
        private set;
    }

    public static string Version = "0.4.0";

    public static bool Experimental
    {
        get;
        set;
    }
}
