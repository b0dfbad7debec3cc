using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Hint step for radar and the minimap. On each update it shows the look-radar message. When that
/// reports Out, it shows the radar-on-tech and minimap messages, then stops the encounter step.
/// </summary>
[Serializable]
[NodePath("Graphs")]
[FriendlyName("Untitled", "")]
/// <summary>
/// Implements the graph belonging to TwoGuardian_beta_3.Encounter_GSORadar_3.
/// </summary>
public class Encounter_GSORadar_3 : uScriptLogic
{
    private UnityEngine.GameObject parentGameObject = null;
    private uScript_GUI thisScriptsOnGuiListener = null;
    bool m_RegisteredForEvents = false;

    private UnityEngine.GameObject owner_Connection_4 = null;
    private bool logic_uScript_OnScreenMessage_clearQueue_1 = (bool)false;
    private bool logic_uScript_OnScreenMessage_reshow_1 = (bool)false;
    private bool logic_uScript_OnScreenMessage_repeating_1 = (bool)false;
    private float logic_uScript_OnScreenMessage_repeatTime_1 = (float)0;
    private bool logic_uScript_OnScreenMessage_clearQueue_2 = (bool)false;
    private bool logic_uScript_OnScreenMessage_reshow_2 = (bool)false;
    private bool logic_uScript_OnScreenMessage_repeating_2 = (bool)false;
    private float logic_uScript_OnScreenMessage_repeatTime_2 = (float)0;
    private int logic_uScript_ManageEncounters_encounterTier_3 = (int)0;
    /// <summary>
    /// Tier, encounter and step are 0 and never reassigned, so StopStep always targets tier 0,
    /// encounter 0, step 0.
    /// </summary>
    private int logic_uScript_ManageEncounters_encounter_3 = (int)0;
    private int logic_uScript_ManageEncounters_step_3 = (int)0;
    private UnityEngine.GameObject logic_uScript_ManageEncounters_owner_3 = null;
    private GameObject event_UnityEngine_GameObject_Instance_0 = null;

    private uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_1 = new uScript_OnScreenMessage();
    /// <summary>
    /// A one-element array, shown for 7 seconds, with clearQueue, reshow and repeating all false
    /// and repeatTime 0.
    /// </summary>
    private LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_1 = new LocalisationEnums.FTUEMessages[] {LocalisationEnums.FTUEMessages.msgLookRadar};
    private float logic_uScript_OnScreenMessage_duration_1 = (float)7;
    private bool logic_uScript_OnScreenMessage_Out_1 = (bool)true;
    private bool logic_uScript_OnScreenMessage_Finished_1 = (bool)true;
    private uScript_OnScreenMessage logic_uScript_OnScreenMessage_uScript_OnScreenMessage_2 = new uScript_OnScreenMessage();
    /// <summary>
    /// Two messages in one call, in this order, each using the 7 second duration below.
    /// </summary>
    private LocalisationEnums.FTUEMessages[] logic_uScript_OnScreenMessage_message_2 = new LocalisationEnums.FTUEMessages[] {LocalisationEnums.FTUEMessages.msgWhenRadarOnTech,LocalisationEnums.FTUEMessages.msgTheMiniMap};
    private float logic_uScript_OnScreenMessage_duration_2 = (float)7;
    private bool logic_uScript_OnScreenMessage_Out_2 = (bool)true;
    private bool logic_uScript_OnScreenMessage_Finished_2 = (bool)true;
    private uScript_ManageEncounters logic_uScript_ManageEncounters_uScript_ManageEncounters_3 = new uScript_ManageEncounters();
    private bool logic_uScript_ManageEncounters_Out_3 = (bool)true;

