using System;
using UnityEngine;

/// <summary>
/// Used to reference a particular Block and Scenery
/// </summary>
[Serializable]
public class ItemTypeInfo
{
    [SerializeField]
    private ObjectTypes m_ObjectType;

    [SerializeField]
    private int m_ItemType;

    /// <summary>
    /// Runs once, before the first use of the class, so the hash layout is checked early.
    /// </summary>
    static ItemTypeInfo()
    {
        // The ObjectTypes enum can be up to 3 bits in length
        // The ItemType numbers are up to 29 bits in length.
        // That means any value up to 32 bits long will be unique
        // for the combination of ObjectType and ItemType. But that only
        // works as long as there are 8 or less ObjectTypes.
        Debug.Assert(Enum.GetValues(typeof(ObjectTypes)).Length <= 8,
                "ItemTypeInfo.GetHashCode() implementation assumes at most 8 values in ObjectTypes enum");
    }

    public ItemTypeInfo(ObjectTypes objectType, int itemType = 0)
    {
        m_ObjectType = objectType;
        m_ItemType = itemType;
    }

    public ObjectTypes ObjectType
    {
        get { return m_ObjectType; }
    }

    public int ItemType
    {
        get { return m_ItemType; }
    }

    /// <summary>
    /// Return the displayed name of the Item
    /// </summary>
    public string name
    {
        get
        {
            switch (m_ObjectType)
            {
                case ObjectTypes.Block:
                    // A number not defined in the enum prints as the number itself.
                    return ((BlockTypes)m_ItemType).ToString();

                case ObjectTypes.Chunk:
                    return ((ChunkTypes)m_ItemType).ToString();

                case ObjectTypes.Scenery:
                    return ((SceneryTypes)m_ItemType).ToString();
                    
                default:
                    return m_ObjectType.ToString();
            }
        }
    }

    /// <summary>
    /// Value equality: same object type and same item number, regardless of instance.
    /// </summary>
    public bool Equals(ItemTypeInfo otherItem)
    {
        if (otherItem == null)
        {
            return false;
        }

        return ObjectType == otherItem.ObjectType && ItemType == otherItem.ItemType;
    }

    public override bool Equals(System.Object obj)
    {
        if (obj == null)
        {
            return false;
        }

        ItemTypeInfo objAsThis = obj as ItemTypeInfo;
        if (objAsThis == null)
        {
            return false;
        }

        return ObjectType == objAsThis.ObjectType && ItemType == objAsThis.ItemType;
    }

    /// <summary>
    /// The low 3 bits hold the object type and the rest hold the item number; e.g. item 5 of type 2
    /// gives (5 &lt;&lt; 3) | 2 = 42.
    /// </summary>
    public override int GetHashCode()
    {
        return (m_ItemType << 3) | (int)m_ObjectType;
    }

    /// <summary>
    /// Returns null for object types without an item enum; GetEditorName handles that case.
    /// </summary>
    public static Type GetItemType(ObjectTypes objectType)
    {
        Type t = null;
        switch (objectType)
        {
            case ObjectTypes.Block:
                t = typeof(BlockTypes);
                break;

            case ObjectTypes.Scenery:
                t = typeof(SceneryTypes);
                break;

            case ObjectTypes.Chunk:
                t = typeof(ChunkTypes);
                break;

            default:
                break;
        }

        return t;
    }

    public static string GetEditorName(ObjectTypes objectType, int itemType)
    {
        Type t = GetItemType(objectType);

        string resultName = string.Empty;

        if (t != null)
        {
            // Enum.GetName returns null when itemType is not a defined value.
            resultName = Enum.GetName(t, itemType);
        }
        else
        {
            resultName = (objectType == ObjectTypes.Vehicle) ? "Vehicle" : "NULL";
        }

        return resultName;
    }

    /// <summary>
    /// The casts to object below avoid calling this operator recursively.
    /// </summary>
    public static bool operator ==(ItemTypeInfo a, ItemTypeInfo b)
    {
        // If both are null, or both are same instance, return true.
        if (System.Object.ReferenceEquals(a, b))
        {
            return true;
        }

        // If one is null, but not both, then they are not equal.
        if (((object)a == null) || ((object)b == null))
        {
            return false;
        }

        return a.Equals(b);
    }

    public static bool operator !=(ItemTypeInfo a, ItemTypeInfo b)
    {
        return !(a == b);
    }
}
