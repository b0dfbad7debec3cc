/*
 * Runs a timed enemy-spawn sequence as a chain of node objects that is re-entered every frame.
 * Each OnUpdate event from the uScript_Update component on uScript_MasterComponent.LatestMaster
 * enters Relay_StartTimer_3. Each relay passes control on only when its node reports the expected
 * output. Stopwatch 3 reaching 900 shows one message, whose Set output starts stopwatch 7;
 * stopwatch 7 reaching 10 shows a second message and spawns Enemy_tank_1; when that spawn node
 * reports Dead, stopwatch 11 reaching 300 spawns Enemy_Tank_3 and Enemy_tank_2. Enable events from
 * the owner object reset all three stopwatches, and m_RegisteredForEvents keeps handlers from
 * being added twice while enabled.
 */
using UnityEngine;
[System.Serializable]
[FriendlyNameAttribute("Untitled", "")]
[NodePath("Graphs")]

public class Testuscript : uScriptLogic
{
    /// <summary>
    /// Object passed to SetParent; SyncUnityHooks copies it into owner_Connection_19, so it must be
    /// set before Start or the enable, disable and destroy hooks are never attached.
    /// </summary>
    GameObject parentGameObject;
    uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// Set true after OnEnable and Start, cleared by OnDisable after unsubscribing. While it is
    /// false, SyncEventListeners and SyncUnityHooks subscribe again even if their target objects
    /// are already cached, so the next OnEnable hooks up afresh instead of relying on stale
    /// subscriptions.
    /// </summary>
    bool m_RegisteredForEvents = false;
    
