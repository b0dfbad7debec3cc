using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/*
 * Controls the visual minimap, placing and rotating icons around the map in a circle.
 * Careful with setting any objects to be children of the transform of this script.
 */ 
public class UIMiniMap : MonoBehaviour
{
	/// <summary>
	/// Distance at or beyond this is drawn at the edge with the off-map icon. E.g. 50 out of 100
	/// with radius 60 lands 30 from centre.
	/// </summary>
	public float m_Scale = 100.0f;			// The overall distance that visuals (who have a mark on the minimap) will be visible. Will show the visual at the edge if the distance is further away
	public RectTransform m_Map;
    public RectTransform m_PlayerIcon;
    public float m_EdgeOffset = 15.0f;  // Set to - to shorten the radius of the map from centre

    private float m_Radius;

	/// <summary>
	/// Object types the player's radars can see. Reset whenever InitMiniMap runs.
	/// </summary>
	private Bitfield<ManVisible.ObjType> m_ViewableTypes = new Bitfield<ManVisible.ObjType>();

    /// <summary>
    /// Static, so hiding a type affects every minimap instance.
    /// </summary>
    public static Bitfield<ManVisible.ObjType> m_HiddenViewableTypes = new Bitfield<ManVisible.ObjType>();


    // Reused visual icon transforms
    [HideInInspector]
    public RectTransform[] m_OnMapPrefabs;
    [HideInInspector]
    public RectTransform[] m_OffMapPrefabs;
    private List<RectTransform>[] m_OnMapIcons;
    private List<RectTransform>[] m_OffMapIcons;
    private int[] m_OnMapIconsInUse;
    private int[] m_OffMapIconsInUse;
	private float[] m_ViewableDistances;

    /// <summary>
    /// Expects OnSpawn to have allocated the arrays first. With no player tank, the old radar
    /// settings stay.
    /// </summary>
    public void InitMiniMap()
    {
        if (Singleton.playerTank)
        {
            m_ViewableTypes.Clear();
			for (int m = 0; m < Singleton.Manager<ManVisible>.inst.ObjTypeCount; m++) 
			{
				// Zero shows a type only at zero horizontal distance unless some radar raises it.
				m_ViewableDistances[m] = 0.0f;
			}

            ModuleRadar[] foundRadars = Singleton.playerTank.EnumerateBlockModules<ModuleRadar>().ToArray();

            if (foundRadars != null && foundRadars.Length > 0)
            {
                for (int i = 0; i < foundRadars.Length; i++)
                {
                    m_ViewableTypes.Add(foundRadars[i].ViewFlags);

					for (int q = 0; q < foundRadars[i].m_ViewableDistances.Length; q++) 
					{
						float viewableDist = foundRadars[i].m_ViewableDistances[q];
						// A -1 from any radar means no range limit (see CanShow) and is kept.
						// Otherwise the largest range across radars is kept.
						m_ViewableDistances[q] = (viewableDist == -1 || m_ViewableDistances[q] == -1) ? -1 : Mathf.Max(m_ViewableDistances[q], foundRadars[i].m_ViewableDistances[q]);
					}
                }
            }
        }
    }

