/// <summary>
/// Reacts to custom events raised on the parent GameObject and, when the event name matches the
/// "OnHit" string, runs a chain of uScript nodes. That chain plays a named action on the owner,
/// optionally spawns an effect prefab at a child bind point, turns the spawned object toward a
/// public focus GameObject, puts it on a fixed layer, and then either starts its particles or plays
/// an effect animation. When the action node reports Finished, an "onBeatenOver" custom event is
/// sent carrying Round. SetParent must run before Start, because Start copies the stored parent
/// into the owner connection that the event listener is attached to. Every Relay_ method shares one
/// recursion counter and one editor breakpoint mechanism, and Update resumes any relay that a
/// breakpoint paused.
/// </summary>
[System.Serializable]
[FriendlyNameAttribute("untitled", "")]
[NodePath("Graphs")]
public class onBeaten : uScriptLogic
{
    /// <summary>
    /// Limit on relay steps between counter resets; a relay that finds the counter at or above this
    /// value logs a warning and ends its branch of the chain.
    /// </summary>
    private const int MaxRelayCallCount = 1000;
    /// <summary>
    /// Set only by SetParent; SyncUnityHooks copies it into owner_Connection_2, so a null here at
    /// Start leaves the custom event listener unattached.
    /// </summary>
    private UnityEngine.GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// False until Start or OnEnable completes and again after OnDisable; while false, every
    /// previous-value block below re-records its value and the hook methods attach the event
    /// handler.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    /// <summary>
    /// Continuation stored by CheckDebugBreak when a breakpoint stops a relay; Update invokes it
    /// once and clears it on a later frame.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    /// <summary>
    /// While true, CheckDebugBreak makes every relay return at once, so no other node runs until
    /// Update resumes the stored continuation.
    /// </summary>
    private bool m_Breakpoint = false;
    /// <summary>
    /// Incremented by each guarded relay; Update and the custom event handler set it back to zero
    /// only while it is below MaxRelayCallCount.
    /// </summary>
    private int relayCallCount = 0;
    
    /// <summary>
    /// Action passed as the first argument to the playActionByName node when the matching event
    /// arrives.
    /// </summary>
    public string ActionName = string.Empty;

    /// <summary>
    /// Owner of this graph: filled from parentGameObject in SyncUnityHooks and used as the event
    /// source, the GetChildRecursively root and the playActionByName target.
    /// </summary>
    private UnityEngine.GameObject owner_Connection_2 = default(UnityEngine.GameObject);

    /// <summary>
    /// Holds the most recent custom event name; both string comparisons read it as their A input.
    /// </summary>
    private System.String local_4_System_String = "" as System.String;
    //custom node data
    System.String local_OnHit_System_String = "OnHit";
    /// <summary>
    /// Compares the received event name (A) with the local "OnHit" string (B); only its Same output
    /// continues the chain.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_0 = new uScriptCon_CompareString();
    //logic node local storage/definitions
    //owner Logic  uScriptCon_CompareString  assignment vars
    System.String logic_uScriptCon_CompareString_A_0 = string.Empty;
    /// <summary>
    /// Overwritten with the "OnHit" value before every comparison, so this initial empty string
    /// never reaches the node.
    /// </summary>
    System.String logic_uScriptCon_CompareString_B_0 = string.Empty;

    //logic node exposed properties
    bool logic_uScriptCon_CompareString_Same_0 = true;
    bool logic_uScriptCon_CompareString_Different_0 = true;
    
    /// <summary>
    /// Name of the child searched under the owner; its position becomes the spawn point for the
    /// effect prefab.
    /// </summary>
    public string BindPoint = string.Empty;



