// Stand-in for the engine's standard-assets image effects that the camera carries (not rebuilt:
// there is no renderer). Each is a component that can be switched on and off, and draws nothing.
using UnityEngine;

public class SSAOEffect : MonoBehaviour
{
}

public class DepthOfFieldScatter : MonoBehaviour
{
}

public class AntialiasingAsPostEffect : MonoBehaviour
{
}
