/// <summary>
/// Runs one attack sequence for the GameObject handed to SetParent, as a chain of nodes joined by
/// their completion events. When the owner's uScript_Global raises uScriptStart, three branches
/// begin in order: a goback node starts, a child named AngryBindPoint is searched for and, if
/// found, the AngryEffect prefab is spawned there and prepared, and AngryAction is played on the
/// owner. When AngryAction finishes, the spurt node is given Target, the owner and Defender; its
/// end plays actionName, whose end calls goback's Look_at, and goback's end sends OnAttackOver,
/// with custom events sent between these stages. Every counted relay shares relayCallCount as a
/// per-burst call budget, and all relays go through CheckDebugBreak so an editor breakpoint can
/// pause a relay and Update can resume it. SetParent has to run before Start, because Start copies
/// the parent into owner_Connection_2 and attaches the event handlers there.
/// </summary>
[System.Serializable]
[FriendlyNameAttribute("", "")]
[NodePath("Graphs")]
public class stuntshortattack : uScriptLogic
{
    /// <summary>
    /// Budget of counted relays per burst: each relay that checks it logs a warning and returns
    /// without work once relayCallCount has reached 1000.
    /// </summary>
    private const int MaxRelayCallCount= 1000;
    /// <summary>
    /// Set by SetParent and adopted as owner_Connection_2 by SyncUnityHooks; the same object is
    /// handed to every node.
    /// </summary>
    private UnityEngine.GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// False until Start or OnEnable completes and false again after OnDisable; while false every
    /// _previous guard copies unconditionally and SyncUnityHooks re-reads the parent and
    /// re-subscribes.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    /// <summary>
    /// Relays run since the last reset; Update and the three external event handlers reset it, node
    /// completion handlers do not, so one chain started by an event shares one budget.
    /// </summary>
    private int relayCallCount = 0;
    
    /// <summary>
    /// Fed by Relay_In_0 after AngryAction finishes; its Finished event plays actionName and sends
    /// onStartPlayAttack.
    /// </summary>
    private spurt logic_spurt_spurt_0 = new spurt( );
    
    /// <summary>
    /// Plays actionName on the owner; its Finished event calls goback's Look_at and sends
    /// onEndPlayAttack.
    /// </summary>
    private playActionByName logic_playActionByName_playActionByName_1 = new playActionByName( );
    
    /// <summary>
    /// Entered twice: through In at uScriptStart and through Look_at after actionName ends; its
    /// Finished event, from whichever entry, sends OnAttackOver.
    /// </summary>
    private goback logic_goback_goback_12 = new goback( );
    
    /// <summary>
    /// This send node and those suffixed 14, 15 and 84 each broadcast one fixed event name with
    /// owner_Connection_2 as the value: OnAttackOver here, then onStartPlayAttack, onEndPlayAttack
    /// and onEndAngry.
    /// </summary>
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13 = new uScriptAct_SendCustomEventObject( );
    
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14 = new uScriptAct_SendCustomEventObject( );
    
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15 = new uScriptAct_SendCustomEventObject( );
    
    /// <summary>
    /// Spawns the AngryEffect prefab at local_17_UnityEngine_Vector3; the spawned object becomes
    /// local_25_UnityEngine_GameObject, the target of every later effect node.
    /// </summary>
    private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19 = new uScriptAct_SpawnPrefabAtLocation( );
    
    /// <summary>
    /// Compares the string picked from the spawned object's animation list with
    /// logic_uScriptCon_CompareString_B_21; its Same output starts particles and its Different
    /// output plays an animation.
    /// </summary>
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_21 = new uScriptCon_CompareString( );
    
    /// <summary>
    /// Reads the spawned object's animation names, filtered by an empty filter string, into
    /// local_28_System_StringArray.
    /// </summary>
    private uScriptAct_GetAnimations logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_22 = new uScriptAct_GetAnimations( );
    
    /// <summary>
    /// Searches the owner's hierarchy for a child named AngryBindPoint and returns its position;
    /// its Success flag is what allows the spawn.
    /// </summary>
    private uScriptAct_GetChildRecursively logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_23 = new uScriptAct_GetChildRecursively( );
    
    /// <summary>
    /// Picks one entry from a copy of local_28_System_StringArray into local_20_System_String, by
    /// first, last, random or index depending on which relay calls it.
    /// </summary>
    private uScriptAct_AccessListString logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24 = new uScriptAct_AccessListString( );
    
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26 = new uScriptAct_PlayAnimation( );
    
    private uScriptAct_Particles logic_uScriptAct_Particles_uScriptAct_Particles_27 = new uScriptAct_Particles( );
    
    /// <summary>
    /// Plays AngryAction on the owner at uScriptStart; its Finished event starts the spurt node and
    /// sends onEndAngry.
    /// </summary>
    private playActionByName logic_playActionByName_playActionByName_29 = new playActionByName( );
    
    /// <summary>
    /// Puts the spawned object, and through ApplyToChildren its whole hierarchy, on the layer held
    /// in logic_uScriptAct_SetLayer_Layer_32 once spawning finishes.
    /// </summary>
    private uScriptAct_SetLayer logic_uScriptAct_SetLayer_uScriptAct_SetLayer_32 = new uScriptAct_SetLayer( );
    
    private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_84 = new uScriptAct_SendCustomEventObject( );
    
    /// <summary>
    /// Action played on the owner after the spurt node reports Finished.
    /// </summary>
    public string actionName = "";
    
    /// <summary>
    /// First action of the sequence, played on the owner as soon as uScriptStart arrives.
    /// </summary>
    public string AngryAction = "";
    
    /// <summary>
    /// Child name searched under the owner; when no child matches, Success stays off and nothing is
    /// spawned.
    /// </summary>
    public string AngryBindPoint = "";
    
    /// <summary>
    /// Prefab name passed to the spawn node; ResourcePath stays empty.
    /// </summary>
    public string AngryEffect = "";
    
    /// <summary>
    /// Passed unchanged as the factor to spurt, both playActionByName nodes and both goback entry
    /// points; read at each call, so a change takes effect at the next relay.
    /// </summary>
    public float factor = (float)3;
    
    /// <summary>
    /// Copied from the arguments of the last custom event the owner raised; only the event name is
    /// read afterwards.
    /// </summary>
    private UnityEngine.GameObject event_UnityEngine_GameObject_Sender_4 = default(UnityEngine.GameObject);
    
    private string event_UnityEngine_GameObject_EventName_4 = "";
    
    /// <summary>
    /// Filled into spurt's Defender argument; the separate Defender field goes to spurt's Focus
    /// argument instead.
    /// </summary>
    public UnityEngine.GameObject Target = default(UnityEngine.GameObject);
    /// <summary>
    /// Mirror of Target refreshed at each guard; the comparison only decides whether to copy, and
    /// nothing else in this class acts on the result.
    /// </summary>
    private UnityEngine.GameObject Target_previous= default(UnityEngine.GameObject);
    
