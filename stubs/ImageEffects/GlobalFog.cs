// Stand-in for the standard-assets GlobalFog image effect on the camera: fog drawn over the image
// by distance. There is no renderer, so it only keeps its settings.
using UnityEngine;

public class GlobalFog : MonoBehaviour
{
    public float globalDensity = 1f;
    public Color globalFogColor = Color.gray;
}