    private void UpdateMapMarkers()
    {
        Vector3 playerPos = Singleton.playerTank.trans.position;
        Vector3 toTarget = Vector3.zero;

        // Counts must start at zero so GetIcon hands out pooled icons from index 0 again.
        ZeroIconCount();

        float dist;

        foreach (TrackedVisible sthElse in Singleton.Manager<ManVisible>.inst.AllTrackedVisibles)
        {
            //only extra's that are visible to the radar
            if (m_ViewableTypes.Contains(sthElse.ObjectType) && !m_HiddenViewableTypes.Contains(sthElse.ObjectType))
            {
                if (sthElse.visible && sthElse.visible == Singleton.playerTank.visible)
                    continue;   // Don't show the player

                // Height is dropped so only ground distance decides range and placement.
                toTarget = (sthElse.Position - playerPos).SetY(0.0f);

                if (CanShow(sthElse.ObjectType, toTarget.magnitude))
                {
                    dist = Mathf.Clamp(toTarget.magnitude, 0, m_Scale);
					
                    bool onMap = dist < m_Scale; // If we're outside the map make the icon fit around the edge

                    RectTransform icon = GetIcon(sthElse.ObjectType, onMap);

                    // Scale our distance
                    dist = dist / m_Scale * m_Radius;

					// Set the direction and distance away from the player, 
                    toTarget = toTarget.normalized * dist;
                    // World x/z maps onto the map's x/y plane.
                    toTarget.y = toTarget.z;
                    toTarget.z = 0.0f;

                    icon.localPosition = toTarget;

                    // If we are on the edge then rotate the icon as well, rotate icon to face target
                    if (!onMap)
                    {
                        // Calculate an angle from the target direction
                        float dot = toTarget.normalized.Dot(Vector3.up);
                        float cross = toTarget.normalized.Dot(Vector3.right);

                        // Angle from map up. A target to the right gives dot 0, cross 1, so the
                        // angle becomes -90 and the icon rotates clockwise.
                        float angle = Mathf.Acos(dot) * Mathf.Rad2Deg;

                        // Sign
                        if (cross >= 0.0f)
                            angle = -angle;

                        icon.localRotation = Quaternion.Euler(0, 0,  angle);
                    }
                    else
                    {
                        // Normal rotate with the map
                        icon.localRotation = Quaternion.Inverse(m_Map.rotation);
                    }
                }
            }
        }

        // Any pooled icon beyond this frame's count is recycled. Objects that left range
        // disappear.
        RecycleUnusedIcons();
    }
    private bool CanShow(ManVisible.ObjType type, float dist)
    {
		if (m_ViewableDistances[(int)type] == -1.0f || dist <= m_ViewableDistances[(int)type])
            return true;

        return false;
    }
    private RectTransform GetIcon(ManVisible.ObjType objectType, bool onMap)
    {
        int iconType = (int)objectType;

        int[] iconsInUse = onMap ? m_OnMapIconsInUse : m_OffMapIconsInUse;
        // Index by type, so the prefab and pool arrays need one entry per ObjTypeCount.
        List<RectTransform> icons = onMap ? m_OnMapIcons[iconType] : m_OffMapIcons[iconType];    // Get the icons of the right type
        RectTransform prefab = onMap ? m_OnMapPrefabs[iconType] : m_OffMapPrefabs[iconType];

        RectTransform retVal = null;

        // Get an icon from the reusable pool
        if (iconsInUse[iconType] >= icons.Count)
        {
            // Fetch a new one
            retVal = prefab.Spawn<RectTransform>();
            // false keeps the prefab's local layout instead of its world position.
            retVal.SetParent(m_Map, false);

            retVal.anchoredPosition = Vector2.zero;
            retVal.localScale = Vector3.one;

            icons.Add(retVal);
        }
        else
        {
            retVal = icons[iconsInUse[iconType]];
        }

        iconsInUse[iconType]++;

        return retVal;
    }
    private void ZeroIconCount()
    {
        // Zero out the icon counters
        for (int i = 0; i < Singleton.Manager<ManVisible>.inst.ObjTypeCount; i++)
        {
            m_OnMapIconsInUse[i] = 0;
            m_OffMapIconsInUse[i] = 0;
        }
    }
    private void RecycleUnusedIcons()
    {
        // Recycle any icons still around
        for (int i = 0; i < Singleton.Manager<ManVisible>.inst.ObjTypeCount; i++)
        {
            // Walks backwards so RemoveAt never shifts an entry that is still to be visited.
            for (int q = m_OnMapIcons[i].Count - 1; q >= m_OnMapIconsInUse[i]; q-- )
            {
                m_OnMapIcons[i][q].Recycle(false);
                m_OnMapIcons[i].RemoveAt(q);
            }
            for (int q = m_OffMapIcons[i].Count - 1; q >= m_OffMapIconsInUse[i]; q--)
            {
                m_OffMapIcons[i][q].Recycle(false);
                m_OffMapIcons[i].RemoveAt(q);
            }
        }
    }

    /// <summary>
    /// Zeroing first makes RecycleUnusedIcons release every pooled icon.
    /// </summary>
    private void ClearMiniMap()
    {
        ZeroIconCount();
        RecycleUnusedIcons();
        m_ViewableTypes.Clear();
    }

    private void Update()
    {
        // Work out the radius, this is the centre subtracted by the edge offset
        if (m_Radius == 0.0f)
            m_Radius = m_Map.rect.width / 2.0f - m_EdgeOffset;

        // Player may have died
        if (Singleton.playerTank)
        {
            // Rotate the map to stay lined up with the screen direction
            Quaternion camDirection = Quaternion.Euler(0, 0, Camera.main.transform.forward.HorizontalAngle());

            m_Map.rotation = camDirection;

            // Separate rotation for the icon
            Quaternion playerDirection = Quaternion.Euler(0, 0, -Singleton.playerTank.trans.forward.HorizontalAngle());

            m_PlayerIcon.rotation = playerDirection * m_Map.rotation;

            UpdateMapMarkers();
        }
    }
    private ComponentPool.PoolDelegates OnPool()
    {
        return new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
    }
    /// <summary>
    /// Runs before InitMiniMap and Update can index these per-type arrays.
    /// </summary>
    private void OnSpawn()
    {
        int objTypeCount = Singleton.Manager<ManVisible>.inst.ObjTypeCount;

        m_OnMapIcons = new List<RectTransform>[objTypeCount];
        m_OffMapIcons = new List<RectTransform>[objTypeCount];
        m_OnMapIconsInUse = new int[objTypeCount];
        m_OffMapIconsInUse = new int[objTypeCount];
		m_ViewableDistances = new float[objTypeCount];

        for (int i = 0; i < objTypeCount; i++)
        {
            m_OnMapIcons[i] = new List<RectTransform>();
            m_OffMapIcons[i] = new List<RectTransform>();
        }
    }
    private void OnRecycle()
    {
        ClearMiniMap();
    }
}