    /// <summary>
    /// Owner GameObject: null until SyncUnityHooks copies parentGameObject, then used as attacker,
    /// action target, child-search root and the value of every custom event sent.
    /// </summary>
    private UnityEngine.GameObject owner_Connection_2 = default(UnityEngine.GameObject);
    
    /// <summary>
    /// Argument fields like this one are rewritten by their relay just before each node call, so
    /// each call sees the current public and local values, not those of an earlier run.
    /// </summary>
    private UnityEngine.GameObject logic_spurt_Defender_0 = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject logic_spurt_Attacker_0 = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject logic_playActionByName_Target_1 = default(UnityEngine.GameObject);
    
    private float logic_playActionByName_factor_1 = (float)0;
    
    private float logic_goback_factor_12 = (float)0;
    
    private UnityEngine.GameObject logic_goback_Attacker_12 = default(UnityEngine.GameObject);
    
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_13 = default(UnityEngine.Object);
    
    /// <summary>
    /// Never assigned, so the send call gets the enum's default value; the same holds for the other
    /// send groups, and the EventSender fields stay null.
    /// </summary>
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_13;
    
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_13 = default(UnityEngine.GameObject);
    
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_14 = default(UnityEngine.Object);
    
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_14;
    
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_14 = default(UnityEngine.GameObject);
    
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_15 = default(UnityEngine.Object);
    
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_15;
    
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_15 = default(UnityEngine.GameObject);
    
    private UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_19 = default(UnityEngine.GameObject);
    
    private int logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_19 = (int)0;
    
    private UnityEngine.GameObject logic_uScriptAct_GetAnimations_Target_22 = default(UnityEngine.GameObject);
    
    /// <summary>
    /// Out argument of GetAnimations; the array reference is then shared with
    /// local_28_System_StringArray, not copied.
    /// </summary>
    private string[] logic_uScriptAct_GetAnimations_Animations_22;
    
    private UnityEngine.GameObject logic_uScriptAct_GetChildRecursively_root_23 = default(UnityEngine.GameObject);
    
    /// <summary>
    /// Stays 0 in this class, so every list access call receives index 0.
    /// </summary>
    private int logic_uScriptAct_AccessListString_Index_24 = (int)0;
    
    private string logic_uScriptAct_AccessListString_Value_24;
    
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_26;
    
    private bool logic_uScriptAct_Particles_ClearParticles_27;
    
    private UnityEngine.GameObject logic_playActionByName_Target_29 = default(UnityEngine.GameObject);
    
    private float logic_playActionByName_factor_29 = (float)0;
    
    private UnityEngine.Object logic_uScriptAct_SendCustomEventObject_EventValue_84 = default(UnityEngine.Object);
    
    private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_84;
    
    private UnityEngine.GameObject logic_uScriptAct_SendCustomEventObject_EventSender_84 = default(UnityEngine.GameObject);
    /// <summary>
    /// The spawned effect, set right after the spawn call and again by the FinishedSpawning
    /// handler; GetAnimations, SetLayer, Particles and PlayAnimation all target it alone.
    /// </summary>
    private UnityEngine.GameObject local_25_UnityEngine_GameObject= default(UnityEngine.GameObject);
    private UnityEngine.GameObject local_25_UnityEngine_GameObject_previous= default(UnityEngine.GameObject);
    
    /// <summary>
    /// Passed to spurt as its Focus argument, typed object; it is not the value used for spurt's
    /// Defender parameter.
    /// </summary>
    public UnityEngine.GameObject Defender = default(UnityEngine.GameObject);
    private UnityEngine.GameObject Defender_previous= default(UnityEngine.GameObject);
    
    /// <summary>
    /// Spawn position, written by the child search even when it fails and read by Relay_In_19;
    /// starts at the origin.
    /// </summary>
    private UnityEngine.Vector3 local_17_UnityEngine_Vector3 = new UnityEngine.Vector3( (float)0, (float)0, (float)0 );
    
    /// <summary>
    /// Entry chosen from the animation list, compared in Relay_In_21.
    /// </summary>
    private string local_20_System_String = "";
    
    /// <summary>
    /// Animation names of the spawned object, replaced on each GetAnimations run; starts empty so a
    /// list access before any spawn sees no entries.
    /// </summary>
    private string[] local_28_System_StringArray = new string[] {};
    
    /// <summary>
    /// Name of the last custom event received, compared against local_onHitOver_System_String.
    /// </summary>
    private string local_6_System_String = "";
    
    private string local_onHitOver_System_String = "onHitOver";
    
