using UnityEngine;

/// <summary>
/// One jet of a hover block.
/// </summary>
public class HoverJet : MonoBehaviour
{
}
