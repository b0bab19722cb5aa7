/*
 * Runs a two-stage action sequence on the GameObject given to SetParent and reports its progress
 * as custom events. When the owner's uScript_Global raises its start event, the owner plays
 * AngryAction. In the same call chain, an AngryEffect prefab is spawned at the position of the
 * child named AngryBindPoint, moved to a fixed layer and queried for its animation names. When
 * AngryAction finishes, onStartPlayAttack is sent, actionName is started and onEndAngry is sent;
 * when actionName finishes, OnAttackOver and onEndPlayAttack are sent. Each step goes through a
 * Relay_ method that counts calls against MaxRelayCallCount and asks CheckDebugBreak whether an
 * editor breakpoint should pause it; Update re-runs a paused step on a later frame.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Graph logic hosted on a uScriptLogic base. The public string and float fields are the graph's
/// inputs. Every other field holds a node instance or that node's arguments and outputs, which the
/// Relay_ methods write just before each node call and read just after it. These values live in
/// fields rather than locals, so the spawned object, the bind-point position and the animation list
/// persist between frames and between the callbacks that complete a step.
/// </summary>
[System.Serializable]
[FriendlyName("", "")]
[NodePath("Graphs")]
public class stuntlongrangeattack 
    : uScriptLogic
{
    /// <summary>
    /// Limit for relayCallCount. Most Relay_ methods post-increment the counter; once it has
    /// reached this value, they log a possible infinite loop warning instead of running their node.
    /// For example, at a count of 999 the next relay still runs and leaves 1000, and the relay
    /// after that only logs.
    /// </summary>
    private const int MaxRelayCallCount = 1000;

    /// <summary>
    /// Owner supplied by SetParent. SyncUnityHooks copies it into owner_Connection_1, which then
    /// serves as the target of both actions, the root of the bind-point search and the value
    /// carried by every sent custom event.
    /// </summary>
    UnityEngine.GameObject parentGameObject;
    /// <summary>
    /// Signature of a relay method. CheckDebugBreak stores one of these so that Update can re-run
    /// the step it paused.
    /// </summary>
    delegate void ContinueExecution();
    uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// True from Start or OnEnable until the next OnDisable. While it is false, SyncUnityHooks
    /// rebinds the owner, RegisterForUnityHooks resubscribes, and the previous-object copy of
    /// local_12 is refreshed unconditionally.
    /// </summary>
    bool m_RegisteredForEvents = false;

    //externals

    public string actionName = string.Empty;
    /// <summary>
    /// Action played first on the owner, by node 22, as soon as the start event arrives.
    /// </summary>
    public string AngryAction = string.Empty;
    /// <summary>
    /// Name of the child searched for recursively under the owner. Its position becomes the spawn
    /// point for AngryEffect; when the search does not report success, nothing is spawned.
    /// </summary>
    public string AngryBindPoint = string.Empty;
    /// <summary>
    /// Prefab name given to the spawn node on each call, alongside the resource path held in its
    /// own field.
    /// </summary>
    public string AngryEffect = string.Empty;
    /// <summary>
    /// Factor passed unchanged to both playActionByName nodes together with their action names and
    /// the owner.
    /// </summary>
    public float factor = (float)3;

    /// <summary>
    /// Relay saved when a breakpoint paused execution. Update clears this field before invoking the
    /// relay, so a resumed call that pauses again can store itself without being overwritten.
    /// </summary>
    ContinueExecution m_ContinueExecution;
    /// <summary>
    /// Set while paused at a breakpoint, so every CheckDebugBreak call returns true and the rest of
    /// the current chain stops. Update clears it immediately before resuming.
    /// </summary>
    bool m_Breakpoint = false;
    /// <summary>
    /// Relay calls counted since the last reset. Update and the three owner-event handlers reset it
    /// to zero only while it is below MaxRelayCallCount.
    /// </summary>
    private int relayCallCount;

    //locals

    private UnityEngine.GameObject local_12_UnityEngine_GameObject = default(UnityEngine.GameObject);
    /// <summary>
    /// Spawn position. Relay_In_19 writes it from the bind-point lookup and Relay_In_11 reads it.
    /// </summary>
    private UnityEngine.Vector3 local_14_UnityEngine_Vector3 = new Vector3( (float)0, (float)0, (float)0);
    /// <summary>
    /// Animation names that Relay_In_17 found on the spawned effect. The Access List relays copy
    /// this array into a fresh one before picking an entry.
    /// </summary>
    private System.String[] local_18_System_StringArray = new string[]{};
    /// <summary>
    /// String picked by the Access List relays. Relay_In_25 compares it to choose between starting
    /// particles and playing an animation.
    /// </summary>
    private System.String local_24_System_String = string.Empty;
    /// <summary>
    /// Name of the most recent custom event received on the owner. Relay_In_5 compares it with
    /// onHitOver.
    /// </summary>
    private System.String local_4_System_String = string.Empty;
    private System.String local_onHitOver_System_String = "onHitOver";
    /// <summary>
    /// Mirror of local_12 by reference. Each place that reads or writes local_12 first copies it
    /// here when the two differ or when not registered, so after such a step the two always hold
    /// the same object.
    /// </summary>
    private UnityEngine.GameObject local_12_UnityEngine_GameObject_previous = null;

    //events
    private UnityEngine.GameObject owner_Connection_1 = null;
    /// <summary>
    /// Arguments for senders 8, 9 and 10. EventValue is overwritten with the owner just before each
    /// send, and the sender object is passed as it stands in its field.
    /// </summary>
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_8 = default(UnityEngine.Object);
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_8 = uScriptCustomEvent.SendGroup.All;
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_8 = default(UnityEngine.GameObject);
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_9 = default(UnityEngine.Object);
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_9 = uScriptCustomEvent.SendGroup.All;
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_9 = default(UnityEngine.GameObject);
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_10 = default(UnityEngine.Object);
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_10 = uScriptCustomEvent.SendGroup.All;
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_10 = default(UnityEngine.GameObject);
    /// <summary>
    /// Inputs to the second action node, which Relay_In_0 fills from the owner and factor.
    /// </summary>
    private UnityEngine.GameObject logic_playActionByName_Target_0 = default(UnityEngine.GameObject);
    private float logic_playActionByName_factor_0 = (float)0;
    /// <summary>
    /// Outputs of the spawn node. The spawned GameObject is copied into local_12 after In returns
    /// and again in the FinishedSpawning handler.
    /// </summary>
    private UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11 = default(UnityEngine.GameObject);
    private int logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_11 = (int)0;
    private bool logic_uScriptAct_Particles_ClearParticles_13 = (bool)false;
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_15  = default(UnityEngine.WrapMode);
    /// <summary>
    /// Input and output of the Get Animations node: the spawned object goes in, and the returned
    /// names are copied into local_18 by Relay_In_17.
    /// </summary>
    private UnityEngine.GameObject logic_uScriptAct_GetAnimations_Target_17 = default(UnityEngine.GameObject);
    private System.String[] logic_uScriptAct_GetAnimations_Animations_17 = new string[]{};
    /// <summary>
    /// Input and result of the bind-point lookup: the owner is the search root, and the returned
    /// position is later copied into local_14.
    /// </summary>
    private UnityEngine.GameObject logic_uScriptAct_GetChildRecursively_root_19 = default(UnityEngine.GameObject);
    private UnityEngine.Vector3 logic_uScriptAct_GetChildRecursively_Return_19 = new Vector3( (float)0, (float)0, (float)0);
    /// <summary>
    /// Inputs to the first action node, which Relay_In_22 fills from the owner and factor.
    /// </summary>
    private UnityEngine.GameObject logic_playActionByName_Target_22 = default(UnityEngine.GameObject);
    private float logic_playActionByName_factor_22 = (float)0;
    /// <summary>
    /// List index passed to every Access List call, starting at zero. Next to it is the value that
    /// call returns through its out parameter.
    /// </summary>
    private System.Int32 logic_uScriptAct_AccessListString_Index_23 = (int)0;
    private System.String logic_uScriptAct_AccessListString_Value_23 = default(System.String);
    /// <summary>
    /// Arguments for the onEndAngry sender. They are handled exactly like those of senders 8 to 10.
    /// </summary>
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_69 = default(UnityEngine.Object);
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_69 = uScriptCustomEvent.SendGroup.All;
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_69 = default(UnityEngine.GameObject);

    /// <summary>
    /// Node 0 plays actionName. Its Out and Finished callbacks are wired in Awake, and Finished
    /// leads to the closing events.
    /// </summary>
    private playActionByName logic_playActionByName_playActionByName_0 = new playActionByName();
    private System.String logic_playActionByName_Animation_0 = string.Empty;
    /// <summary>
    /// Constant second argument passed to node 0's In call, alongside the action name, target and
    /// factor; node 22 uses the same constant.
    /// </summary>
    private System.String logic_playActionByName_Name_0 = "Appearance";
    /// <summary>
    /// Node 5 compares the last custom event name with local_onHitOver.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_5 = new uScriptCon_CompareString();
    private System.String logic_uScriptCon_CompareString_A_5 = string.Empty;
    private System.String logic_uScriptCon_CompareString_B_5 = string.Empty;
    private System.Boolean logic_uScriptCon_CompareString_Same_5 = true;
    private System.Boolean logic_uScriptCon_CompareString_Different_5 = true;
    /// <summary>
    /// Senders 8, 9 and 10 emit OnAttackOver, onStartPlayAttack and onEndPlayAttack respectively,
    /// each carrying the owner as its value.
    /// </summary>
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_8 = "OnAttackOver";
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_8 = true;
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_9 = "onStartPlayAttack";
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_9 = true;
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_10 = "onEndPlayAttack";
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_10 = true;
    /// <summary>
    /// Spawn node. Only the prefab name and position are assigned before each call; the resource
    /// path, rotation and spawned name keep their initial values.
    /// </summary>
    private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11 = new uScriptAct_SpawnPrefabAtLocation( );
    System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_11 = string.Empty;
    System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_11 = string.Empty;
    UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_11 = default(UnityEngine.Vector3);
    UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_11 = new Quaternion( (float)0, (float)0, (float)0, (float)0);
    System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_11 = string.Empty;
    System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_11 = (bool)true;
    /// <summary>
    /// Particles node. Each start or stop call targets a one-element array built from local_12.
    /// </summary>
    private uScriptAct_Particles logic_uScriptAct_Particles_uScriptAct_Particles_13 = new uScriptAct_Particles( );
    UnityEngine.GameObject[] logic_uScriptAct_Particles_Target_13 = new UnityEngine.GameObject[]{};
    System.Boolean logic_uScriptAct_Particles_Out_13 = true;
    /// <summary>
    /// Play Animation node. Every call targets only local_12 and passes the name in Animation_15, a
    /// speed factor of 1.2, the default wrap mode and a request to stop other animations.
    /// </summary>
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15 = new uScriptAct_PlayAnimation( );
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_15 = new UnityEngine.GameObject[]{};
    System.String logic_uScriptAct_PlayAnimation_Animation_15 = string.Empty;
    System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_15 = (float)1.2;
    System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_15 = (bool)true;
    System.Boolean logic_uScriptAct_PlayAnimation_Out_15 = true;
    /// <summary>
    /// Get Animations node, called with the filter in its field and writing its result through an
    /// out parameter.
    /// </summary>
    private uScriptAct_GetAnimations logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_17 = new uScriptAct_GetAnimations( );
    System.String logic_uScriptAct_GetAnimations_Filter_17 = string.Empty;
    System.Boolean logic_uScriptAct_GetAnimations_Out_17 = true;
    /// <summary>
    /// Bind-point search node. Relay_In_19 reads its Success property to decide whether to spawn
    /// the effect.
    /// </summary>
    private uScriptAct_GetChildRecursively logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_19 = new uScriptAct_GetChildRecursively( );
    System.String logic_uScriptAct_GetChildRecursively_name_19 = string.Empty;
    System.Boolean logic_uScriptAct_GetChildRecursively_Success_19 = true;
    System.Boolean logic_uScriptAct_GetChildRecursively_Failed_19 = true;
    /// <summary>
    /// Node 22 plays AngryAction. Its Finished callback drives the second stage of the sequence.
    /// </summary>
    private playActionByName logic_playActionByName_playActionByName_22 = new playActionByName();
    private System.String logic_playActionByName_Animation_22 = string.Empty;
    private System.String logic_playActionByName_Name_22 = "Appearance";
    /// <summary>
    /// Access List node. Each of its four modes stores its pick in local_24 and continues to
    /// Relay_In_25 only when the node's Out property is true.
    /// </summary>
    private uScriptAct_AccessListString logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23 = new uScriptAct_AccessListString( );
    System.String[] logic_uScriptAct_AccessListString_StringList_23 = new string[]{};
    System.Boolean logic_uScriptAct_AccessListString_Out_23 = true;
    /// <summary>
    /// Node 25 takes its A input from local_24, while its B input keeps the value it was
    /// initialised with. A Same result starts particles and a Different result plays an animation.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_25 = new uScriptCon_CompareString();
    private System.String logic_uScriptCon_CompareString_A_25 = string.Empty;
    private System.String logic_uScriptCon_CompareString_B_25 = string.Empty;
    private System.Boolean logic_uScriptCon_CompareString_Same_25 = true;
    private System.Boolean logic_uScriptCon_CompareString_Different_25 = true;
    /// <summary>
    /// Set Layer node for the spawned object. The mask value is passed as given, and
    /// ApplyToChildren is true so the layer also reaches the object's children.
    /// </summary>
    private uScriptAct_SetLayer logic_uScriptAct_SetLayer_uScriptAct_SetLayer_66 = new uScriptAct_SetLayer( );
    UnityEngine.GameObject[] logic_uScriptAct_SetLayer_Target_66 = new UnityEngine.GameObject[]{};
    UnityEngine.LayerMask logic_uScriptAct_SetLayer_Layer_66 = (UnityEngine.LayerMask)33554432;
    System.Boolean logic_uScriptAct_SetLayer_ApplyToChildren_66 = (bool)true;
    System.Boolean logic_uScriptAct_SetLayer_Out_66 = true;
    /// <summary>
    /// Sender 69 emits onEndAngry with the owner as its value, immediately after the second action
    /// is requested.
    /// </summary>
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_69 = new uScriptAct_SendCustomEventObject( );
    private System.String logic_uScriptAct_SendCustomEventObject_EventName_69 = "onEndAngry";
    private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_69 = true;
    // event local data
    private UnityEngine.GameObject event_UnityEngine_GameObject_Sender_3 = default(UnityEngine.GameObject);
    private System.String event_UnityEngine_GameObject_EventName_3 = string.Empty;

    /// <summary>
    /// Binds owner_Connection_1 to parentGameObject when it is unbound or the script is not yet
    /// registered. It then makes sure the owner carries uScript_Global and uScript_CustomEvent,
    /// adding either if absent, and subscribes the start, late-start and custom-event handlers.
    /// Start calls it before setting m_RegisteredForEvents, so the checks see false on the first
    /// run. If parentGameObject is null, nothing is subscribed.
    /// </summary>
    void SyncUnityHooks()
    {
        SyncEventListeners();

        // Brings the local_12 mirror up to date before any handler can be triggered by the
        // subscriptions below.
        if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
        {
            local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
        }
        if(null == owner_Connection_1 || m_RegisteredForEvents == false)
        {
            owner_Connection_1 = parentGameObject;
            if(null != owner_Connection_1)
            {
                // GetComponent followed by AddComponent guarantees that the start events have a
                // source, even on an owner that was set up without one.
                uScript_Global Instance_uScript_Global_2 = owner_Connection_1.GetComponent<uScript_Global>();
                if(null == Instance_uScript_Global_2)
                {
                    Instance_uScript_Global_2 = owner_Connection_1.AddComponent<uScript_Global>();
                }
                if(null != Instance_uScript_Global_2)
                {
                    Instance_uScript_Global_2.uScriptStart += Instance_uScriptStart_2;
                    Instance_uScript_Global_2.uScriptLateStart += Instance_uScriptLateStart_2;
                }
                // The same get-or-add step for the component that delivers custom events to
                // Instance_OnCustomEvent_3.
                uScript_CustomEvent Instance_uScript_CustomEvent_3 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
                if(null == Instance_uScript_CustomEvent_3)
                {
                    Instance_uScript_CustomEvent_3 = owner_Connection_1.AddComponent<uScript_CustomEvent>();
                }
                if(null != Instance_uScript_CustomEvent_3)
                {
                    Instance_uScript_CustomEvent_3.OnCustomEvent += Instance_OnCustomEvent_3;
                }
            }
        }
    }

    /// <summary>
    /// Resubscribes the same three handlers from OnEnable, but only when not registered and an
    /// owner is already bound. It never binds the owner itself. Before the first Start,
    /// owner_Connection_1 is still null, so this does nothing; Start's SyncUnityHooks then sees the
    /// null owner, binds it and subscribes.
    /// </summary>
    void RegisterForUnityHooks()
    {
        SyncEventListeners();

        if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
        {
            local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
        }
        if(m_RegisteredForEvents == false && null != owner_Connection_1)
        {
            uScript_Global Instance_uScript_Global_2 = owner_Connection_1.GetComponent<uScript_Global>();
            if(null == Instance_uScript_Global_2)
            {
                Instance_uScript_Global_2 = owner_Connection_1.AddComponent<uScript_Global>();
            }
            if(null != Instance_uScript_Global_2)
            {
                Instance_uScript_Global_2.uScriptStart += Instance_uScriptStart_2;
                Instance_uScript_Global_2.uScriptLateStart += Instance_uScriptLateStart_2;
            }
            uScript_CustomEvent Instance_uScript_CustomEvent_3 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
            if(null == Instance_uScript_CustomEvent_3)
            {
                Instance_uScript_CustomEvent_3 = owner_Connection_1.AddComponent<uScript_CustomEvent>();
            }
            if(null != Instance_uScript_CustomEvent_3)
            {
                Instance_uScript_CustomEvent_3.OnCustomEvent += Instance_OnCustomEvent_3;
            }
        }
    }

    void SyncEventListeners()
    {
    }

    /// <summary>
    /// Removes the three handlers from whichever of the two components the owner still has. It
    /// leaves the components and owner_Connection_1 in place, so a later OnEnable can resubscribe
    /// to the same owner.
    /// </summary>
    void UnregisterEventListeners()
    {
        if(null != owner_Connection_1)
        {
            uScript_Global Instance_uScript_Global_2 = owner_Connection_1.GetComponent<uScript_Global>();
            if(null != Instance_uScript_Global_2)
            {
                Instance_uScript_Global_2.uScriptStart -= Instance_uScriptStart_2;
                Instance_uScript_Global_2.uScriptLateStart -= Instance_uScriptLateStart_2;
            }
            uScript_CustomEvent Instance_uScript_CustomEvent_3 = owner_Connection_1.GetComponent<uScript_CustomEvent>();
            if(null != Instance_uScript_CustomEvent_3)
            {
                Instance_uScript_CustomEvent_3.OnCustomEvent -= Instance_OnCustomEvent_3;
            }
        }
    }

    /// <summary>
    /// Stores the owner and forwards it to every node instance. It has to run before Start, because
    /// SyncUnityHooks binds owner_Connection_1 from parentGameObject.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_playActionByName_playActionByName_0.SetParent(g);
        logic_uScriptCon_CompareString_uScriptCon_CompareString_5.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10.SetParent(g);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.SetParent(g);
        logic_uScriptAct_Particles_uScriptAct_Particles_13.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15.SetParent(g);
        logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_17.SetParent(g);
        logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_19.SetParent(g);
        logic_playActionByName_playActionByName_22.SetParent(g);
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.SetParent(g);
        logic_uScriptCon_CompareString_uScriptCon_CompareString_25.SetParent(g);
        logic_uScriptAct_SetLayer_uScriptAct_SetLayer_66.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_69.SetParent(g);
    }

    /// <summary>
    /// Runs Awake on the two action nodes, then subscribes to node callbacks: Out and Finished on
    /// nodes 0 and 22, FinishedSpawning on the spawn node and Finished on the Play Animation node.
    /// OnDestroy removes exactly these subscriptions.
    /// </summary>
    public void Awake()
    {
        logic_playActionByName_playActionByName_0.Awake();
        logic_playActionByName_playActionByName_22.Awake();

        logic_playActionByName_playActionByName_0.Out += logic_playActionByName_playActionByName_0_Out;
        logic_playActionByName_playActionByName_0.Finished += logic_playActionByName_playActionByName_0_Finished;
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.FinishedSpawning += logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11_FinishedSpawning;
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15.Finished += logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15_Finished;
        logic_playActionByName_playActionByName_22.Out += logic_playActionByName_playActionByName_22_Out;
        logic_playActionByName_playActionByName_22.Finished += logic_playActionByName_playActionByName_22_Finished;
    }

    /// <summary>
    /// Connects to the owner's events first and only then marks the script registered, so
    /// SyncUnityHooks still takes its unregistered path. It then starts the two action nodes.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
        m_RegisteredForEvents = true;
        logic_playActionByName_playActionByName_0.Start();
        logic_playActionByName_playActionByName_22.Start();
    }

    /// <summary>
    /// Runs on every enable. The register step skips itself when already registered or when no
    /// owner has been bound yet; after it, the flag is set and the action nodes are enabled.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        logic_playActionByName_playActionByName_0.OnEnable();
        logic_playActionByName_playActionByName_22.OnEnable();
    }

    /// <summary>
    /// Disables the action nodes, then unsubscribes and clears the flag, so that the next OnEnable
    /// resubscribes through RegisterForUnityHooks.
    /// </summary>
    public void OnDisable()
    {
        logic_playActionByName_playActionByName_0.OnDisable();
        logic_playActionByName_playActionByName_22.OnDisable();

        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }

    /// <summary>
    /// Per-frame driver. A pending breakpoint continuation takes the whole frame: it is taken out
    /// of m_ContinueExecution and m_Breakpoint is cleared before the call. The resumed relay then
    /// passes CheckDebugBreak, which clears CurrentBreakpoint for a matching guid, and its chain
    /// continues. Editor values and node ticks wait until the following frame.
    /// </summary>
    public void Update()
    {
        // Starts each frame with a fresh relay budget, provided the counter is still below the
        // limit.
        if(relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }
        if(null != m_ContinueExecution)
        {
            ContinueExecution temp = m_ContinueExecution;
            m_ContinueExecution = null;
            m_Breakpoint = false;
            temp();
            return;
        }
        UpdateEditorValues();
        SyncEventListeners();

        // Ticks the four nodes whose callbacks Awake subscribed: both action nodes, the spawn node
        // and the animation node.
        logic_playActionByName_playActionByName_0.Update();
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.Update();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15.Update();
        logic_playActionByName_playActionByName_22.Update();
    }

    /// <summary>
    /// Unsubscribes every callback that Awake added, then lets the two action nodes clean up.
    /// </summary>
    public void OnDestroy()
    {
        logic_playActionByName_playActionByName_0.Out -= logic_playActionByName_playActionByName_0_Out;
        logic_playActionByName_playActionByName_0.Finished -= logic_playActionByName_playActionByName_0_Finished;
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.FinishedSpawning -= logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11_FinishedSpawning;
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15.Finished -= logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15_Finished;
        logic_playActionByName_playActionByName_22.Out -= logic_playActionByName_playActionByName_22_Out;
        logic_playActionByName_playActionByName_22.Finished -= logic_playActionByName_playActionByName_22_Finished;

        logic_playActionByName_playActionByName_0.OnDestroy();
        logic_playActionByName_playActionByName_22.OnDestroy();
    }

    /// <summary>
    /// Entry point for the owner's uScriptStart event. It resets the counter the same way Update
    /// does, then begins the sequence.
    /// </summary>
    void Instance_uScriptStart_2(object o, System.EventArgs e)
    {
        if(relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }
        Relay_uScriptStart_2();
    }

    /// <summary>
    /// Entry point for the late-start event. Its relay only checks for a breakpoint and starts
    /// nothing.
    /// </summary>
    void Instance_uScriptLateStart_2(object o, System.EventArgs e)
    {
        if(relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }
        Relay_uScriptLateStart_2();
    }

    /// <summary>
    /// Entry point for custom events. It copies the sender and name out of the args into fields, so
    /// the relay reads them from state that is still there if the relay is re-run after a
    /// breakpoint.
    /// </summary>
    void Instance_OnCustomEvent_3(object o, uScript_CustomEvent.CustomEventBoolArgs e)
    {
        if(relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }
        event_UnityEngine_GameObject_Sender_3 = e.Sender;
        event_UnityEngine_GameObject_EventName_3 = (string)(e.EventName);
        Relay_OnCustomEvent_3();
    }

    /// <summary>
    /// Out of node 0 leads only to a breakpoint check.
    /// </summary>
    void logic_playActionByName_playActionByName_0_Out(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_0();
    }

    /// <summary>
    /// Finished of node 0 sends the two closing events.
    /// </summary>
    void logic_playActionByName_playActionByName_0_Finished(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_0();
    }

    /// <summary>
    /// Spawn completion. It re-reads the spawned object from the out field filled by In, refreshes
    /// local_12 and its mirror, then continues to the animation query and the layer change.
    /// </summary>
    void logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11_FinishedSpawning(object o, System.EventArgs e)
    {
        local_12_UnityEngine_GameObject = (UnityEngine.GameObject)logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11;
        if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
        {
            local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
        }
        Relay_FinishedSpawning_11();
    }

    /// <summary>
    /// Finished of the Play Animation node leads only to a breakpoint check.
    /// </summary>
    void logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15_Finished(object o, System.EventArgs e)
    {
        Relay_Finished_15();
    }

    /// <summary>
    /// Out of node 22 leads only to a breakpoint check.
    /// </summary>
    void logic_playActionByName_playActionByName_22_Out(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_22();
    }

    /// <summary>
    /// Finished of node 22 starts the second stage.
    /// </summary>
    void logic_playActionByName_playActionByName_22_Finished(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_22();
    }

    /// <summary>
    /// Counts the call and checks for a breakpoint; no further node follows.
    /// </summary>
    void Relay_Out_0()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Out_0))
            {
                return;
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Sends OnAttackOver and then onEndPlayAttack, both carrying the owner. Each send is a
    /// separately counted relay, so this path uses three counter slots in total.
    /// </summary>
    void Relay_Finished_0()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Finished_0))
            {
                return;
            }
            Relay_SendCustomEvent_8();
            Relay_SendCustomEvent_10();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Starts the second action: actionName on the owner, scaled by factor, with the same fixed
    /// name that node 22 uses. Its completion comes back through
    /// logic_playActionByName_playActionByName_0_Finished.
    /// </summary>
    void Relay_In_0()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_In_0))
            {
                return;
            }
            logic_playActionByName_Animation_0 = actionName;
            logic_playActionByName_Target_0 = owner_Connection_1;
            logic_playActionByName_factor_0 = factor;
            logic_playActionByName_playActionByName_0.In(logic_playActionByName_Animation_0, logic_playActionByName_Name_0, logic_playActionByName_Target_0, logic_playActionByName_factor_0);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Beginning of the sequence. It first asks node 22 to play AngryAction, then looks up the bind
    /// point, which may spawn the effect within the same call chain. This relay does not count
    /// itself. From a reset counter, Relay_In_22 leaves 1, Relay_In_19 leaves 2 and Relay_In_11
    /// leaves 3; if the spawn node raises FinishedSpawning inside In, Relay_FinishedSpawning_11,
    /// Relay_In_17 and Relay_In_66 bring it to 6.
    /// </summary>
    void Relay_uScriptStart_2()
    {
        if(CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptStart_2))
        {
            return;
        }
        Relay_In_22();
        Relay_In_19();
    }

    /// <summary>
    /// Late start has no linked node beyond its breakpoint check.
    /// </summary>
    void Relay_uScriptLateStart_2()
    {
        if(CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptLateStart_2))
        {
            return;
        }
    }

    /// <summary>
    /// Stores the received event name in local_4 and hands it on to the compare node.
    /// </summary>
    void Relay_OnCustomEvent_3()
    {
        if(CheckDebugBreak("01d989f6-cf6a-422b-a9b3-ca5ac492eb0a", "Custom Event", Relay_OnCustomEvent_3))
        {
            return;
        }
        local_4_System_String = (System.String)(event_UnityEngine_GameObject_EventName_3);
        Relay_In_5();
    }

    /// <summary>
    /// Passes the stored event name as A and the onHitOver string as B to node 5's In call.
    /// </summary>
    void Relay_In_5()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("0a650800-e4eb-4eb6-986e-f6aec7089019", "Compare String", Relay_In_5))
            {
                return;
            }
            logic_uScriptCon_CompareString_A_5 = local_4_System_String;
            logic_uScriptCon_CompareString_B_5 = local_onHitOver_System_String;
            logic_uScriptCon_CompareString_uScriptCon_CompareString_5.In(logic_uScriptCon_CompareString_A_5, logic_uScriptCon_CompareString_B_5);
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Compare String" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Sends OnAttackOver with the owner as its value, using the send group and sender held in this
    /// node's fields.
    /// </summary>
    void Relay_SendCustomEvent_8()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("e6f81c67-e54d-4398-9aa0-ee408ad8ee50", "Send Custom Event (Object)", Relay_SendCustomEvent_8))
            {
                return;
            }
            logic_uScriptAct_SendCustomEventObject_EventValue_8 = owner_Connection_1;
            logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_8.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_8, logic_uScriptAct_SendCustomEventObject_EventValue_8, logic_uScriptAct_SendCustomEventObject_sendGroup_8, logic_uScriptAct_SendCustomEventObject_EventSender_8);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Send Custom Event (Object)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Sends onStartPlayAttack with the owner as its value. Relay_Finished_22 calls it before
    /// starting actionName.
    /// </summary>
    void Relay_SendCustomEvent_9()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("3fbcda8c-c98f-4533-9b2d-a78800518fbc", "Send Custom Event (Object)", Relay_SendCustomEvent_9))
            {
                return;
            }
            logic_uScriptAct_SendCustomEventObject_EventValue_9 = owner_Connection_1;
            logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_9.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_9, logic_uScriptAct_SendCustomEventObject_EventValue_9, logic_uScriptAct_SendCustomEventObject_sendGroup_9, logic_uScriptAct_SendCustomEventObject_EventSender_9);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Send Custom Event (Object)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Sends onEndPlayAttack with the owner as its value. It runs after OnAttackOver in
    /// Relay_Finished_0.
    /// </summary>
    void Relay_SendCustomEvent_10()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("fe33d3b7-0fa4-4645-8046-e1913535672e", "Send Custom Event (Object)", Relay_SendCustomEvent_10))
            {
                return;
            }
            logic_uScriptAct_SendCustomEventObject_EventValue_10 = owner_Connection_1;
            logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_10.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_10, logic_uScriptAct_SendCustomEventObject_EventValue_10, logic_uScriptAct_SendCustomEventObject_sendGroup_10, logic_uScriptAct_SendCustomEventObject_EventSender_10);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Send Custom Event (Object)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Follow-up to a spawn: reads the effect's animation names, then moves the effect to the
    /// configured layer. Both steps act on local_12.
    /// </summary>
    void Relay_FinishedSpawning_11()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("2b15eee5-3aec-4588-a256-b371f9c605a5", "Spawn Prefab At Location", Relay_FinishedSpawning_11))
            {
                return;
            }
            Relay_In_17();
            Relay_In_66();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Spawn Prefab At Location" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Spawns AngryEffect at the bind-point position held in local_14, then copies the spawned
    /// object into local_12 so the later nodes act on it. If FinishedSpawning is raised inside In,
    /// its handler and follow-up nodes run first, and these lines then write the same object again.
    /// </summary>
    void Relay_In_11()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("2b15eee5-3aec-4588-a256-b371f9c605a5", "Spawn Prefab At Location", Relay_In_11))
            {
                return;
            }
            logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_11 = (System.String)(AngryEffect);
            logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_11 = (UnityEngine.Vector3)(local_14_UnityEngine_Vector3);
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_11.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_11, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_11, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_11, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_11);
            local_12_UnityEngine_GameObject = (UnityEngine.GameObject)logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_11;
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Spawn Prefab At Location" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Wraps local_12 in a one-element target array and starts emission on it. A null local_12
    /// still produces an array of length one, because List.Add accepts null.
    /// </summary>
    void Relay_StartEmitting_13()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("9e3c4953-6bb0-406f-8d29-e911f31dbe9d", "Particles", Relay_StartEmitting_13))
            {
                return;
            }
            List<UnityEngine.GameObject> local_13_UnityEngine_GameObject_objectList = new List<UnityEngine.GameObject>();
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            local_13_UnityEngine_GameObject_objectList.Add(local_12_UnityEngine_GameObject);
            logic_uScriptAct_Particles_Target_13 = local_13_UnityEngine_GameObject_objectList.ToArray();
            logic_uScriptAct_Particles_uScriptAct_Particles_13.StartEmitting(logic_uScriptAct_Particles_Target_13, logic_uScriptAct_Particles_ClearParticles_13);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Particles" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Uses the same single-target array as StartEmitting but stops emission instead.
    /// </summary>
    void Relay_StopEmitting_13()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("9e3c4953-6bb0-406f-8d29-e911f31dbe9d", "Particles", Relay_StopEmitting_13))
            {
                return;
            }
            List<UnityEngine.GameObject> local_13_UnityEngine_GameObject_objectList = new List<UnityEngine.GameObject>();
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            local_13_UnityEngine_GameObject_objectList.Add(local_12_UnityEngine_GameObject);
            logic_uScriptAct_Particles_Target_13 = local_13_UnityEngine_GameObject_objectList.ToArray();
            logic_uScriptAct_Particles_uScriptAct_Particles_13.StopEmitting(logic_uScriptAct_Particles_Target_13, logic_uScriptAct_Particles_ClearParticles_13);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Particles" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Completion of Relay_In_15's animation. Nothing follows its breakpoint check.
    /// </summary>
    void Relay_Finished_15()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("f005e578-2693-41d4-b73b-4bbea3e7f898", "Play Animation", Relay_Finished_15))
            {
                return;
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Animation" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Plays the name in Animation_15 on local_12 alone at speed 1.2 with other animations stopped.
    /// Completion returns through the Play Animation Finished handler.
    /// </summary>
    void Relay_In_15()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("f005e578-2693-41d4-b73b-4bbea3e7f898", "Play Animation", Relay_In_15))
            {
                return;
            }
            List<UnityEngine.GameObject> local_16_UnityEngine_GameObject_objectList = new List<UnityEngine.GameObject>();
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            local_16_UnityEngine_GameObject_objectList.Add(local_12_UnityEngine_GameObject);
            logic_uScriptAct_PlayAnimation_Target_15 = local_16_UnityEngine_GameObject_objectList.ToArray();
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_15.In(logic_uScriptAct_PlayAnimation_Target_15, logic_uScriptAct_PlayAnimation_Animation_15, logic_uScriptAct_PlayAnimation_SpeedFactor_15, logic_uScriptAct_PlayAnimation_AnimWrapMode_15, logic_uScriptAct_PlayAnimation_StopOtherAnimations_15);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Animation" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Queries the spawned object's animations using the filter field and keeps the result in
    /// local_18 for the Access List relays. An empty result simply replaces the earlier array.
    /// </summary>
    void Relay_In_17()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("180d60c0-ffe3-45e7-80dd-cf9080749cde", "Get Animations", Relay_In_17))
            {
                return;
            }
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            logic_uScriptAct_GetAnimations_Target_17 = local_12_UnityEngine_GameObject;
            logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_17.In(logic_uScriptAct_GetAnimations_Target_17, logic_uScriptAct_GetAnimations_Filter_17, out logic_uScriptAct_GetAnimations_Animations_17);
            local_18_System_StringArray = (System.String[])(logic_uScriptAct_GetAnimations_Animations_17);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Get Animations" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Searches under the owner for the child named AngryBindPoint and stores the returned position
    /// in local_14, whether or not the search succeeded. Only when Success is true does it go on to
    /// spawn, so a missing bind point leaves no effect, no layer change and no animation query.
    /// </summary>
    void Relay_In_19()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("3480027e-3c85-4672-a5cc-66ba28d7516c", "get child GameObject position by name recursively", Relay_In_19))
            {
                return;
            }
            logic_uScriptAct_GetChildRecursively_root_19 = owner_Connection_1;
            logic_uScriptAct_GetChildRecursively_name_19 = AngryBindPoint;
            logic_uScriptAct_GetChildRecursively_Return_19 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_19.In(logic_uScriptAct_GetChildRecursively_root_19, logic_uScriptAct_GetChildRecursively_name_19);
            local_14_UnityEngine_Vector3 = (UnityEngine.Vector3)(logic_uScriptAct_GetChildRecursively_Return_19);
            bool test_4 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_19.Success;
            if (test_4 == true)
            {
                Relay_In_11();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "get child GameObject position by name recursively" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Out of node 22 leads only to a breakpoint check.
    /// </summary>
    void Relay_Out_22()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("be4a4756-8b2a-451e-9837-407f3f809d3a", "Play Action By Name", Relay_Out_22))
            {
                return;
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Second stage, run when AngryAction finishes: sends onStartPlayAttack, starts actionName,
    /// then sends onEndAngry. Both events carry the owner, and onEndAngry goes out as soon as the
    /// second action has been requested, not when it finishes.
    /// </summary>
    void Relay_Finished_22()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("be4a4756-8b2a-451e-9837-407f3f809d3a", "Play Action By Name", Relay_Finished_22))
            {
                return;
            }
            Relay_SendCustomEvent_9();
            Relay_In_0();
            Relay_SendCustomEvent_69();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Plays AngryAction on the owner with factor and the fixed name. Completion arrives as
    /// Relay_Finished_22.
    /// </summary>
    void Relay_In_22()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("be4a4756-8b2a-451e-9837-407f3f809d3a", "Play Action By Name", Relay_In_22))
            {
                return;
            }
            logic_playActionByName_Animation_22 = AngryAction;
            logic_playActionByName_Target_22 = owner_Connection_1;
            logic_playActionByName_factor_22 = factor;
            logic_playActionByName_playActionByName_22.In(logic_playActionByName_Animation_22, logic_playActionByName_Name_22, logic_playActionByName_Target_22, logic_playActionByName_factor_22);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Play Action By Name" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Copies local_18 into a new array, takes its first entry into local_24, and continues to the
    /// compare node when the Access List node reports Out. AddRange needs local_18 to be non-null:
    /// it starts as an empty array and afterwards holds the Get Animations output.
    /// </summary>
    void Relay_First_23()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("5c93661f-427f-43e9-9313-a4a14a6f0c34", "Access List (String)", Relay_First_23))
            {
                return;
            }
            List<System.String> local_26_System_String_objectList = new List<System.String>();
            local_26_System_String_objectList.AddRange(local_18_System_StringArray);
            logic_uScriptAct_AccessListString_StringList_23 = local_26_System_String_objectList.ToArray();
            logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.First(logic_uScriptAct_AccessListString_StringList_23, logic_uScriptAct_AccessListString_Index_23, out logic_uScriptAct_AccessListString_Value_23);
            local_24_System_String = (System.String)(logic_uScriptAct_AccessListString_Value_23);
            bool test_1 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Out;
            if (test_1 == true)
            {
                Relay_In_25();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Access List (String)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Same as Relay_First_23, but takes the last entry.
    /// </summary>
    void Relay_Last_23()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("5c93661f-427f-43e9-9313-a4a14a6f0c34", "Access List (String)", Relay_Last_23))
            {
                return;
            }
            List<System.String> local_26_System_String_objectList = new List<System.String>();
            local_26_System_String_objectList.AddRange(local_18_System_StringArray);
            logic_uScriptAct_AccessListString_StringList_23 = local_26_System_String_objectList.ToArray();
            logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Last(logic_uScriptAct_AccessListString_StringList_23, logic_uScriptAct_AccessListString_Index_23, out logic_uScriptAct_AccessListString_Value_23);
            local_24_System_String = (System.String)(logic_uScriptAct_AccessListString_Value_23);
            bool test_1 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Out;
            if (test_1 == true)
            {
                Relay_In_25();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Access List (String)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Same as Relay_First_23, but lets the node pick an entry at random.
    /// </summary>
    void Relay_Random_23()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("5c93661f-427f-43e9-9313-a4a14a6f0c34", "Access List (String)", Relay_Random_23))
            {
                return;
            }
            List<System.String> local_26_System_String_objectList = new List<System.String>();
            local_26_System_String_objectList.AddRange(local_18_System_StringArray);
            logic_uScriptAct_AccessListString_StringList_23 = local_26_System_String_objectList.ToArray();
            logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Random(logic_uScriptAct_AccessListString_StringList_23, logic_uScriptAct_AccessListString_Index_23, out logic_uScriptAct_AccessListString_Value_23);
            local_24_System_String = (System.String)(logic_uScriptAct_AccessListString_Value_23);
            bool test_1 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Out;
            if (test_1 == true)
            {
                Relay_In_25();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Access List (String)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Same as Relay_First_23, but takes the entry at Index_23.
    /// </summary>
    void Relay_AtIndex_23()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("5c93661f-427f-43e9-9313-a4a14a6f0c34", "Access List (String)", Relay_AtIndex_23))
            {
                return;
            }
            List<System.String> local_26_System_String_objectList = new List<System.String>();
            local_26_System_String_objectList.AddRange(local_18_System_StringArray);
            logic_uScriptAct_AccessListString_StringList_23 = local_26_System_String_objectList.ToArray();
            logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.AtIndex(logic_uScriptAct_AccessListString_StringList_23, logic_uScriptAct_AccessListString_Index_23, out logic_uScriptAct_AccessListString_Value_23);
            local_24_System_String = (System.String)(logic_uScriptAct_AccessListString_Value_23);
            bool test_1 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_23.Out;
            if (test_1 == true)
            {
                Relay_In_25();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Access List (String)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Compares local_24 with B_25. Same and Different are tested separately, in that order: Same
    /// starts particles on the spawned object and Different plays an animation on it, so the node's
    /// outputs decide which of the two run.
    /// </summary>
    void Relay_In_25()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("e978bc87-ee5e-4b87-9c3b-01b16625813a", "Compare String", Relay_In_25))
            {
                return;
            }
            logic_uScriptCon_CompareString_A_25 = local_24_System_String;
            logic_uScriptCon_CompareString_uScriptCon_CompareString_25.In(logic_uScriptCon_CompareString_A_25, logic_uScriptCon_CompareString_B_25);
            bool test_2 = logic_uScriptCon_CompareString_uScriptCon_CompareString_25.Same;
            bool test_5 = logic_uScriptCon_CompareString_uScriptCon_CompareString_25.Different;
            if (test_2 == true)
            {
                Relay_StartEmitting_13();
            }
            if (test_5 == true)
            {
                Relay_In_15();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Compare String" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Puts local_12, and with ApplyToChildren also its children, on the layer given by the mask in
    /// Layer_66.
    /// </summary>
    void Relay_In_66()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("66e88dbc-9360-44fc-b158-016b4d5242f5", "Set Layer", Relay_In_66))
            {
                return;
            }
            List<UnityEngine.GameObject> local_67_UnityEngine_GameObject_objectList = new List<UnityEngine.GameObject>();
            if(local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject  || m_RegisteredForEvents == false)
            {
                local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
            }
            local_67_UnityEngine_GameObject_objectList.Add(local_12_UnityEngine_GameObject);
            logic_uScriptAct_SetLayer_Target_66 = local_67_UnityEngine_GameObject_objectList.ToArray();
            logic_uScriptAct_SetLayer_uScriptAct_SetLayer_66.In(logic_uScriptAct_SetLayer_Target_66, logic_uScriptAct_SetLayer_Layer_66, logic_uScriptAct_SetLayer_ApplyToChildren_66);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Set Layer" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Sends onEndAngry with the owner as its value. It is the last call of the second stage.
    /// </summary>
    void Relay_SendCustomEvent_69()
    {
        if(relayCallCount++ < MaxRelayCallCount)
        {
            if(CheckDebugBreak("d238564b-80c2-4250-b68c-eea5059437d9", "Send Custom Event (Object)", Relay_SendCustomEvent_69))
            {
                return;
            }
            logic_uScriptAct_SendCustomEventObject_EventValue_69 = owner_Connection_1;
            logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_69.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_69, logic_uScriptAct_SendCustomEventObject_EventValue_69, logic_uScriptAct_SendCustomEventObject_sendGroup_69, logic_uScriptAct_SendCustomEventObject_EventSender_69);
            // next
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + @"stuntlongrangeattack.uscript" + " at " + "Send Custom Event (Object)" + ".  " + @"If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }




    /// <summary>
    /// Publishes the watched values to the latest master component under two keys each, a
    /// script-qualified name and a node guid, so the editor can show current state. It is called on
    /// every unpaused frame from Update and once more just before a breakpoint pauses.
    /// </summary>
    void UpdateEditorValues()
    {
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:4", local_4_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("e9eecd82-b34f-4a0e-ba8b-da61f2745f8f", local_4_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:onHitOver", local_onHitOver_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f98a5b56-e5f5-4017-9ff3-c1bfa4c04ad4", local_onHitOver_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:actionName", actionName);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8101aaf2-35e3-4c1e-a006-cf437ef03ab3", actionName);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:12", local_12_UnityEngine_GameObject);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("afb56263-afed-4349-b77d-65c11ebba8c4", local_12_UnityEngine_GameObject);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:14", local_14_UnityEngine_Vector3);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("6d258df3-bacb-4a36-aa7b-600a68955c60", local_14_UnityEngine_Vector3);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:AngryBindPoint", AngryBindPoint);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8619eedd-20e5-456d-a292-19f8d6451790", AngryBindPoint);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:18", local_18_System_StringArray);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f9df1c7a-75b4-4d90-8623-daaf82444be1", local_18_System_StringArray);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:AngryEffect", AngryEffect);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9f609563-e72f-44b1-bed9-784b32b45744", AngryEffect);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:AngryAction", AngryAction);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("2ea6ff65-c561-4214-a635-14dca8da9ad1", AngryAction);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:24", local_24_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("122f28dd-e406-47f3-bd8e-35c5f72ec91e", local_24_System_String);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntlongrangeattack.uscript:factor", factor);
            uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("6a4d58ff-007f-4bf7-8e2b-41b1a74acc41", factor);
    }

    /// <summary>
    /// Returns true when the calling relay must stop. While already paused, it always stops.
    /// Otherwise, if the master component holds a breakpoint for this guid, the first hit records
    /// the guid as current, refreshes editor values, logs the node name and time, pauses the editor
    /// with Debug.Break and stores the relay for Update. When that relay re-enters,
    /// CurrentBreakpoint equals its guid, so it is cleared and the relay proceeds; the next hit on
    /// the same node pauses again.
    /// </summary>
    bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        // Any relay reached later in the same chain after a pause returns here, so the steps
        // following the paused node are skipped for this chain. Update re-runs only the stored
        // relay.
        if(m_Breakpoint)
        {
            return true;
        }
        // see if we have a breakpoint
        if(uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
        {
            // see if we are already on a breakpoint
            if(uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
            }
            else
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                UpdateEditorValues();
                UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
                UnityEngine.Debug.Break();
                m_ContinueExecution = new ContinueExecution(method);
                m_Breakpoint = true;
                return true;
            }
        }

        return false;
    }
}
