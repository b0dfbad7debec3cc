/*
 * On start, writes the camera manager's global fog colour into this renderer's material, with
 * alpha scaled by fog density, and also the inverse of that density.
 */
using UnityEngine;

public class FoggedEffect : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Color boxColour = Singleton.Manager<CameraManager>.inst.Fog.globalFogColor;

        Vector4 fogVect = new Vector4(boxColour.r, boxColour.g, boxColour.b, boxColour.a * Singleton.Manager<CameraManager>.inst.Fog.globalDensity);
        this.renderer.material.SetVector("fogCol", fogVect);
        this.renderer.material.SetFloat("fogDensity", 1.0f / Singleton.Manager<CameraManager>.inst.Fog.globalDensity);
    }

}
