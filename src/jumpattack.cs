/*
 * Runs a one-shot attack sequence on the parent GameObject as a chain of graph nodes. SetParent
 * supplies the owner, and Start or OnEnable then subscribes to the owner's uScript_Global. Its
 * uScriptStart event logs a line and starts both the jump node and the jumpback node. The jump
 * node's Finished event plays the named action and raises onStartPlayAttack, and the action's
 * Finished event calls the jumpback node's Look_at and raises onEndPlayAttack. The jumpback node's
 * Finished event destroys two components on the owner and raises OnAttackOver, and every relay
 * passes a breakpoint check that can pause the editor and resume the same relay on a later Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


[System.Serializable]
[NodePathAttribute(@"Graphs")]
[FriendlyNameAttribute(@"", @"")]
public class jumpattack : uScriptLogic
 {
#region Types
     
    /// <summary>
    /// Callback type for a relay that a breakpoint interrupted; Update invokes the stored one to
    /// resume at that same relay.
    /// </summary>
    delegate void ContinueExecution();
    
#endregion
    
#region Fields
    
    /// <summary>
    /// Limit on node relays counted between resets; once it is reached, relays take the warning
    /// branch instead of running their node.
    /// </summary>
    const int MaxRelayCallCount = 1000; 
    /// <summary>
    /// Incremented by each node relay and reset to zero by Update and the two start handlers, but
    /// only while it is still below MaxRelayCallCount; after it reaches 1000 those resets are
    /// skipped and it keeps counting up.
    /// </summary>
    int relayCallCount = 0;    
    /// <summary>
    /// Set by SetParent; SyncUnityHooks copies it into owner_Connection_1, which the nodes use as
    /// attacker, target or event value.
    /// </summary>
    GameObject parentGameObject = null; 
    uScript_GUI thisScriptsOnGuiListener = null;
    /// <summary>
    /// True from Start or OnEnable until the next OnDisable; while it is false, the hook methods
    /// refresh the owner and subscribe the start handlers.
    /// </summary>
    bool m_RegisteredForEvents = false;
    /// <summary>
    /// Relay parked by CheckDebugBreak when a breakpoint stops execution; Update clears it and runs
    /// it.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    /// <summary>
    /// While set, CheckDebugBreak stops every relay, so nothing else in the graph runs until Update
    /// resumes the parked one.
    /// </summary>
    bool m_Breakpoint = false;
    
#endregion

#region Variables

    /// <summary>
    /// Passed to the jump node as its Focus argument, not as its Defender argument.
    /// </summary>
    public GameObject Defender = null;
    private GameObject Defender_previous = null;
    /// <summary>
    /// Passed to the jump node as its Defender argument.
    /// </summary>
    public GameObject Target = null;
    private GameObject Target_previous = null;
    /// <summary>
    /// Animation value handed to the play-action node, alongside the fixed name in
    /// logic_playActionByName_Name_0.
    /// </summary>
    public string actionName = string.Empty;
    /// <summary>
    /// Copied into the jump node's offset input each time the jump starts.
    /// </summary>
    public Vector3 offset = new Vector3( 0.0f, 0.0f, 0.0f );
    /// <summary>
    /// Copied into the factor input of the jump, play-action and jumpback nodes each time one of
    /// them is driven, so one edit affects all three.
    /// </summary>
    public float factor = 1.382f;
    /// <summary>
    /// The owner as the graph sees it; it stays null until SyncUnityHooks copies parentGameObject
    /// in.
    /// </summary>
    private GameObject owner_Connection_1 = null;
    /// <summary>
    /// Plays actionName on the owner; its Out and Finished events come back through
    /// playActionByName_Out_0 and playActionByName_Finished_0.
    /// </summary>
    playActionByName logic_playActionByName_playActionByName_0 = new playActionByName( );
    string logic_playActionByName_Animation_0 = string.Empty;
    string logic_playActionByName_Name_0 = @"Appearance";
    GameObject logic_playActionByName_Target_0 = default(GameObject);
    float logic_playActionByName_factor_0 = (float)0;
    /// <summary>
    /// Started on uScriptStart; its Finished event leads on to playing the action.
    /// </summary>
    jump logic_jump_jump_4 = new jump( );
    Vector3 logic_jump_offset_4 = new Vector3( );
    float logic_jump_factor_4 = (float)0;
    GameObject logic_jump_Defender_4 = default(GameObject);
    GameObject logic_jump_Attacker_4 = default(GameObject);
    /// <summary>
    /// Typed as object, so the Defender GameObject reaches the jump node as a plain object.
    /// </summary>
    object logic_jump_Focus_4 = string.Empty;
    uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_5 = new uScriptAct_Log( );
    System.Object logic_uScriptAct_Log_Prefix_5 = string.Empty;
    /// <summary>
    /// The single message logged when uScriptStart fires.
    /// </summary>
    System.Object[] logic_uScriptAct_Log_Target_5 = new System.Object[] {@"attack start"};
    System.Object logic_uScriptAct_Log_Postfix_5 = string.Empty;
    bool logic_uScriptAct_Log_Out_5 = (bool)true;
    /// <summary>
    /// Raises OnAttackOver with the owner as its value after the jumpback node finishes.
    /// </summary>
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9 = new uScriptAct_SendCustomEventObject( );
    string logic_uScriptAct_SendCustomEventObject_EventName_9 = @"OnAttackOver";
    UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_9 = default(UnityEngine.Object);
    uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_9 = new uScriptCustomEvent.SendGroup( );
    GameObject logic_uScriptAct_SendCustomEventObject_EventSender_9 = default(GameObject);
    bool logic_uScriptAct_SendCustomEventObject_Out_9 = (bool)true;
    float logic_jumpback_factor_10 = (float)0;
    GameObject logic_jumpback_Attacker_10 = default(GameObject);
    /// <summary>
    /// In runs at uScriptStart together with the jump, Look_at runs after the action finishes, and
    /// Finished ends the sequence.
    /// </summary>
    jumpback logic_jumpback_jumpback_10 = new jumpback( );
    #pragma warning disable 0219,0414
    uScriptAct_DestroyComponent logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_11 = new uScriptAct_DestroyComponent( );
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    /// <summary>
    /// Replaced on each Relay_In_11 call by a one-element array holding the owner.
    /// </summary>
    UnityEngine.GameObject[] logic_uScriptAct_DestroyComponent_Target_11 = new UnityEngine.GameObject[] {};
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    /// <summary>
    /// Both names are removed from the owner; uScript_Global is the component whose start events
    /// this graph subscribed to.
    /// </summary>
    System.String[] logic_uScriptAct_DestroyComponent_ComponentName_11 = new System.String[] {@"jumpattack_Component", @"uScript_Global"};
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    /// <summary>
    /// Zero delay handed to the destroy node.
    /// </summary>
    float logic_uScriptAct_DestroyComponent_DelayTime_11 = (float)0;
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    bool logic_uScriptAct_DestroyComponent_Out_11 = (bool)true;
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_12 = default(UnityEngine.Object);
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_12 = new uScriptCustomEvent.SendGroup( );
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    GameObject logic_uScriptAct_SendCustomEventObject_EventSender_12 = default(GameObject);
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_12 = new uScriptAct_SendCustomEventObject( );
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    /// <summary>
    /// Raised with the owner as its value once the jump finishes and the action has been started.
    /// </summary>
    string logic_uScriptAct_SendCustomEventObject_EventName_12 = @"onStartPlayAttack";
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    bool logic_uScriptAct_SendCustomEventObject_Out_12 = (bool)true;
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_13 = default(UnityEngine.Object);
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_13 = new uScriptCustomEvent.SendGroup( );
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    GameObject logic_uScriptAct_SendCustomEventObject_EventSender_13 = default(GameObject);
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13 = new uScriptAct_SendCustomEventObject( );
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    /// <summary>
    /// Raised with the owner as its value once the action finishes, right after the jumpback
    /// Look_at call.
    /// </summary>
    string logic_uScriptAct_SendCustomEventObject_EventName_13 = @"onEndPlayAttack";
    #pragma warning restore 0219,0414
    #pragma warning disable 0219,0414
    bool logic_uScriptAct_SendCustomEventObject_Out_13 = (bool)true;
    #pragma warning restore 0219,0414

    #endregion

    public jumpattack()
    {
    }

    /// <summary>
    /// Called from Start. When no owner is cached or events are not yet registered, it copies
    /// parentGameObject into owner_Connection_1 and subscribes both start handlers on that object's
    /// uScript_Global. With a null parent nothing is subscribed, and uScriptStart then never drives
    /// this graph.
    /// </summary>
    void SyncUnityHooks()
    {
        SyncEventListeners();
            if (Defender_previous != Defender || !m_RegisteredForEvents)
            {
                Defender_previous = Defender;
            }

            if (Target_previous != Target || !m_RegisteredForEvents)
            {
                Target_previous = Target;
            }

            if (null == owner_Connection_1 || !m_RegisteredForEvents)
            {
                owner_Connection_1 = parentGameObject;
                if (null != owner_Connection_1)
                {
                    uScript_Global listener = owner_Connection_1.GetComponent<uScript_Global>();
                    // A null result means the owner has no listener yet; adding one gives the
                    // start handlers an event source.
                    if (null == listener) {
                        listener = owner_Connection_1.AddComponent<uScript_Global>();
                    }
                    if (null != listener)
                    {
                        listener.uScriptStart += Instance_uScriptStart_2;
                        listener.uScriptLateStart += Instance_uScriptLateStart_2;
                    }
                }
            }
    }

    /// <summary>
    /// Called from OnEnable. Unlike SyncUnityHooks it never reads parentGameObject, so it
    /// subscribes only when an earlier Start already cached an owner and the handlers are not
    /// registered, as after an OnDisable.
    /// </summary>
    void RegisterForUnityHooks()
    {
        SyncEventListeners();
            if (Defender_previous != Defender || !m_RegisteredForEvents)
            {
                Defender_previous = Defender;
            }

            if (Target_previous != Target || !m_RegisteredForEvents)
            {
                Target_previous = Target;
            }

            if (!m_RegisteredForEvents && null != owner_Connection_1)
            {
                uScript_Global listener = owner_Connection_1.GetComponent<uScript_Global>();
                if (null == listener) {
                    listener = owner_Connection_1.AddComponent<uScript_Global>();
                }
                if (null != listener)
                {
                    listener.uScriptStart += Instance_uScriptStart_2;
                    listener.uScriptLateStart += Instance_uScriptLateStart_2;
                }
            }
    }

    void SyncEventListeners()
    {
    }

    /// <summary>
    /// Removes both start handlers from the owner's uScript_Global; if either the owner or the
    /// listener is missing, nothing is removed.
    /// </summary>
    void UnregisterEventListeners()
    {
        if ( null != owner_Connection_1 )
        {
            uScript_Global listener = owner_Connection_1.GetComponent<uScript_Global>();
            if ( null != listener )
            {
                listener.uScriptStart -= Instance_uScriptStart_2;
                listener.uScriptLateStart -= Instance_uScriptLateStart_2;
            }
        }
    }

    /// <summary>
    /// Must run before Start so that SyncUnityHooks finds an owner; every node receives the same
    /// parent.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_playActionByName_playActionByName_0.SetParent(g);
        logic_jump_jump_4.SetParent(g);
        logic_uScriptAct_Log_uScriptAct_Log_5.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SetParent(g);
        logic_jumpback_jumpback_10.SetParent(g);
        logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_11.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_12.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SetParent(g);
    }

    /// <summary>
    /// Wires the node completion events to their relay handlers once; OnDestroy removes the same
    /// four subscriptions.
    /// </summary>
    public void Awake()
    {
    logic_playActionByName_playActionByName_0.Awake();
    logic_jump_jump_4.Awake();
    logic_jumpback_jumpback_10.Awake();
        logic_playActionByName_playActionByName_0.Out += playActionByName_Out_0;
        logic_playActionByName_playActionByName_0.Finished += playActionByName_Finished_0;
        logic_jump_jump_4.Finished += jump_Finished_4;
        logic_jumpback_jumpback_10.Finished += jumpback_Finished_10;
    }

    /// <summary>
    /// The flag is set only after SyncUnityHooks, because the hook methods read its false value to
    /// decide whether to refresh the owner and subscribe.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
        m_RegisteredForEvents = true;
        logic_playActionByName_playActionByName_0.Start();
        logic_jump_jump_4.Start();
        logic_jumpback_jumpback_10.Start();
    }

    /// <summary>
    /// The flag is set even when RegisterForUnityHooks subscribed nothing for lack of a cached
    /// owner; a later Start still subscribes in that case because SyncUnityHooks also checks for a
    /// null owner.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        logic_playActionByName_playActionByName_0.OnEnable();
        logic_jump_jump_4.OnEnable();
        logic_jumpback_jumpback_10.OnEnable();
    }

    /// <summary>
    /// The flag is cleared after unsubscribing so that the next OnEnable subscribes again.
    /// </summary>
    public void OnDisable()
    {
    logic_playActionByName_playActionByName_0.OnDisable();
    logic_jump_jump_4.OnDisable();
    logic_jumpback_jumpback_10.OnDisable();
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }

    /// <summary>
    /// Each frame it either resumes a relay parked at a breakpoint and skips all other work that
    /// frame, or publishes variable values to the editor and ticks the three nodes.
    /// </summary>
    public void Update()
    {
    // Resets the relay budget each frame, but leaves a count that has already reached the limit as
    // it is.
    if (relayCallCount < MaxRelayCallCount)
    {
        relayCallCount = 0; 
    }
        if (m_ContinueExecution != null)
        {
            // The pending relay is cleared before it runs, so a breakpoint hit inside it can park
            // a new continuation without that being erased afterwards.
            ContinueExecution temp = m_ContinueExecution;
            m_ContinueExecution = null;
            m_Breakpoint = false;
            temp();
            return;
        }
            UpdateEditorValues();
        SyncEventListeners();
    logic_playActionByName_playActionByName_0.Update();
    logic_jump_jump_4.Update();
    logic_jumpback_jumpback_10.Update();
    }

    public void OnDestroy()
    {
        logic_playActionByName_playActionByName_0.Out -= playActionByName_Out_0;
        logic_playActionByName_playActionByName_0.Finished -= playActionByName_Finished_0;
        logic_jump_jump_4.Finished -= jump_Finished_4;
        logic_jumpback_jumpback_10.Finished -= jumpback_Finished_10;
    logic_playActionByName_playActionByName_0.OnDestroy();
    logic_jump_jump_4.OnDestroy();
    logic_jumpback_jumpback_10.OnDestroy();
    }

    /// <summary>
    /// Resets the relay counter the same way Update does before relaying, since this event arrives
    /// from outside the node chain.
    /// </summary>
    void Instance_uScriptStart_2(object o, System.EventArgs e)
    {
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0; 
        }
        Relay_uScriptStart_2();
    }

    void Instance_uScriptLateStart_2(object o, System.EventArgs e)
    {
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0; 
        }
        Relay_uScriptLateStart_2();
    }

    /// <summary>
    /// The Out relay only reaches a breakpoint check; Finished is the event that moves the sequence
    /// on.
    /// </summary>
    void playActionByName_Out_0(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_0();
    }

    void playActionByName_Finished_0(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_0();
    }

    void jump_Finished_4(object o, jump.LogicEventArgs e)
    {
        Relay_Finished_4();
    }

    void jumpback_Finished_10(object o, jumpback.LogicEventArgs e)
    {
        Relay_Finished_10();
    }

    /// <summary>
    /// Shared relay guard, as an example: with relayCallCount at 999 the test passes and the count
    /// becomes 1000; the next relay fails the test, counts to 1001 and only logs the warning.
    /// </summary>
    void Relay_Out_0()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_Out_0) ) )
        {
            return;
        }
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// After the action finishes, it calls the jumpback node's Look_at first and then raises
    /// onEndPlayAttack.
    /// </summary>
    void Relay_Finished_0()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_Finished_0) ) )
        {
            return;
        }
        Relay_Look_at_10();
        Relay_SendCustomEvent_13();
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Reloads the node inputs from the current public variables on each call, so edits to
    /// actionName or factor apply to the next play.
    /// </summary>
    void Relay_In_0()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_In_0) ) )
        {
            return;
        }
        logic_playActionByName_Animation_0 = actionName;
        logic_playActionByName_Target_0 = owner_Connection_1;
        logic_playActionByName_factor_0 = factor;
        logic_playActionByName_playActionByName_0.In(logic_playActionByName_Animation_0, logic_playActionByName_Name_0, logic_playActionByName_Target_0, logic_playActionByName_factor_0);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Starts the sequence within one call: it logs, starts the jump node, then starts the jumpback
    /// node. This relay does not touch relayCallCount.
    /// </summary>
    void Relay_uScriptStart_2()
    {
    if ( CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", new ContinueExecution(this.Relay_uScriptStart_2) ) )
    {
        return;
    }
    Relay_In_5();
    Relay_In_4();
    Relay_In_10();
    }

    /// <summary>
    /// Only offers a breakpoint stop; no node follows late start.
    /// </summary>
    void Relay_uScriptLateStart_2()
    {
    if ( CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", new ContinueExecution(this.Relay_uScriptLateStart_2) ) )
    {
        return;
    }
    }

    /// <summary>
    /// After the jump ends, it starts the action first and then raises onStartPlayAttack.
    /// </summary>
    void Relay_Finished_4()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("abf74159-7068-4408-83cb-426bc9173579", "jump", new ContinueExecution(this.Relay_Finished_4) ) )
        {
            return;
        }
        Relay_In_0();
        Relay_SendCustomEvent_12();
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at jump.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Target feeds the jump node's Defender input, Defender feeds its Focus input, and the owner
    /// is passed as the attacker.
    /// </summary>
    void Relay_In_4()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("abf74159-7068-4408-83cb-426bc9173579", "jump", new ContinueExecution(this.Relay_In_4) ) )
        {
            return;
        }
        logic_jump_offset_4 = offset;
        logic_jump_factor_4 = factor;
        // The previous-value fields are brought up to date before the current value is read.
        if (Target_previous != Target || !m_RegisteredForEvents)
        {
            Target_previous = Target;
        }
        logic_jump_Defender_4 = Target;
        logic_jump_Attacker_4 = owner_Connection_1;
        if (Defender_previous != Defender || !m_RegisteredForEvents)
        {
            Defender_previous = Defender;
        }
        logic_jump_Focus_4 = Defender;
        logic_jump_jump_4.In(logic_jump_offset_4, logic_jump_factor_4, logic_jump_Defender_4, logic_jump_Attacker_4, logic_jump_Focus_4);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at jump.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_In_5()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("07d0243d-663c-475c-a047-87a8c305c5ae", "Log", new ContinueExecution(this.Relay_In_5) ) )
        {
            return;
        }
        logic_uScriptAct_Log_uScriptAct_Log_5.In(logic_uScriptAct_Log_Prefix_5, logic_uScriptAct_Log_Target_5, logic_uScriptAct_Log_Postfix_5);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Log.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_SendCustomEvent_9()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("caaa297f-badd-49e2-b0dd-3e2050e92396", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_9) ) )
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_9 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_9, logic_uScriptAct_SendCustomEventObject_EventValue_9, logic_uScriptAct_SendCustomEventObject_sendGroup_9, logic_uScriptAct_SendCustomEventObject_EventSender_9);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Ends the sequence: it removes the two components from the owner, then raises OnAttackOver
    /// with the owner, in that order within the same relay.
    /// </summary>
    void Relay_Finished_10()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("29bad8f3-896e-49a2-b26c-192d545b0f72", "jump Back", new ContinueExecution(this.Relay_Finished_10) ) )
        {
            return;
        }
        Relay_In_11();
        Relay_SendCustomEvent_9();
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at jump Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Uses the same breakpoint id as the other jumpback relays, so one breakpoint on that node
    /// stops In, Look_at and Finished alike.
    /// </summary>
    void Relay_Look_at_10()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("29bad8f3-896e-49a2-b26c-192d545b0f72", "jump Back", new ContinueExecution(this.Relay_Look_at_10) ) )
        {
            return;
        }
        logic_jumpback_factor_10 = factor;
        logic_jumpback_Attacker_10 = owner_Connection_1;
        logic_jumpback_jumpback_10.Look_at(logic_jumpback_factor_10, logic_jumpback_Attacker_10);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at jump Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_In_10()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("29bad8f3-896e-49a2-b26c-192d545b0f72", "jump Back", new ContinueExecution(this.Relay_In_10) ) )
        {
            return;
        }
        logic_jumpback_factor_10 = factor;
        logic_jumpback_Attacker_10 = owner_Connection_1;
        logic_jumpback_jumpback_10.In(logic_jumpback_factor_10, logic_jumpback_Attacker_10);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at jump Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_In_11()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("c05df59e-aed8-4c54-ba71-87aab8a2341b", "Destroy Component", new ContinueExecution(this.Relay_In_11) ) )
        {
            return;
        }
            // Rebuilt on every call so the destroy node targets the current owner as a
            // single-element array.
            var vtemp0 = new List<GameObject>();
            vtemp0.Add(owner_Connection_1);
            logic_uScriptAct_DestroyComponent_Target_11 = vtemp0.ToArray();
        logic_uScriptAct_DestroyComponent_uScriptAct_DestroyComponent_11.In(logic_uScriptAct_DestroyComponent_Target_11, logic_uScriptAct_DestroyComponent_ComponentName_11, logic_uScriptAct_DestroyComponent_DelayTime_11);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Destroy Component.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_SendCustomEvent_12()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("c2b5ecd2-6530-4549-a424-499d8d03d0ab", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_12) ) )
        {
            return;
        }
        // The owner is read at send time, so listeners receive whatever owner_Connection_1 holds
        // at that moment.
        logic_uScriptAct_SendCustomEventObject_EventValue_12 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_12.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_12, logic_uScriptAct_SendCustomEventObject_EventValue_12, logic_uScriptAct_SendCustomEventObject_sendGroup_12, logic_uScriptAct_SendCustomEventObject_EventSender_12);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    void Relay_SendCustomEvent_13()
    {
    if (relayCallCount++ < MaxRelayCallCount)
    {
        if ( CheckDebugBreak("52a22fce-81a1-4587-9dcd-78d0c5965c85", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_13) ) )
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_13 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_13, logic_uScriptAct_SendCustomEventObject_EventValue_13, logic_uScriptAct_SendCustomEventObject_sendGroup_13, logic_uScriptAct_SendCustomEventObject_EventSender_13);
    }
    else
    {
        uScriptDebug.Log("Possible infinite loop detected in uScript jumpattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
    }
    }

    /// <summary>
    /// Pushes each public variable to the latest master component twice, under a script-scoped name
    /// and under a node id, so the editor can show live values; runs on each normal Update and at
    /// each breakpoint.
    /// </summary>
    void UpdateEditorValues()
    {
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpattack.uscript:Defender", Defender);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ab963f99-45d7-42b1-a431-ce59988bdef1", Defender);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpattack.uscript:actionName", actionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("6cdde466-cc84-4248-8d02-30098fc31fd9", actionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpattack.uscript:offset", offset);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("757c6b1f-4b08-4ed6-9b45-2337364f7213", offset);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpattack.uscript:Target", Target);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("50432a50-4e2e-4e98-aa1e-982b71f09c3d", Target);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpattack.uscript:factor", factor);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("0e094a54-344d-4318-8495-8a7d5f4ac993", factor);
    }

    /// <summary>
    /// Returns true when the calling relay must stop. For a node that has a breakpoint, the first
    /// call finds that id is not current, makes it current, pauses the editor with Debug.Break,
    /// parks the relay and returns true. The next Update runs the parked relay, and its second call
    /// finds the id current, clears it and returns false, so the node proceeds.
    /// </summary>
    private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        // While a break is pending, every relay stops here, including relays on nodes without a
        // breakpoint.
        if (m_Breakpoint)
        {
            return true;
        }
        
        if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
        {
            if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
            }
            else
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                UpdateEditorValues();
                Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "))");
                Debug.Break();
                m_ContinueExecution = new ContinueExecution(method);
                m_Breakpoint = true;
                return true;
            }
        }
        return false;
    }
}
