/*
 * Forwards each OnPreRender message this component receives to the ManTimedEvents singleton's
 * PreRender.
 */
using UnityEngine;

public class ControlPreRenderEvents : MonoBehaviour
{
    void OnPreRender()
    {
        Singleton.Manager<ManTimedEvents>.inst.PreRender();
    }
}
