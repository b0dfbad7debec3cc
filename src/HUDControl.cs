/*
 * Keeps the HUD elements registered on a tank and shows them through the shared ManHUD, but only
 * while the tank is the player's. Every registered element stays in m_HudElements, and the
 * displayed subset lives in m_ActiveHudElements. Only AddToHUD and RemoveFromHUD change that
 * subset and notify ManHUD. For types where InstantiateType is false, only the highest-priority
 * element of the type is shown, and removing it promotes the next best. OnPool sets m_Tank, which
 * both public methods read, and subscribes to player-tank changes; recycling empties both lists.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Tank))]
public class HUDControl : MonoBehaviour
{
    private List<IHudElement> m_HudElements = new List<IHudElement>();   // List of possible HUD elements
    private List<IHudElement> m_ActiveHudElements = new List<IHudElement>(); // List of currently displayed HUD elements

    // Internal variables.
    private Tank m_Tank;

    public void AddHudElement(IHudElement hudElement)
    {
        m_HudElements.Add(hudElement);

        if (!m_Tank.IsPlayer())
        {
            return;
        }

        var hudElementType = hudElement.GetHudType();

        if (InstantiateType(hudElementType))
        {
            AddToHUD(hudElement);
        }
        else
        {
            IHudElement activeHudElement = null;
            for (int i = 0; i < m_ActiveHudElements.Count; i++)
            {
                if (m_ActiveHudElements[i].GetHudType() == hudElementType)
                {
                    activeHudElement = m_ActiveHudElements[i];
                    break;
                }
            }

            // Equal priority keeps the element already shown, so with active priority 3, a new
            // element of priority 5 replaces it while a new 3 does not. When nothing of the type
            // is active, RemoveFromHUD(null) just returns false.
            if (activeHudElement == null || hudElement.GetPriority() > activeHudElement.GetPriority())
            {
                RemoveFromHUD(activeHudElement);
                AddToHUD(hudElement);
            }
        }
    }

    public void RemoveHudElement(IHudElement hudElement)
    {
        m_HudElements.Remove(hudElement);

        if (!m_Tank.IsPlayer())
        {
            return;
        }

        bool removedFromHUD = RemoveFromHUD(hudElement);

        var hudElementType = hudElement.GetHudType();

        // Promotion happens only if the removed element was actually on screen; removing a hidden
        // one leaves the displayed element alone.
        if (!InstantiateType(hudElementType) && removedFromHUD)
        {
            List<IHudElement> FoundElements = new List<IHudElement>();

            for (int i = 0; i < m_HudElements.Count; i++)
            {
                if (m_HudElements[i].GetHudType() == hudElementType)
                    FoundElements.Add(m_HudElements[i]);
            }

            AddHighestPriorityToHUD(FoundElements);
        }
    }

    private void OnPlayerTank(bool nowPlayer)
    {
        // Ignores events unless this component's tank is the current player tank.
        if (Singleton.playerTank != m_Tank)
            return;

        if (!nowPlayer)
        {
            // Clear HUD elements
            Singleton.Manager<ManHUD>.inst.ClearHUD();

            // Remove HUD
            for (int i = m_ActiveHudElements.Count - 1; i >= 0; i--)
            {
                RemoveFromHUD(m_ActiveHudElements[i]);
            }
        }
        else
        {
            int HUDTypeCount = Singleton.Manager<ManHUD>.inst.GetElementTypeCount();

            // Pack elements.
            List<IHudElement>[] HUDTypes = new List<IHudElement>[HUDTypeCount];
            for (int i = 0; i < HUDTypeCount; i++)
            {
                HUDTypes[i] = new List<IHudElement>();  
            }

            // Get HUD Elements in a List.
            for (int i = 0; i < m_HudElements.Count; i++)
            {
                var hudElement = m_HudElements[i];
                var hudElementType = hudElement.GetHudType();

                if (InstantiateType(hudElementType))
                {
                    AddToHUD(hudElement);
                }
                else
                {
                    // Uses the enum value as an array index, so each type's value must be below
                    // GetElementTypeCount.
                    int placementType = (int)hudElementType;
                    HUDTypes[placementType].Add(hudElement);
                }
            }

            // Find Highest priority HUD Element and add to HUD.
            for (int i = 0; i < HUDTypeCount; i++)
            {
                AddHighestPriorityToHUD(HUDTypes[i]);
            }
        }
    }

    private bool InstantiateType(ManHUD.HUDElementType elementType)
    {
        bool HUDElementAlwaysActive = true;

        // Only Unused returns false (one element at a time); every other type logs an error and
        // returns true, so all its elements are shown.
        switch (elementType)
        {
            case ManHUD.HUDElementType.Unused:
                HUDElementAlwaysActive = false;
                break;

            default:
                Debug.LogError(string.Empty);
                break;
        }

        return HUDElementAlwaysActive;
    }

    private void AddToHUD(IHudElement hudElement)
    {
        if (hudElement != null)
        {
            var rectTransform = hudElement.InstantiatePrefab();
            // If InstantiatePrefab yields no RectTransform, the element is not recorded as active
            // and stays only in m_HudElements.
            if (rectTransform)
            {
                Singleton.Manager<ManHUD>.inst.AddHudElement(rectTransform, hudElement.GetHudType());
                m_ActiveHudElements.Add(hudElement);
            }
        }
    }

    private bool RemoveFromHUD(IHudElement hudElement)
    {
        bool returnValue = false;

        if (hudElement != null && m_ActiveHudElements.Remove(hudElement))
        {
            Singleton.Manager<ManHUD>.inst.RemoveHudElement(hudElement, hudElement.GetHudType());
            hudElement.RecyclePrefab();

            returnValue = true;
        }

        return returnValue;
    }

    private void AddHighestPriorityToHUD(List<IHudElement> elements)
    {
        if (elements.Count > 0)
        {
            // OrderByDescending is stable, so among equal priorities the earliest element in the
            // list wins.
            var priorityElement = elements.OrderByDescending(x => x.GetPriority()).FirstOrDefault();
            if (priorityElement != null)
            {
                AddToHUD(priorityElement);
            }
        }
    }

    /// <summary>
    /// The registry is cleared first, and then active elements are removed back to front, so their
    /// prefabs are recycled and ManHUD is told.
    /// </summary>
    void RemoveAll()
    {
        // Remove non-active elements.
        m_HudElements.Clear();

        // Remove ACTIVE elements.
        for (int i = m_ActiveHudElements.Count - 1; i >= 0; i--)
        {
            RemoveFromHUD(m_ActiveHudElements[i]);
        }
    }

    ComponentPool.PoolDelegates OnPool()
    {
        m_Tank = GetComponent<Tank>();

        // Subscribe to Player Tank changed event.
        Singleton.Manager<TankManager>.inst.PlayerTankChangedEvent += OnPlayerTank;

        // Spawning needs no work; recycling runs RemoveAll so a reused tank starts with no
        // elements.
        var poolDel = new ComponentPool.PoolDelegates(OnSpawn, OnRecycle);
        return poolDel;
    }

    void OnSpawn()
    {
    }

    void OnRecycle()
    {
        RemoveAll();
    }
}