    /// <summary>
    /// Position offset passed to the spurt node on every Relay_In_0 run.
    /// </summary>
    public UnityEngine.Vector3 offset = new UnityEngine.Vector3( (float)0, (float)0, (float)0 );
    private UnityEngine.Vector3 logic_spurt_offset_0 = default(UnityEngine.Vector3);
    private float logic_spurt_factor_0;
    /// <summary>
    /// Initial empty string is always overwritten with Defender before spurt is called.
    /// </summary>
    private object logic_spurt_Focus_0 = "";
    private string logic_playActionByName_Animation_1 = "";
    /// <summary>
    /// Fixed Name argument for the actionName playback; the AngryAction playback uses its own field
    /// with the same text.
    /// </summary>
    private string logic_playActionByName_Name_1 = "Appearance";
    private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_7 = new uScriptCon_CompareString();
    private string logic_uScriptCon_CompareString_A_7 = "";
    private string logic_uScriptCon_CompareString_B_7 = "";
    private bool logic_uScriptCon_CompareString_Same_7 = true;
    private bool logic_uScriptCon_CompareString_Different_7 = true;
    private string logic_uScriptAct_SendCustomEventObject_EventName_13 = "OnAttackOver";
    private bool logic_uScriptAct_SendCustomEventObject_Out_13 = true;
    private string logic_uScriptAct_SendCustomEventObject_EventName_14 = "onStartPlayAttack";
    private bool logic_uScriptAct_SendCustomEventObject_Out_14 = true;
    private string logic_uScriptAct_SendCustomEventObject_EventName_15 = "onEndPlayAttack";
    private bool logic_uScriptAct_SendCustomEventObject_Out_15 = true;
    private string logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_19 = "";
    private string logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_19 = "";
    private UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_19 = default(UnityEngine.Vector3);
    private UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_19 = new UnityEngine.Quaternion(  (float)0,  (float)0,  (float)0,  (float)0 );
    private string logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_19 = "";
    private bool logic_uScriptAct_SpawnPrefabAtLocation_Immediate_19 = (bool)true;
    private string logic_uScriptCon_CompareString_A_21 = "";
    private string logic_uScriptCon_CompareString_B_21 = "";
    private bool logic_uScriptCon_CompareString_Same_21 = true;
    private bool logic_uScriptCon_CompareString_Different_21 = true;
    private string logic_uScriptAct_GetAnimations_Filter_22 = "";
    private bool logic_uScriptAct_GetAnimations_Out_22 = true;
    private string logic_uScriptAct_GetChildRecursively_name_23 = "";
    private UnityEngine.Vector3 logic_uScriptAct_GetChildRecursively_Return_23;
    private bool logic_uScriptAct_GetChildRecursively_Success_23 = true;
    private bool logic_uScriptAct_GetChildRecursively_Failed_23 = true;
    /// <summary>
    /// Rebuilt from a fresh list copy of local_28_System_StringArray on every access, so the node
    /// never receives the array instance that GetAnimations returned.
    /// </summary>
    private string[] logic_uScriptAct_AccessListString_StringList_24 = new string[] {};
    private bool logic_uScriptAct_AccessListString_Out_24 = true;
    private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_26 = new UnityEngine.GameObject[] {};
    private string logic_uScriptAct_PlayAnimation_Animation_26 = "";
    /// <summary>
    /// Speed multiplier for the animation played on the spawned object; StopOtherAnimations below
    /// makes it replace whatever is playing.
    /// </summary>
    private float logic_uScriptAct_PlayAnimation_SpeedFactor_26 = (float)1.2;
    private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_26 = true;
    private bool logic_uScriptAct_PlayAnimation_Out_26 = true;
    private UnityEngine.GameObject[] logic_uScriptAct_Particles_Target_27 = new UnityEngine.GameObject[] {};
    private bool logic_uScriptAct_Particles_Out_27 = true;
    private string logic_playActionByName_Animation_29 = "";
    private string logic_playActionByName_Name_29 = "Appearance";
	private UnityEngine.GameObject[] logic_uScriptAct_SetLayer_Target_32 = new UnityEngine.GameObject[]{  };
	/// <summary>
	/// Layer value handed to SetLayer unchanged.
	/// </summary>
	private UnityEngine.LayerMask logic_uScriptAct_SetLayer_Layer_32 = (UnityEngine.LayerMask)33554432;
    private bool logic_uScriptAct_SetLayer_ApplyToChildren_32 = (bool)true;
    private bool logic_uScriptAct_SetLayer_Out_32 = true;
    private string logic_uScriptAct_SendCustomEventObject_EventName_84 = "onEndAngry";
    private bool logic_uScriptAct_SendCustomEventObject_Out_84 = true;
    
    /// <summary>
    /// All setup is done by field initializers; the owner arrives later through SetParent.
    /// </summary>
    public stuntshortattack()
    {
    }
    
