/*
 * Declares a holder module type that adds nothing to Module.
 */
using UnityEngine;

public class ModuleHoldMagnet : Module
{

}
