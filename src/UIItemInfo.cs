using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI Class to display information about an factory-recipe input item
/// </summary>
public class UIItemInfo : MonoBehaviour {


    public Text m_PanelTitle;
    public Text m_ItemName;
    public Text m_ItemDescription;

    /// <summary>
    /// Showing activates the whole object; Hide deactivates it, and the texts keep their last
    /// values.
    /// </summary>
    public void Show(string title, string name, string description)
    {
        m_PanelTitle.text = title;
        m_ItemName.text = name;
        m_ItemDescription.text = description;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