    /// <summary>
    /// Called from Start: adopts parentGameObject as owner when none is set or registration is off,
    /// ensures the owner has uScript_Global and uScript_CustomEvent, and attaches the three
    /// external handlers.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        // The three _previous blocks keep each tracked GameObject's mirror current; they only copy
        // and have no other effect.
        if (((Target_previous != Target) 
                    || (m_RegisteredForEvents == false))) 
        {
            Target_previous = Target;
        }
        if (((Defender_previous != Defender) 
                    || (m_RegisteredForEvents == false))) 
        {
            Defender_previous = Defender;
        }
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        // Runs on the first sync, while m_RegisteredForEvents is still false, or when the owner is
        // null; a null parent leaves the owner null and attaches nothing.
        if (((owner_Connection_2 == null) 
                    || (m_RegisteredForEvents == false))) 
        {
            owner_Connection_2 = parentGameObject;
            if ((owner_Connection_2 != null)) 
            {
                // Adds uScript_Global when missing so the owner can raise uScriptStart, the event
                // that starts the whole sequence.
                uScript_Global temp_Component_1 = ((uScript_Global)(owner_Connection_2.GetComponent(typeof(uScript_Global))));
                if ((temp_Component_1 == null)) 
                {
                    temp_Component_1 = ((uScript_Global)(owner_Connection_2.AddComponent(typeof(uScript_Global))));
                }
                if ((temp_Component_1 != null)) 
                {
                    temp_Component_1.uScriptStart += new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
                    temp_Component_1.uScriptLateStart += new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
                }
                // uScript_CustomEvent is ensured the same way; its OnCustomEvent feeds
                // Instance_OnCustomEvent_4.
                uScript_CustomEvent temp_Component_2 = ((uScript_CustomEvent)(owner_Connection_2.GetComponent(typeof(uScript_CustomEvent))));
                if ((temp_Component_2 == null)) 
                {
                    temp_Component_2 = ((uScript_CustomEvent)(owner_Connection_2.AddComponent(typeof(uScript_CustomEvent))));
                }
                if ((temp_Component_2 != null)) 
                {
                    temp_Component_2.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
                }
            }
        }
    }
    
    /// <summary>
    /// Called from OnEnable; unlike SyncUnityHooks it never sets owner_Connection_2, so it attaches
    /// handlers only when an owner is already known and registration is off, as after OnDisable. If
    /// OnEnable runs before Start with no owner yet, nothing is attached until Start.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
        if (((Target_previous != Target) 
                    || (m_RegisteredForEvents == false))) 
        {
            Target_previous = Target;
        }
        if (((Defender_previous != Defender) 
                    || (m_RegisteredForEvents == false))) 
        {
            Defender_previous = Defender;
        }
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        // Both conditions are needed: without an owner there is nothing to look up, and while
        // registered the handlers are already attached.
        if (((m_RegisteredForEvents == false) 
                    && (null != owner_Connection_2))) 
        {
            uScript_Global temp_Component_5 = ((uScript_Global)(owner_Connection_2.GetComponent(typeof(uScript_Global))));
            if ((temp_Component_5 == null)) 
            {
                temp_Component_5 = ((uScript_Global)(owner_Connection_2.AddComponent(typeof(uScript_Global))));
            }
            if ((temp_Component_5 != null)) 
            {
                temp_Component_5.uScriptStart += new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
                temp_Component_5.uScriptLateStart += new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
            }
            uScript_CustomEvent temp_Component_6 = ((uScript_CustomEvent)(owner_Connection_2.GetComponent(typeof(uScript_CustomEvent))));
            if ((temp_Component_6 == null)) 
            {
                temp_Component_6 = ((uScript_CustomEvent)(owner_Connection_2.AddComponent(typeof(uScript_CustomEvent))));
            }
            if ((temp_Component_6 != null)) 
            {
                temp_Component_6.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
            }
        }
    }
    
    private void SyncEventListeners()
    {
    }
    
    /// <summary>
    /// Detaches the three external handlers; -= with a freshly built delegate works because C#
    /// delegates with the same target and method compare equal. Components are looked up, never
    /// removed, and a missing component is skipped.
    /// </summary>
    private void UnregisterEventListeners()
    {
        if ((null != owner_Connection_2)) 
        {
            uScript_Global temp_Component_1 = ((uScript_Global)(owner_Connection_2.GetComponent(typeof(uScript_Global))));
            if ((null != temp_Component_1)) 
            {
                temp_Component_1.uScriptStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
                temp_Component_1.uScriptLateStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
            }
            uScript_CustomEvent temp_Component_2 = ((uScript_CustomEvent)(owner_Connection_2.GetComponent(typeof(uScript_CustomEvent))));
            if ((null != temp_Component_2)) 
            {
                temp_Component_2.OnCustomEvent -= new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
            }
        }
    }
    
    /// <summary>
    /// Must run before Start so SyncUnityHooks has a parent to adopt; every node, including those
    /// never given Awake or Start here, receives the same GameObject.
    /// </summary>
    public override void SetParent(UnityEngine.GameObject g)
    {
        parentGameObject = g;
        logic_spurt_spurt_0.SetParent(g);
        logic_playActionByName_playActionByName_1.SetParent(g);
        logic_uScriptCon_CompareString_uScriptCon_CompareString_7.SetParent(g);
        logic_goback_goback_12.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15.SetParent(g);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19.SetParent(g);
        logic_uScriptCon_CompareString_uScriptCon_CompareString_21.SetParent(g);
        logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_22.SetParent(g);
        logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_23.SetParent(g);
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26.SetParent(g);
        logic_uScriptAct_Particles_uScriptAct_Particles_27.SetParent(g);
        logic_playActionByName_playActionByName_29.SetParent(g);
        logic_uScriptAct_SetLayer_uScriptAct_SetLayer_32.SetParent(g);
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_84.SetParent(g);
    }
    
    /// <summary>
    /// Only the four nodes with lifecycle hooks get Awake; the subscriptions that follow are what
    /// turn one node's completion into the next relay, so without them the chain stops after the
    /// first node call.
    /// </summary>
    public void Awake()
    {
        logic_spurt_spurt_0.Awake();
        logic_playActionByName_playActionByName_1.Awake();
        logic_goback_goback_12.Awake();
        logic_playActionByName_playActionByName_29.Awake();
        logic_spurt_spurt_0.Finished += new spurt.uScriptEventHandler(spurt_Finished_0);
        logic_playActionByName_playActionByName_1.Out += new playActionByName.uScriptEventHandler(playActionByName_Out_1);
        logic_playActionByName_playActionByName_1.Finished += new playActionByName.uScriptEventHandler(playActionByName_Finished_1);
        logic_goback_goback_12.Finished += new goback.uScriptEventHandler(goback_Finished_12);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19.FinishedSpawning += new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_19);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_26);
        logic_playActionByName_playActionByName_29.Out += new playActionByName.uScriptEventHandler(playActionByName_Out_29);
        logic_playActionByName_playActionByName_29.Finished += new playActionByName.uScriptEventHandler(playActionByName_Finished_29);
    }
    
    /// <summary>
    /// Syncing while m_RegisteredForEvents is still false forces owner adoption and handler
    /// attachment; setting the flag afterwards stops later checks from redoing it.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
        m_RegisteredForEvents = true;
        logic_spurt_spurt_0.Start();
        logic_playActionByName_playActionByName_1.Start();
        logic_goback_goback_12.Start();
        logic_playActionByName_playActionByName_29.Start();
    }
    
    /// <summary>
    /// Re-attaches the external handlers to a known owner after a disable; the flag is set even
    /// when RegisterForUnityHooks attached nothing.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
        logic_spurt_spurt_0.OnEnable();
        logic_playActionByName_playActionByName_1.OnEnable();
        logic_goback_goback_12.OnEnable();
        logic_playActionByName_playActionByName_29.OnEnable();
    }
    
    /// <summary>
    /// Nodes are disabled before the handlers are detached; clearing the flag lets the next
    /// OnEnable attach them again to the same owner.
    /// </summary>
    public void OnDisable()
    {
        logic_spurt_spurt_0.OnDisable();
        logic_playActionByName_playActionByName_1.OnDisable();
        logic_goback_goback_12.OnDisable();
        logic_playActionByName_playActionByName_29.OnDisable();
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    
    public void Update()
    {
        // Gives each frame a fresh relay budget while the count is under MaxRelayCallCount.
        // Example: a uScriptStart burst runs Relay_In_12, Relay_In_23, Relay_In_19 and Relay_In_29
        // for a count of 4 of the 1000 allowed.
        if ((relayCallCount < MaxRelayCallCount)) 
        {
            relayCallCount = 0;
        }
        // A pending breakpoint continuation takes the whole frame: clearing m_Breakpoint first
        // lets CheckDebugBreak pass the resumed relay, and returning skips UpdateEditorValues and
        // node updates until the next frame.
        if ((m_ContinueExecution != null)) 
        {
            ContinueExecution continueExecution = m_ContinueExecution;
            m_ContinueExecution = null;
            m_Breakpoint = false;
            continueExecution();
            return;
        }
        UpdateEditorValues();
        SyncEventListeners();
        // Only nodes with per-frame work are ticked here; their completions come back through the
        // handlers wired in Awake.
        logic_spurt_spurt_0.Update();
        logic_playActionByName_playActionByName_1.Update();
        logic_goback_goback_12.Update();
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19.Update();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26.Update();
        logic_playActionByName_playActionByName_29.Update();
    }
    
    /// <summary>
    /// Node events are detached before the nodes are destroyed, so no handler runs against a node
    /// being torn down.
    /// </summary>
    public void OnDestroy()
    {
        logic_spurt_spurt_0.Finished -= new spurt.uScriptEventHandler(spurt_Finished_0);
        logic_playActionByName_playActionByName_1.Out -= new playActionByName.uScriptEventHandler(playActionByName_Out_1);
        logic_playActionByName_playActionByName_1.Finished -= new playActionByName.uScriptEventHandler(playActionByName_Finished_1);
        logic_goback_goback_12.Finished -= new goback.uScriptEventHandler(goback_Finished_12);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19.FinishedSpawning -= new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_19);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_26);
        logic_playActionByName_playActionByName_29.Out -= new playActionByName.uScriptEventHandler(playActionByName_Out_29);
        logic_playActionByName_playActionByName_29.Finished -= new playActionByName.uScriptEventHandler(playActionByName_Finished_29);
        logic_spurt_spurt_0.OnDestroy();
        logic_playActionByName_playActionByName_1.OnDestroy();
        logic_goback_goback_12.OnDestroy();
        logic_playActionByName_playActionByName_29.OnDestroy();
    }
    
    /// <summary>
    /// Entry from the owner's uScript_Global; like each external handler it resets the budget when
    /// under the limit before relaying.
    /// </summary>
    private void Instance_uScriptStart_3(object o, System.EventArgs e)
    {
        if ((relayCallCount < MaxRelayCallCount)) 
        {
            relayCallCount = 0;
        }
        Relay_uScriptStart_3();
    }
    
    private void Instance_uScriptLateStart_3(object o, System.EventArgs e)
    {
        if ((relayCallCount < MaxRelayCallCount)) 
        {
            relayCallCount = 0;
        }
        Relay_uScriptLateStart_3();
    }
    
    /// <summary>
    /// Sender and name are copied from the event arguments first, because Relay_OnCustomEvent_4
    /// reads the stored fields, not the arguments.
    /// </summary>
    private void Instance_OnCustomEvent_4(object o, uScript_CustomEvent.CustomEventBoolArgs e)
    {
        if ((relayCallCount < MaxRelayCallCount)) 
        {
            relayCallCount = 0;
        }
        event_UnityEngine_GameObject_Sender_4 = e.Sender;
        event_UnityEngine_GameObject_EventName_4 = e.EventName;
        Relay_OnCustomEvent_4();
    }
    
    /// <summary>
    /// Node completion handlers relay straight away without resetting the count, so one chain
    /// shares the budget of the event that started it.
    /// </summary>
    private void spurt_Finished_0(object o, spurt.LogicEventArgs e)
    {
        Relay_Finished_0();
    }
    
    private void playActionByName_Out_1(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_1();
    }
    
    private void playActionByName_Finished_1(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_1();
    }
    
    private void goback_Finished_12(object o, goback.LogicEventArgs e)
    {
        Relay_Finished_12();
    }
    
    /// <summary>
    /// Stores the spawned object before relaying so GetAnimations and SetLayer act on this spawn.
    /// </summary>
    private void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_19(object o, System.EventArgs e)
    {
        local_25_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_19;
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        Relay_FinishedSpawning_19();
    }
    
    private void uScriptAct_PlayAnimation_Finished_26(object o, System.EventArgs e)
    {
        Relay_Finished_26();
    }
    
    private void playActionByName_Out_29(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Out_29();
    }
    
    private void playActionByName_Finished_29(object o, playActionByName.LogicEventArgs e)
    {
        Relay_Finished_29();
    }
    
    /// <summary>
    /// Runs after spurt completes: plays actionName on the owner, then sends onStartPlayAttack,
    /// both within this call and in that order.
    /// </summary>
    private void Relay_Finished_0()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at spurt.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        // Passing itself as the continuation lets Update re-enter exactly this relay after a
        // pause; the budget check then runs again and counts once more.
        if (CheckDebugBreak("f1cc461e-dbd2-4096-af3b-c9d97d474f2b", "spurt", Relay_Finished_0)) 
        {
            return;
        }
        Relay_In_1();
        Relay_SendCustomEvent_14();
    }
    
    /// <summary>
    /// Copies the current offset, factor, Target, owner and Defender into spurt's argument fields,
    /// then starts the node.
    /// </summary>
    private void Relay_In_0()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at spurt.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("f1cc461e-dbd2-4096-af3b-c9d97d474f2b", "spurt", Relay_In_0)) 
        {
            return;
        }
        logic_spurt_offset_0 = offset;
        logic_spurt_factor_0 = factor;
        if (((Target_previous != Target) 
                    || (m_RegisteredForEvents == false))) 
        {
            Target_previous = Target;
        }
        logic_spurt_Defender_0 = Target;
        logic_spurt_Attacker_0 = owner_Connection_2;
        if (((Defender_previous != Defender) 
                    || (m_RegisteredForEvents == false))) 
        {
            Defender_previous = Defender;
        }
        logic_spurt_Focus_0 = Defender;
        logic_spurt_spurt_0.In(logic_spurt_offset_0, logic_spurt_factor_0, logic_spurt_Defender_0, logic_spurt_Attacker_0, logic_spurt_Focus_0);
    }
    
    /// <summary>
    /// Ends the Out branch of the actionName node: only the budget and breakpoint checks run.
    /// </summary>
    private void Relay_Out_1()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Out_1)) 
        {
            return;
        }
    }
    
    /// <summary>
    /// Runs after actionName finishes: calls goback's Look_at with the owner, then sends
    /// onEndPlayAttack.
    /// </summary>
    private void Relay_Finished_1()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Finished_1)) 
        {
            return;
        }
        Relay_Look_at_12();
        Relay_SendCustomEvent_15();
    }
    
    /// <summary>
    /// Plays actionName on the owner with the fixed Name and the current factor.
    /// </summary>
    private void Relay_In_1()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_In_1)) 
        {
            return;
        }
        logic_playActionByName_Animation_1 = actionName;
        logic_playActionByName_Target_1 = owner_Connection_2;
        logic_playActionByName_factor_1 = factor;
        logic_playActionByName_playActionByName_1.In(logic_playActionByName_Animation_1, logic_playActionByName_Name_1, logic_playActionByName_Target_1, logic_playActionByName_factor_1);
    }
    
    /// <summary>
    /// Neither counts nor checks the budget itself; its three branches run in order: goback start,
    /// the child search with a possible spawn, then AngryAction playback, each continuing later
    /// through node events.
    /// </summary>
    private void Relay_uScriptStart_3()
    {
        if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptStart_3)) 
        {
            return;
        }
        Relay_In_12();
        Relay_In_23();
        Relay_In_29();
    }
    
    /// <summary>
    /// Only the breakpoint check runs on late start.
    /// </summary>
    private void Relay_uScriptLateStart_3()
    {
        if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptLateStart_3)) 
        {
            return;
        }
    }
    
    /// <summary>
    /// Copies the received event name into local_6_System_String and hands it to the string
    /// comparison.
    /// </summary>
    private void Relay_OnCustomEvent_4()
    {
        if (CheckDebugBreak("01d989f6-cf6a-422b-a9b3-ca5ac492eb0a", "Custom Event", Relay_OnCustomEvent_4)) 
        {
            return;
        }
        local_6_System_String = event_UnityEngine_GameObject_EventName_4;
        Relay_In_7();
    }
    
    /// <summary>
    /// Compares the received event name with onHitOver; for an event named onHitOver both inputs
    /// hold the same text.
    /// </summary>
    private void Relay_In_7()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("0a650800-e4eb-4eb6-986e-f6aec7089019", "Compare String", Relay_In_7)) 
        {
            return;
        }
        logic_uScriptCon_CompareString_A_7 = local_6_System_String;
        logic_uScriptCon_CompareString_B_7 = local_onHitOver_System_String;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_7.In(logic_uScriptCon_CompareString_A_7, logic_uScriptCon_CompareString_B_7);
    }
    
    /// <summary>
    /// Runs when goback finishes, after either of its entries, and sends OnAttackOver.
    /// </summary>
    private void Relay_Finished_12()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_Finished_12)) 
        {
            return;
        }
        Relay_SendCustomEvent_13();
    }
    
    /// <summary>
    /// Second entry into the goback node, reusing the same factor and attacker fields as
    /// Relay_In_12.
    /// </summary>
    private void Relay_Look_at_12()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_Look_at_12)) 
        {
            return;
        }
        logic_goback_factor_12 = factor;
        logic_goback_Attacker_12 = owner_Connection_2;
        logic_goback_goback_12.Look_at(logic_goback_factor_12, logic_goback_Attacker_12);
    }
    
    /// <summary>
    /// Starts goback at uScriptStart with the current factor and the owner as attacker.
    /// </summary>
    private void Relay_In_12()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_In_12)) 
        {
            return;
        }
        logic_goback_factor_12 = factor;
        logic_goback_Attacker_12 = owner_Connection_2;
        logic_goback_goback_12.In(logic_goback_factor_12, logic_goback_Attacker_12);
    }
    
    /// <summary>
    /// Sends OnAttackOver with the owner as value, the last event of the sequence.
    /// </summary>
    private void Relay_SendCustomEvent_13()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("21299d66-e298-4e14-9615-346d2f7c7fd2", "Send Custom Event (Object)", Relay_SendCustomEvent_13)) 
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_13 = owner_Connection_2;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_13, logic_uScriptAct_SendCustomEventObject_EventValue_13, logic_uScriptAct_SendCustomEventObject_sendGroup_13, logic_uScriptAct_SendCustomEventObject_EventSender_13);
    }
    
    /// <summary>
    /// Sends onStartPlayAttack with the owner as value, right after actionName playback is
    /// requested.
    /// </summary>
    private void Relay_SendCustomEvent_14()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("12b76f81-06dd-4327-9ed3-2add24292a68", "Send Custom Event (Object)", Relay_SendCustomEvent_14)) 
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_14 = owner_Connection_2;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_14, logic_uScriptAct_SendCustomEventObject_EventValue_14, logic_uScriptAct_SendCustomEventObject_sendGroup_14, logic_uScriptAct_SendCustomEventObject_EventSender_14);
    }
    
    /// <summary>
    /// Sends onEndPlayAttack with the owner as value, right after Look_at is requested.
    /// </summary>
    private void Relay_SendCustomEvent_15()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("fac6fe0f-e096-4a4b-85f3-1b96cdd778ed", "Send Custom Event (Object)", Relay_SendCustomEvent_15)) 
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_15 = owner_Connection_2;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_15, logic_uScriptAct_SendCustomEventObject_EventValue_15, logic_uScriptAct_SendCustomEventObject_sendGroup_15, logic_uScriptAct_SendCustomEventObject_EventSender_15);
    }
    
    /// <summary>
    /// Runs when the spawn node reports completion: GetAnimations runs before SetLayer.
    /// </summary>
    private void Relay_FinishedSpawning_19()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("32fddf35-510a-48b7-8871-e2c777cd1b2f", "Spawn Prefab At Location", Relay_FinishedSpawning_19)) 
        {
            return;
        }
        Relay_In_22();
        Relay_In_32();
    }
    
    /// <summary>
    /// Spawns AngryEffect at local_17_UnityEngine_Vector3; the out values are read at once, so
    /// local_25_UnityEngine_GameObject may be set here and again by the FinishedSpawning handler.
    /// </summary>
    private void Relay_In_19()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("32fddf35-510a-48b7-8871-e2c777cd1b2f", "Spawn Prefab At Location", Relay_In_19)) 
        {
            return;
        }
        logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_19 = AngryEffect;
        logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_19 = local_17_UnityEngine_Vector3;
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_19.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_19, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_19, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_19, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_19, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_19, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_19, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_19);
        local_25_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_19;
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
    }
    
    /// <summary>
    /// Both output flags are read after the call and tested separately, each sending control to its
    /// own node.
    /// </summary>
    private void Relay_In_21()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("49c76ab9-41f9-47ae-ba5a-6446b6adf671", "Compare String", Relay_In_21)) 
        {
            return;
        }
        logic_uScriptCon_CompareString_A_21 = local_20_System_String;
        logic_uScriptCon_CompareString_uScriptCon_CompareString_21.In(logic_uScriptCon_CompareString_A_21, logic_uScriptCon_CompareString_B_21);
        System.Boolean temp_Same_26 = logic_uScriptCon_CompareString_uScriptCon_CompareString_21.Same;
        System.Boolean temp_Different_26 = logic_uScriptCon_CompareString_uScriptCon_CompareString_21.Different;
        if (temp_Same_26) 
        {
            Relay_StartEmitting_27();
        }
        if (temp_Different_26) 
        {
            Relay_In_26();
        }
    }
    
    /// <summary>
    /// Reads the spawned object's animation names; the result replaces local_28_System_StringArray
    /// by reference.
    /// </summary>
    private void Relay_In_22()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Get Animations.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("b37e4d7b-49b6-4a4c-bbea-c162cdac82f9", "Get Animations", Relay_In_22)) 
        {
            return;
        }
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        logic_uScriptAct_GetAnimations_Target_22 = local_25_UnityEngine_GameObject;
        logic_uScriptAct_GetAnimations_uScriptAct_GetAnimations_22.In(logic_uScriptAct_GetAnimations_Target_22, logic_uScriptAct_GetAnimations_Filter_22, out logic_uScriptAct_GetAnimations_Animations_22);
        local_28_System_StringArray = logic_uScriptAct_GetAnimations_Animations_22;
    }
    
    /// <summary>
    /// The returned position is stored even on failure, and only Success starts the spawn. Example:
    /// if AngryBindPoint names no child of the owner, no prefab is spawned and the relays that act
    /// on local_25_UnityEngine_GameObject are not reached from here.
    /// </summary>
    private void Relay_In_23()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at get child GameObject position by name recursively.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("106962e9-3d29-4a38-9c6d-dfb2d01d51fe", "get child GameObject position by name recursively", Relay_In_23)) 
        {
            return;
        }
        logic_uScriptAct_GetChildRecursively_root_23 = owner_Connection_2;
        logic_uScriptAct_GetChildRecursively_name_23 = AngryBindPoint;
        logic_uScriptAct_GetChildRecursively_Return_23 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_23.In(logic_uScriptAct_GetChildRecursively_root_23, logic_uScriptAct_GetChildRecursively_name_23);
        local_17_UnityEngine_Vector3 = logic_uScriptAct_GetChildRecursively_Return_23;
        System.Boolean temp_Success_28 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_23.Success;
        if (temp_Success_28) 
        {
            Relay_In_19();
        }
    }
    
    /// <summary>
    /// Copies the animation names through a new list, asks the node for the first entry, stores it,
    /// and lets the node's Out flag decide whether the comparison in Relay_In_21 runs.
    /// </summary>
    private void Relay_First_24()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Access List (String).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("9b734548-d867-46c8-86cf-1dc533cd0fc3", "Access List (String)", Relay_First_24)) 
        {
            return;
        }
        System.Collections.Generic.List<string> list_0 = new System.Collections.Generic.List<string>();
        list_0.AddRange(local_28_System_StringArray);
        logic_uScriptAct_AccessListString_StringList_24 = list_0.ToArray();
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.First(logic_uScriptAct_AccessListString_StringList_24, logic_uScriptAct_AccessListString_Index_24, out logic_uScriptAct_AccessListString_Value_24);
        local_20_System_String = logic_uScriptAct_AccessListString_Value_24;
        System.Boolean temp_Out_25 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Out;
        if (temp_Out_25) 
        {
            Relay_In_21();
        }
    }
    
    /// <summary>
    /// Same as the first-entry relay, but asks the node for the last entry.
    /// </summary>
    private void Relay_Last_24()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Access List (String).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("9b734548-d867-46c8-86cf-1dc533cd0fc3", "Access List (String)", Relay_Last_24)) 
        {
            return;
        }
        System.Collections.Generic.List<string> list_1 = new System.Collections.Generic.List<string>();
        list_1.AddRange(local_28_System_StringArray);
        logic_uScriptAct_AccessListString_StringList_24 = list_1.ToArray();
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Last(logic_uScriptAct_AccessListString_StringList_24, logic_uScriptAct_AccessListString_Index_24, out logic_uScriptAct_AccessListString_Value_24);
        local_20_System_String = logic_uScriptAct_AccessListString_Value_24;
        System.Boolean temp_Out_25 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Out;
        if (temp_Out_25) 
        {
            Relay_In_21();
        }
    }
    
    /// <summary>
    /// Same as the first-entry relay, but asks the node for a random entry.
    /// </summary>
    private void Relay_Random_24()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Access List (String).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("9b734548-d867-46c8-86cf-1dc533cd0fc3", "Access List (String)", Relay_Random_24)) 
        {
            return;
        }
        System.Collections.Generic.List<string> list_2 = new System.Collections.Generic.List<string>();
        list_2.AddRange(local_28_System_StringArray);
        logic_uScriptAct_AccessListString_StringList_24 = list_2.ToArray();
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Random(logic_uScriptAct_AccessListString_StringList_24, logic_uScriptAct_AccessListString_Index_24, out logic_uScriptAct_AccessListString_Value_24);
        local_20_System_String = logic_uScriptAct_AccessListString_Value_24;
        System.Boolean temp_Out_25 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Out;
        if (temp_Out_25) 
        {
            Relay_In_21();
        }
    }
    
    /// <summary>
    /// Same as the first-entry relay, but asks the node for the entry at
    /// logic_uScriptAct_AccessListString_Index_24, which is 0.
    /// </summary>
    private void Relay_AtIndex_24()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Access List (String).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("9b734548-d867-46c8-86cf-1dc533cd0fc3", "Access List (String)", Relay_AtIndex_24)) 
        {
            return;
        }
        System.Collections.Generic.List<string> list_3 = new System.Collections.Generic.List<string>();
        list_3.AddRange(local_28_System_StringArray);
        logic_uScriptAct_AccessListString_StringList_24 = list_3.ToArray();
        logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.AtIndex(logic_uScriptAct_AccessListString_StringList_24, logic_uScriptAct_AccessListString_Index_24, out logic_uScriptAct_AccessListString_Value_24);
        local_20_System_String = logic_uScriptAct_AccessListString_Value_24;
        System.Boolean temp_Out_25 = logic_uScriptAct_AccessListString_uScriptAct_AccessListString_24.Out;
        if (temp_Out_25) 
        {
            Relay_In_21();
        }
    }
    
    /// <summary>
    /// Runs when the animation finishes; only the budget and breakpoint checks follow.
    /// </summary>
    private void Relay_Finished_26()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("04ca115b-6782-4cc1-88e4-69382957b9e7", "Play Animation", Relay_Finished_26)) 
        {
            return;
        }
    }
    
    /// <summary>
    /// Wraps the single spawned object in a one-element array because the node takes an array of
    /// targets; the Animation argument is the empty string held in its field.
    /// </summary>
    private void Relay_In_26()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("04ca115b-6782-4cc1-88e4-69382957b9e7", "Play Animation", Relay_In_26)) 
        {
            return;
        }
        System.Collections.Generic.List<UnityEngine.GameObject> list_4 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        list_4.Add(local_25_UnityEngine_GameObject);
        logic_uScriptAct_PlayAnimation_Target_26 = list_4.ToArray();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_26.In(logic_uScriptAct_PlayAnimation_Target_26, logic_uScriptAct_PlayAnimation_Animation_26, logic_uScriptAct_PlayAnimation_SpeedFactor_26, logic_uScriptAct_PlayAnimation_AnimWrapMode_26, logic_uScriptAct_PlayAnimation_StopOtherAnimations_26);
    }
    
    /// <summary>
    /// Starts particle emission on the spawned object, wrapped in a one-element array, with
    /// ClearParticles left at false.
    /// </summary>
    private void Relay_StartEmitting_27()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Particles.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("64c3b74a-1c85-45b5-96a1-d6846478814e", "Particles", Relay_StartEmitting_27)) 
        {
            return;
        }
        System.Collections.Generic.List<UnityEngine.GameObject> list_5 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        list_5.Add(local_25_UnityEngine_GameObject);
        logic_uScriptAct_Particles_Target_27 = list_5.ToArray();
        logic_uScriptAct_Particles_uScriptAct_Particles_27.StartEmitting(logic_uScriptAct_Particles_Target_27, logic_uScriptAct_Particles_ClearParticles_27);
    }
    
    /// <summary>
    /// Stops particle emission on the spawned object the same way StartEmitting starts it.
    /// </summary>
    private void Relay_StopEmitting_27()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Particles.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("64c3b74a-1c85-45b5-96a1-d6846478814e", "Particles", Relay_StopEmitting_27)) 
        {
            return;
        }
        System.Collections.Generic.List<UnityEngine.GameObject> list_6 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        list_6.Add(local_25_UnityEngine_GameObject);
        logic_uScriptAct_Particles_Target_27 = list_6.ToArray();
        logic_uScriptAct_Particles_uScriptAct_Particles_27.StopEmitting(logic_uScriptAct_Particles_Target_27, logic_uScriptAct_Particles_ClearParticles_27);
    }
    
    /// <summary>
    /// Ends the Out branch of the AngryAction node: only the budget and breakpoint checks run.
    /// </summary>
    private void Relay_Out_29()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("a9abaf57-8c48-474a-a699-a53557c963e1", "Play Action By Name", Relay_Out_29)) 
        {
            return;
        }
    }
    
    /// <summary>
    /// Runs after AngryAction finishes: starts the spurt node, then sends onEndAngry, both within
    /// this call.
    /// </summary>
    private void Relay_Finished_29()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("a9abaf57-8c48-474a-a699-a53557c963e1", "Play Action By Name", Relay_Finished_29)) 
        {
            return;
        }
        Relay_In_0();
        Relay_SendCustomEvent_84();
    }
    
    /// <summary>
    /// Plays AngryAction on the owner with the fixed Name and the current factor.
    /// </summary>
    private void Relay_In_29()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("a9abaf57-8c48-474a-a699-a53557c963e1", "Play Action By Name", Relay_In_29)) 
        {
            return;
        }
        logic_playActionByName_Animation_29 = AngryAction;
        logic_playActionByName_Target_29 = owner_Connection_2;
        logic_playActionByName_factor_29 = factor;
        logic_playActionByName_playActionByName_29.In(logic_playActionByName_Animation_29, logic_playActionByName_Name_29, logic_playActionByName_Target_29, logic_playActionByName_factor_29);
    }
    
    /// <summary>
    /// Applies the configured layer to the spawned object and, with ApplyToChildren on, to its
    /// whole hierarchy.
    /// </summary>
    private void Relay_In_32()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Set Layer.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("38e2f0a8-9d65-4c62-a159-42f191d72d85", "Set Layer", Relay_In_32)) 
        {
            return;
        }
        System.Collections.Generic.List<UnityEngine.GameObject> list_7 = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if (((local_25_UnityEngine_GameObject_previous != local_25_UnityEngine_GameObject) 
                    || (m_RegisteredForEvents == false))) 
        {
            local_25_UnityEngine_GameObject_previous = local_25_UnityEngine_GameObject;
        }
        list_7.Add(local_25_UnityEngine_GameObject);
        logic_uScriptAct_SetLayer_Target_32 = list_7.ToArray();
        logic_uScriptAct_SetLayer_uScriptAct_SetLayer_32.In(logic_uScriptAct_SetLayer_Target_32, logic_uScriptAct_SetLayer_Layer_32, logic_uScriptAct_SetLayer_ApplyToChildren_32);
    }
    
    /// <summary>
    /// Sends onEndAngry with the owner as value as soon as spurt has been started.
    /// </summary>
    private void Relay_SendCustomEvent_84()
    {
        if ((relayCallCount >= MaxRelayCallCount)) 
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript stuntshortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
            return;
        }
        relayCallCount = (relayCallCount + 1);
        if (CheckDebugBreak("ba0d3153-c008-4c85-a0a9-798179dc441d", "Send Custom Event (Object)", Relay_SendCustomEvent_84)) 
        {
            return;
        }
        logic_uScriptAct_SendCustomEventObject_EventValue_84 = owner_Connection_2;
        logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_84.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_84, logic_uScriptAct_SendCustomEventObject_EventValue_84, logic_uScriptAct_SendCustomEventObject_sendGroup_84, logic_uScriptAct_SendCustomEventObject_EventSender_84);
    }
    
    /// <summary>
    /// Publishes each watched variable to the latest master component twice, under a readable
    /// stuntshortattack.uscript key and under an id key, so views keyed either way get the same
    /// value; runs every Update not taken by a resume and once more when a breakpoint hits.
    /// </summary>
    private void UpdateEditorValues()
    {
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:Target", Target);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ab963f99-45d7-42b1-a431-ce59988bdef1", Target);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:6", local_6_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("e9eecd82-b34f-4a0e-ba8b-da61f2745f8f", local_6_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:onHitOver", local_onHitOver_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f98a5b56-e5f5-4017-9ff3-c1bfa4c04ad4", local_onHitOver_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:actionName", actionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8101aaf2-35e3-4c1e-a006-cf437ef03ab3", actionName);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:offset", offset);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a35a3a0a-8b5e-4a71-9b99-b4056f168d7d", offset);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:Defender", Defender);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5c02d802-12d7-4e68-bb55-3c385ed880dc", Defender);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:AngryEffect", AngryEffect);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("d9ff6fac-39b7-47b5-8919-ef5ee85fcb8d", AngryEffect);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:17", local_17_UnityEngine_Vector3);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9f2c59ca-44c5-4c2e-9f77-df4aaa3bc270", local_17_UnityEngine_Vector3);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:AngryBindPoint", AngryBindPoint);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("4cf98b46-5992-4897-80a6-823944cdca71", AngryBindPoint);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:20", local_20_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("93b68fda-c619-42ca-be4c-8f8097ce05fc", local_20_System_String);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:25", local_25_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("7cde91ad-ce10-4d4e-b657-4c1df783ff50", local_25_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:28", local_28_System_StringArray);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("420cad61-43f5-4465-8903-d1b6019b6465", local_28_System_StringArray);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:AngryAction", AngryAction);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("d5379ad4-df26-4fcd-8043-97e751ce2488", AngryAction);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("stuntshortattack.uscript:factor", factor);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("4b89c830-3f3f-4ed0-b545-345c4657983e", factor);
    }
    private delegate void ContinueExecution();
    
    /// <summary>
    /// Relay to re-run after a breakpoint pause; set by CheckDebugBreak and consumed, then cleared,
    /// by Update.
    /// </summary>
    private ContinueExecution m_ContinueExecution;
    /// <summary>
    /// While true, every CheckDebugBreak returns true, so each relay stops at its check until
    /// Update resumes.
    /// </summary>
    private bool m_Breakpoint = false;
    /// <summary>
    /// Returns true when the calling relay must stop: either a pause is already pending, or this
    /// node has a breakpoint that is not the one being resumed; returns false to let the relay
    /// continue.
    /// </summary>
    private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        if (m_Breakpoint) return true;
        
        if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid)) 
        {
            // Matching the current breakpoint marks the resumed call: the mark is cleared and the
            // relay proceeds, so the same node pauses again only on a later pass.
            if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = "";
            else
            {
                // Records this node as current and refreshes editor values so the inspector shows
                // the state at the pause.
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                UpdateEditorValues();
                UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: "+ UnityEngine.Time.time +""); 
                // Debug.Break pauses the editor; the stored continuation runs on the first Update
                // after play resumes.
                UnityEngine.Debug.Break();
                m_ContinueExecution = new ContinueExecution(method);
                m_Breakpoint = true;
                return true;
            }
        }
        return false;
    }
}
