/*
 * Plays a one-shot effect at a named point under a target. In looks up BindPoint under Target, and
 * only on success spawns the named prefab at the returned Vector3. It then plays the given
 * animation once on the spawned object, destroys that object when the animation finishes, and
 * raises Finish. Each Relay method stands for one graph node, and node inputs are copied into
 * per-node fields just before each call, with the spawned object held in a shared field that the
 * spawn, animation and destroy steps all read. Every relay counts against a relay cap and can stop
 * at an editor breakpoint, which Update resumes on the next frame. Awake must subscribe the spawn
 * and animation completion handlers before In runs, or the chain stops after the spawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[FriendlyNameAttribute("Play Effect By Name", "")]
[NodePath("Graphs")]

[System.Serializable]
public class playEffectByName : uScriptLogic
{
    /// <summary>
    /// Raised by Relay_Connection_7 with an empty LogicEventArgs after the destroy step reports
    /// Out, either in the same call as the destroy or on a later frame.
    /// </summary>
    [FriendlyNameAttribute("Finish")]
    public event uScriptEventHandler Finish;
    /// <summary>
    /// Stored by SetParent, which also hands the same object to each of the four node instances.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// True from Start or OnEnable until OnDisable; while false, every previous-object comparison
    /// in this class takes the copy branch.
    /// </summary>
    private bool m_RegisteredForEvents = false;
   
    // context called from
    private GameObject external_4;
    
    /// <summary>
    /// Animation name passed to In; copied into the play-animation input in Relay_In_0.
    /// </summary>
    string external_6 = string.Empty;
    
    /// <summary>
    /// Bind point name passed to In; used as the lookup name in Relay_In_9.
    /// </summary>
    string external_10 = string.Empty;
    
    // property variables
    string external_5 = string.Empty;
    
    /// <summary>
    /// Object returned by the spawn node; it is the single target of both the animation and the
    /// destroy steps.
    /// </summary>
    private GameObject local_2_UnityEngine_GameObject;
    /// <summary>
    /// Shadow of local_2 that every comparison in this class copies forward; nothing else reads it.
    /// </summary>
    private GameObject local_2_UnityEngine_GameObject_previous;
    /// <summary>
    /// Vector3 returned by the child lookup in Relay_In_9, used as the spawn position; zero until
    /// the first In.
    /// </summary>
    private Vector3 local_11_UnityEngine_Vector3 = new Vector3(0.000000f, 0.000000f, 0.000000f);
    
    /// <summary>
    /// Node instances and their input fields follow; each node's inputs are overwritten right
    /// before that node's In, so values left over from an earlier run do not carry across.
    /// </summary>
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0 = new uScriptAct_PlayAnimation( );
    private GameObject[] logic_uScriptAct_PlayAnimation_Target_0 = new GameObject[]{};
    private System.String logic_uScriptAct_PlayAnimation_Animation_0 = string.Empty;
    /// <summary>
    /// Fixed play settings for every run: speed factor 1, WrapMode.Once, and stop other animations
    /// on the target.
    /// </summary>
    private float logic_uScriptAct_PlayAnimation_SpeedFactor_0 = (float)1;
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_0 = UnityEngine.WrapMode.Once;
    private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_0 = (bool)true;
    //returns
    private bool logic_uScriptAct_PlayAnimation_Out_0 = true;
    private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_1 = new uScriptAct_Destroy( );
    private GameObject[] logic_uScriptAct_Destroy_Target_1 = new GameObject[]{};
    /// <summary>
    /// Zero delay is passed to the destroy node on every run.
    /// </summary>
    private System.Single logic_uScriptAct_Destroy_DelayTime_1 = (float)0;
    //returns
    private bool logic_uScriptAct_Destroy_Out_1 = true;
    private bool logic_uScriptAct_Destroy_ObjectsDestroyed_1 = true;
    /// <summary>
    /// Polling flag: set true as Destroy starts, then kept equal to the last WaitOneTick result,
    /// and Update calls Relay_WaitOneTick_1 while it is true.
    /// </summary>
    private bool logic_uScriptAct_Destroy_WaitOneTick_1 = false;
    private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8 = new uScriptAct_SpawnPrefabAtLocation( );
    private System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_8 = string.Empty;
    private System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_8 = string.Empty;
    private UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_8 = new Vector3( );
    /// <summary>
    /// Passed unchanged as the spawn rotation on every run; nothing in the graph writes this field.
    /// </summary>
    private UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_8 = new Quaternion(0.000000f, 0.000000f, 0.000000f, 0.000000f);
    private System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_8 = string.Empty;
    private System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_8 = (bool)true;
    //returns
    private UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_8 = default(UnityEngine.GameObject);
    /// <summary>
    /// Receives the spawned instance ID as an out value; it is stored here and not read again in
    /// this class.
    /// </summary>
    private int logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_8 = (int)0;
    private uScriptAct_GetChildRecursively logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_9 = new uScriptAct_GetChildRecursively( );
    private UnityEngine.GameObject logic_uScriptAct_GetChildRecursively_root_9 = default(UnityEngine.GameObject);
    private System.String logic_uScriptAct_GetChildRecursively_name_9 = string.Empty;
    //returns
    private UnityEngine.Vector3 logic_uScriptAct_GetChildRecursively_Return_9 = Vector3.zero;
    /// <summary>
    /// Relay_In_9 reads Success from the node instance itself, not from this field or the next.
    /// </summary>
    private bool logic_uScriptAct_GetChildRecursively_Success_9 = true;
    private bool logic_uScriptAct_GetChildRecursively_Failed_9 = true;
    /// <summary>
    /// A relay method to re-run once a breakpoint is released.
    /// </summary>
    private delegate void ContinueExecution();
    /// <summary>
    /// Set by CheckDebugBreak when it pauses; Update invokes and clears it on the next frame.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    /// <summary>
    /// While true, CheckDebugBreak returns true for every relay, so no other node runs until Update
    /// clears it.
    /// </summary>
    private bool m_Breakpoint = false;
    /// <summary>
    /// Each relay increments this counter before doing its work; once a call finds it at
    /// MaxRelayCallCount, the relay only logs an error.
    /// </summary>
    private int relayCallCount = 0;
    private const int MaxRelayCallCount = 1000;
    /// <summary>
    /// Carries no data; Finish passes a new instance each time it is raised.
    /// </summary>
    public class LogicEventArgs : EventArgs
    {

    }
    
    public delegate void uScriptEventHandler(System.Object sender, LogicEventArgs args);
    
    /// <summary>
    /// Called once from Start; SyncEventListeners does nothing, so the only effect is bringing
    /// local_2_previous level with local_2.
    /// </summary>
    void SyncUnityHooks()
    {
        SyncEventListeners();
        
        
        // The comparison only decides whether to copy current into previous; no listener
        // registration follows it here.
        if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                || m_RegisteredForEvents == false) {
            
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
        }
        
    }
    
    /// <summary>
    /// Has the same body as SyncUnityHooks and runs on each OnEnable.
    /// </summary>
    void RegisterForUnityHooks()
    {
        
        SyncEventListeners();
        
        
        if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                || m_RegisteredForEvents == false) {
            
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
        }
        
    }
    
    /// <summary>
    /// Both listener hooks are empty, so enabling and disabling change only m_RegisteredForEvents.
    /// </summary>
    void SyncEventListeners()
    {
    }
    
    void UnregisterEventListeners()
    {
    }
    
    /// <summary>
    /// Forwarding the parent keeps all four nodes tied to the same GameObject as this graph.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.SetParent(g);
        logic_uScriptAct_Destroy_uScriptAct_Destroy_1.SetParent(g);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8.SetParent(g);
        logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_9.SetParent(g);
    }
    
    // Use this for initialization
    public void Awake()
    {
        // Without these subscriptions the spawn and animation completion events never reach
        // Relay_FinishedSpawning_8 or Relay_Finished_0, and the chain stops after the spawn.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_0);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8.FinishedSpawning += new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_8);
    }
    
    public void Start()
    {
        {
            SyncUnityHooks();
            // Set after the sync, so the sync still sees false and copies local_2 into previous
            // unconditionally.
            m_RegisteredForEvents = true;
        }
    }
    
    public void OnEnable()
    {
        
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
    }
    
    public void OnDisable()
    {
        
        // Node event subscriptions stay in place here; only OnDestroy removes them.
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    
    // Update is called once per frame
    public void Update()

    {
        // Cleared only while below the cap, so the cap limits relay calls made since the counter
        // was last cleared.
        if (relayCallCount < MaxRelayCallCount)
        {
            relayCallCount = 0;
        }

        // A pending continuation from a breakpoint runs first; m_Breakpoint is cleared beforehand
        // so CheckDebugBreak inside the resumed relay does not stop it at once.
        if (null != m_ContinueExecution)
        {
            
                ContinueExecution continueToTry = m_ContinueExecution;
                // Cleared before the call so a breakpoint hit again inside continueToTry can store
                // a new continuation.
                m_ContinueExecution = null;
                m_Breakpoint = false;
                continueToTry();
            
            // Returning skips editor value updates, node ticks and destroy polling for this frame.
            return;
        }
        
        
        UpdateEditorValues();
        SyncEventListeners();
        
        // Ticks the play-animation and spawn nodes every frame; their Finished and
        // FinishedSpawning events are what advance the chain.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Update();
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8.Update();
        
        // True only between starting Destroy and the frame WaitOneTick returns false; see
        // Relay_In_1.
        if (logic_uScriptAct_Destroy_WaitOneTick_1 == true) {
            
            Relay_WaitOneTick_1();
        }
    }
    
    public void OnDestroy()
    {
        // Removing a new delegate instance works because delegate equality compares target and
        // method, so this removes the handlers added in Awake.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_0);
        logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8.FinishedSpawning -= new uScriptAct_SpawnPrefabAtLocation.uScriptEventHandler(uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_8);
    }
    
    void uScriptAct_PlayAnimation_Finished_0(System.Object o, System.EventArgs e)
    {
        Relay_Finished_0();
    }
    
    void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_8(System.Object o, System.EventArgs e)
    {
        // Re-reads the spawn node's out value so the animation step targets the object reported by
        // this spawn.
        local_2_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_8;
        
        if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                || m_RegisteredForEvents == false) {
            
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
        }
        
        // Continues to the animation step; for example, spawn finished then plays Animation on
        // local_2 once at speed 1.
        Relay_FinishedSpawning_8();
    }
    
     [FriendlyNameAttribute("In", "")]
     public void In( [FriendlyNameAttribute("Animation", "")]  System.String Animation,   [FriendlyNameAttribute("BindPoint", "")]  System.String BindPoint,  [FriendlyNameAttribute("Target", "")]  GameObject Target,  [FriendlyNameAttribute("Prefab Name", "")]  System.String  Prefab_Name) {
        // All four arguments are stored before the chain starts; later relays read them from these
        // fields, so a second In overwrites values for any run still in progress.
        external_6 = Animation;
        external_10 = BindPoint;
        external_4 = Target;
        external_5 = Prefab_Name;
        // Entry point of the chain: lookup, then spawn, then animation, then destroy, then Finish.
        Relay_In_9();
    }
    
    #region Node Members: uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0
    
    void Relay_Finished_0()
    {
        // Post-increment compares the old value: at 999 the call proceeds and the counter becomes
        // 1000, and the next call logs instead.
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            // If a breakpoint stops here, this relay is stored and re-run by Update on the next
            // frame, and the guard above counts it again.
            if (CheckDebugBreak("ab083885-c9dc-4d6a-b07a-f6195ad35045", "Play Animation", new ContinueExecution(this.Relay_Finished_0))){
                return;
            }

            
            // The animation finishing leads straight to destroying the spawned object.
            Relay_In_1();
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    void Relay_In_0()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("ab083885-c9dc-4d6a-b07a-f6195ad35045", "Play Animation", new ContinueExecution(this.Relay_In_0))){
                return;
            }

            
            // The target array always holds exactly one element, local_2, even when local_2 is
            // null.
            List<GameObject> list_0 = new List<GameObject>();
            
            if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                    || m_RegisteredForEvents == false) {
                
                local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
            }


            
            list_0.Add(local_2_UnityEngine_GameObject);
            logic_uScriptAct_PlayAnimation_Target_0 = list_0.ToArray();
            logic_uScriptAct_PlayAnimation_Animation_0 = external_6;
            // Name comes from In; speed, wrap mode and stop-others come from the fixed fields
            // above.
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.In(logic_uScriptAct_PlayAnimation_Target_0, logic_uScriptAct_PlayAnimation_Animation_0, logic_uScriptAct_PlayAnimation_SpeedFactor_0, logic_uScriptAct_PlayAnimation_AnimWrapMode_0, logic_uScriptAct_PlayAnimation_StopOtherAnimations_0);
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_1
    
    
    void Relay_In_1()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("fd9dee04-7632-4352-b23c-8bbe1d3efd8c", "Destroy", new ContinueExecution(this.Relay_In_1))){
                return;
            }

            
            // Rebuilds the one-element target array from local_2, the same object the animation
            // played on.
            List<GameObject> list_1 = new List<GameObject>();
            
            if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                    || m_RegisteredForEvents == false) {
                
                local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
            }


            
            list_1.Add(local_2_UnityEngine_GameObject);
            logic_uScriptAct_Destroy_Target_1 = list_1.ToArray();
            // The destroy node receives the zero delay; whether it is done is read back from its
            // Out property below.
            logic_uScriptAct_Destroy_uScriptAct_Destroy_1.In(logic_uScriptAct_Destroy_Target_1, logic_uScriptAct_Destroy_DelayTime_1);
             // After Destroy starts, Update polls WaitOneTick every frame unless Out is already true,
             // so Finish is raised either right away or on a later frame once the wait reports done.
             logic_uScriptAct_Destroy_WaitOneTick_1 = true;
            // When Out is already true the polling flag is cleared at once so Update does not
            // poll, and Finish goes out in this same call.
            if (logic_uScriptAct_Destroy_uScriptAct_Destroy_1.Out == true)
            {
                logic_uScriptAct_Destroy_WaitOneTick_1 = false;
                Relay_Connection_7();
            }
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    /// <summary>
    /// Unlike the other relays this one has no breakpoint check; it is reached only from Update.
    /// </summary>
    void Relay_WaitOneTick_1()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            List<GameObject> list_2 = new List<GameObject>();
            
            if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                    || m_RegisteredForEvents == false) {
                
                local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
            }


            
            list_2.Add(local_2_UnityEngine_GameObject);
            // The target array is refreshed here, but WaitOneTick takes no arguments.
            logic_uScriptAct_Destroy_Target_1 = list_2.ToArray();
            // Polling continues while WaitOneTick returns true; a false return ends polling with
            // no Finish raised on that path.
            logic_uScriptAct_Destroy_WaitOneTick_1 = logic_uScriptAct_Destroy_uScriptAct_Destroy_1.WaitOneTick();
            
            // Both conditions must hold: WaitOneTick true and Out true raise Finish; WaitOneTick
            // true with Out false keeps polling next frame.
            if (logic_uScriptAct_Destroy_WaitOneTick_1 == true &&
                logic_uScriptAct_Destroy_uScriptAct_Destroy_1.Out == true) {
                
                Relay_Connection_7();
            }
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: Inputs on: Play Animation, Destroy, Spawn Prefab At Location
    
    /// <summary>
    /// This relay and the other connection relays below only count the call and check for a
    /// breakpoint; they pass control to no other node.
    /// </summary>
    void Relay_Connection_3()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            

            
            if (CheckDebugBreak("62c8b506-8efb-4ed0-88fa-7b3704a4266d", string.Empty, new ContinueExecution(this.Relay_Connection_3))){
                return;
            }

            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: Inputs on: Destroy, Play Animation
    
    void Relay_Connection_4()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            

            
            if (CheckDebugBreak("10855e35-9212-4c02-9845-eb3b95f4f592", string.Empty, new ContinueExecution(this.Relay_Connection_4))){
                return;
            }

            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Target.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    void Relay_Connection_5()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            

            
            if (CheckDebugBreak("8b1eea11-70f2-43fa-b717-0cf213af39c6", string.Empty, new ContinueExecution(this.Relay_Connection_5))){
                return;
            }

            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Prefab Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    void Relay_Connection_6()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            

            
            if (CheckDebugBreak("1cf02ab4-7a38-4d06-a5b3-b29de9281836", string.Empty, new ContinueExecution(this.Relay_Connection_6))){
                return;
            }

            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: Relays on: Destroy
    
    /// <summary>
    /// Final relay of the chain, reached from Relay_In_1 or Relay_WaitOneTick_1.
    /// </summary>
    void Relay_Connection_7()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("fadcd0c3-a2ea-4878-9121-c0008707e170", string.Empty, new ContinueExecution(this.Relay_Connection_7))){
                return;
            }

            
            // Finish is raised only when it has subscribers; with none, the run ends silently.
            if (Finish != null) {
                LogicEventArgs args_7 = new LogicEventArgs();
                Finish(this, args_7);
            }
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Finish.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8
    
    /// <summary>
    /// Reached from the FinishedSpawning handler after local_2 has been refreshed.
    /// </summary>
    void Relay_FinishedSpawning_8()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("acdb8b64-5570-4177-b2ac-82ca01250770", "Spawn Prefab At Location", new ContinueExecution(this.Relay_FinishedSpawning_8))){
                return;
            }

            
            Relay_In_0();
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    /// <summary>
    /// Spawns the prefab named in In at the position found by Relay_In_9; the next step waits for
    /// FinishedSpawning rather than following on directly.
    /// </summary>
    void Relay_In_8()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("acdb8b64-5570-4177-b2ac-82ca01250770", "Spawn Prefab At Location", new ContinueExecution(this.Relay_In_8))){
                return;
            }

            
            // Only the prefab name and position change per run; resource path, rotation and
            // spawned name keep their field values.
            logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_8 = external_5;
            logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_8 = local_11_UnityEngine_Vector3;
            logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_8.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_8, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_8, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_8, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_8, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_8, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_8, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_8);
            // Set straight from the out value so local_2 holds the new object even before
            // FinishedSpawning arrives.
            local_2_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_8;
            
            
            if ((GameObject)local_2_UnityEngine_GameObject_previous != (GameObject)local_2_UnityEngine_GameObject
                                                                    || m_RegisteredForEvents == false) {
                
                local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
            }


        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion
    
    
    #region Node Members: uScriptAct_GetChildRecursively logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_9
    
    
    /// <summary>
    /// First node of the chain, called only from In.
    /// </summary>
    void Relay_In_9()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            
            
            
            if (CheckDebugBreak("1d687800-5546-4fd2-9460-4229efd3c1e2", "get child GameObject position by name recursively", new ContinueExecution(this.Relay_In_9))){
                return;
            }

            
            // Target is the root of the search and BindPoint the child name to find under it.
            logic_uScriptAct_GetChildRecursively_root_9 = external_4;
            logic_uScriptAct_GetChildRecursively_name_9 = external_10;
            logic_uScriptAct_GetChildRecursively_Return_9 = logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_9.In(logic_uScriptAct_GetChildRecursively_root_9, logic_uScriptAct_GetChildRecursively_name_9);
            // The returned Vector3 is stored even when the lookup fails, but only the success
            // branch uses it.
            local_11_UnityEngine_Vector3 = logic_uScriptAct_GetChildRecursively_Return_9;
            
            
            // On failure nothing further runs: no spawn, no animation and no Finish.
            if (logic_uScriptAct_GetChildRecursively_uScriptAct_GetChildRecursively_9.Success == true){
                Relay_In_8();
                return;
            }
            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at get child GameObject position by name recursively.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    
    #endregion

    #region Node Members: Connections
    void Relay_Connection_10()
    {
        if (relayCallCount++ < MaxRelayCallCount) {
            

            
            if (CheckDebugBreak("71554c72-23b0-4768-8d1f-cc0b04a2c075", string.Empty, new ContinueExecution(this.Relay_Connection_10))){
                return;
            }

            
        } else {
            uScriptDebug.Log("Possible infinite loop detected in uScript playEffectByName.uscript at BindPoint.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }
    #endregion

    /// <summary>
    /// Pushes the spawned object and spawn position to the master component, each under two keys,
    /// so the editor can show current node values.
    /// </summary>
    void UpdateEditorValues()
    {
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("playEffectByName.uscript:2", local_2_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a3fd1777-7325-4fb1-9d6a-44b8ea8efc96", local_2_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("playEffectByName.uscript:11", local_11_UnityEngine_Vector3);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9e91731c-da2b-4bb8-9570-913e21307905", local_11_UnityEngine_Vector3);
    }

    /// <summary>
    /// Returns true when the caller must stop now, either because a pause is already in progress or
    /// because this node's breakpoint was just hit.
    /// </summary>
    private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        // While paused, every relay returns immediately, so only the stored continuation can move
        // the graph forward.
        if (m_Breakpoint)
        {
            return true;
        }

        if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
        {
            // Matching guid means this is the resumed call for that breakpoint: it is cleared and
            // the relay proceeds by returning false.
            if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
            }
            else
            {
                // First arrival at a breakpoint: the guid is recorded so the resumed call can
                // recognise itself.
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
                UpdateEditorValues();
                Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + ")");
                // Debug.Break pauses the editor; the stored method runs when Update next executes.
                Debug.Break();
                m_ContinueExecution = method;
                m_Breakpoint = true;
                return true;
            }
        }

        return false;
    }


}
