using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The \ref Module that allows the tech to hoverjet into the air.
/// </summary>
public class ModuleHover : Module
{
    /// <summary>
    /// The hover jets in this block's hierarchy.
    /// </summary>
    private List<HoverJet> jets;

    private ComponentPool.PoolDelegates OnPool()
    {
        this.jets = new List<HoverJet>(GetComponentsInChildren<HoverJet>(true));
        // The assert text names ModuleBooster, but this check is for HoverJets under this hover
        // block.
        d.Assert(this.jets.Count != 0, "ModuleBooster needs at least one HoverJet in hiearcarchy");
        return new ComponentPool.PoolDelegates(null, null);
    }
}