    // Disable 'Field is never assigned to' compiler warning. Fields are assigned in the Inspector view.
    #pragma warning disable 0649
    // The member variable is used to store the value of an exposed variable in the Unity Editor.
    public TankPreset Enemy_tank_1; 
    // The member variable is used to store the value of an exposed variable in the Unity Editor.
    public TankPreset Enemy_tank_2; 
    // The member variable is used to store the value of an exposed variable in the Unity Editor.
    public TankPreset Enemy_Tank_3; 
    #pragma warning restore 0649
    /// <summary>
    /// Latest reading from stopwatch 11, written by each of its relays and compared against 300 in
    /// Relay_In_13.
    /// </summary>
    float local_12_System_Single = (float)0;
    /// <summary>
    /// Latest reading from stopwatch 3, written by each of its relays and compared against 900 in
    /// Relay_In_5.
    /// </summary>
    float local_4_System_Single = (float)0;
    /// <summary>
    /// Latest reading from stopwatch 7, written by each of its relays and compared against 10 in
    /// Relay_In_8.
    /// </summary>
    float local_9_System_Single = (float)0;
    /// <summary>
    /// Object whose uScript_GameObject events feed this graph. It stays null until Start runs
    /// SyncUnityHooks, and while it is null RegisterForUnityHooks skips subscribing.
    /// </summary>
    UnityEngine.GameObject owner_Connection_19 = null;
    TankPreset logic_uScript_SpawnEnemy_preset_1 = default(TankPreset);
    float logic_uScript_SpawnEnemy_throttleModifier_1 = (float)1.0;
    Tank logic_uScript_SpawnEnemy_Return_1 = default(Tank);
    uScript_SpawnEnemy logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1 = new uScript_SpawnEnemy();
    /// <summary>
    /// Range and angle modifiers of 0.5 and a throttle modifier of 1.0 go to every SpawnEnemy.In
    /// call; nodes 15 and 17 use the same three values.
    /// </summary>
    float logic_uScript_SpawnEnemy_rangeModifier_1 = (float)0.5;
    float logic_uScript_SpawnEnemy_angleModifier_1 = (float)0.5;
    bool logic_uScript_SpawnEnemy_Out_1 = true;
    bool logic_uScript_SpawnEnemy_Dead_1 = true;
    bool logic_uScript_SpawnEnemy_Alive_1 = true;
    float logic_uScriptAct_Stopwatch_Seconds_3 = (float)0;
    uScriptAct_Stopwatch logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3 = new uScriptAct_Stopwatch( );
    bool logic_uScriptAct_Stopwatch_Started_3 = true;
    bool logic_uScriptAct_Stopwatch_Stopped_3 = true;
    bool logic_uScriptAct_Stopwatch_Reset_3 = true;
    bool logic_uScriptAct_Stopwatch_CheckedTime_3 = true;
    System.Single logic_uScriptCon_CompareFloat_A_5 = (float)0;
    uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_5 = new uScriptCon_CompareFloat( );
    /// <summary>
    /// Threshold for stopwatch 3, tested with GreaterThanOrEqualTo: a reading of 899.9 lets nothing
    /// happen, while 900.0 shows the first message.
    /// </summary>
    System.Single logic_uScriptCon_CompareFloat_B_5 = (float)900;
    bool logic_uScriptCon_CompareFloat_GreaterThan_5 = true;
    bool logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_5 = true;
    bool logic_uScriptCon_CompareFloat_EqualTo_5 = true;
    bool logic_uScriptCon_CompareFloat_NotEqualTo_5 = true;
    bool logic_uScriptCon_CompareFloat_LessThanOrEqualTo_5 = true;
    bool logic_uScriptCon_CompareFloat_LessThan_5 = true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_6 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_6 = LocalisationEnums.FTUEMessages.msgBehemothComing;
    int logic_uScript_ShowMessage_repeatTime_6 = (int)0;
    /// <summary>
    /// A display time of 10 and a repeat time of 0 are passed to ShowMessage.In with clearPrevious
    /// false, so earlier messages are not cleared.
    /// </summary>
    int logic_uScript_ShowMessage_displayTime_6 = (int)10;
    bool logic_uScript_ShowMessage_clearPrevious_6 = false;
    bool logic_uScript_ShowMessage_Set_6 = true;
    bool logic_uScript_ShowMessage_SetAndClear_6 = true;
    float logic_uScriptAct_Stopwatch_Seconds_7 = (float)0;
    uScriptAct_Stopwatch logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7 = new uScriptAct_Stopwatch( );
    bool logic_uScriptAct_Stopwatch_Started_7 = true;
    bool logic_uScriptAct_Stopwatch_Stopped_7 = true;
    bool logic_uScriptAct_Stopwatch_Reset_7 = true;
    bool logic_uScriptAct_Stopwatch_CheckedTime_7 = true;
    System.Single logic_uScriptCon_CompareFloat_A_8 = (float)0;
    uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_8 = new uScriptCon_CompareFloat( );
    /// <summary>
    /// Threshold for stopwatch 7: a reading of 10 or more shows the second message.
    /// </summary>
    System.Single logic_uScriptCon_CompareFloat_B_8 = (float)10;
    bool logic_uScriptCon_CompareFloat_GreaterThan_8 = true;
    bool logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_8 = true;
    bool logic_uScriptCon_CompareFloat_EqualTo_8 = true;
    bool logic_uScriptCon_CompareFloat_NotEqualTo_8 = true;
    bool logic_uScriptCon_CompareFloat_LessThanOrEqualTo_8 = true;
    bool logic_uScriptCon_CompareFloat_LessThan_8 = true;
    uScript_ShowMessage logic_uScript_ShowMessage_uScript_ShowMessage_10 = new uScript_ShowMessage();
    LocalisationEnums.FTUEMessages logic_uScript_ShowMessage_message_10 = LocalisationEnums.FTUEMessages.msgBehemothHere;
    int logic_uScript_ShowMessage_repeatTime_10 = (int)0;
    /// <summary>
    /// The second message gets display time 5, half that of the first.
    /// </summary>
    int logic_uScript_ShowMessage_displayTime_10 = (int)5;
    bool logic_uScript_ShowMessage_clearPrevious_10 = false;
    bool logic_uScript_ShowMessage_Set_10 = true;
    bool logic_uScript_ShowMessage_SetAndClear_10 = true;
    float logic_uScriptAct_Stopwatch_Seconds_11 = (float)0;
    uScriptAct_Stopwatch logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11 = new uScriptAct_Stopwatch( );
    bool logic_uScriptAct_Stopwatch_Started_11 = true;
    bool logic_uScriptAct_Stopwatch_Stopped_11 = true;
    bool logic_uScriptAct_Stopwatch_Reset_11 = true;
    bool logic_uScriptAct_Stopwatch_CheckedTime_11 = true;
    System.Single logic_uScriptCon_CompareFloat_A_13 = (float)0;
    uScriptCon_CompareFloat logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13 = new uScriptCon_CompareFloat( );
    /// <summary>
    /// Threshold for stopwatch 11: a reading of 300 or more spawns the two remaining tanks.
    /// </summary>
    System.Single logic_uScriptCon_CompareFloat_B_13 = (float)300;
    bool logic_uScriptCon_CompareFloat_GreaterThan_13 = true;
    bool logic_uScriptCon_CompareFloat_GreaterThanOrEqualTo_13 = true;
    bool logic_uScriptCon_CompareFloat_EqualTo_13 = true;
    bool logic_uScriptCon_CompareFloat_NotEqualTo_13 = true;
    bool logic_uScriptCon_CompareFloat_LessThanOrEqualTo_13 = true;
    bool logic_uScriptCon_CompareFloat_LessThan_13 = true;
    TankPreset logic_uScript_SpawnEnemy_preset_15 = default(TankPreset);
    float logic_uScript_SpawnEnemy_throttleModifier_15 = (float)1.0;
    Tank logic_uScript_SpawnEnemy_Return_15 = default(Tank);
    uScript_SpawnEnemy logic_uScript_SpawnEnemy_uScript_SpawnEnemy_15 = new uScript_SpawnEnemy();
    float logic_uScript_SpawnEnemy_rangeModifier_15 = (float)0.5;
    float logic_uScript_SpawnEnemy_angleModifier_15 = (float)0.5;
    bool logic_uScript_SpawnEnemy_Out_15 = true;
    bool logic_uScript_SpawnEnemy_Dead_15 = true;
    bool logic_uScript_SpawnEnemy_Alive_15 = true;
    TankPreset logic_uScript_SpawnEnemy_preset_17 = default(TankPreset);
    float logic_uScript_SpawnEnemy_throttleModifier_17 = (float)1.0;
    Tank logic_uScript_SpawnEnemy_Return_17 = default(Tank);
    uScript_SpawnEnemy logic_uScript_SpawnEnemy_uScript_SpawnEnemy_17 = new uScript_SpawnEnemy();
    float logic_uScript_SpawnEnemy_rangeModifier_17 = (float)0.5;
    float logic_uScript_SpawnEnemy_angleModifier_17 = (float)0.5;
    bool logic_uScript_SpawnEnemy_Out_17 = true;
    bool logic_uScript_SpawnEnemy_Dead_17 = true;
    bool logic_uScript_SpawnEnemy_Alive_17 = true;
    /// <summary>
    /// Master object whose uScript_Update events drive the chain, taken from
    /// uScript_MasterComponent.LatestMaster. While no master exists it stays null, and Update
    /// retries the lookup every frame.
    /// </summary>
    UnityEngine.GameObject event_UnityEngine_GameObject_Instance_0 = null;
    
