/*
 * Rebuilds a weighted list of tank presets by loading every asset listed under Presets/ in the
 * Population subfolder, then replaces the stored list and updates the change flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopulationTable : ScriptableObject
{
    [HideInInspector]
    public bool m_Changed;
    public List<Population.WeightedPreset> m_Population = new List<Population.WeightedPreset>();

    public void UpdatePopulation()
    {
        ResourceFileList resourceFileList = new ResourceFileList("Presets/", ".asset", null);
        resourceFileList.m_SubFolderFilter = "Population";
        List<Population.WeightedPreset> list = new List<Population.WeightedPreset>();
        resourceFileList.Rebuild();
        foreach (string text in resourceFileList.files)
        {
            // Resources.Load returns null for a missing path, and the as cast yields null for an
            // asset of another type; either way the entry is still created and added.
            TankPreset tankPreset = Resources.Load(text) as TankPreset;
            Population.WeightedPreset weightedPreset = new Population.WeightedPreset();
            weightedPreset.preset = tankPreset;
            weightedPreset.Update();
            list.Add(weightedPreset);
        }
        if (m_Population != list)
        {
            m_Population = list;
            m_Changed = true;
        }
        else
        {
            m_Changed = false;
        }
    }
}
