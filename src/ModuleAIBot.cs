using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;

/// <summary>
/// The brain of a computer-driven tech. It goes for the nearest thing it wants that its tech can
/// see: a loose chunk when its tech steals presents (one it holds it carries off, away from the
/// player), otherwise a tech of another team that is not
/// locked in place, which it aims and fires at; a harvester goes for loose items of the type it was set to (or any). A
/// guard only goes for what comes within its guard radius of its post, and goes back to the post
/// otherwise. It steers through the tech's control, at no more than its
/// throttle limit. Its role, post and the item type it goes for are saved with its block.
/// </summary>
[RequireComponent(typeof(ModuleVision))]
public class ModuleAIBot : Module, TankControl.Controller
{
    public enum AITypes
    {
        Aggressive,
        Guard
    }

    public AITypes m_AIType;
    public float m_MaxThrottleLimit = 1f;
    public float m_GuardRadius = 30f;
    public int m_ControlPriority = 50;

    Vector3 m_Post;
    bool m_TargetAnyItem;
    ItemTypeInfo m_TargetItemType;

    public ExternalBehaviorTree Behaviour { get; private set; }

    public void SetBehaviour(ExternalBehaviorTree behaviour)
    {
        Behaviour = behaviour;
    }

    /// <summary>
    /// From now on the AI goes for loose items of this type, or for any loose item.
    /// </summary>
    public void SetTargetItemType(bool any, ItemTypeInfo itemType)
    {
        m_TargetAnyItem = any;
        m_TargetItemType = itemType;
    }

    public int GetPriority()
    {
        return m_ControlPriority;
    }

    public bool Control(TankControl tankControl)
    {
        Tank tank = block.tank;
        if (tank.IsPlayer())
        {
            return false;
        }
        if (tank.CanStealXmasPresents && Singleton.playerTank && tank.EnumerateBlockModules<ModuleHoldingBeam>().Any(beam => !beam.IsEmpty))
        {
            // A thief with a present carries it off, away from the player.
            tankControl.DriveToDestination(tank.boundsCentreWorld - Singleton.playerTank.boundsCentreWorld, m_MaxThrottleLimit);
            return true;
        }
        Visible target = FindTarget(tank);
        if (!target)
        {
            if (m_AIType == AITypes.Guard)
            {
                tankControl.DriveToDestination(m_Post - tank.boundsCentreWorld, m_MaxThrottleLimit);
                return true;
            }
            return false;
        }
        tankControl.DriveToDestination(target.centrePosition - tank.boundsCentreWorld, m_MaxThrottleLimit);
        if (target.tank)
        {
            tankControl.AimAtTarget(target.tank.boundsCentreWorld, Mathf.Max(target.tank.blockBounds.GetRadiusXZWorld(target.tank.trans), 0.5f));
            tankControl.FireWeapons();
        }
        return true;
    }

    Visible FindTarget(Tank tank)
    {
        var wanted = tank.CanStealXmasPresents ? new Bitfield<ObjectTypes>(ObjectTypes.Chunk) : new Bitfield<ObjectTypes>(ObjectTypes.Vehicle);
        if (m_TargetAnyItem)
        {
            wanted = new Bitfield<ObjectTypes>(ObjectTypes.Chunk, ObjectTypes.Block);
        }
        else if (m_TargetItemType != null)
        {
            wanted = new Bitfield<ObjectTypes>(m_TargetItemType.ObjectType);
        }
        return tank.Vision.EnumerateVisible(wanted)
            .Where(v => v.tank ? !v.tank.IsFriendly(tank.Team) && !v.tank.blockman.locked : !v.holder && !v.holderWIP && !(v.block && v.block.tank))
            .Where(v => v.tank || m_TargetAnyItem || m_TargetItemType == null || v.m_ItemType == m_TargetItemType)
            .Where(v => m_AIType != AITypes.Guard || (v.centrePosition - m_Post).sqrMagnitude <= m_GuardRadius * m_GuardRadius)
            .OrderBy(v => (v.centrePosition - tank.boundsCentreWorld).sqrMagnitude)
            .FirstOrDefault();
    }

    void OnAttach()
    {
        m_Post = block.tank.boundsCentreWorld;
        block.tank.control.AddController(this);
    }

    void OnDetach()
    {
        block.tank.control.RemoveController(this);
    }

    class SerialData : Module.SerialData<SerialData>
    {
        public AITypes m_AIType;
        public Vector3 m_Post;
        public bool m_TargetAnyItem;
        public ItemTypeInfo m_TargetItemType;
    }

    void OnSerialize(bool saving, TankPreset.BlockSpec blockSpec)
    {
        if (saving)
        {
            new SerialData { m_AIType = m_AIType, m_Post = m_Post, m_TargetAnyItem = m_TargetAnyItem, m_TargetItemType = m_TargetItemType }.Store(blockSpec.saveState);
            return;
        }
        SerialData serialData = Module.SerialData<SerialData>.Retrieve(blockSpec.saveState);
        if (serialData != null)
        {
            m_AIType = serialData.m_AIType;
            m_Post = serialData.m_Post;
            SetTargetItemType(serialData.m_TargetAnyItem, serialData.m_TargetItemType);
        }
    }

    ComponentPool.PoolDelegates OnPool()
    {
        block.AttachEvent += OnAttach;
        block.DetachEvent += OnDetach;
        block.serializeEvent.Subscribe(OnSerialize);
        return new ComponentPool.PoolDelegates(OnSpawn, null);
    }

    void OnSpawn()
    {
        m_AIType = AITypes.Aggressive;
        m_MaxThrottleLimit = 1f;
        Behaviour = null;
        m_TargetAnyItem = false;
        m_TargetItemType = null;
    }
}
