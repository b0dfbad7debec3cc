/*
 * Adds this block as one of its tech's controllers while attached. On each Control call it feeds
 * the standard player input to the tank if the tech is the player's, or a local multiplayer sumo
 * mode is running. OnPool hooks attach and detach so that AddController and RemoveController are
 * paired.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Module that receives the standard player input.
/// </summary>
public class ModulePlayerInput : Module, TankControl.Controller
{
    public int controlPriority = 100;

    public int GetPriority()
    {
        return this.controlPriority;
    }

    public bool Control(TankControl tankControl)
    {
        Tank tank = base.GetComponent<TankBlock>().tank;
        if (tank == Singleton.playerTank || (Singleton.Manager<ManGameMode>.inst.IsCurrent<ModeSumo>() && ManGameMode.Mode<ModeSumo>.inst.LocalMulti))
        {
            if (!ManGameMode.Mode<ModeMisc>.inst.LockPlayerControls && !this.block.damage.AboutToDie)
            {
                tankControl.PlayerInput();
            }
            // Returns true even when input is withheld because controls are locked or the block is
            // about to die, so only the tech check decides the result.
            return true;
        }
        //ignore the player for this tech
        return false;
    }

    private void OnAttach()
    {
        base.block.tank.control.AddController(this);
    }

    private void OnDetach()
    {
        base.block.tank.control.RemoveController(this);
    }

    private ComponentPool.PoolDelegates OnPool()
    {
        block.AttachEvent += this.OnAttach;
        block.DetachEvent += this.OnDetach;
        return new ComponentPool.PoolDelegates(null, null);
    }
}
