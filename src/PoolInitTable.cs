/*
 * Asset holding a serialized list of pool specifications, each pairing a prefab component with a
 * name and size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolInitTable : ScriptableObject
{
    [Serializable]
    public class PoolSpec
    {
        public Component prefab;
        public string name;
        public int size;
        /// <summary>
        /// Assigned at runtime; as an auto-property it is not saved with the asset.
        /// </summary>
        public ComponentPool.Pool pool { get; set; }
        
        public PoolSpec(Component p, string n, int s)
        {
            prefab = p;
            name = n;
            size = s;
        }
    }

    public List<PoolSpec> poolSpecs = new List<PoolSpec>();
}
