using System;

/// <summary>
/// How hard the camera is pulled back to follow its target.
/// </summary>
[Serializable]
public class CameraSpring
{
    public float strength = 1f;
}