    /// <summary>
    /// Position returned by the child lookup, passed unchanged as the spawn position.
    /// </summary>
    private UnityEngine.Vector3 local_6_UnityEngine_Vector3 = new UnityEngine.Vector3( 0.0f, 0.0f, 0.0f );
    /// <summary>
    /// Returns a Vector3 from In and exposes Success, which decides whether the spawn step runs.
    /// </summary>
    private uScriptAct_GetChildRecursively logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_5 = new uScriptAct_GetChildRecursively( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_GetChildRecursively  assignment vars
    System.String logic_uScriptAct_GetChildRecursively_name_5 = string.Empty;

    /// <summary>
    /// Filled with owner_Connection_2 immediately before each lookup.
    /// </summary>
    UnityEngine.GameObject logic_uScriptAct_GetChildRecursively_root_5 = default(UnityEngine.GameObject);
    UnityEngine.Vector3 logic_uScriptAct_GetChildRecursively_Return_5 = default(UnityEngine.Vector3);
    //logic node exposed properties
    bool logic_uScriptAct_GetChildRecursively_Success_5 = true;
    bool logic_uScriptAct_GetChildRecursively_Failed_5 = true;


    /// <summary>
    /// Prefab name to spawn; an empty value makes the comparison node skip the whole spawn branch.
    /// </summary>
    public string EffectName = string.Empty;


    /// <summary>
    /// The spawned effect object; the Look At, Set Layer, Particles and effect animation steps all
    /// target it.
    /// </summary>
    private UnityEngine.GameObject local_8_UnityEngine_GameObject = default(UnityEngine.GameObject);
    /// <summary>
    /// Tracks local_8 so the change checks elsewhere can compare against the last recorded value.
    /// </summary>
    private UnityEngine.GameObject local_8_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
    /// <summary>
    /// Spawns the prefab; its FinishedSpawning event is wired in Awake and removed in OnDestroy.
    /// </summary>
    private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7 = new uScriptAct_SpawnPrefabAtLocation( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_SpawnPrefabAtLocation  assignment vars
    System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_7 = string.Empty;
    /// <summary>
    /// Left empty and passed as is on every spawn call.
    /// </summary>
    System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_7 = string.Empty;
    /// <summary>
    /// Replaced by local_6 just before each spawn.
    /// </summary>
    UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_7 = default(UnityEngine.Vector3);
    UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_7 = new UnityEngine.Quaternion( 0.0f, 0.0f, 0.0f, 0.0f );
    /// <summary>
    /// Left empty and passed as is as the spawned object's name argument.
    /// </summary>
    System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_7 = string.Empty;

    /// <summary>
    /// Filled through an out parameter by In and copied into local_8 afterwards.
    /// </summary>
    UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_7 = default(UnityEngine.GameObject);
    int logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_7 = (int)0;
    //logic node exposed properties
    bool logic_uScriptAct_SpawnPrefabAtLocation_Immediate_7 = true;


    /// <summary>
    /// Effect animation clip name; if it equals the empty string the particles are started instead
    /// of this animation.
    /// </summary>
    public string EffectAnim = string.Empty;


    /// <summary>
    /// Plays EffectAnim on the spawned object; its Finished event is handled but leads nowhere
    /// further.
    /// </summary>
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9 = new uScriptAct_PlayAnimation( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_PlayAnimation  assignment vars
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_9 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Overwritten with EffectAnim immediately before each call.
    /// </summary>
    System.String logic_uScriptAct_PlayAnimation_Animation_9 = string.Empty;
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_9 = (UnityEngine.WrapMode)UnityEngine.WrapMode.Default;
    /// <summary>
    /// Fixed speed of 1.2 for the effect animation, unlike node 16 whose speed comes from factor.
    /// </summary>
    float logic_uScriptAct_PlayAnimation_SpeedFactor_9 = (float)1.2;
    /// <summary>
    /// Passed as true, so the call asks the node to stop the target's other animations.
    /// </summary>
    bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_9 = (bool)true;

    bool logic_uScriptAct_PlayAnimation_Out_9 = true;


    /// <summary>
    /// The only node that also receives Awake, Start, OnEnable, OnDisable and OnDestroy from this
    /// class; its Finished output triggers the "onBeatenOver" event.
    /// </summary>
    private playActionByName logic_playActionByName_playActionByName_13 = new playActionByName();
    //logic node local storage/definitions
    //owner Logic  playActionByName  assignment vars
    System.String logic_playActionByName_Animation_13 = string.Empty;
    /// <summary>
    /// Fixed second argument to the action node, never reassigned.
    /// </summary>
    System.String logic_playActionByName_Name_13 = "Appearance";
    /// <summary>
    /// Set to owner_Connection_2 just before each call.
    /// </summary>
    UnityEngine.GameObject logic_playActionByName_Target_13 = default(UnityEngine.GameObject);
    //logic node exposed properties

    bool logic_playActionByName_Out_13 = true;
    bool logic_playActionByName_Finished_13 = true;
    /// <summary>
    /// Copied from the public factor field before each call.
    /// </summary>
    private float logic_playActionByName_factor_13 = (float)0f;


    /// <summary>
    /// Shared speed value: passed to the action node and used as the speed of the second animation
    /// node.
    /// </summary>
    public float factor = 3.0F;


    /// <summary>
    /// Looks up a scene object by the fixed name below and reports GameObjectFound, which gates the
    /// second animation.
    /// </summary>
    private uScriptAct_GetGameObjectByName logic_uScriptAct_GetGameObjectByName_uScriptAct_GetGameObjectByName_15 = new uScriptAct_GetGameObjectByName( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_GetGameObjectByName  assignment vars
    System.String logic_uScriptAct_GetGameObjectByName_Name_15 = "Main Camera";

    /// <summary>
    /// Out parameter of the lookup, copied into local_17.
    /// </summary>
    UnityEngine.GameObject logic_uScriptAct_GetGameObjectByName_gameObject_15 = default(UnityEngine.GameObject);
    //logic node exposed properties
    bool logic_uScriptAct_GetGameObjectByName_Out_15 = true;
    bool logic_uScriptAct_GetGameObjectByName_GameObjectFound_15 = true;
    bool logic_uScriptAct_GetGameObjectByName_GameObjectNotFound_15 = true;

    /// <summary>
    /// Object found by name; it is the target of the second animation node.
    /// </summary>
    private UnityEngine.GameObject local_17_UnityEngine_GameObject = default(UnityEngine.GameObject);
    private UnityEngine.GameObject local_17_UnityEngine_GameObject_previous = default(UnityEngine.GameObject);
    /// <summary>
    /// Plays the fixed clip below on local_17 at the speed in factor.
    /// </summary>
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16 = new uScriptAct_PlayAnimation( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_PlayAnimation  assignment vars
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_16 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Fixed clip name, never reassigned.
    /// </summary>
    System.String logic_uScriptAct_PlayAnimation_Animation_16 = "jingtou3";
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_16 = (UnityEngine.WrapMode)UnityEngine.WrapMode.Default;
    /// <summary>
    /// Zero only initially; Relay_In_16 replaces it with factor before calling the node.
    /// </summary>
    float logic_uScriptAct_PlayAnimation_SpeedFactor_16 = (float)0f;
    bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_16 = (bool)true;

    bool logic_uScriptAct_PlayAnimation_Out_16 = true;

    /// <summary>
    /// Public GameObject the Look At node turns the spawned effect toward.
    /// </summary>
    public UnityEngine.GameObject Attacker;
    private UnityEngine.GameObject Attacker_previous = default(UnityEngine.GameObject);

    /// <summary>
    /// Second comparison fed by the same event name as node 0, but with its own fixed B string.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_18 = new uScriptCon_CompareString();
    //logic node local storage/definitions
    //owner Logic  uScriptCon_CompareString  assignment vars
    System.String logic_uScriptCon_CompareString_A_18 = string.Empty;
    /// <summary>
    /// Fixed B input; only A is refreshed per call.
    /// </summary>
    System.String logic_uScriptCon_CompareString_B_18 = "onShock";
    //logic node exposed properties
    bool logic_uScriptCon_CompareString_Same_18 = true;
    bool logic_uScriptCon_CompareString_Different_18 = true;
    /// <summary>
    /// Starts emission on the spawned object when EffectAnim is empty.
    /// </summary>
    private uScriptAct_Particles logic_uScriptAct_Particles_uScriptAct_Particles_19 = new uScriptAct_Particles( );
    //logic node local storage/definitions
    //owner Logic  uScriptAct_Particles  assignment vars
    UnityEngine.GameObject[] logic_uScriptAct_Particles_Target_19 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Passed as false with each particles call.
    /// </summary>
    bool logic_uScriptAct_Particles_ClearParticles_19 = (bool)false;
    //logic node exposed properties
    bool logic_uScriptAct_Particles_Out_19 = true;

    /// <summary>
    /// Tests EffectAnim against an empty B, choosing particles (Same) or the effect animation
    /// (Different).
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_20 = new uScriptCon_CompareString();
    //logic node local storage/definitions
    //owner Logic  uScriptCon_CompareString  assignment vars
    System.String logic_uScriptCon_CompareString_A_20 = string.Empty;
    /// <summary>
    /// Empty, so Same means EffectAnim is the empty string; for example EffectAnim "" starts the
    /// particles while any other value plays that clip.
    /// </summary>
    System.String logic_uScriptCon_CompareString_B_20 = string.Empty;
    //logic node exposed properties
    bool logic_uScriptCon_CompareString_Same_20 = true;
    bool logic_uScriptCon_CompareString_Different_20 = true;
    /// <summary>
    /// Tests EffectName against an empty B; only the Different output is followed, so an empty
    /// EffectName skips the spawn branch.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_21 = new uScriptCon_CompareString();
    //logic node local storage/definitions
    //owner Logic  uScriptCon_CompareString  assignment vars
    System.String logic_uScriptCon_CompareString_A_21 = string.Empty;
    /// <summary>
    /// Empty; see the EffectName test above.
    /// </summary>
    System.String logic_uScriptCon_CompareString_B_21 = string.Empty;
    //logic node exposed properties
    bool logic_uScriptCon_CompareString_Same_21 = true;
    bool logic_uScriptCon_CompareString_Different_21 = true;

    /// <summary>
    /// Turns the spawned object toward the focus GameObject; its Finished event leads to the
    /// particles-or-animation choice.
    /// </summary>
    private uScriptAct_LookAt logic_uScriptAct_LookAt_uScriptAct_LookAt_22 = new uScriptAct_LookAt();
    //logic node local storage/definitions
    //owner Logic  uScriptAct_LookAt  assignment vars
    UnityEngine.GameObject[] logic_uScriptAct_LookAt_Target_22 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Starts as an empty string typed as object and is replaced with the focus GameObject before
    /// each call.
    /// </summary>
    System.Object logic_uScriptAct_LookAt_Focus_22 = (System.String) string.Empty;
    /// <summary>
    /// Zero time value passed unchanged on every call.
    /// </summary>
    float logic_uScriptAct_LookAt_time_22 = 0F;
    /// <summary>
    /// Default lock axis value, passed unchanged on every call.
    /// </summary>
    uScriptAct_LookAt.LockAxis logic_uScriptAct_LookAt_lockAxis_22 = default(uScriptAct_LookAt.LockAxis);
    //logic node exposed properties
    bool logic_uScriptAct_LookAt_Out_22 = true;
    
    /// <summary>
    /// Integer payload sent with the "onBeatenOver" event.
    /// </summary>
    public int Round;




    /// <summary>
    /// Sends the completion event once the action node reports Finished.
    /// </summary>
    private uScriptAct_SendCustomEventInt logic_uScriptAct_SendCustomEventInt_uScriptAct_SendCustomEventInt_25 = new uScriptAct_SendCustomEventInt();
    /// <summary>
    /// Fixed event name listeners must match.
    /// </summary>
    string logic_uScriptAct_SendCustomEventInt_EventName_25 = "onBeatenOver";
    int logic_uScriptAct_SendCustomEventInt_EventValue_25 = (int)0;
    /// <summary>
    /// Default send group value, never reassigned.
    /// </summary>
    uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventInt_sendGroup_25 = default(uScriptCustomEvent.SendGroup);
    /// <summary>
    /// Null sender argument passed on every send.
    /// </summary>
    UnityEngine.GameObject logic_uScriptAct_SendCustomEventInt_EventSender_25 = null;
    bool logic_uScriptAct_SendCustomEventInt_Out_25 = true;

    /// <summary>
    /// Moves the spawned object to a fixed layer right after it is spawned.
    /// </summary>
    private uScriptAct_SetLayer logic_uScriptAct_SetLayer_uScriptAct_SetLayer_64 = new uScriptAct_SetLayer();
    //logic node local storage/definitions
    //owner Logic  uScriptAct_SetLayer  assignment vars
    UnityEngine.GameObject[] logic_uScriptAct_SetLayer_Target_64 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Fixed LayerMask value passed unchanged with each call.
    /// </summary>
    UnityEngine.LayerMask logic_uScriptAct_SetLayer_Layer_64 = (UnityEngine.LayerMask)33554432;
    /// <summary>
    /// True, so the call asks for the layer to be applied to children as well.
    /// </summary>
    bool logic_uScriptAct_SetLayer_ApplyToChildren_64 = (bool)true;
    //logic node exposed properties
    bool logic_uScriptAct_SetLayer_Out_64 = true;

    /// <summary>
    /// Copied from the event args before the relay chain starts; Relay_OnCustomEvent_3 moves it
    /// into local_4.
    /// </summary>
    private string event_UnityEngine_GameObject_EventName_3 = string.Empty;
    /// <summary>
    /// Sender from the last received event; recorded but not passed into any node here.
    /// </summary>
    private UnityEngine.GameObject event_UnityEngine_GameObject_Sender_3 = default(UnityEngine.GameObject);


    /// <summary>
    /// Nothing is set up here; wiring happens in SetParent, Awake and Start.
    /// </summary>
    public onBeaten()
    {
    }

    /// <summary>
    /// Runs from Start; besides re-recording tracked values it binds owner_Connection_2 to the
    /// parent and attaches the custom event handler.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        // While not yet registered the condition is true for every tracked value, so each
        // _previous copy is forced to the current value.
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        if ((local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
        }
        if ((Attacker_previous != Attacker) || m_RegisteredForEvents == false)
        {
            Attacker_previous = Attacker;
        }
        // Binds the owner only when it is still null or this script is not registered; once
        // registered with a non-null owner the binding is kept.
        if ((null == owner_Connection_2) || m_RegisteredForEvents == false)
        {
            // Any earlier owner is replaced by the parent given to SetParent.
            owner_Connection_2 = parentGameObject;
            if ((null != owner_Connection_2))
            {
                // The owner gets a uScript_CustomEvent component if it has none, so the handler
                // always has something to attach to.
                uScript_CustomEvent eventSender = owner_Connection_2.GetComponent<uScript_CustomEvent>();
                if ((null == eventSender))
                {
                    eventSender = owner_Connection_2.AddComponent<uScript_CustomEvent>();
                }
                if ((null != eventSender))
                {
                    // Events raised on the owner now reach Instance_OnCustomEvent_3.
                    eventSender.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_3);
                }
            }
        }
    }

    /// <summary>
    /// Runs from OnEnable, which Unity calls before Start on first activation, so at that point
    /// owner_Connection_2 may still be null and nothing is attached; after a disable and re-enable
    /// it reuses the owner bound earlier.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        if ((local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
        }
        if ((Attacker_previous != Attacker) || m_RegisteredForEvents == false)
        {
            Attacker_previous = Attacker;
        }
        // Attaches only while unregistered; unlike SyncUnityHooks it never assigns
        // owner_Connection_2 itself.
        if (m_RegisteredForEvents == false)
        {
            // A null owner skips attaching silently.
            if ((null != owner_Connection_2))
            {
                uScript_CustomEvent eventSender = owner_Connection_2.GetComponent<uScript_CustomEvent>();
                if ((null == eventSender))
                {
                    eventSender = owner_Connection_2.AddComponent<uScript_CustomEvent>();
                }
                if ((null != eventSender))
                {
                    eventSender.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_3);
                }
            }
        }
    }

    private void SyncEventListeners()
    {
    }
    
        /// <summary>
        /// Called from OnDisable to detach the handler attached by the hook methods.
        /// </summary>
        void UnregisterEventListeners()
        {
            if ((null != owner_Connection_2))
            {
                // Only looks up the component and never adds one, so nothing is created while
                // disabling.
                uScript_CustomEvent eventSender = owner_Connection_2.GetComponent<uScript_CustomEvent>();
                if ((null != eventSender))
                {
                    // Removing with a fresh delegate works because delegates compare equal when
                    // they share target and method.
                    eventSender.OnCustomEvent -= new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_3);
                }
            }
        }
        
