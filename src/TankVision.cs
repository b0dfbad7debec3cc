using System.Collections.Generic;

/// <summary>
/// What a tech sees: the visibles within the range of any of its vision modules, each once; the
/// tech itself and its own blocks are not among them.
/// </summary>
public class TankVision
{
    Tank m_Tank;

    public TankVision(Tank tank)
    {
        m_Tank = tank;
    }

    public IEnumerable<Visible> EnumerateVisible(Bitfield<ObjectTypes> typeMask)
    {
        var seen = new HashSet<Visible>();
        foreach (ModuleVision vision in m_Tank.EnumerateBlockModules<ModuleVision>())
        {
            foreach (Visible visible in Singleton.Manager<ManVisible>.inst.VisiblesTouchingRadius(vision.block.centreOfMassWorld, vision.visionRange, typeMask))
            {
                if (visible.tank != m_Tank && !(visible.block && visible.block.tank == m_Tank) && seen.Add(visible))
                {
                    yield return visible;
                }
            }
        }
    }
}
