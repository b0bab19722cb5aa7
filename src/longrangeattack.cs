/*
 * Plays a named action on a parent GameObject and announces it through custom events. When the
 * parent's start event fires, it runs the action from actionName with the fixed name "Appearance"
 * and factor, then sends "onStartPlayAttack" and "onEndAngry". When the action reports Finished,
 * it sends "OnAttackOver" and "onEndPlayAttack", each event carrying the parent. Names of custom
 * events received on the parent are stored and compared with "onHitOver". SetParent must come
 * before Start, which copies the parent into owner_Connection_1 and hooks its event components.
 * Each Relay_ step counts against a per-pass cap and can pause at an editor breakpoint that Update
 * later resumes.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

// Don't directly modify this file as it was generated

[FriendlyName("","")]
[Serializable]
[NodePath("Graphs")]
public class longrangeattack : uScriptLogic
{

    // Private Declarations

    private System.String local_4_System_String = ""; // string
    /// <summary>
    /// Fixed right-hand operand of the string comparison in Relay_In_5; incoming custom event names
    /// are tested against it.
    /// </summary>
    private System.String local_onHitOver_System_String = "onHitOver"; // string
    /// <summary>
    /// Action node started by Relay_In_0 with four inputs: the animation name from actionName, the
    /// fixed name below, the owner as target, and factor.
    /// </summary>
    playActionByName logic_playActionByName_playActionByName_0 = new playActionByName( );
    private System.String logic_playActionByName_Animation_0 = String.Empty; // string
    /// <summary>
    /// Passed as the second argument of every In call on the action node, next to the configurable
    /// animation name; unlike actionName, it is not exposed for editing.
    /// </summary>
    private System.String logic_playActionByName_Name_0 = "Appearance"; // string
    /// <summary>
    /// Comparison node fed by Relay_In_5, with the last received event name as A and the onHitOver
    /// string as B.
    /// </summary>
    uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_5 = new uScriptCon_CompareString( );
    private System.String logic_uScriptCon_CompareString_A_5 = ""; // string
    private System.String logic_uScriptCon_CompareString_B_5 = ""; // string
    private System.Boolean logic_uScriptCon_CompareString_Same_5 = (bool)true;
    private System.Boolean logic_uScriptCon_CompareString_Different_5 = (bool)true;
    /// <summary>
    /// Four sender nodes follow, each with its own name, value, group and sender fields. The value
    /// field is overwritten with owner_Connection_1 just before each send, so the null initializers
    /// are not what goes out.
    /// </summary>
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8 = new uScriptAct_SendCustomEventObject( );
    /// <summary>
    /// Sent after the action finishes, before onEndPlayAttack.
    /// </summary>
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_8 = "OnAttackOver"; // string
    private Object logic_uScriptAct_SendCustomEventObject_EventValue_8 = (Object)null;
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_8 = uScriptCustomEvent.SendGroup.All;
    private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_8 = (GameObject)null;
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_8 = (bool)true;
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9 = new uScriptAct_SendCustomEventObject( );
    /// <summary>
    /// Sent in the start pass right after the action is started, before onEndAngry.
    /// </summary>
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_9 = "onStartPlayAttack"; // string
    private Object logic_uScriptAct_SendCustomEventObject_EventValue_9 = (Object)null;
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_9 = uScriptCustomEvent.SendGroup.All;
    private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_9 = (GameObject)null;
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_9 = (bool)true;
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_10 = "onEndPlayAttack"; // string
    private Object logic_uScriptAct_SendCustomEventObject_EventValue_10 = (Object)null;
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_10 = uScriptCustomEvent.SendGroup.All;
    private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_10 = (GameObject)null;
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_10 = (bool)true;
    uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_28 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_28 = "onEndAngry"; // string
    private Object logic_uScriptAct_SendCustomEventObject_EventValue_28 = (Object)null;
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_28 = uScriptCustomEvent.SendGroup.All;
    private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_28 = (GameObject)null;
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_28 = (bool)true;
    /// <summary>
    /// Filled from the event arguments by Instance_OnCustomEvent_3, so a relay resumed after a
    /// breakpoint still reads the values of the event that triggered it.
    /// </summary>
    private GameObject event_UnityEngine_GameObject_Sender_3 = null;
    private System.String event_UnityEngine_GameObject_EventName_3 = String.Empty;

    // Public variables for editor processing
    public System.String actionName = String.Empty; // string
    /// <summary>
    /// Exposed to the editor and forwarded as the action's factor on each start; with the default
    /// value, Relay_In_0 passes 3.
    /// </summary>
    public System.Single factor = 3f; // float

    /// <summary>
    /// The GameObject whose events are hooked and which is passed as the action target and as each
    /// event value. It stays null until SyncUnityHooks copies parentGameObject into it.
    /// </summary>
    GameObject owner_Connection_1 = null;
    GameObject logic_playActionByName_Target_0 = (GameObject)null;
    private System.Single logic_playActionByName_factor_0 = (float)0;

    //Relay Counter
    const int MaxRelayCallCount = 1000;
    /// <summary>
    /// Set by SetParent and read only when Start calls SyncUnityHooks, so the parent must be set
    /// before Start for any hooks to be attached.
    /// </summary>
    private GameObject parentGameObject = null;
    private uScript_GUI thisScriptsOnGuiListener = null;
    /// <summary>
    /// Tells the hook methods whether listeners are attached: OnEnable and Start set it, and
    /// OnDisable clears it. RegisterForUnityHooks only attaches while it is false, so enabling
    /// again after a disable attaches the handlers anew.
    /// </summary>
    private Boolean m_RegisteredForEvents = false;

    //Declare the pincushion props as privates:
    private int relayCallCount = 0;
    /// <summary>
    /// Continuation saved when a breakpoint stops a relay. Update runs it on a later call and
    /// clears the field first, so a new break inside the resumed relay can store its own.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    /// <summary>
    /// While this is true, CheckDebugBreak returns true at once, so every other relay also stops
    /// until Update clears the flag and resumes.
    /// </summary>
    private bool m_Breakpoint = false;

    //Declare a delegate to match the "public void ContinueExecution()" signature
    private delegate void ContinueExecution();

    // Use this for initialization
    public void Awake()
    {
        //run the Awake in the Active Node Set.
        logic_playActionByName_playActionByName_0.Awake();

        //initialize Action with an event handler (even if there are no connections on the Event Out).
        logic_playActionByName_playActionByName_0.Out += playActionByName_Out_0;
        // These subscriptions route the node's Out and Finished events into Relay_Out_0 and
        // Relay_Finished_0; OnDestroy removes the same two handlers.
        logic_playActionByName_playActionByName_0.Finished += playActionByName_Finished_0;
    }


    // Use this for initialization
    public void Start()
    {
        // Hooks the parent's start and custom events. The flag is set afterwards, so the check
        // inside SyncUnityHooks still sees the state from before Start.
        SyncUnityHooks();
        m_RegisteredForEvents = true;

        //First: run the Start for the Active Node Set.
        logic_playActionByName_playActionByName_0.Start();

    }//uScript_Master.Start

    // OnEnable is called just after the object is enabled
    public void OnEnable()
    {
        // Attaches handlers only when they are detached and owner_Connection_1 is already known,
        // which is the case when re-enabled after Start. Before Start the owner is null, so
        // nothing is attached here.
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        logic_playActionByName_playActionByName_0.OnEnable();
    }


    // OnDisable is called just after the object is disabled
    public void OnDisable()
    {
        // The node is told first; then the parent's handlers are removed and the flag is cleared,
        // so the next OnEnable attaches them again.
        logic_playActionByName_playActionByName_0.OnDisable();
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }


    // This is "near" the end of the update cycle.
    public void Update()
    {

        //Set the Relay Counter
        if (relayCallCount < MaxRelayCallCount)
        {
            // The budget is reset only while the count is under the cap.
            relayCallCount = 0;
        }

        // A pending breakpoint continuation replaces the normal update for this call. The saved
        // relay is re-run, and because CheckDebugBreak now finds its id as the current breakpoint,
        // it clears that id and lets the relay proceed.
        if (null != m_ContinueExecution)
        {
            ContinueExecution temp = m_ContinueExecution;
            m_ContinueExecution = null;
            m_Breakpoint = false;
            temp();
        }
        else
        {

            // Watched values are pushed to the editor and the action node is ticked only when no
            // continuation is pending.
            UpdateEditorValues();
            //Sync Unity listeners
            SyncEventListeners();

            logic_playActionByName_playActionByName_0.Update();
        }

    }//uScript_Master.Update


    // OnDestroy is called just before the destruction of the container object
    public void OnDestroy()
    {
        // Removes the handlers added in Awake before the node is torn down.
        logic_playActionByName_playActionByName_0.Out -= playActionByName_Out_0;
        logic_playActionByName_playActionByName_0.Finished -= playActionByName_Finished_0;
        //run the OnDestroy in the Active Node Set.
        logic_playActionByName_playActionByName_0.OnDestroy();

    }//uScript_Master.OnDestroy


    /// <summary>
    /// Entry point for the parent's start event. Like the other entry handlers, it resets the relay
    /// budget before walking the graph, so each incoming event starts its pass from zero.
    /// </summary>
    void Instance_uScriptStart_2(System.Object o, System.EventArgs e)
    {
        // Set the Relay Counter
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }

        Relay_uScriptStart_2();

    }


    /// <summary>
    /// Applies the same budget reset as the start handler before relaying the late-start event.
    /// </summary>
    void Instance_uScriptLateStart_2(System.Object o, System.EventArgs e)
    {
        // Set the Relay Counter
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }

        Relay_uScriptLateStart_2();

    }



    // Triggers on the receipt of a signal on the specified GameObject from a uScriptAct_SendCustomEventTarget
    void Instance_OnCustomEvent_3(object o, uScript_CustomEvent.CustomEventBoolArgs e)
    {
        // Set the Relay Counter
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }

        // Both values are stored in fields rather than passed along, because the relay may be
        // deferred by a breakpoint and read them later.
        this.event_UnityEngine_GameObject_Sender_3 = e.Sender;
        this.event_UnityEngine_GameObject_EventName_3 = e.EventName;

        Relay_OnCustomEvent_3();

    }//End OnCustomEvent_3

    /// <summary>
    /// The action's events are forwarded without resetting the relay budget, so these steps add to
    /// the count of the pass already under way.
    /// </summary>
    void playActionByName_Out_0(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_0();
    }

    // Raised when Action has been successfully completed.  This will always be called if the Graph that Action is contained in Starts successfully. (target)
    void playActionByName_Finished_0(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_0();
    }


    void Relay_Out_0()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_Out_0))) { return; }


    }

    void Relay_Finished_0()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        // In, Out and Finished share one breakpoint id for this node, so a breakpoint there stops
        // whichever of them arrives first.
        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_Finished_0))) { return; }

        // OnAttackOver goes out before onEndPlayAttack. Together with this relay's own step, a
        // Finished pass adds three to the count.
        Relay_SendCustomEvent_8();
        Relay_SendCustomEvent_10();
    }

    void Relay_In_0()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", new ContinueExecution(this.Relay_In_0))) { return; }

        // Inputs are re-read from the public fields and the owner on each call, so edits to
        // actionName or factor take effect on the next start. The target is null if SetParent was
        // not called before Start.
        logic_playActionByName_Animation_0 = actionName;
        logic_playActionByName_Target_0 = owner_Connection_1;
        logic_playActionByName_factor_0 = factor;
        logic_playActionByName_playActionByName_0.In(logic_playActionByName_Animation_0, logic_playActionByName_Name_0, logic_playActionByName_Target_0, logic_playActionByName_factor_0);
    }

    void Relay_uScriptStart_2()
    {

        // A breakpoint here stores this method itself as the continuation, so on resume all three
        // following steps still run.
        if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", new ContinueExecution(this.Relay_uScriptStart_2))) { return; }

        // This relay is not counted against the cap; its steps run in order: the action start,
        // then onStartPlayAttack, then onEndAngry, adding three to the count.
        Relay_In_0();
        Relay_SendCustomEvent_9();
        Relay_SendCustomEvent_28();
    }

    void Relay_uScriptLateStart_2()
    {

        if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", new ContinueExecution(this.Relay_uScriptLateStart_2))) { return; }
    }

    void Relay_OnCustomEvent_3()
    {

        if (CheckDebugBreak("01d989f6-cf6a-422b-a9b3-ca5ac492eb0a", "Custom Event", new ContinueExecution(this.Relay_OnCustomEvent_3))) { return; }

        // Copies the stored event name into the graph variable that Relay_In_5 and
        // UpdateEditorValues read.
        local_4_System_String = event_UnityEngine_GameObject_EventName_3;
        Relay_In_5();
    }

    void Relay_In_5()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("0a650800-e4eb-4eb6-986e-f6aec7089019", "Compare String", new ContinueExecution(this.Relay_In_5))) { return; }

        // Both operands are reloaded from the graph variables on each call, with A being the most
        // recently received event name.
        logic_uScriptCon_CompareString_A_5 = local_4_System_String;
        logic_uScriptCon_CompareString_B_5 = local_onHitOver_System_String;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_5.In(logic_uScriptCon_CompareString_A_5, logic_uScriptCon_CompareString_B_5);
    }

    void Relay_SendCustomEvent_8()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("e6f81c67-e54d-4398-9aa0-ee408ad8ee50", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_8))) { return; }

        // The value is refreshed from owner_Connection_1 at send time, so it is the owner hooked
        // in Start; the sender field stays null and the group stays All.
        logic_uScriptAct_SendCustomEventObject_EventValue_8 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_8, logic_uScriptAct_SendCustomEventObject_EventValue_8, logic_uScriptAct_SendCustomEventObject_sendGroup_8, logic_uScriptAct_SendCustomEventObject_EventSender_8);
    }

    void Relay_SendCustomEvent_9()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("3fbcda8c-c98f-4533-9b2d-a78800518fbc", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_9))) { return; }

        // Sent during the start pass right after the action is started, following the same pattern
        // as the other senders.
        logic_uScriptAct_SendCustomEventObject_EventValue_9 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_9, logic_uScriptAct_SendCustomEventObject_EventValue_9, logic_uScriptAct_SendCustomEventObject_sendGroup_9, logic_uScriptAct_SendCustomEventObject_EventSender_9);
    }

    void Relay_SendCustomEvent_10()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("fe33d3b7-0fa4-4645-8046-e1913535672e", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_10))) { return; }

        logic_uScriptAct_SendCustomEventObject_EventValue_10 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_10, logic_uScriptAct_SendCustomEventObject_EventValue_10, logic_uScriptAct_SendCustomEventObject_sendGroup_10, logic_uScriptAct_SendCustomEventObject_EventSender_10);
    }

    void Relay_SendCustomEvent_28()
    {
        if (relayCallCount++ >= MaxRelayCallCount) { uScriptDebug.Log("Possible infinite loop detected in uScript longrangeattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning); return; }

        if (CheckDebugBreak("f83bc981-d38b-43f1-8646-3a5b01fa0dd4", "Send Custom Event (Object)", new ContinueExecution(this.Relay_SendCustomEvent_28))) { return; }

        logic_uScriptAct_SendCustomEventObject_EventValue_28 = owner_Connection_1;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_28.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_28, logic_uScriptAct_SendCustomEventObject_EventValue_28, logic_uScriptAct_SendCustomEventObject_sendGroup_28, logic_uScriptAct_SendCustomEventObject_EventSender_28);
    }

    /// <summary>
    /// Each value is published under two keys, a path-style key and an id, so a lookup by either
    /// key sees it. This runs on every normal Update and just before a breakpoint pause.
    /// </summary>
    private void UpdateEditorValues()
    {
        // Push the input local back in to the editor's memory
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("longrangeattack.uscript:4", local_4_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("e9eecd82-b34f-4a0e-ba8b-da61f2745f8f", local_4_System_String);

        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("longrangeattack.uscript:onHitOver", this.local_onHitOver_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f98a5b56-e5f5-4017-9ff3-c1bfa4c04ad4", this.local_onHitOver_System_String);

        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("longrangeattack.uscript:actionName", this.actionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8101aaf2-35e3-4c1e-a006-cf437ef03ab3", this.actionName);

        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("longrangeattack.uscript:factor", this.factor);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("df4fc99f-4525-4799-8144-4cab59ec0d50", this.factor);

    }

    /// <summary>
    /// Decides whether a relay must stop: it returns true while a pause is active, or when this
    /// node has a breakpoint that is not yet current. It returns false otherwise, including when
    /// the call is the resumption of this same breakpoint.
    /// </summary>
    private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        // An active pause blocks every relay, not only the one that set it.
        if (m_Breakpoint == true) { return true; }
        if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid) == true)
        {
            // A matching id means this call is the resumed relay, so the id is cleared and false
            // lets the relay run to its end.
            if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = String.Empty;
            }
            else
            {
                // On first arrival it records the id, publishes the values, logs the node name
                // with the time, pauses the editor and saves the continuation, then returns true
                // so the relay stops here.
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                //this is the debug breakpoint call
                UpdateEditorValues();
                UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time);
                UnityEngine.Debug.Break();
                m_ContinueExecution = new ContinueExecution(method);
                m_Breakpoint = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs from Start. It takes the parent as owner when no owner is set or the handlers are
    /// detached, then finds or adds uScript_Global and uScript_CustomEvent on it and subscribes.
    /// With a null parent nothing is hooked and owner_Connection_1 stays null.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        if ((null == owner_Connection_1) || (false == m_RegisteredForEvents))
        {
            owner_Connection_1 = parentGameObject;
            if(null != owner_Connection_1)
            {
                //hook global event sender Start Event
                uScript_Global gS00 = owner_Connection_1.GetComponent<uScript_Global>();
                if (null == gS00)
                {
                    // Adding a missing component gives the start hooks a source on any non-null
                    // parent.
                    gS00 = owner_Connection_1.AddComponent<uScript_Global>();
                }
                if (null != gS00)
                {
                    gS00.uScriptStart += Instance_uScriptStart_2;
                    gS00.uScriptLateStart += Instance_uScriptLateStart_2;
                }
                //this is global instance listenering for the global event sender 
                uScript_CustomEvent gER_010 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
                if (null == gER_010)
                {
                    gER_010 = owner_Connection_1.AddComponent<uScript_CustomEvent>();
                }
                if (null != gER_010)
                {
                    gER_010.OnCustomEvent += Instance_OnCustomEvent_3;
                }
            }

        }

    }

    /// <summary>
    /// Makes the same subscriptions as SyncUnityHooks, but only on an owner that is already known
    /// and only while the flag shows the handlers detached.
    /// </summary>
    private void RegisterForUnityHooks()
    {

        SyncEventListeners();
        if ((false == m_RegisteredForEvents) && (null != owner_Connection_1))
        {
            //hook global event sender Start Event
            uScript_Global gS00 = owner_Connection_1.GetComponent<uScript_Global>();
            if (null == gS00)
            {
                gS00 = owner_Connection_1.AddComponent<uScript_Global>();
            }
            if (null != gS00)
            {
                gS00.uScriptStart += Instance_uScriptStart_2;
                gS00.uScriptLateStart += Instance_uScriptLateStart_2;
            }
            //this is global instance listenering for the global event sender 
            uScript_CustomEvent gER_010 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
            if (null == gER_010)
            {
                gER_010 = owner_Connection_1.AddComponent<uScript_CustomEvent>();
            }
            if (null != gER_010)
            {
                gER_010.OnCustomEvent += Instance_OnCustomEvent_3;
            }

        }

    }

    private void SyncEventListeners()
    {
    }

    /// <summary>
    /// Removes the three handlers from whichever of the two components are still present; with no
    /// owner, nothing happens.
    /// </summary>
    private void UnregisterEventListeners()
    {

        if (null != owner_Connection_1)
        {
            //unhook global event sender Start Event
            uScript_Global gS00 = owner_Connection_1.GetComponent<uScript_Global>();
            if (null != gS00)
            {
                gS00.uScriptStart -= Instance_uScriptStart_2;
                gS00.uScriptLateStart -= Instance_uScriptLateStart_2;
            }
            //this is global instance unlistenering for the global event sender 
            uScript_CustomEvent gER_010 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
            if (null != gER_010)
            {
                gER_010.OnCustomEvent -= Instance_OnCustomEvent_3;
            }
        }


    }

    /// <summary>
    /// Stores the parent for use in Start and hands it to each of the six nodes.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_playActionByName_playActionByName_0.SetParent(g);
        logic_uScriptCon_CompareString_uScriptCon_CompareString_5.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_28.SetParent(g);
    }


}