        /// <summary>
        /// Stores the parent for the later owner binding and hands the same object to every node
        /// instance.
        /// </summary>
        public override void SetParent(UnityEngine.GameObject g){
          parentGameObject = g;
          logic_uScriptCon_CompareString_uScriptCon_CompareString_0.SetParent(g);
          logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_5.SetParent(g);
          logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.SetParent(g);
          logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9.SetParent(g);
          logic_playActionByName_playActionByName_13.SetParent(g);
          logic_uScriptAct_GetGameObjectByName_uScriptAct_GetGameObjectByName_15.SetParent(g);
          logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.SetParent(g);
          logic_uScriptCon_CompareString_uScriptCon_CompareString_18.SetParent(g);
          logic_uScriptAct_Particles_uScriptAct_Particles_19.SetParent(g);
          logic_uScriptCon_CompareString_uScriptCon_CompareString_20.SetParent(g);
          logic_uScriptCon_CompareString_uScriptCon_CompareString_21.SetParent(g);
          logic_uScriptAct_LookAt_uScriptAct_LookAt_22.SetParent(g);
          logic_uScriptAct_SendCustomEventInt_uScriptAct_SendCustomEventInt_25.SetParent(g);
          logic_uScriptAct_SetLayer_uScriptAct_SetLayer_64.SetParent(g);
        }
        /// <summary>
        /// Wires the node output events to local handlers; OnDestroy removes exactly this set.
        /// </summary>
        public void Awake()
        {
            logic_playActionByName_playActionByName_13.Awake();
            // Spawn completion copies the spawned object into local_8 before its relay runs.
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.FinishedSpawning += new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_7);
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_9);
            logic_playActionByName_playActionByName_13.Out += new playActionByName.uScriptEventHandler( playActionByName_Out_13 );
            logic_playActionByName_playActionByName_13.Finished += new playActionByName.uScriptEventHandler( playActionByName_Finished_13 );
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_16);
            logic_uScriptAct_LookAt_uScriptAct_LookAt_22.Finished += new uScriptAct_LookAt.uScriptEventHandler(uScriptAct_LookAt_Finished_22);
        }
        /// <summary>
        /// First point where the owner is bound and the event handler attached.
        /// </summary>
        public void Start()
        {
            SyncUnityHooks();
            // Set after syncing so the sync pass still sees the unregistered state and attaches
            // the handler.
            m_RegisteredForEvents = true;
            logic_playActionByName_playActionByName_13.Start();
        }
        /// <summary>
        /// Attaches the handler again when re-enabled, using the owner bound in an earlier Start.
        /// </summary>
        public void OnEnable()
        {
            RegisterForUnityHooks();
            // Marks registration so later change checks only fire on real changes.
            m_RegisteredForEvents = true;
            logic_playActionByName_playActionByName_13.OnEnable();
        }
        /// <summary>
        /// The action node is disabled first, then the event handler is detached and registration
        /// cleared so the next enable attaches again.
        /// </summary>
        public void OnDisable()
        {
            logic_playActionByName_playActionByName_13.OnDisable();
            UnregisterEventListeners();
            m_RegisteredForEvents = false;
        }
        /// <summary>
        /// Per-frame driver: either resumes a relay stopped at a breakpoint or refreshes editor
        /// values and ticks the nodes that do work over time.
        /// </summary>
        public void Update()
        {
            // Gives a fresh step budget each frame while the count is under the limit; a count
            // already at the limit is left unchanged.
            if( this.relayCallCount < MaxRelayCallCount )
            {
                this.relayCallCount = 0;
            }
            // A pending continuation takes the whole frame, so the node Update calls below are
            // skipped on that frame.
            if (null != m_ContinueExecution)
            {
                ContinueExecution continueCall = m_ContinueExecution;
                // The continuation is cleared and the breakpoint flag dropped before invoking it,
                // so the resumed relay can pass CheckDebugBreak.
                m_ContinueExecution = null;
                m_Breakpoint = false;
                continueCall( );
            }
            else{
                // Pushes current variable values to the master component every frame no breakpoint
                // is pending.
                UpdateEditorValues();

                SyncEventListeners();



                // Ticks the nodes whose completion events are handled here, so their Finished or
                // FinishedSpawning outputs can fire on later frames.
                logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.Update();
                logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9.Update();
                logic_playActionByName_playActionByName_13.Update();
                logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.Update();
                logic_uScriptAct_LookAt_uScriptAct_LookAt_22.Update();
            }
        }
        /// <summary>
        /// Detaches the handlers added in Awake and then forwards OnDestroy to the action node.
        /// </summary>
        public void OnDestroy() 
        {
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.FinishedSpawning -= new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_7);
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_9);
            logic_playActionByName_playActionByName_13.Out -= new playActionByName.uScriptEventHandler( playActionByName_Out_13 );
            logic_playActionByName_playActionByName_13.Finished -= new playActionByName.uScriptEventHandler( playActionByName_Finished_13 );
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_16);
            logic_uScriptAct_LookAt_uScriptAct_LookAt_22.Finished -= new uScriptAct_LookAt.uScriptEventHandler(uScriptAct_LookAt_Finished_22);
            logic_playActionByName_playActionByName_13.OnDestroy();
        }
        /// <summary>
        /// Entry point for custom events raised on the owner; the name and sender are stored before
        /// the relay chain reads them.
        /// </summary>
        void Instance_OnCustomEvent_3(object o, uScript_CustomEvent.CustomEventBoolArgs e)
        {
            // Same conditional reset as in Update, so each incoming event starts with a fresh
            // budget unless the limit was already reached.
            if( this.relayCallCount < MaxRelayCallCount )
            {
                this.relayCallCount = 0;
            }
            // Stored first because Relay_OnCustomEvent_3 reads the event name from this field
            // rather than from the args.
            event_UnityEngine_GameObject_Sender_3 = e.Sender;
            event_UnityEngine_GameObject_EventName_3 = e.EventName;
            // Every received event runs the chain; filtering by name happens in the comparison
            // nodes.
            Relay_OnCustomEvent_3();
        }

    /// <summary>
    /// Takes the spawned object from the node's out field so later steps target the right object.
    /// </summary>
    void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_7(object o, System.EventArgs e)
    {
        // Reads the field filled by the last spawn call, not anything from the event args.
        local_8_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_7;
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        Relay_FinishedSpawning_7();
    }

    /// <summary>
    /// Forwards the effect animation's Finished event to its relay.
    /// </summary>
    void uScriptAct_PlayAnimation_Finished_9(object o, System.EventArgs e)
    {
        Relay_Finished_9();
    }

    /// <summary>
    /// Forwards the action node's Out event to its relay.
    /// </summary>
    void playActionByName_Out_13( object o, playActionByName.LogicEventArgs e )
    {
        Relay_Out_13();
    }

    /// <summary>
    /// Forwards the action node's Finished event; this path leads to the completion event.
    /// </summary>
    void playActionByName_Finished_13( object o, playActionByName.LogicEventArgs e )
    {
        Relay_Finished_13();
    }

    /// <summary>
    /// Forwards the second animation's Finished event to its relay.
    /// </summary>
    void uScriptAct_PlayAnimation_Finished_16(object o, System.EventArgs e)
    {
        Relay_Finished_16();
    }

    /// <summary>
    /// Forwards Look At's Finished event, which starts the particles-or-animation choice.
    /// </summary>
    void uScriptAct_LookAt_Finished_22(object o, System.EventArgs e)
    {
        Relay_Finished_22();
    }



    /// <summary>
    /// Gate for the whole hit response: continues only when the stored event name equals the local
    /// "OnHit" value.
    /// </summary>
    private void Relay_In_0()
    {
        // Post-increment compares the old count: at 999 the check passes and the count becomes
        // 1000, and the next guarded relay sees 1000, logs and returns.
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        // Returns early when paused or newly stopped here; Update later calls this method again
        // through the continuation.
        if( CheckDebugBreak( "5090d2c2-cdc7-4922-8e40-479c64813212", "Compare String", new ContinueExecution(this.Relay_In_0) ) )
        {
            return;
        }

        // A is refreshed from the last event name on every call.
        logic_uScriptCon_CompareString_A_0 = local_4_System_String;
        //pass Input B
        logic_uScriptCon_CompareString_B_0 = local_OnHit_System_String;
        // Result is read back from the node's Same property after In returns.
        logic_uScriptCon_CompareString_uScriptCon_CompareString_0.In(logic_uScriptCon_CompareString_A_0, logic_uScriptCon_CompareString_B_0 );
        //pull target values back

        bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_0.Same;
        //path same
        if (test_0 == true)
        {
            // The action is started before the effect branch, so both run in the same call when
            // the name matches.
            Relay_In_13();
            Relay_In_21();
        }
        
    }

    /// <summary>
    /// Starts the chain for a received event; this relay does not touch relayCallCount, only the
    /// relays it calls do.
    /// </summary>
    private void Relay_OnCustomEvent_3()
    {
        // When paused or stopped here, the event name is not copied and no comparison runs until
        // resumed.
        if( CheckDebugBreak( "dd272c71-f7f1-42a9-a919-7cf722e3d9fd", "Custom Event", new ContinueExecution(this.Relay_OnCustomEvent_3) ) )
        {
            return;
        }

        {
        // Event name copied into the shared local read by both comparison nodes.
        local_4_System_String = event_UnityEngine_GameObject_EventName_3;

        }
        // Both comparisons run for every event, node 0 first, then node 18.
        Relay_In_0();

        Relay_In_18();
    }

    /// <summary>
    /// Finds the BindPoint child under the owner and, on success, spawns the effect there.
    /// </summary>
    private void Relay_In_5()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at get child GameObject position by name recursively.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "5e9076cb-5c14-4df3-a8c4-2da254fa7177", "get child GameObject position by name recursively", new ContinueExecution(this.Relay_In_5) ) )
        {
            return;
        }

        //custom action - GetChildRecursively
        //pass Input Owner
        logic_uScriptAct_GetChildRecursively_root_5 = owner_Connection_2;
        //pass Input Name
        logic_uScriptAct_GetChildRecursively_name_5 = BindPoint;
        // The returned Vector3 is kept even if the lookup fails, but only Success leads on to
        // spawning.
        logic_uScriptAct_GetChildRecursively_Return_5 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_5.In(logic_uScriptAct_GetChildRecursively_root_5, logic_uScriptAct_GetChildRecursively_name_5);
        //pull target values back
        local_6_UnityEngine_Vector3 = logic_uScriptAct_GetChildRecursively_Return_5;


        // A failed lookup ends the effect branch with nothing spawned.
        bool test_0 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_5.Success;
        //path success
        if (test_0 == true)
        {
            Relay_In_7();
        }
        
    }
        
    /// <summary>
    /// Applies the recursion guard and breakpoint check; no further node follows this output.
    /// </summary>
    void Relay_FinishedSpawning_7()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "1373012f-ee91-494c-a978-0f1046ee6f80", "Spawn Prefab At Location", new ContinueExecution(this.Relay_FinishedSpawning_7) ) )
        {
            return;
        }

    }

    /// <summary>
    /// Spawns EffectName at the bind point position, then points and re-layers the spawned object.
    /// </summary>
    private void Relay_In_7()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "1373012f-ee91-494c-a978-0f1046ee6f80", "Spawn Prefab At Location", new ContinueExecution(this.Relay_In_7) ) )
        {
            return;
        }

        // Name and position are refreshed on every call; the other inputs keep their field values.
        logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_7 = EffectName;
        logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_7 = local_6_UnityEngine_Vector3;
        // The spawned object comes back through an out parameter, so local_8 is set before the
        // next steps read it.
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_7, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_7, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_7, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_7, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_7, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_7, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_7);
        //pull target values back
        local_8_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_7;
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }


        // Only the Immediate output continues, read from the node after In returns.
        bool test_0 = logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_7.Immediate;
        //path immediate
        if (test_0 == true)
        {
            // Look At runs before Set Layer; the particles-or-animation choice waits for Look At's
            // Finished event.
            Relay_In_22();
            Relay_In_64();
        }
        
    }

    /// <summary>
    /// Applies the recursion guard and breakpoint check; no further node follows this output.
    /// </summary>
    private void Relay_Finished_9()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "054d2cd1-2dfa-4736-b623-e067b7da6788", "Play Animation", new ContinueExecution(this.Relay_Finished_9) ) )
        {
            return;
        }

    }

    /// <summary>
    /// Plays EffectAnim on the spawned object, reached when EffectAnim is not empty.
    /// </summary>
    private void Relay_In_9()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "054d2cd1-2dfa-4736-b623-e067b7da6788", "Play Animation", new ContinueExecution(this.Relay_In_9) ) )
        {
            return;
        }

        // A one-element list is built because the node takes an array of targets.
        System.Collections.Generic.List<UnityEngine.GameObject> list_9 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        // If nothing was spawned, local_8 may be null and is still passed in the array.
        list_9.Add(local_8_UnityEngine_GameObject);
        logic_uScriptAct_PlayAnimation_Target_9 = list_9.ToArray();
        logic_uScriptAct_PlayAnimation_Animation_9 = EffectAnim;
        // Speed, wrap mode and stop-others come from their fixed fields.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_9.In(logic_uScriptAct_PlayAnimation_Target_9, logic_uScriptAct_PlayAnimation_Animation_9, logic_uScriptAct_PlayAnimation_SpeedFactor_9, logic_uScriptAct_PlayAnimation_AnimWrapMode_9, logic_uScriptAct_PlayAnimation_StopOtherAnimations_9 );
    }

        
    /// <summary>
    /// Applies the recursion guard and breakpoint check; no further node follows this output.
    /// </summary>
    void Relay_Out_13()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "e2ec29d5-f3d0-4159-b954-195168b3ddcf", "Play Action By Name", new ContinueExecution(this.Relay_Out_13) ) )
        {
            return;
        }

    }

    /// <summary>
    /// Action completion: after the guard and breakpoint check, sends the "onBeatenOver" event.
    /// </summary>
    void Relay_Finished_13()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "e2ec29d5-f3d0-4159-b954-195168b3ddcf", "Play Action By Name", new ContinueExecution(this.Relay_Finished_13) ) )
        {
            return;
        }

        // Sends Round as the event value.
        Relay_SendCustomEvent_25();

    }

    /// <summary>
    /// Plays ActionName on the owner with the fixed second argument and the current factor.
    /// </summary>
    private void Relay_In_13()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "e2ec29d5-f3d0-4159-b954-195168b3ddcf", "Play Action By Name", new ContinueExecution(this.Relay_In_13) ) )
        {
            return;
        }

        //custom action - playActionByName
        //pass Input Name
        logic_playActionByName_Animation_13 = ActionName;
        //pass Input Target
        logic_playActionByName_Target_13 = owner_Connection_2;
        // factor is read at call time, so a change to the public field affects the next hit.
        logic_playActionByName_factor_13 = factor;
        // The node's Out and Finished outputs reach this class only through the events wired in
        // Awake.
        logic_playActionByName_playActionByName_13.In(logic_playActionByName_Animation_13, logic_playActionByName_Name_13, logic_playActionByName_Target_13, logic_playActionByName_factor_13 );

    }

        
    /// <summary>
    /// Looks up the object by the fixed name and, if found, plays the second animation on it.
    /// </summary>
    private void Relay_In_15()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Get GameObject By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "38a7ea32-ae5e-419e-ab32-7be19e0f6674", "Get GameObject By Name", new ContinueExecution(this.Relay_In_15) ) )
        {
            return;
        }

        //pass Input Name
        logic_uScriptAct_GetGameObjectByName_uScriptAct_GetGameObjectByName_15.In(logic_uScriptAct_GetGameObjectByName_Name_15, out logic_uScriptAct_GetGameObjectByName_gameObject_15);
        //pull target values back
        local_17_UnityEngine_GameObject = logic_uScriptAct_GetGameObjectByName_gameObject_15;
        if ((local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
        }


        // Only GameObjectFound continues; a miss ends this path.
        bool test_0 = logic_uScriptAct_GetGameObjectByName_uScriptAct_GetGameObjectByName_15.GameObjectFound;
        //path found
        if (test_0 == true)
        {
            Relay_In_16();
        }
        
    }

    /// <summary>
    /// Applies the recursion guard and breakpoint check; no further node follows this output.
    /// </summary>
    private void Relay_Finished_16()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "8bb6d396-71c8-47da-9283-13c025acbaae", "Play Animation", new ContinueExecution(this.Relay_Finished_16) ) )
        {
            return;
        }

    }

    /// <summary>
    /// Plays the fixed clip on the found object at the speed held in factor.
    /// </summary>
    private void Relay_In_16()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "8bb6d396-71c8-47da-9283-13c025acbaae", "Play Animation", new ContinueExecution(this.Relay_In_16) ) )
        {
            return;
        }

        System.Collections.Generic.List<UnityEngine.GameObject> list_16 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
        }
        list_16.Add(local_17_UnityEngine_GameObject);
        logic_uScriptAct_PlayAnimation_Target_16 = list_16.ToArray();
        // factor replaces the zero initial speed; with the default factor of 3.0 the clip is
        // requested at speed 3.
        logic_uScriptAct_PlayAnimation_SpeedFactor_16 = factor;
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.In(logic_uScriptAct_PlayAnimation_Target_16, logic_uScriptAct_PlayAnimation_Animation_16, logic_uScriptAct_PlayAnimation_SpeedFactor_16, logic_uScriptAct_PlayAnimation_AnimWrapMode_16, logic_uScriptAct_PlayAnimation_StopOtherAnimations_16 );
    }


        
    /// <summary>
    /// Compares the event name against the fixed B string of node 18.
    /// </summary>
    private void Relay_In_18()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "743d1206-ecb9-49ad-bf76-cdb771860ee7", "Compare String", new ContinueExecution(this.Relay_In_18) ) )
        {
            return;
        }

        // Only A is refreshed; B keeps its fixed value.
        logic_uScriptCon_CompareString_A_18 = local_4_System_String;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_18.In(logic_uScriptCon_CompareString_A_18, logic_uScriptCon_CompareString_B_18 );
    }

        
    /// <summary>
    /// Starts emission on the spawned object, reached when EffectAnim is empty.
    /// </summary>
    void Relay_StartEmitting_19()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Particles.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "827cd912-dedd-4ffb-babb-c523a69dc033", "Particles", new ContinueExecution(this.Relay_StartEmitting_19) ) )
        {
            return;
        }

        System.Collections.Generic.List<UnityEngine.GameObject> list_19 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        list_19.Add(local_8_UnityEngine_GameObject);
        logic_uScriptAct_Particles_Target_19 = list_19.ToArray();
        // ClearParticles is passed as false.
        logic_uScriptAct_Particles_uScriptAct_Particles_19.StartEmitting(logic_uScriptAct_Particles_Target_19, logic_uScriptAct_Particles_ClearParticles_19);
    }

    void Relay_StopEmitting_19()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Particles.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "827cd912-dedd-4ffb-babb-c523a69dc033", "Particles", new ContinueExecution(this.Relay_StopEmitting_19) ) )
        {
            return;
        }

        System.Collections.Generic.List<UnityEngine.GameObject> list_19 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        list_19.Add(local_8_UnityEngine_GameObject);
        logic_uScriptAct_Particles_Target_19 = list_19.ToArray();
        logic_uScriptAct_Particles_uScriptAct_Particles_19.StopEmitting(logic_uScriptAct_Particles_Target_19, logic_uScriptAct_Particles_ClearParticles_19);
    }

        
    /// <summary>
    /// Runs after Look At finishes and chooses between particles and the effect animation based on
    /// EffectAnim.
    /// </summary>
    void Relay_In_20()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "ea7aca24-733b-498d-8a98-84d45b5ba16c", "Compare String", new ContinueExecution(this.Relay_In_20) ) )
        {
            return;
        }

        // A is refreshed from the public field on each call, so a change between hits is honoured.
        logic_uScriptCon_CompareString_A_20 = EffectAnim;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_20.In(logic_uScriptCon_CompareString_A_20, logic_uScriptCon_CompareString_B_20 );
        //pull target values back

        bool test_0 = logic_uScriptCon_CompareString_uScriptCon_CompareString_20.Same;
        // Both outputs are read, but with an empty B exactly one of Same or Different is expected
        // to be true.
        bool test_1 = logic_uScriptCon_CompareString_uScriptCon_CompareString_20.Different;
        //path same
        if (test_0 == true)
        {
            // Empty EffectAnim starts the particles.
            Relay_StartEmitting_19();
        }

        //path different
        if (test_1 == true)
        {
            // Any non-empty EffectAnim plays that clip on the spawned object.
            Relay_In_9();
        }
        
    }


        
    /// <summary>
    /// Skips the spawn branch when EffectName is empty by following only the Different output.
    /// </summary>
    void Relay_In_21()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "c51071b5-8274-4d5c-a68f-e7fdcd351f30", "Compare String", new ContinueExecution(this.Relay_In_21) ) )
        {
            return;
        }

        // For example EffectName "" gives Same, so nothing is spawned; any other name continues to
        // the bind point lookup.
        logic_uScriptCon_CompareString_A_21 = EffectName;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_21.In(logic_uScriptCon_CompareString_A_21, logic_uScriptCon_CompareString_B_21 );
        //pull target values back

        bool test_1 = logic_uScriptCon_CompareString_uScriptCon_CompareString_21.Different;
        //path different
        if (test_1 == true)
        {
            // Continues to the child lookup, which then spawns on success.
            Relay_In_5();
        }

    }

        
    /// <summary>
    /// Look At completion: after the guard and breakpoint check it runs the particles-or-animation
    /// choice.
    /// </summary>
    private void Relay_Finished_22()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "8d225e4a-221a-45cc-b7b5-411819411122", "Look At", new ContinueExecution(this.Relay_Finished_22) ) )
        {
            return;
        }

        // Runs in the relay reached from Look At's Finished event.
        Relay_In_20();

    }

    /// <summary>
    /// Points the spawned object at the public focus GameObject.
    /// </summary>
    private void Relay_In_22()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "8d225e4a-221a-45cc-b7b5-411819411122", "Look At", new ContinueExecution(this.Relay_In_22) ) )
        {
            return;
        }

        System.Collections.Generic.List<UnityEngine.GameObject> list_22 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        list_22.Add(local_8_UnityEngine_GameObject);
        // A single-target array holding the spawned object.
        logic_uScriptAct_LookAt_Target_22 = list_22.ToArray();
        if ((Attacker_previous != Attacker) || m_RegisteredForEvents == false)
        {
            Attacker_previous = Attacker;
        }
        // The focus is the GameObject itself, replacing the initial empty string.
        logic_uScriptAct_LookAt_Focus_22 = Attacker;
        // Time and lock axis keep their fixed field values.
        logic_uScriptAct_LookAt_uScriptAct_LookAt_22.In(logic_uScriptAct_LookAt_Target_22, logic_uScriptAct_LookAt_Focus_22, logic_uScriptAct_LookAt_time_22, logic_uScriptAct_LookAt_lockAxis_22 );
    }

        
    /// <summary>
    /// Sends the completion event with the current Round value.
    /// </summary>
    private void Relay_SendCustomEvent_25()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Send Custom Event (Int).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "6e45c7e6-a3c2-4850-ae9e-ec6e55b4ccf4", "Send Custom Event (Int)", new ContinueExecution(this.Relay_SendCustomEvent_25) ) )
        {
            return;
        }

        // Round is read at send time, so the value current when the action finishes is sent.
        logic_uScriptAct_SendCustomEventInt_EventValue_25 = Round;
        // Name, send group and sender come from their fixed fields; only the value varies.
        logic_uScriptAct_SendCustomEventInt_uScriptAct_SendCustomEventInt_25.SendCustomEvent(logic_uScriptAct_SendCustomEventInt_EventName_25, logic_uScriptAct_SendCustomEventInt_EventValue_25, logic_uScriptAct_SendCustomEventInt_sendGroup_25, logic_uScriptAct_SendCustomEventInt_EventSender_25);
    }
        
    /// <summary>
    /// Moves the spawned object to the fixed layer, children included.
    /// </summary>
    private void Relay_In_64()
    {
        if( relayCallCount++ >= MaxRelayCallCount )
        {
            uScriptDebug.Log( "Possible infinite loop detected in uScript onBeaten.uscript at Set Layer.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning );
            return;
        }

        if( CheckDebugBreak( "18542c32-d6f2-42d5-b90b-d757522f6cd7", "Set Layer", new ContinueExecution(this.Relay_In_64) ) )
        {
            return;
        }

        System.Collections.Generic.List<UnityEngine.GameObject> list_64 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if ((local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject) || m_RegisteredForEvents == false)
        {
            local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
        }
        // A null local_8 is still added when nothing was spawned.
        list_64.Add(local_8_UnityEngine_GameObject);
        logic_uScriptAct_SetLayer_Target_64 = list_64.ToArray();
        // The mask and ApplyToChildren flag come from their fixed fields.
        logic_uScriptAct_SetLayer_uScriptAct_SetLayer_64.In(logic_uScriptAct_SetLayer_Target_64, logic_uScriptAct_SetLayer_Layer_64, logic_uScriptAct_SetLayer_ApplyToChildren_64 );
    }













    /// <summary>
    /// Mirrors every watched variable into the master component, each under two keys: a
    /// script-qualified name and a GUID.
    /// </summary>
    private void UpdateEditorValues()
    {
        // Each variable is pushed twice, once per key, so both lookups see the same value.
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:OnHit", this.local_OnHit_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("207466bd-2a2a-4083-952c-0500f99314c1", this.local_OnHit_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:4", this.local_4_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("1ce76544-bf43-4fe1-be0c-9caa4da86344", this.local_4_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:6", this.local_6_UnityEngine_Vector3);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("bdf04bf2-7a69-4a06-a67c-33bab4c821b2", this.local_6_UnityEngine_Vector3);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:8", this.local_8_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("4f9efe95-4a2c-4d71-9b32-4f1fd62f1710", this.local_8_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:BindPoint", this.BindPoint);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("2ccbbe5e-354e-48ad-a504-02ff5a65638c", this.BindPoint);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:EffectName", this.EffectName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5bc0e6ba-ed2d-427a-a6a6-b9effb1eae30", this.EffectName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:EffectAnim", this.EffectAnim);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("561c16da-9075-47ff-b8b7-ee867a8f62d2", this.EffectAnim);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:ActionName", this.ActionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("dd856233-789e-4965-98df-250174927f36", this.ActionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:17", this.local_17_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a2016671-e123-447f-8089-7fee8a620b85", this.local_17_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:Attacker", this.Attacker);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("0214179b-3970-4dc7-9de6-0d201baf4e82", this.Attacker);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:Round", this.Round);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ee8d5871-b808-422c-a155-9fbff0906c6d", this.Round);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("onBeaten.uscript:factor", this.factor);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("55ebbc78-845b-4fa1-a772-97ceff8c75f9", this.factor);
    }

    /// <summary>
    /// Returns true when the calling relay must stop: either a pause is already active, or this
    /// node has a breakpoint and has not just been resumed.
    /// </summary>
    private bool CheckDebugBreak( string guid, string name, ContinueExecution method )
    {
        // While paused, every relay stops here, so no node runs until Update invokes the stored
        // continuation.
        if( m_Breakpoint )
        {
            return true;
        }

        // Only GUIDs registered as breakpoints in the master component are considered.
        if( uScript_MasterComponent.LatestMasterComponent.HasBreakpoint( guid ) )
        {
            // Equal GUIDs mean this call is the resumed one: the breakpoint is cleared so it fires
            // again next time, and false lets the relay proceed.
            if( uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid )
            {
                // Cleared so the next arrival at this node stops again.
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
            }
            else
            {
                // First arrival: record this node as current so the resumed call takes the branch
                // above.
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                UpdateEditorValues();
                UnityEngine.Debug.Log( "uScript BREAK Node:" + name + " ((Time: " + UnityEngine.Time.time + "" );
                // Unity's Debug.Break pauses the editor; the continuation runs on the next Update
                // after play resumes.
                UnityEngine.Debug.Break();
                // Stores the relay to rerun; for example Relay_In_7 stops here, Update clears the
                // flag and calls Relay_In_7 again, which then passes through the matching GUID
                // branch.
                m_ContinueExecution = method.Invoke;
                m_Breakpoint = true;
                return true;
            }
        }
        // No breakpoint for this GUID, so the relay continues normally.
        return false;
    }

    
    /// <summary>
    /// Signature of the stored continuation: a parameterless relay method called again from Update.
    /// </summary>
    private delegate void ContinueExecution( );





















}
