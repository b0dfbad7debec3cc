/*
 * Asset holding an array of resource definitions, each tying a chunk type to its material, tints,
 * textures, prefab and sale value.
 */
using UnityEngine;

public class ResourceTable : ScriptableObject
{
    [System.Serializable]
    public class Definition
    {
        public string name;
        public ChunkTypes m_ChunkType;
        public Material baseMaterial;
        public Color mainTint;
        public Color highlightTint;
        public float highlightAmount;
        public Texture sphereMap;
        public Texture diffuseMap;
        public Texture normalMap;
        public Transform basePrefab;
        /// <summary>
        /// New entries start with a value of 100.
        /// </summary>
        public int saleValue = 100;
    }

    public Definition[] resources;
}
