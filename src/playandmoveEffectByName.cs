/*
 * Plays a one-shot effect. A caller's In call spawns a named prefab at a target object, plays a
 * looping animation on the spawned copy, moves it by an offset relative to a source object over
 * 0.3 seconds, then broadcasts an "onHitting" custom event, stops the animation, destroys the copy
 * and raises Finish. The graph class keeps every node's inputs and outputs in fields, and it keeps
 * the spawned object in one shared field that each later step uses as its single target. Steps
 * that complete later (spawning, moving, a destroy that is not yet done) advance by polling in
 * Update and resume through handlers wired in Awake. The component class forwards Unity's
 * lifecycle callbacks to one graph instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exposes the graph as a node with one In input and one Finish output. Each Relay_ method runs one
/// node's input or output, guarded by the loop counter and the breakpoint check.
/// </summary>
[FriendlyName("Play and move Effect By Name")]
[NodePath("Graphs")]
[System.Serializable]
public class playandmoveEffectByName : uScriptLogic
{
    /// <summary>
    /// Cap on relay calls between two Update resets. A relay that runs after the counter reaches
    /// 1000 logs an error and does nothing else.
    /// </summary>
    private const int MaxRelayCallCount = 1000;

    /// <summary>
    /// Becomes true in Start and OnEnable and false in OnDisable. The "previous" tracking checks
    /// read this flag.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    
    UnityEngine.GameObject parentGameObject;
    uScript_GUI thisScriptsOnGuiListener;

    /// <summary>
    /// Source argument of In, used as the reference object for the relative move.
    /// </summary>
    UnityEngine.GameObject external_8;
    /// <summary>
    /// Target argument of In, passed to the spawn node as the spawn point.
    /// </summary>
    UnityEngine.GameObject external_4;
    /// <summary>
    /// Prefab name argument of In.
    /// </summary>
    System.String external_5 = "";
    /// <summary>
    /// The spawned copy. The play, move, stop and destroy nodes each get it as a one-element target
    /// array, so every step after the spawn acts on this single object.
    /// </summary>
    UnityEngine.GameObject local_2_UnityEngine_GameObject;
    /// <summary>
    /// Snapshot of the spawned-object field. Each check either copies the current value in or finds
    /// them already equal, so afterward both fields hold the same object.
    /// </summary>
    UnityEngine.GameObject local_2_UnityEngine_GameObject_previous;
    /// <summary>
    /// Offset argument of In, used as the location for the relative move.
    /// </summary>
    UnityEngine.Vector3 external_11 = new UnityEngine.Vector3(0f,0f,0f);
    /// <summary>
    /// Animation name argument of In, copied into the play node before each play.
    /// </summary>
    System.String external_6 = "";
    uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0 = new uScriptAct_PlayAnimation( );
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_0 = new UnityEngine.GameObject[] {};
    System.String logic_uScriptAct_PlayAnimation_Animation_0 = "";
    /// <summary>
    /// The play settings are fixed: speed 1, looping wrap mode, and other animations stopped first.
    /// </summary>
    System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_0 = (float)1;
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_0 = UnityEngine.WrapMode.Loop;
    System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_0 = (bool)true;
    System.Boolean logic_uScriptAct_PlayAnimation_Out_0 = true;
    uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_1 = new uScriptAct_Destroy( );
    UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_1 = new UnityEngine.GameObject[] {};
    System.Single logic_uScriptAct_Destroy_DelayTime_1 = (float)0;
    System.Boolean logic_uScriptAct_Destroy_Out_1 = true;
    System.Boolean logic_uScriptAct_Destroy_ObjectsDestroyed_1 = true;
    /// <summary>
    /// Set when a destroy call has not yet reported Out. Update then calls Relay_WaitOneTick_1 each
    /// frame until the destroy node reports completion.
    /// </summary>
    System.Boolean logic_uScriptAct_Destroy_WaitOneTick_1;
    uScriptAct_MoveToLocationRelative logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7 = new uScriptAct_MoveToLocationRelative( );
    UnityEngine.GameObject[] logic_uScriptAct_MoveToLocationRelative_targetArray_7 = new UnityEngine.GameObject[] {};
    UnityEngine.Vector3 logic_uScriptAct_MoveToLocationRelative_location_7 = new UnityEngine.Vector3(0f, 0f, 0f);
    /// <summary>
    /// Duration in seconds of the relative move. Its Finished event ends after this time and drives
    /// the rest of the chain.
    /// </summary>
    System.Single logic_uScriptAct_MoveToLocationRelative_totalTime_7 = (float)0.3;
    UnityEngine.GameObject logic_uScriptAct_MoveToLocationRelative_source_7 = default(UnityEngine.GameObject);
    System.Boolean logic_uScriptAct_MoveToLocationRelative_Out_7 = true;
    System.Boolean logic_uScriptAct_MoveToLocationRelative_Cancelled_7 = true;
    uScriptAct_SendCustomEventString logic_uScriptAct_SendCustomEventString_uScriptAct_SendCustomEventString_9 = new uScriptAct_SendCustomEventString( );
    /// <summary>
    /// Fixed event name broadcast when the move completes. It has an empty value and goes to
    /// SendGroup.All.
    /// </summary>
    System.String logic_uScriptAct_SendCustomEventString_EventName_9 = "onHitting";
    System.String logic_uScriptAct_SendCustomEventString_EventValue_9 = "";
    UnityEngine.GameObject logic_uScriptAct_SendCustomEventString_EventSender_9 = default(UnityEngine.GameObject);
    uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventString_sendGroup_9 = uScriptCustomEvent.SendGroup.All;
    System.Boolean logic_uScriptAct_SendCustomEventString_Out_9 = true;
    uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_10 = new uScriptAct_StopAnimation( );
    UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_10 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// An empty name is passed to the stop node for the spawned object.
    /// </summary>
    System.String logic_uScriptAct_StopAnimation_AnimationName_10 = "";
    System.Boolean logic_uScriptAct_StopAnimation_Out_10 = true;
    uScriptAct_SpawnPrefab logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13 = new uScriptAct_SpawnPrefab( );
    /// <summary>
    /// Resource path, spawned name and location offset keep their empty or zero defaults. Only the
    /// prefab name and spawn point come from In.
    /// </summary>
    System.String logic_uScriptAct_SpawnPrefab_PrefabName_13 = "";
    System.String logic_uScriptAct_SpawnPrefab_ResourcePath_13 = "";
    UnityEngine.GameObject logic_uScriptAct_SpawnPrefab_SpawnPoint_13 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_SpawnPrefab_SpawnedName_13 = "";
    UnityEngine.Vector3 logic_uScriptAct_SpawnPrefab_LocationOffset_13 = new UnityEngine.Vector3(0f, 0f, 0f);
    UnityEngine.GameObject logic_uScriptAct_SpawnPrefab_SpawnedGameObject_13 = default(UnityEngine.GameObject);
    System.Int32 logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_13 = 0;
    System.Boolean logic_uScriptAct_SpawnPrefab_Immediate_13 = true;

    /// <summary>
    /// Handler signature for the Finish event.
    /// </summary>
    public delegate void uScriptEventHandler(System.Object sender, LogicEventArgs args);

    #region Event Declarations
    /// <summary>
    /// Raised from Relay_Connection_12 once the destroy step reports Out. Listeners get an empty
    /// LogicEventArgs.
    /// </summary>
    [FriendlyName("Finish")] public event uScriptEventHandler Finish;
    #endregion
    /// <summary>
    /// Carries no data. Finish only signals completion.
    /// </summary>
    public class LogicEventArgs : EventArgs
    {
        public LogicEventArgs() : base()
        { }
       
   }



    /// <summary>
    /// Called from Start. It runs the listener sync, which has an empty body, and then brings the
    /// spawned-object snapshot in line with the current value.
    /// </summary>
    void SyncUnityHooks()
    {
        SyncEventListeners();

        if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
                !m_RegisteredForEvents) 
        {
        
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
        }
    }


	/// <summary>
	/// Called from OnEnable. It does the same work as SyncUnityHooks.
	/// </summary>
	void RegisterForUnityHooks()
    {
       

        SyncEventListeners();

        if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
                !m_RegisteredForEvents) 
        {
        
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
        }
    }
    
    /// <summary>
    /// Has an empty body. Update and both hook methods call it each time.
    /// </summary>
    void SyncEventListeners()
    {
    }

    void UnregisterEventListeners()
    {
    }

	/// <summary>
	/// Gives the same parent object to all six node instances and stores it.
	/// </summary>
	public override void SetParent(UnityEngine.GameObject g) 
    {
		logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.SetParent(g);
		logic_uScriptAct_Destroy_uScriptAct_Destroy_1.SetParent(g);
		logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.SetParent(g);
		logic_uScriptAct_SendCustomEventString_uScriptAct_SendCustomEventString_9.SetParent(g);
		logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_10.SetParent(g);
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13.SetParent(g);
        parentGameObject = g;
    }



    /// <summary>
    /// Subscribes to the three nodes that report completion later: play animation, relative move
    /// and spawn. Without these handlers the chain would stop after the spawn, because the next
    /// step only starts from FinishedSpawning.
    /// </summary>
    public void Awake()
    {
        
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler( logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0_Finished_0 );
logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.Finished += new System.EventHandler( logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7_Finished_7 );
logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13.FinishedSpawning += new uScriptAct_SpawnPrefab.uScriptEventHandler( logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13_FinishedSpawning_13 );

    }

    /// <summary>
    /// Marks the graph as registered after syncing hooks.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();


        m_RegisteredForEvents = true;
    }
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
    }



    /// <summary>
    /// Clears the registered flag. The unregister call has an empty body.
    /// </summary>
    public void OnDisable()
    {

        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }

    /// <summary>
    /// Counts relay calls. Update sets it back to zero while it is under the cap. For example, a
    /// spawn finishing in one frame runs FinishedSpawning_13, In_0 and In_7, which adds 3.
    /// </summary>
    int relayCallCount = 0;
    private delegate void ContinueExecution();
    /// <summary>
    /// Holds the relay that was paused at a breakpoint. Update resumes it on the next frame.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    private bool m_Breakpoint = false;

    /// <summary>
    /// Drives the time-based nodes once per frame and resumes a relay held at a breakpoint.
    /// </summary>
    public void Update()
    {
		// The reset happens only when the count is below the cap. A count that has reached 1000
		// stays there.
		if ( relayCallCount < MaxRelayCallCount )
		{
			relayCallCount = 0; 
		}

        // When a breakpoint is pending, this frame only runs the stored relay. Editor values, node
        // updates and destroy polling wait until the next frame.
        if ( null != m_ContinueExecution )
        {
            ContinueExecution continuator = m_ContinueExecution;
            m_ContinueExecution = null;
            // The breakpoint flag is cleared before the call. Otherwise CheckDebugBreak would
            // return true at once and the resumed relay would do nothing.
            m_Breakpoint = false;
            continuator();

            return;
        }

// Pushes the spawned object to the editor every frame before the node updates.
UpdateEditorValues();

        SyncEventListeners();

        // These three node updates are where spawning, animation and movement complete and raise
        // the handlers wired in Awake.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Update( );
		logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.Update( );
		logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13.Update( );
// Polls the destroy node only while a destroy is still pending.
if ( logic_uScriptAct_Destroy_WaitOneTick_1 == true )
{
    Relay_WaitOneTick_1();
}
    }
    /// <summary>
    /// Unsubscribes the three Awake handlers. C# removes a delegate that has the same target and
    /// method, even though a new instance is built here.
    /// </summary>
    public void OnDestroy()
    {
       
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler( logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0_Finished_0 );
        logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.Finished -= new System.EventHandler( logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7_Finished_7 );
        logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13.FinishedSpawning -= new uScriptAct_SpawnPrefab.uScriptEventHandler( logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13_FinishedSpawning_13 );

    }

        /// <summary>
        /// Play animation finished. The relay it starts runs no further node.
        /// </summary>
        void logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0_Finished_0(System.Object o, System.EventArgs e)
        {
                this.Relay_Finished_0();
        }

        /// <summary>
        /// Relative move finished. This starts the event, stop and destroy steps.
        /// </summary>
        void logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7_Finished_7(System.Object o, System.EventArgs e)
        {
                this.Relay_Finished_7();
        }

        /// <summary>
        /// Spawn node finished. The spawned object is copied from the node's output field before
        /// the play step reads it.
        /// </summary>
        void logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13_FinishedSpawning_13(System.Object o, System.EventArgs e)
        {
                local_2_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefab_SpawnedGameObject_13;
                if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
                     !m_RegisteredForEvents) 
                {
                      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
                }
                // Continues to the play step through FinishedSpawning_13.
                this.Relay_FinishedSpawning_13();
        }

    /// <summary>
    /// Entry point for callers. It stores the five arguments in fields and starts with the spawn
    /// step; later steps read those fields when they run.
    /// </summary>
    [FriendlyName("In", "")]
    public void In([FriendlyName("Source", "")] UnityEngine.GameObject Source, [FriendlyName("offset", "")] UnityEngine.Vector3 offset, [FriendlyName("Animation", "")] System.String Animation, [FriendlyName("Target", "")] UnityEngine.GameObject Target, [FriendlyName("Prefab Name", "")] System.String Prefab_Name)
    {
        external_8 = (UnityEngine.GameObject) Source;
        external_11 = (UnityEngine.Vector3) offset;
        external_6 = (System.String) Animation;
        external_4 = (UnityEngine.GameObject) Target;
        external_5 = (System.String) Prefab_Name;
        this.Relay_In_13();
    }

  /// <summary>
  /// Runs when play animation finishes. After the loop and breakpoint checks it starts no further
  /// node.
  /// </summary>
  void Relay_Finished_0()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("ab083885-c9dc-4d6a-b07a-f6195ad35045", "Play Animation", new ContinueExecution(Relay_Finished_0)) )
      {
          return;
      }


    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Plays the animation named in In on the spawned object.
  /// </summary>
  void Relay_In_0()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("ab083885-c9dc-4d6a-b07a-f6195ad35045", "Play Animation", new ContinueExecution(Relay_In_0)) )
      {
          return;
      }

// Wraps the single spawned object in an array, since the play node takes a target array.
System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_PlayAnimation_Target_0 = local_temp_UnityEngine_GameObject_listT.ToArray();

            logic_uScriptAct_PlayAnimation_Animation_0 = (System.String) external_6;
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.In(logic_uScriptAct_PlayAnimation_Target_0, logic_uScriptAct_PlayAnimation_Animation_0, logic_uScriptAct_PlayAnimation_SpeedFactor_0, logic_uScriptAct_PlayAnimation_AnimWrapMode_0, logic_uScriptAct_PlayAnimation_StopOtherAnimations_0);
                // The move step starts only if the play node reports Out right after In. The move
                // does not wait for play's Finished event.
                bool test_0 = logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Out;
            if ( test_0 == true )
            {
                Relay_In_7();
            }


    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Destroys the spawned object with a delay of zero. Finish is raised right away if the node
  /// reports Out, otherwise after polling.
  /// </summary>
  void Relay_In_1()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("fd9dee04-7632-4352-b23c-8bbe1d3efd8c", "Destroy", new ContinueExecution(Relay_In_1)) )
      {
          return;
      }

System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_Destroy_Target_1 = local_temp_UnityEngine_GameObject_listT.ToArray();

            // The array built above holds only the spawned copy, so only it is destroyed.
            logic_uScriptAct_Destroy_uScriptAct_Destroy_1.In(logic_uScriptAct_Destroy_Target_1, logic_uScriptAct_Destroy_DelayTime_1);
// Set before Out is read, so Update polls on the next frame unless Finish is already sent here.
logic_uScriptAct_Destroy_WaitOneTick_1 = true;
                bool test_0 = logic_uScriptAct_Destroy_uScriptAct_Destroy_1.Out;
            if ( test_0 == true )
            {
                // Clears polling before raising Finish, so Update does not poll again.
                logic_uScriptAct_Destroy_WaitOneTick_1 = false;
                Relay_Connection_12();
            }


    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Called from Update while a destroy is pending. It rebuilds the target array and asks the node
  /// whether another tick is needed.
  /// </summary>
  void Relay_WaitOneTick_1()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_Destroy_Target_1 = local_temp_UnityEngine_GameObject_listT.ToArray();
// The node's WaitOneTick result becomes the polling flag, so a false result stops polling on later
// frames.
logic_uScriptAct_Destroy_WaitOneTick_1 = logic_uScriptAct_Destroy_uScriptAct_Destroy_1.WaitOneTick();
// Finish is raised only when the poll result and the node's Out are both true.
if ( ( logic_uScriptAct_Destroy_WaitOneTick_1 == true ) && ( logic_uScriptAct_Destroy_uScriptAct_Destroy_1.Out == true) )
{
    Relay_Connection_12();
}

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Connection relays 3, 4, 5, 6, 8 and 11 only pass the loop and breakpoint checks and run no
  /// node.
  /// </summary>
  void Relay_Connection_3()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("62c8b506-8efb-4ed0-88fa-7b3704a4266d", "", new ContinueExecution(Relay_Connection_3)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  void Relay_Connection_4()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("10855e35-9212-4c02-9845-eb3b95f4f592", "", new ContinueExecution(Relay_Connection_4)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Target.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  void Relay_Connection_5()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("8b1eea11-70f2-43fa-b717-0cf213af39c6", "", new ContinueExecution(Relay_Connection_5)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Prefab Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  void Relay_Connection_6()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("1cf02ab4-7a38-4d06-a5b3-b29de9281836", "", new ContinueExecution(Relay_Connection_6)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// After the move finishes, the event is sent first, then the animation is stopped and the chain
  /// goes on to destroy.
  /// </summary>
  void Relay_Finished_7()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("c9b4a0ae-561b-41dd-bebd-9b816361b725", "Move To Location Relative", new ContinueExecution(Relay_Finished_7)) )
      {
          return;
      }

            Relay_SendCustomEvent_9();
            Relay_In_10();

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Moves the spawned object to the In offset relative to the Source object over the fixed total
  /// time. Completion comes back through the move node's Finished event.
  /// </summary>
  void Relay_In_7()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("c9b4a0ae-561b-41dd-bebd-9b816361b725", "Move To Location Relative", new ContinueExecution(Relay_In_7)) )
      {
          return;
      }

System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_MoveToLocationRelative_targetArray_7 = local_temp_UnityEngine_GameObject_listT.ToArray();

            // Location and source are copied from the In arguments at call time. A second In
            // before this runs would replace them.
            logic_uScriptAct_MoveToLocationRelative_location_7 = (UnityEngine.Vector3) external_11;
            logic_uScriptAct_MoveToLocationRelative_source_7 = (UnityEngine.GameObject) external_8;
logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.In(logic_uScriptAct_MoveToLocationRelative_targetArray_7, logic_uScriptAct_MoveToLocationRelative_location_7, logic_uScriptAct_MoveToLocationRelative_source_7, logic_uScriptAct_MoveToLocationRelative_totalTime_7);

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Sends the same target, location, source and time as Relay_In_7, but calls the node's Cancel
  /// instead of In.
  /// </summary>
  void Relay_Cancel_7()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("c9b4a0ae-561b-41dd-bebd-9b816361b725", "Move To Location Relative", new ContinueExecution(Relay_Cancel_7)) )
      {
          return;
      }

System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_MoveToLocationRelative_targetArray_7 = local_temp_UnityEngine_GameObject_listT.ToArray();

            logic_uScriptAct_MoveToLocationRelative_location_7 = (UnityEngine.Vector3) external_11;
            logic_uScriptAct_MoveToLocationRelative_source_7 = (UnityEngine.GameObject) external_8;
logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_7.Cancel(logic_uScriptAct_MoveToLocationRelative_targetArray_7, logic_uScriptAct_MoveToLocationRelative_location_7, logic_uScriptAct_MoveToLocationRelative_source_7, logic_uScriptAct_MoveToLocationRelative_totalTime_7);

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  void Relay_Connection_8()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("16ee8ec9-113b-4888-9078-292ad4629385", "", new ContinueExecution(Relay_Connection_8)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Source.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Broadcasts the fixed "onHitting" event with the sender left at its default.
  /// </summary>
  void Relay_SendCustomEvent_9()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("93c8028a-0f82-4312-9d49-5cb8e7458b78", "Send Custom Event (String)", new ContinueExecution(Relay_SendCustomEvent_9)) )
      {
          return;
      }

logic_uScriptAct_SendCustomEventString_uScriptAct_SendCustomEventString_9.SendCustomEvent(logic_uScriptAct_SendCustomEventString_EventName_9, logic_uScriptAct_SendCustomEventString_EventValue_9, logic_uScriptAct_SendCustomEventString_sendGroup_9, logic_uScriptAct_SendCustomEventString_EventSender_9);


    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Send Custom Event (String).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Stops animation on the spawned object. The destroy step starts only if the node reports Out.
  /// </summary>
  void Relay_In_10()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("9c5e8dbc-504d-4f30-bb45-b0edcfa61f6a", "Stop Animation", new ContinueExecution(Relay_In_10)) )
      {
          return;
      }

System.Collections.Generic.List<UnityEngine.GameObject>local_temp_UnityEngine_GameObject_listT = new System.Collections.Generic.List<UnityEngine.GameObject>();
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}
local_temp_UnityEngine_GameObject_listT.Add( local_2_UnityEngine_GameObject );
logic_uScriptAct_StopAnimation_Target_10 = local_temp_UnityEngine_GameObject_listT.ToArray();

            logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_10.In(logic_uScriptAct_StopAnimation_Target_10, logic_uScriptAct_StopAnimation_AnimationName_10);
                bool test_0 = logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_10.Out;
            if ( test_0 == true )
            {
                Relay_In_1();
            }


    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Stop Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  void Relay_Connection_11()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("3acef214-0c33-4850-9929-b32da7a7122b", "", new ContinueExecution(Relay_Connection_11)) )
      {
          return;
      }

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at offset.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Final step: raises Finish if anyone subscribed.
  /// </summary>
  void Relay_Connection_12()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("44dbbea9-d2a3-401a-8910-cecde51ccde5", "", new ContinueExecution(Relay_Connection_12)) )
      {
          return;
      }

if (null != Finish) Finish( this, new LogicEventArgs());

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Finish.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Starts the play step once spawning has finished.
  /// </summary>
  void Relay_FinishedSpawning_13()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("57c8a676-1e59-4ef2-88e3-57981dc55f81", "Spawn Prefab", new ContinueExecution(Relay_FinishedSpawning_13)) )
      {
          return;
      }

            Relay_In_0();

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Spawn Prefab.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

  /// <summary>
  /// Spawns the prefab named in In at the Target object, using the spawn node's out parameters for
  /// the instance and its ID.
  /// </summary>
  void Relay_In_13()
{

	if ( relayCallCount++ < MaxRelayCallCount )
    {
      if ( CheckDebugBreak("57c8a676-1e59-4ef2-88e3-57981dc55f81", "Spawn Prefab", new ContinueExecution(Relay_In_13)) )
      {
          return;
      }

            logic_uScriptAct_SpawnPrefab_PrefabName_13 = (System.String) external_5;
            logic_uScriptAct_SpawnPrefab_SpawnPoint_13 = (UnityEngine.GameObject) external_4;
            // The out values are copied into the shared field right away. FinishedSpawning copies
            // them again before the play step runs.
            logic_uScriptAct_SpawnPrefab_uScriptAct_SpawnPrefab_13.In(logic_uScriptAct_SpawnPrefab_PrefabName_13, logic_uScriptAct_SpawnPrefab_ResourcePath_13, logic_uScriptAct_SpawnPrefab_SpawnPoint_13, logic_uScriptAct_SpawnPrefab_SpawnedName_13, logic_uScriptAct_SpawnPrefab_LocationOffset_13, out logic_uScriptAct_SpawnPrefab_SpawnedGameObject_13, out logic_uScriptAct_SpawnPrefab_SpawnedInstancedID_13);
local_2_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefab_SpawnedGameObject_13;
if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject ||
     !m_RegisteredForEvents) 
{
      local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
}

    
} // fin_default 
	else
	{
		 uScriptDebug.Log("Possible infinite loop detected in uScript playandmoveEffectByName.uscript at Spawn Prefab.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	} // fin_else 


}

/// <summary>
/// Sends the spawned object to the editor under two node keys.
/// </summary>
void UpdateEditorValues()
{
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("playandmoveEffectByName.uscript:2", local_2_UnityEngine_GameObject);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a3fd1777-7325-4fb1-9d6a-44b8ea8efc96", local_2_UnityEngine_GameObject);
}
  /// <summary>
  /// Returns true when a relay must stop because the editor is paused at a node. It returns false
  /// when the relay should run.
  /// </summary>
  bool CheckDebugBreak( string guid, string name, ContinueExecution continuator )
  {
    // While a breakpoint is pending, every relay returns here without running.
    if ( m_Breakpoint )
    {
      return true;
    }
    
    // A node with a breakpoint pauses on the first pass. On the resumed pass the current
    // breakpoint already equals this node's key, so it is cleared and the relay runs.
    if ( uScript_MasterComponent.LatestMasterComponent.HasBreakpoint( guid ) )
    {
      if ( uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid )
      {
        uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
      }
      else
      {
        // Records this node as the current breakpoint and shows the current values before pausing
        // the editor.
        uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
        UpdateEditorValues();
        Debug.Log ("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
        Debug.Break();
        // Stores the relay so Update can call it again once play resumes.
        m_ContinueExecution = new ContinueExecution( continuator );
        m_Breakpoint = true;
        return true;
      } 
    }
    return false;
  }
}

/// <summary>
/// Component that owns one graph instance and forwards Unity's lifecycle calls to it.
/// </summary>
[AddComponentMenu("uScript/Graphs/playandmoveEffectByName")]
public class playandmoveEffectByName_Component : uScriptCode
{
    /// <summary>
    /// The single graph instance. Awake sets it to null on a runtime version mismatch.
    /// </summary>
    public playandmoveEffectByName ExposedVariables = new playandmoveEffectByName();

    /// <summary>
    /// Runs the graph's Awake, which wires the node handlers, before SetParent hands its game
    /// object to the nodes.
    /// </summary>
    void Awake()
    {
        useGUILayout = false;
        ExposedVariables.Awake();
        ExposedVariables.SetParent(this.gameObject);
        // Compares the runtime's version string with the one this class expects. On a mismatch it
        // logs an error, drops the graph and pauses the editor.
        if ( "1.CMR" != uScript_MasterComponent.Version )
        {
            uScriptDebug.Log("The generated code is not compatible with your current uScript Runtime "+uScript_MasterComponent.Version, uScriptDebug.Type.Error);
            ExposedVariables = null;
            UnityEngine.Debug.Break();
        }
    }


    void Start()
    {
        ExposedVariables.Start();
    }

    void OnEnable()
    {
        ExposedVariables.OnEnable();
    }

    void OnDisable()
    {
        ExposedVariables.OnDisable();
    }

    /// <summary>
    /// The graph's whole per-frame work, including node polling and breakpoint resume, runs from
    /// this forwarded call.
    /// </summary>
    void Update()
    {
        ExposedVariables.Update();
    }

    void OnDestroy()
    {
        ExposedVariables.OnDestroy();
    }
}