    /// <summary>
    /// Called from Start. It subscribes to update events, then, unless already registered with an
    /// owner, adopts parentGameObject as the owner. It adds a uScript_GameObject component if the
    /// owner has none and attaches the three handlers. Because Unity runs OnEnable before Start,
    /// this is where the owner hooks are first attached, since OnEnable still found
    /// owner_Connection_19 null.
    /// </summary>
    void SyncUnityHooks()
    {
        this.SyncEventListeners();
        
        if ( null == owner_Connection_19 || false == m_RegisteredForEvents )
        {
            owner_Connection_19 = parentGameObject;
            if ( null != owner_Connection_19 )
            {
                uScript_GameObject listener = owner_Connection_19.GetComponent<uScript_GameObject>();
                if ( null == listener)
                {
                    listener = owner_Connection_19.AddComponent<uScript_GameObject>();
                }
                if ( null != listener )
                {
                    listener.EnableEvent+=new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_18);
                    listener.DisableEvent+=new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_18);
                    listener.DestroyEvent+=new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_18);
                }
            }
        }
    }
    /// <summary>
    /// Called from OnEnable. It attaches the owner handlers only when not registered and an owner
    /// is already known. That is true when the object is re-enabled after OnDisable, not on the
    /// first enable.
    /// </summary>
    void RegisterForUnityHooks()
    {
        this.SyncEventListeners();
        
        if ( false == m_RegisteredForEvents &&
             null != owner_Connection_19 )
        {
            uScript_GameObject listener = owner_Connection_19.GetComponent<uScript_GameObject>();
            if ( null == listener)
            {
                listener = owner_Connection_19.AddComponent<uScript_GameObject>();
            }
            if ( null != listener )
            {
                listener.EnableEvent+=new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_18);
                listener.DisableEvent+=new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_18);
                listener.DestroyEvent+=new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_18);
            }
        }
    }
    /// <summary>
    /// Runs from Update every frame and from both hook methods. It re-reads LatestMaster and
    /// subscribes the three update handlers only when no master is cached or the graph is
    /// unregistered, which keeps the handlers from being added once per frame.
    /// </summary>
    void SyncEventListeners()
    {
        if ( null == event_UnityEngine_GameObject_Instance_0 ||
             false == m_RegisteredForEvents )
        {
            event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
            if ( null != event_UnityEngine_GameObject_Instance_0 )
            {
                uScript_Update listener = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
                if ( null == listener)
                {
                    listener = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Update>();
                }
                if ( null != listener )
                {
                    listener.OnUpdate+=new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                    listener.OnLateUpdate+=new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                    listener.OnFixedUpdate+=new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
                }
            }
        }
    }
    /// <summary>
    /// Removes the handlers from both listener components and skips null objects or missing
    /// components. Removing with a freshly created delegate works because delegates compare equal
    /// by target and method. The cached objects stay set, so the next OnEnable reuses the same
    /// owner and master.
    /// </summary>
    void UnregisterEventListeners()
    {
        if ( null != owner_Connection_19 )
        {
            uScript_GameObject component = owner_Connection_19.GetComponent<uScript_GameObject>();
            if ( null != component )
            {
                component.EnableEvent-=new uScript_GameObject.uScriptEventHandler(Instance_EnableEvent_18);
                component.DisableEvent-=new uScript_GameObject.uScriptEventHandler(Instance_DisableEvent_18);
                component.DestroyEvent-=new uScript_GameObject.uScriptEventHandler(Instance_DestroyEvent_18);
            }
        }
        if ( null != event_UnityEngine_GameObject_Instance_0 )
        {
            uScript_Update component = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Update>();
            if ( null != component )
            {
                component.OnUpdate-=new uScript_Update.uScriptEventHandler(Instance_OnUpdate_0);
                component.OnLateUpdate-=new uScript_Update.uScriptEventHandler(Instance_OnLateUpdate_0);
                component.OnFixedUpdate-=new uScript_Update.uScriptEventHandler(Instance_OnFixedUpdate_0);
            }
        }
    }
    /// <summary>
    /// Stores g for the owner hooks and hands it to every node object; this must run before Start.
    /// </summary>
    public override void SetParent(GameObject g) 
    {
        parentGameObject = g;
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.SetParent(g);
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.SetParent(g);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_5.SetParent(g);
        logic_uScript_ShowMessage_uScript_ShowMessage_6.SetParent(g);
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.SetParent(g);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_8.SetParent(g);
        logic_uScript_ShowMessage_uScript_ShowMessage_10.SetParent(g);
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.SetParent(g);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.SetParent(g);
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_15.SetParent(g);
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_17.SetParent(g);
    }
    
    public void Awake()
    {
    }
    
    public void Start()
    {
        this.SyncUnityHooks();
        // Setting the flag after hooking stops the per-frame SyncEventListeners from subscribing
        // again.
        m_RegisteredForEvents = true;
    }
    
    public void OnEnable()
    {
        this.RegisterForUnityHooks();
        // On the first enable only the update handlers get attached here; the owner handlers
        // follow in Start.
        m_RegisteredForEvents = true;
    }
    
    /// <summary>
    /// Only the spawn and message nodes receive OnDisable; the stopwatches and comparisons keep
    /// their state. Handlers are removed before the flag is cleared so the next OnEnable subscribes
    /// exactly once.
    /// </summary>
    public void OnDisable()
    {
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.OnDisable();
        logic_uScript_ShowMessage_uScript_ShowMessage_6.OnDisable();
        logic_uScript_ShowMessage_uScript_ShowMessage_10.OnDisable();
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_15.OnDisable();
        logic_uScript_SpawnEnemy_uScript_SpawnEnemy_17.OnDisable();
        this.UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    
    /// <summary>
    /// Advances the three stopwatch nodes each frame. The chain itself is entered from the master's
    /// OnUpdate event, not from here.
    /// </summary>
    public void Update()
    {
        this.SyncEventListeners();
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Update();
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Update();
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Update();
    }
    
    public void OnDestroy()
    {
    }

    /// <summary>
    /// The Instance_ handlers ignore sender and arguments and only forward to the matching relay.
    /// </summary>
    void Instance_OnUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnUpdate_0();
    }
    void Instance_OnLateUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnLateUpdate_0();
    }
    void Instance_OnFixedUpdate_0(object o, System.EventArgs e)
    {
        Relay_OnFixedUpdate_0();
    }
    void Instance_EnableEvent_18(object o, System.EventArgs e)
    {
        Relay_EnableEvent_18();
    }
    void Instance_DisableEvent_18(object o, System.EventArgs e)
    {
        Relay_DisableEvent_18();
    }
    void Instance_DestroyEvent_18(object o, System.EventArgs e)
    {
        Relay_DestroyEvent_18();
    }
    /// <summary>
    /// Every update event calls StartTimer on stopwatch 3 and re-evaluates the whole chain from
    /// there, so each later gate depends on its node's outputs at that moment.
    /// </summary>
    void Relay_OnUpdate_0()
    {
        Relay_StartTimer_3();
    }
    
    void Relay_OnLateUpdate_0()
    {
    }
    
    void Relay_OnFixedUpdate_0()
    {
    }
    
    /// <summary>
    /// Spawns Enemy_tank_1 through node 1. It moves on to stopwatch 11 only when the node's Dead
    /// output is true after the spawn call.
    /// </summary>
    void Relay_In_1()
    {
        logic_uScript_SpawnEnemy_preset_1 = (TankPreset)this.Enemy_tank_1;
        logic_uScript_SpawnEnemy_Return_1 = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.In(logic_uScript_SpawnEnemy_preset_1, logic_uScript_SpawnEnemy_rangeModifier_1, logic_uScript_SpawnEnemy_angleModifier_1, logic_uScript_SpawnEnemy_throttleModifier_1);
        bool test_0 = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_1.Dead;
        if ( test_0 == true )
        {
            Relay_StartTimer_11();
        }
    }
    
    /// <summary>
    /// Copies the stopwatch reading into local_4_System_Single before the comparison reads it. The
    /// comparison runs only when the node's Started output is true.
    /// </summary>
    void Relay_StartTimer_3()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.StartTimer( out logic_uScriptAct_Stopwatch_Seconds_3 );
        local_4_System_Single = logic_uScriptAct_Stopwatch_Seconds_3;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Started;
        if ( test_0 == true )
        {
            Relay_In_5();
        }
    }
    
    void Relay_Stop_3()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Stop( out logic_uScriptAct_Stopwatch_Seconds_3 );
        local_4_System_Single = logic_uScriptAct_Stopwatch_Seconds_3;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Started;
        if ( test_0 == true )
        {
            Relay_In_5();
        }
    }
    
    /// <summary>
    /// Called when the owner is enabled. Like the other stopwatch relays, it goes on to the
    /// comparison if Started is still true after the reset.
    /// </summary>
    void Relay_ResetTimer_3()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.ResetTimer( out logic_uScriptAct_Stopwatch_Seconds_3 );
        local_4_System_Single = logic_uScriptAct_Stopwatch_Seconds_3;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Started;
        if ( test_0 == true )
        {
            Relay_In_5();
        }
    }
    
    void Relay_CheckTime_3()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.CheckTime( out logic_uScriptAct_Stopwatch_Seconds_3 );
        local_4_System_Single = logic_uScriptAct_Stopwatch_Seconds_3;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_3.Started;
        if ( test_0 == true )
        {
            Relay_In_5();
        }
    }
    
    /// <summary>
    /// The comparison's A input is refreshed from local_4_System_Single on every call, so it always
    /// tests the latest reading against B.
    /// </summary>
    void Relay_In_5()
    {
        logic_uScriptCon_CompareFloat_A_5 = (System.Single)(local_4_System_Single);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_5.In(logic_uScriptCon_CompareFloat_A_5, logic_uScriptCon_CompareFloat_B_5);
        bool test_0 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_5.GreaterThanOrEqualTo;
        if ( test_0 == true )
        {
            Relay_In_6();
        }
    }
    
    /// <summary>
    /// Shows msgBehemothComing; stopwatch 7 starts only when the message node's Set output is true.
    /// </summary>
    void Relay_In_6()
    {
        logic_uScript_ShowMessage_uScript_ShowMessage_6.In(logic_uScript_ShowMessage_message_6, logic_uScript_ShowMessage_displayTime_6, logic_uScript_ShowMessage_repeatTime_6, logic_uScript_ShowMessage_clearPrevious_6);
        bool test_0 = logic_uScript_ShowMessage_uScript_ShowMessage_6.Set;
        if ( test_0 == true )
        {
            Relay_StartTimer_7();
        }
    }
    
    /// <summary>
    /// Stopwatch 7 feeds local_9_System_Single, which Relay_In_8 compares against 10.
    /// </summary>
    void Relay_StartTimer_7()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.StartTimer( out logic_uScriptAct_Stopwatch_Seconds_7 );
        local_9_System_Single = logic_uScriptAct_Stopwatch_Seconds_7;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Started;
        if ( test_0 == true )
        {
            Relay_In_8();
        }
    }
    
    void Relay_Stop_7()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Stop( out logic_uScriptAct_Stopwatch_Seconds_7 );
        local_9_System_Single = logic_uScriptAct_Stopwatch_Seconds_7;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Started;
        if ( test_0 == true )
        {
            Relay_In_8();
        }
    }
    
    void Relay_ResetTimer_7()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.ResetTimer( out logic_uScriptAct_Stopwatch_Seconds_7 );
        local_9_System_Single = logic_uScriptAct_Stopwatch_Seconds_7;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Started;
        if ( test_0 == true )
        {
            Relay_In_8();
        }
    }
    
    void Relay_CheckTime_7()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.CheckTime( out logic_uScriptAct_Stopwatch_Seconds_7 );
        local_9_System_Single = logic_uScriptAct_Stopwatch_Seconds_7;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_7.Started;
        if ( test_0 == true )
        {
            Relay_In_8();
        }
    }
    
    /// <summary>
    /// For example, once the first message has been set and stopwatch 7 reports 10 or more,
    /// msgBehemothHere is shown and its Set output leads to spawning Enemy_tank_1.
    /// </summary>
    void Relay_In_8()
    {
        logic_uScriptCon_CompareFloat_A_8 = (System.Single)(local_9_System_Single);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_8.In(logic_uScriptCon_CompareFloat_A_8, logic_uScriptCon_CompareFloat_B_8);
        bool test_0 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_8.GreaterThanOrEqualTo;
        if ( test_0 == true )
        {
            Relay_In_10();
        }
    }
    
    /// <summary>
    /// Shows msgBehemothHere, and its Set output is the only path into Relay_In_1.
    /// </summary>
    void Relay_In_10()
    {
        logic_uScript_ShowMessage_uScript_ShowMessage_10.In(logic_uScript_ShowMessage_message_10, logic_uScript_ShowMessage_displayTime_10, logic_uScript_ShowMessage_repeatTime_10, logic_uScript_ShowMessage_clearPrevious_10);
        bool test_0 = logic_uScript_ShowMessage_uScript_ShowMessage_10.Set;
        if ( test_0 == true )
        {
            Relay_In_1();
        }
    }
    
    /// <summary>
    /// Stopwatch 11 is reached only through the Dead output of spawn node 1, and it feeds
    /// local_12_System_Single.
    /// </summary>
    void Relay_StartTimer_11()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.StartTimer( out logic_uScriptAct_Stopwatch_Seconds_11 );
        local_12_System_Single = logic_uScriptAct_Stopwatch_Seconds_11;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Started;
        if ( test_0 == true )
        {
            Relay_In_13();
        }
    }
    
    void Relay_Stop_11()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Stop( out logic_uScriptAct_Stopwatch_Seconds_11 );
        local_12_System_Single = logic_uScriptAct_Stopwatch_Seconds_11;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Started;
        if ( test_0 == true )
        {
            Relay_In_13();
        }
    }
    
    void Relay_ResetTimer_11()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.ResetTimer( out logic_uScriptAct_Stopwatch_Seconds_11 );
        local_12_System_Single = logic_uScriptAct_Stopwatch_Seconds_11;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Started;
        if ( test_0 == true )
        {
            Relay_In_13();
        }
    }
    
    void Relay_CheckTime_11()
    {
        logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.CheckTime( out logic_uScriptAct_Stopwatch_Seconds_11 );
        local_12_System_Single = logic_uScriptAct_Stopwatch_Seconds_11;
        bool test_0 = logic_uScriptAct_Stopwatch_uScriptAct_Stopwatch_11.Started;
        if ( test_0 == true )
        {
            Relay_In_13();
        }
    }
    
    /// <summary>
    /// Once stopwatch 11 reaches 300, Enemy_Tank_3 is spawned before Enemy_tank_2. Both spawns
    /// happen unconditionally, and neither node's outputs are checked afterwards.
    /// </summary>
    void Relay_In_13()
    {
        logic_uScriptCon_CompareFloat_A_13 = (System.Single)(local_12_System_Single);
        logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.In(logic_uScriptCon_CompareFloat_A_13, logic_uScriptCon_CompareFloat_B_13);
        bool test_0 = logic_uScriptCon_CompareFloat_uScriptCon_CompareFloat_13.GreaterThanOrEqualTo;
        if ( test_0 == true )
        {
            Relay_In_17();
            Relay_In_15();
        }
    }
    
    /// <summary>
    /// Spawns Enemy_tank_2 with the shared modifiers; the returned Tank is kept in a field and
    /// nothing follows.
    /// </summary>
    void Relay_In_15()
    {
        logic_uScript_SpawnEnemy_preset_15 = (TankPreset)this.Enemy_tank_2;
        logic_uScript_SpawnEnemy_Return_15 = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_15.In(logic_uScript_SpawnEnemy_preset_15, logic_uScript_SpawnEnemy_rangeModifier_15, logic_uScript_SpawnEnemy_angleModifier_15, logic_uScript_SpawnEnemy_throttleModifier_15);
    }
    
    /// <summary>
    /// Spawns Enemy_Tank_3 with the shared modifiers; the returned Tank is kept in a field and
    /// nothing follows.
    /// </summary>
    void Relay_In_17()
    {
        logic_uScript_SpawnEnemy_preset_17 = (TankPreset)this.Enemy_Tank_3;
        logic_uScript_SpawnEnemy_Return_17 = logic_uScript_SpawnEnemy_uScript_SpawnEnemy_17.In(logic_uScript_SpawnEnemy_preset_17, logic_uScript_SpawnEnemy_rangeModifier_17, logic_uScript_SpawnEnemy_angleModifier_17, logic_uScript_SpawnEnemy_throttleModifier_17);
    }
    
    /// <summary>
    /// The owner's enable event resets stopwatches 3, 7 and 11 in that order. Each reset relay may
    /// run its comparison at once if that stopwatch still reports Started.
    /// </summary>
    void Relay_EnableEvent_18()
    {
        Relay_ResetTimer_3();
        Relay_ResetTimer_7();
        Relay_ResetTimer_11();
    }
    
    void Relay_DisableEvent_18()
    {
    }
    
    void Relay_DestroyEvent_18()
    {
    }
}
