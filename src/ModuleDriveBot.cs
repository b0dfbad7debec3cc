using UnityEngine;

/// <summary>
/// Keeps a computer-driven tech on the move when nothing else drives it: it patrols from one
/// random point to the next, each between the patrol distances from where it joined its tech.
/// </summary>
public class ModuleDriveBot : Module, TankControl.Controller
{
    public int m_ControlPriority = 10;

    float m_PatrolMin;
    float m_PatrolMax;
    Vector3 m_Home;
    Vector3 m_Destination;
    bool m_HasDestination;

    public void SetPatrolDist(float min, float max)
    {
        m_PatrolMin = min;
        m_PatrolMax = max;
        m_HasDestination = false;
    }

    public int GetPriority()
    {
        return m_ControlPriority;
    }

    public bool Control(TankControl tankControl)
    {
        Tank tank = block.tank;
        if (m_PatrolMax <= 0f || tank.IsPlayer())
        {
            return false;
        }
        if (!m_HasDestination)
        {
            m_Destination = m_Home + Quaternion.Euler(0f, Random.Range(0f, 360f), 0f) * Vector3.forward * Random.Range(m_PatrolMin, m_PatrolMax);
            m_HasDestination = true;
        }
        if (tankControl.DriveToDestination(m_Destination - tank.boundsCentreWorld, 1f))
        {
            m_HasDestination = false;
        }
        return true;
    }

    void OnAttach()
    {
        m_Home = block.tank.boundsCentreWorld;
        block.tank.control.AddController(this);
    }

    void OnDetach()
    {
        block.tank.control.RemoveController(this);
    }

    ComponentPool.PoolDelegates OnPool()
    {
        block.AttachEvent += OnAttach;
        block.DetachEvent += OnDetach;
        return new ComponentPool.PoolDelegates(OnSpawn, null);
    }

    void OnSpawn()
    {
        m_PatrolMin = m_PatrolMax = 0f;
        m_HasDestination = false;
    }
}
