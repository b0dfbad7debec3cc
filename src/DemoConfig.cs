using UnityEngine;
using System.Linq;

public class DemoConfig : MonoBehaviour
{
	public Transform[] m_OverrideManagerPrefabs;

	void Awake()
	{
		if (SKU.Demo)
		{
			// remove all managers in self prefab and replace with prefabs from here all of the same type
			d.Assert(Singleton.instance);

			foreach (var overridePrefab in m_OverrideManagerPrefabs)
			{
				Transform overrideInst = Instantiate(overridePrefab) as Transform;
				
				if (overrideInst)
				{
					var existingManagers = overrideInst.gameObject
									.EnumerateHierarchy(true, false)
									.SelectMany( go => go.GetComponents(typeof(Singleton.Manager)) );

					foreach(var overrideMgrComp in existingManagers)
					{
						// Snapshot the matches first, since each one is removed immediately while
						// iterating.
						foreach(var inst in Singleton.instance.GetComponentsInChildren(overrideMgrComp.GetType()).ToArray())
						{
							DestroyImmediate(inst);
						}
					}
					
					// Parent only after removal, or the override's own managers would match under
					// Singleton.instance and be destroyed.
					overrideInst.parent = Singleton.instance.transform;
				}
			}
		}
	}
}
