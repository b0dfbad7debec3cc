/*
 * Shows a craftable recipe as a tile with the output item's name and icon, one pooled icon per
 * input item, and a button that queues the recipe on the bound factory. SetData recycles the
 * tile's previous input icons before it spawns new ones from the pool that Awake creates, so a
 * tile can be rebound. Update calls SetupState every frame, so the button's sprite, text and
 * interactability keep being reset. The event-trigger helpers let other code attach pointer
 * callbacks to the tile's EventTrigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// A UI Class to display a recipe for an item that can be made by the Output module
/// </summary>
public class UIRecipe : MonoBehaviour
{
    #region Data Member
    [Header("Content Parameters")]
    public Text m_RecipeName;
    public Image m_Image;
    public RectTransform m_IconLayoutGroup;
    public Image m_ResourceBackground;
    public UIResourceCount m_ResourceIconPrefab;
    public string m_HiddenText = "???";
    public Button m_Button;
    public Text m_UnlockCostText;
    public Color m_LockedTextColour;

    [Header("Button Images")]
    public Sprite m_AddToQueue;
    public Sprite m_Unlock;
    public Sprite m_CantUnlock;
    public Sprite m_Hidden;



    private RecipeTable.Recipe m_Recipe;
    private ModuleFactory m_Factory;


    //resources
    UIResourceCount[] m_Resources;
    #endregion


    #region Properties
    public ItemTypeInfo OutputItem { get { return m_Recipe.m_Output; } }
    #endregion

    #region Methods
    /// <summary>
    /// Display a recipe in the UI
    /// </summary>
    /// <param name="recipe">Recipe to display</param>
    /// <param name="factory">The factory the recipe is queued on when clicked</param>
    public void SetData(RecipeTable.Recipe recipe, ModuleFactory factory)
    {

        // A null recipe leaves the tile showing whatever it was last given.
        if (recipe != null)
        {
            m_Recipe = recipe;
            m_Factory = factory;

            //Set Image and Name
            m_RecipeName.text = StringLookup.GetItemName(recipe.m_Output);

            // Recycle the icons from the previous SetData before the array is replaced, so they go
            // back to the pool instead of staying under the layout group.
            ClearResources();
            //get the input items of this recipe
            var items = m_Recipe.m_InputItems;
            m_Resources = new UIResourceCount[items.Length];

            //Set the resouce icon layout background size based on the number of resource items
            var baseSize = m_IconLayoutGroup.sizeDelta;
            // The width is the input count times one icon's width, so three inputs with 40-wide
            // icons give 120.
            baseSize.x = items.Length * m_ResourceIconPrefab.GetComponent<RectTransform>().sizeDelta.x;
            m_IconLayoutGroup.sizeDelta = baseSize;

            m_Image.sprite = Singleton.Manager<ManUI>.inst.GetSprite(recipe.m_Output);

            //set the icon prefabs image and quantity
            for (int i = 0; i < items.Length; i++)
            {
                var resource = m_ResourceIconPrefab.Spawn();
                // If Spawn gives no instance, that slot stays null, and ClearResources skips it.
                if (resource)
                {
                    // Passing false keeps the prefab's local layout instead of its world
                    // placement, and the scale is forced back to one.
                    resource.transform.SetParent(m_IconLayoutGroup.transform, false);
                    resource.transform.localScale = Vector3.one;
                    resource.SetResource(items[i]);

                    m_Resources[i] = resource;
                }
            }

            //handle initial state
            SetupState();
           
        }
        else
        {
            return;
        }
}

    void ClearResources()
    {
        if (m_Resources == null)
            return;

        foreach(var i in m_Resources)
        {
            if(i)
            i.Recycle();
        }
    }

    void SetupState()
    {
        m_Image.color = Color.white;
        m_Button.image.sprite = m_AddToQueue;
        m_UnlockCostText.text = string.Empty;
        m_Button.interactable = true;
    }

    void OnClicked()
    {
        // m_Factory is only set by SetData with a non-null recipe, so the tile must be bound
        // before it is clicked.
        m_Factory.AddToQueue(m_Recipe);
    }

    public void ClearEventTriggers()
    {
        // Needs an EventTrigger on this object, and removes every entry, including those added by
        // the two methods below.
        var eventTrigger = GetComponent<EventTrigger>();
        eventTrigger.delegates.Clear();
    }

    public void AddPointerEventTrigger(UnityEngine.Events.UnityAction<BaseEventData> action, EventTriggerType triggerType)
    {
        var eventTrigger = GetComponent<EventTrigger>();
        
        EventTrigger.TriggerEvent trigger = new EventTrigger.TriggerEvent();
        
        trigger.AddListener(action);
        
        var newEntry = new EventTrigger.Entry();
        newEntry.eventID = triggerType;
        newEntry.callback = trigger;

        // The entry list is created on first use if the trigger has none.
        if (eventTrigger.delegates == null)
        {
            eventTrigger.delegates = new List<EventTrigger.Entry>();
        }
        eventTrigger.delegates.Add(newEntry);
    }

    public void AddEventTrigger(UnityEngine.Events.UnityAction<UIRecipe> action, EventTriggerType triggerType, UIRecipe recipe)
    {
        var eventTrigger = GetComponent<EventTrigger>();
        EventTrigger.TriggerEvent trigger = new EventTrigger.TriggerEvent();
        // The event data is dropped, and the listener gets the recipe passed in here, which is
        // fixed when the trigger is added and need not be this tile.
        trigger.AddListener((eventData) => action.Invoke( recipe));

        var newEntry = new EventTrigger.Entry();
        newEntry.eventID = triggerType;
        newEntry.callback = trigger;

        if (eventTrigger.delegates == null)
        {
            eventTrigger.delegates = new List<EventTrigger.Entry>();
        }
        eventTrigger.delegates.Add(newEntry);
    }
    #endregion


    void Awake()
    {
        d.Assert(m_ResourceIconPrefab,"UIRecipe UIResourceCount prefab is null");
        // Fills the pool that backs the Spawn calls in SetData.
        m_ResourceIconPrefab.CreatePool(3);//3 for now, max recipe inputs
        if(m_Button)
            m_Button.onClick.AddListener(OnClicked);
    }

    void Update()
    {
        SetupState();
    }
}
