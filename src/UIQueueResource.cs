/*
 * Shows one entry of the factory's production queue as a row holding the output item's icon, its
 * name split from camel case, and cancel and repeat buttons. SetData binds the row to a queue item
 * and its module, and SetEmpty blanks the row by hiding both buttons. Awake wires the buttons
 * once, and their handlers pass the bound queue item back to the module, which owns the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using ModuleDeliveryCannon = ModuleFactory;

/// <summary>
/// UI Class for an individial queue item in the delivery cannon queue
/// </summary>
public class UIQueueResource : MonoBehaviour
{
    public Text m_Name;
    public Image m_Image;
    public Button m_CancelButton;
    public Sprite m_Repeat;
    public Sprite m_NoRepeat;
    public Button m_RepeatButton;
    public Sprite m_Empty;

    private ModuleDeliveryCannon mCannon;
    private ModuleDeliveryCannon.QueueItem mQueueItem;

    public void SetData(ModuleDeliveryCannon.QueueItem item, ModuleDeliveryCannon cannon)
    {
        mQueueItem = item;
        mCannon = cannon;

        // The sprite shows the repeating flag as it was at bind time, so the row only updates when
        // SetData is called again.
        if(item.repeating)
        {
            m_RepeatButton.image.sprite = m_Repeat;
        }
        else
        {
            m_RepeatButton.image.sprite = m_NoRepeat;
        }


        m_Name.text = StringLookup.GetItemName(item.recipe.m_Output).SplitCamelCase();
        m_Image.sprite = Singleton.Manager<ManUI>.inst.GetSprite(item.recipe.m_Output);
        m_CancelButton.gameObject.SetActive(true);
        m_RepeatButton.gameObject.SetActive(true);
    }

    public void SetEmpty()
    {
        m_CancelButton.gameObject.SetActive(false);
        m_RepeatButton.gameObject.SetActive(false);
        m_Image.sprite = m_Empty;
        m_Name.text = string.Empty; 
    }

    void OnCancelled()
    {
        // Until SetData has run there is no module, so a click does nothing.
        if(mCannon != null)
        {
            mCannon.RemoveFromQueue(mQueueItem);
        }
    }

    void OnRepeat()
    {
        if(mCannon != null)
        {
            mCannon.ToggleQueueItemRepeating(mQueueItem);
        }
    }

    void Awake()
    {
        if (m_CancelButton)
        {
            m_CancelButton.onClick.AddListener(OnCancelled);
        }
        if(m_RepeatButton)
        {
            m_RepeatButton.onClick.AddListener(OnRepeat);
        }
    }
}
