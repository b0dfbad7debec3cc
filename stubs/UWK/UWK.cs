// Stand-in for the UWK web-view plug-in's types that the game's delegates name (a browser
// component, not rebuilt): the view, the command and the event arguments, with no members, since
// nothing in the game reads them.
using System;

public class UWKView : UnityEngine.MonoBehaviour
{
}

namespace UWK
{
    public struct Command
    {
    }

    public class CommandProcessEventArgs : EventArgs
    {
    }

    public class BridgeEventArgs : EventArgs
    {
    }
}
