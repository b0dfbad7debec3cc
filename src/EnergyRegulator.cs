using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A tech's energy store: the energy modules of its blocks make up its capacity, and generators
/// fill it. Energy beyond the capacity is lost, also when a block that held it leaves.
/// </summary>
public class EnergyRegulator
{
    public enum EnergyType
    {
        Electric
    }

    Tank m_Tank;
    float[] m_Stored = new float[Enum.GetValues(typeof(EnergyType)).Length];

    public EnergyRegulator(Tank tank)
    {
        m_Tank = tank;
        m_Tank.DetachEvent.Subscribe(OnBlockDetached);
    }

    public float GetStorageCapacity(EnergyType type)
    {
        return m_Tank.EnumerateBlockModules<ModuleEnergy>().Where(m => m.m_StorageType == type).Sum(m => m.m_StorageCapacity);
    }

    public float GetSpareStorageCapacity(EnergyType type)
    {
        return Mathf.Max(0f, GetStorageCapacity(type) - m_Stored[(int)type]);
    }

    public void Supply(EnergyType type, float amount)
    {
        m_Stored[(int)type] = Mathf.Min(m_Stored[(int)type] + amount, GetStorageCapacity(type));
    }

    void OnBlockDetached(TankBlock block)
    {
        for (int i = 0; i < m_Stored.Length; i++)
        {
            m_Stored[i] = Mathf.Min(m_Stored[i], GetStorageCapacity((EnergyType)i));
        }
    }
}
