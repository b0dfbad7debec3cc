using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The blocks of one tech: which cell each fills and which attach points each offers, in the
/// tech's own space. The first block added is the root.
/// </summary>
public class BlockManager
{
    Tank m_Tank;
    List<TankBlock> m_Blocks = new List<TankBlock>();
    Dictionary<IntVector3, TankBlock> m_Cells = new Dictionary<IntVector3, TankBlock>();
    Dictionary<IntVector3, List<TankBlock>> m_AttachPoints = new Dictionary<IntVector3, List<TankBlock>>();

    public BlockManager(Tank tank)
    {
        m_Tank = tank;
    }

    /// <summary>
    /// A locked tech cannot be built on or taken apart by the player.
    /// </summary>
    public bool locked { get; set; }

    public int blockCount
    {
        get { return m_Blocks.Count; }
    }

    public IEnumerable<TankBlock> IterateBlocks()
    {
        return m_Blocks.ToList();
    }

    public IEnumerable<T> EnumerateBlockModules<T>()
    {
        return m_Blocks.ToList().SelectMany(b => b.GetComponents<T>());
    }

    public TankBlock GetRootBlock()
    {
        return m_Blocks.Count > 0 ? m_Blocks[0] : null;
    }

    public TankBlock GetFirstCockpit()
    {
        return m_Blocks.FirstOrDefault(b => b.isCockpit);
    }

    /// <summary>
    /// The other block that has an attach point where this one has it, if any.
    /// </summary>
    public TankBlock GetBlockAtAttachPoint(TankBlock block, Vector3 ap)
    {
        List<TankBlock> blocks;
        return m_AttachPoints.TryGetValue(new IntVector3(ap * 2f), out blocks) ? blocks.FirstOrDefault(b => b != block) : null;
    }

    /// <summary>
    /// The free attach points of the tech, doubled onto whole numbers.
    /// </summary>
    public bool HasFreeAttachPoint(IntVector3 ap)
    {
        List<TankBlock> blocks;
        return m_AttachPoints.TryGetValue(ap, out blocks) && blocks.Count == 1;
    }

    /// <summary>
    /// The cells of a block placed at localPos with that rotation, in the tech's space.
    /// </summary>
    public static IEnumerable<Vector3> CellsOf(TankBlock block, Vector3 localPos, OrthoRotation rot)
    {
        return block.filledCells.Select(c => localPos + rot * c);
    }

    public bool CanPlace(TankBlock block, Vector3 localPos, OrthoRotation rot)
    {
        return CellsOf(block, localPos, rot).All(c => !m_Cells.ContainsKey(new IntVector3(c)));
    }

    /// <summary>
    /// Joins the block to the tech at that cell and rotation: it becomes a child of the tech.
    /// </summary>
    public void AddBlock(TankBlock block, Vector3 localPos, string debugReason, OrthoRotation orthoRot)
    {
        d.Assert(!block.tank && CanPlace(block, localPos, orthoRot), "AddBlock", debugReason, block.name);
        Vector3 cell = new IntVector3(localPos);
        block.trans.SetParent(m_Tank.trans, false);
        block.trans.localPosition = cell;
        block.trans.localRotation = orthoRot;
        m_Blocks.Add(block);
        foreach (Vector3 c in CellsOf(block, cell, orthoRot))
        {
            m_Cells[new IntVector3(c)] = block;
        }
        foreach (Vector3 ap in block.attachPoints)
        {
            IntVector3 key = new IntVector3((cell + orthoRot * ap) * 2f);
            List<TankBlock> blocks;
            if (!m_AttachPoints.TryGetValue(key, out blocks))
            {
                blocks = new List<TankBlock>();
                m_AttachPoints[key] = blocks;
            }
            blocks.Add(block);
        }
        block.OnAttached(m_Tank, cell, orthoRot);
        m_Tank.OnBlocksChanged();
        m_Tank.AttachEvent.Send(block);
    }

    /// <summary>
    /// Takes the block off the tech, where it stays in the world as a loose block.
    /// </summary>
    public void Detach(TankBlock block)
    {
        if (!m_Blocks.Remove(block))
        {
            return;
        }
        foreach (var pair in m_Cells.Where(p => p.Value == block).ToList())
        {
            m_Cells.Remove(pair.Key);
        }
        foreach (var pair in m_AttachPoints.ToList())
        {
            pair.Value.Remove(block);
            if (pair.Value.Count == 0)
            {
                m_AttachPoints.Remove(pair.Key);
            }
        }
        block.trans.SetParent(null, true);
        block.OnDetached();
        m_Tank.OnBlocksChanged();
        m_Tank.DetachEvent.Send(block);
        Singleton.Manager<TankManager>.inst.BlockDetached(m_Tank, block);
    }
}