    // constructor
    public Encounter_GSORadar_3()
    {
    }
    /// <summary>
    /// SyncUnityHooks is called during Start. It is used to synchronize the UnityHooks with
    /// the property values in the inspector.
    /// </summary>
    private void SyncUnityHooks()
    {
        this.SyncEventListeners();
        // As in the radar graph, owner_Connection_4 is copied from parentGameObject only at Start,
        // so SetParent has to run first.
        if ((null == owner_Connection_4) || (m_RegisteredForEvents == false) /* Repetitive initialization */)
        {
            this.owner_Connection_4 = parentGameObject;
        }
    }
    /// <summary>
    /// RegisterForUnityHooks is used to register for Unity event functions for the uScript Graph.
    /// RegisterForUnityHooks is called during OnEnable.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
    }
    /// <summary>
    /// SyncEventListeners is called during Start, OnEnable, and Update. It ensures that the uScript Graph is listening
    /// to the update events of the latest uScript master object.
    /// </summary>
    private void SyncEventListeners()
    {
        // This rebinds to uScript_MasterComponent.LatestMaster only while none is cached or while
        // unregistered. Update retries every frame until a master exists.
        if ((null == event_UnityEngine_GameObject_Instance_0) || (m_RegisteredForEvents == false))
        {
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
            if ((null != event_UnityEngine_GameObject_Instance_0))
            {
                uScript_Update temp_Component_3 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if ((null == temp_Component_3))
                {
                    // A uScript_Update is added when the master lacks one. Without it,
                    // Relay_OnUpdate_0 would never run and no hint would show.
                    temp_Component_3 = (uScript_Update)event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if ((null != temp_Component_3))
                {
                    temp_Component_3.OnUpdate += new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    temp_Component_3.OnLateUpdate += new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    temp_Component_3.OnFixedUpdate += new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// UnregisterEventListeners removes the graph's handlers from the update events it was listening to.
    /// This method is used during OnDisable to ensure that the graph is no longer listening for events
    /// when the script is disabled.
    /// </summary>
    private void UnregisterEventListeners()
    {
        {
            if ((null != event_UnityEngine_GameObject_Instance_0))
            {
                uScript_Update temp_Component_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if ((null != temp_Component_0))
                {
                    // New delegates remove the earlier subscriptions because C# delegate equality
                    // compares target and method.
                    temp_Component_0.OnUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    temp_Component_0.OnLateUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    temp_Component_0.OnFixedUpdate -= new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// SetParent is used to ensure that the Logic Node's parent object is set correctly for the
    /// purposes of raising messages. This method is also used to propagate the SetParent call
    /// the Logic Node's children who may also need to have their parent set.
    /// </summary>
    /// <param name="g"></param>
    public override void SetParent(GameObject g)
    {
        // SyncUnityHooks reads the stored parent at Start, so this call has to come before it.
        parentGameObject = g;
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_1.SetParent(g);
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_2.SetParent(g);
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.SetParent(g);
    }
    public void Awake()
    {
    }
    /// <summary>
    /// Start is the Unity message that is called before the first Update call. Initialization is typically
    /// put inside this method since all other Unity MonoBehaviors should be created.
    /// </summary>
    public void Start()
    {
        this.SyncUnityHooks();
        m_RegisteredForEvents = true;
    }
    /// <summary>
    /// OnEnable is called by Unity when a MonoBehavior is enabled.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        // This graph has no graph-event node, so enabling it only rebinds update listeners and
        // resets no state.
        m_RegisteredForEvents = true;
    }
    /// <summary>
    /// OnDisable is the Unity message that is called when a MonoBehavior is disabled. Since uScript
    /// implements its own event system, it is important to ensure that all event registrations are removed.
    /// </summary>
    public void OnDisable()
    {
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_1.OnDisable();
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_2.OnDisable();
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.OnDisable();
        this.UnregisterEventListeners();
        // This is cleared so a later enable subscribes again to the master's update events.
        m_RegisteredForEvents = false;
    }
    /// <summary>
    /// Update is the Unity message that is called every frame.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
    }
    public void OnDestroy()
    {
    }
    #region EventHandlers
    void Instance_OnUpdate_0(object o, EventArgs e)
    {
        Relay_OnUpdate_0();
    }

    void Instance_OnLateUpdate_0(object o, EventArgs e)
    {
        Relay_OnLateUpdate_0();
    }

    void Instance_OnFixedUpdate_0(object o, EventArgs e)
    {
        Relay_OnFixedUpdate_0();
    }


    #endregion


    #region Relays

    /// <summary>
    /// GameObject Event Handler for Update
    /// </summary>
    private void Relay_OnUpdate_0()
    {
        // The message chain is polled. The first node is called on every update, and the later
        // nodes run only when each one reports Out.
        Relay_In_1();
    }


    /// <summary>
    /// GameObject Event Handler for LateUpdate
    /// </summary>
    private void Relay_OnLateUpdate_0()
    {
    }


    /// <summary>
    /// GameObject Event Handler for FixedUpdate
    /// </summary>
    private void Relay_OnFixedUpdate_0()
    {
    }


    /// <summary>
    /// On Screen Message: Popups an on-screen message.
    /// </summary>
    private void Relay_In_1()
    {
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_1.In(logic_uScript_OnScreenMessage_message_1, logic_uScript_OnScreenMessage_duration_1, logic_uScript_OnScreenMessage_clearQueue_1, logic_uScript_OnScreenMessage_reshow_1, logic_uScript_OnScreenMessage_repeating_1, logic_uScript_OnScreenMessage_repeatTime_1);
        if (logic_uScript_OnScreenMessage_uScript_OnScreenMessage_1.Out)
        {
            // The second hint runs only after the first node reports Out on the same pass.
            Relay_In_2();
        }
    }

    /// <summary>
    /// On Screen Message: Popups an on-screen message.
    /// </summary>
    private void Relay_In_2()
    {
        logic_uScript_OnScreenMessage_uScript_OnScreenMessage_2.In(logic_uScript_OnScreenMessage_message_2, logic_uScript_OnScreenMessage_duration_2, logic_uScript_OnScreenMessage_clearQueue_2, logic_uScript_OnScreenMessage_reshow_2, logic_uScript_OnScreenMessage_repeating_2, logic_uScript_OnScreenMessage_repeatTime_2);
        if (logic_uScript_OnScreenMessage_uScript_OnScreenMessage_2.Out)
        {
            // The step is stopped only after the second message node reports Out. If either
            // message node never reports Out, the step is not stopped from here.
            Relay_StopStep_3();
        }
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartEncounter_3()
    {
        {
            logic_uScript_ManageEncounters_owner_3 = owner_Connection_4;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.StartEncounter(logic_uScript_ManageEncounters_encounterTier_3, logic_uScript_ManageEncounters_encounter_3, logic_uScript_ManageEncounters_step_3, logic_uScript_ManageEncounters_owner_3);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_EndEncouter_3()
    {
        {
            logic_uScript_ManageEncounters_owner_3 = owner_Connection_4;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.EndEncouter(logic_uScript_ManageEncounters_encounterTier_3, logic_uScript_ManageEncounters_encounter_3, logic_uScript_ManageEncounters_step_3, logic_uScript_ManageEncounters_owner_3);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StopStep_3()
    {
        {
            logic_uScript_ManageEncounters_owner_3 = owner_Connection_4;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.StopStep(logic_uScript_ManageEncounters_encounterTier_3, logic_uScript_ManageEncounters_encounter_3, logic_uScript_ManageEncounters_step_3, logic_uScript_ManageEncounters_owner_3);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_ProceedEncounter_3()
    {
        {
            logic_uScript_ManageEncounters_owner_3 = owner_Connection_4;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.ProceedEncounter(logic_uScript_ManageEncounters_encounterTier_3, logic_uScript_ManageEncounters_encounter_3, logic_uScript_ManageEncounters_step_3, logic_uScript_ManageEncounters_owner_3);
    }

    /// <summary>
    /// Manage Encounter: StartEncounter, StopStep, StartStep, ProceedEncounter, EndEncouter
    /// </summary>
    private void Relay_StartStep_3()
    {
        {
            logic_uScript_ManageEncounters_owner_3 = owner_Connection_4;
        }
        logic_uScript_ManageEncounters_uScript_ManageEncounters_3.StartStep(logic_uScript_ManageEncounters_encounterTier_3, logic_uScript_ManageEncounters_encounter_3, logic_uScript_ManageEncounters_step_3, logic_uScript_ManageEncounters_owner_3);
    }
    #endregion


}
