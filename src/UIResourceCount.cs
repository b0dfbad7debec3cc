using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI Element responsible for displaying an icon and quantity of an item, i.e. for displaying a factory recipe. Can be pooled
/// </summary>
public class UIResourceCount : MonoBehaviour
{
    public Text m_Counter;
    public Image m_Image;

    public void SetResource(RecipeTable.Recipe.InputItem inputItem)
    {
        m_Counter.text = "x" + inputItem.m_Quantity;
        // A quantity of one hides the counter's parent, so only counts above one show.
        var valid = inputItem.m_Quantity > 1;
        m_Counter.transform.parent.gameObject.SetActive(valid);
        var sprite = Singleton.Manager<ManUI>.inst.GetSprite(inputItem.m_Item);
        // A missing sprite keeps the previous image.
        if (sprite)
        {
            m_Image.sprite = sprite;
        }
    }
}
