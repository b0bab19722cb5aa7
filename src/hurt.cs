/*
 * Plays a hit reaction and a hit effect as a uScript logic node. In takes a hit type and a
 * defender. The type is compared with Dodge (2) and then Block (4) to pick the "dodge", "block" or
 * otherwise "hit" action, which a playActionByName node plays on the defender. In the same call
 * the defender's world position is read and an effect prefab is spawned there; when spawning
 * finishes, its "eff_hit" animation plays, and when that ends the object is destroyed, with Update
 * polling the destroy node each frame. Finished is raised when the chosen action finishes and
 * again when the effect animation ends. Every Relay method spends a per-frame call budget and can
 * halt at an editor breakpoint, saving itself for the next Update to resume; Awake must run before
 * In so that node events reach the relays.
 */
using System.Collections.Generic;
using System;
using System.Linq;

using UnityEngine;

/// <summary>
/// Editor metadata for the uScript graph node, giving its display name and the node path it is
/// listed under; Serializable lets Unity serialize the instance.
/// </summary>
[FriendlyName("Hurt", "")]
[NodePath("Graphs")]
[System.Serializable]
public class hurt : uScriptLogic {


	/// <summary>
	/// Raised only from Relay_Connection_3, with this instance as sender and an empty
	/// LogicEventArgs. That relay is reached from each action's Finished and from the effect
	/// animation's end, so one In can raise it twice.
	/// </summary>
	[FriendlyName("Finished")]
	    public  event uScriptEventHandler Finished;
	    /// <summary>
	    /// Per-frame cap on relay calls. Each relay increments relayCallCount before doing
	    /// anything, and once the count reaches 1000 it logs a possible infinite loop instead of
	    /// running its node.
	    /// </summary>
	    private const int MaxRelayCallCount = 1000;
	    /// <summary>
	    /// Shared by every Relay method, including nested calls, so a chain started by In counts
	    /// all the steps it triggers within the frame.
	    /// </summary>
	    private int relayCallCount = 0;

		private GameObject parentGameObject;
		private uScript_GUI thisScriptsOnGuiListener;
		/// <summary>
		/// True between Start or OnEnable and OnDisable; while false, every sync check copies
		/// local_16 into its previous copy without comparing.
		/// </summary>
		private bool m_RegisteredForEvents = false;
		/// <summary>
		/// Relay saved by CheckDebugBreak when it halts at a breakpoint; Update runs it once on the
		/// next frame and clears it first.
		/// </summary>
		private ContinueExecution m_ContinueExecution = null;
		
		/// <summary>
		/// While true, CheckDebugBreak refuses every relay, so no other graph step runs until
		/// Update resumes the saved one.
		/// </summary>
		private bool m_Breakpoint = false;

		/// <summary>
		/// Hands the owning GameObject to all nine node instances so they share the same parent; it
		/// touches no events and can be called before Awake.
		/// </summary>
		public override void SetParent(GameObject g)
		{
			parentGameObject = g;
logic_playActionByName_playActionByName_0.SetParent(g);
logic_uScriptCon_CompareInt_uScriptCon_CompareInt_4.SetParent(g);
logic_uScriptCon_CompareInt_uScriptCon_CompareInt_5.SetParent(g);
logic_playActionByName_playActionByName_6.SetParent(g);
logic_playActionByName_playActionByName_10.SetParent(g);
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.SetParent(g);
logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_12.SetParent(g);
logic_uScriptAct_Destroy_uScriptAct_Destroy_13.SetParent(g);
logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14.SetParent(g);
		}


		/// <summary>
		/// hitType value that selects the block action; compared in Relay_In_5, which runs only
		/// after the dodge test fails.
		/// </summary>
		private int local_Block_System_Int32 = (int)4;
		/// <summary>
		/// hitType value that selects the dodge action, checked first in Relay_In_4. Example:
		/// hitType 2 plays "dodge", 4 plays "block", and any other value such as 0 or 3 plays
		/// "hit".
		/// </summary>
		private int local_Dodge_System_Int32 = (int)2;
		// declare

		private playActionByName logic_playActionByName_playActionByName_0 = new playActionByName();

    
		/// <summary>
		/// Filled with the Defender just before node 0's In call; node 0 plays the "hit" action for
		/// every hitType other than 2 or 4.
		/// </summary>
		private UnityEngine.GameObject logic_playActionByName_Target_0;
		/// <summary>
		/// Animation, name and factor are passed unchanged as the first, second and fourth
		/// arguments of node 0's In; the dodge and block nodes use the same name and factor, and
		/// only the animation differs.
		/// </summary>
		private string logic_playActionByName_Animation_0 = "hit";
		private string logic_playActionByName_Name_0 = "Appearance";
		private float logic_playActionByName_factor_0 = (float)1.382;
		
		
		/// <summary>
		/// First comparison node: Relay_In_4 sets A to hitType and B to Dodge, then branches on its
		/// EqualTo and NotEqualTo outputs.
		/// </summary>
		private uScriptCon_CompareInt logic_uScriptCon_CompareInt_uScriptCon_CompareInt_4 = new uScriptCon_CompareInt();
		private System.Int32 logic_uScriptCon_CompareInt_A_4;
		private System.Int32 logic_uScriptCon_CompareInt_B_4;
		private System.Boolean logic_uScriptCon_CompareInt_GreaterThan_4 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_GreaterThanOrEqualTo_4 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_EqualTo_4 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_NotEqualTo_4 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_LessThanOrEqualTo_4 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_LessThan_4 = (bool)true;

		/// <summary>
		/// Second comparison node, reached only when hitType is not Dodge: A is hitType and B is
		/// Block.
		/// </summary>
		private uScriptCon_CompareInt logic_uScriptCon_CompareInt_uScriptCon_CompareInt_5 = new uScriptCon_CompareInt();
		private System.Int32 logic_uScriptCon_CompareInt_A_5;
		private System.Int32 logic_uScriptCon_CompareInt_B_5;
		private System.Boolean logic_uScriptCon_CompareInt_GreaterThan_5 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_GreaterThanOrEqualTo_5 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_EqualTo_5 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_NotEqualTo_5 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_LessThanOrEqualTo_5 = (bool)true;
		private System.Boolean logic_uScriptCon_CompareInt_LessThan_5 = (bool)true;
		/// <summary>
		/// Action node for the dodge reaction; its Finished event leads to Relay_Connection_3 like
		/// the other two action nodes.
		/// </summary>
		private playActionByName logic_playActionByName_playActionByName_6 = new playActionByName();

    
		/// <summary>
		/// Set to the Defender in Relay_In_6 right before the node runs.
		/// </summary>
		private UnityEngine.GameObject logic_playActionByName_Target_6;
		private string logic_playActionByName_Animation_6 = "dodge";
		private string logic_playActionByName_Name_6 = "Appearance";
		private float logic_playActionByName_factor_6 = (float)1.382;
		
		/// <summary>
		/// Action node for the block reaction, reached when hitType equals Block.
		/// </summary>
		private playActionByName logic_playActionByName_playActionByName_10 = new playActionByName();

    
		private UnityEngine.GameObject logic_playActionByName_Target_10;
		private string logic_playActionByName_Animation_10 = "block";
		private string logic_playActionByName_Name_10 = "Appearance";
		private float logic_playActionByName_factor_10 = (float)1.382;
		
		/// <summary>
		/// Plays the effect clip on the spawned effect object. Its Finished event drives
		/// Relay_Finished_11, which destroys that object and raises Finished.
		/// </summary>
		private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11 = new uScriptAct_PlayAnimation();
		// Argument Declarations
		
		UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_11 = new UnityEngine.GameObject[]{};

		
    
		// Argument Declarations
		
		System.String logic_uScriptAct_PlayAnimation_Animation_11 = "eff_hit";
		/// <summary>
		/// Speed, wrap mode and the stop-others flag are passed unchanged to the node's In in
		/// Relay_In_11, with WrapMode.Once requesting a single play of the clip.
		/// </summary>
		System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_11 = (float)1;
		UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_11 = UnityEngine.WrapMode.Once;
		System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_11 = (bool)true;
		System.Boolean logic_uScriptAct_PlayAnimation_Out_11 = (bool)true;
		
		/// <summary>
		/// Reads the Defender's transform; of its outputs, only Position is used later, as the
		/// spawn point of the effect.
		/// </summary>
		private uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_12 = new uScriptAct_GetPositionAndRotation();
		// Argument Declarations
		
		UnityEngine.GameObject logic_uScriptAct_GetPositionAndRotation_Target_12;
		/// <summary>
		/// Passed as false to the node's In in Relay_In_12, as its GetLocal argument.
		/// </summary>
		System.Boolean logic_uScriptAct_GetPositionAndRotation_GetLocal_12 = (bool)false;

		
    
		// Argument Declarations
		
		UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Position_12;
		UnityEngine.Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_12;
		UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_12;
		UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_12;
		UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Up_12;
		UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Right_12;
		
		System.Boolean logic_uScriptAct_GetPositionAndRotation_Out_12 = (bool)true;
		
		/// <summary>
		/// Destroys the spawned effect object after its animation ends; the work is split between
		/// Relay_In_13 and per-frame WaitOneTick polling.
		/// </summary>
		private uScriptAct_Destroy logic_uScriptAct_Destroy_uScriptAct_Destroy_13 = new uScriptAct_Destroy();
		// Argument Declarations
		
		UnityEngine.GameObject[] logic_uScriptAct_Destroy_Target_13 = new UnityEngine.GameObject[]{};
		/// <summary>
		/// Passed as the delay to the destroy node's In.
		/// </summary>
		System.Single logic_uScriptAct_Destroy_DelayTime_13 = (float)0;

		
		
    
		// Argument Declarations
		
		System.Boolean logic_uScriptAct_Destroy_Out_13 = (bool)true;
		/// <summary>
		/// Set true by Relay_In_13 right after Destroy.In. Update then calls Relay_WaitOneTick_13
		/// each frame, which stores the node's WaitOneTick result here, so polling continues only
		/// while that result is true.
		/// </summary>
		System.Boolean logic_uScriptAct_Destroy_WaitOneTick_13 = (bool)false;
		System.Boolean logic_uScriptAct_Destroy_ObjectsDestroyed_13 = (bool)true;
		
		/// <summary>
		/// Spawns the hit effect; the new object comes back both as an out parameter of In and
		/// later through the FinishedSpawning event.
		/// </summary>
		private uScriptAct_SpawnPrefabAtLocation logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14 = new uScriptAct_SpawnPrefabAtLocation();
		// Argument Declarations
		
		System.String logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_14 = "Prefabs/Effect/eff_hit";
		System.String logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_14 = string.Empty;
		/// <summary>
		/// Overwritten with local_15 in Relay_In_14 before every spawn, so this default is never
		/// the one passed.
		/// </summary>
		UnityEngine.Vector3 logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_14 = default(UnityEngine.Vector3);
		UnityEngine.Quaternion logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_14 = new UnityEngine.Quaternion(0, 0, 0, 0);
		System.String logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_14 = string.Empty;
		System.Boolean logic_uScriptAct_SpawnPrefabAtLocation_Immediate_14 = (bool)true;

		
    
		// Argument Declarations
		
		UnityEngine.GameObject logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_14;
		System.Int32 logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_14;
		/// <summary>
		/// Defender position copied from the GetPositionAndRotation output in Relay_In_12; it
		/// carries the spawn point over to Relay_In_14.
		/// </summary>
		private UnityEngine.Vector3 local_15_UnityEngine_Vector3 = new Vector3( (float)0,(float)0,(float)0 );
		/// <summary>
		/// The spawned effect object. Relay_In_14 and the FinishedSpawning handler write it,
		/// Relay_In_11 animates it, and Relay_In_13 and Relay_WaitOneTick_13 target it for
		/// destruction. Each new hit overwrites it.
		/// </summary>
		private UnityEngine.GameObject local_16_UnityEngine_GameObject = null;
		/// <summary>
		/// Last value of local_16 seen by the sync checks; each check copies local_16 into it when
		/// they differ or when the instance is not registered for events.
		/// </summary>
		UnityEngine.GameObject local_16_UnityEngine_GameObject_previous = null;


		/// <summary>
		/// Wires node events to the relay handlers. Until this runs, no finished action, effect
		/// animation or spawn reaches a relay, so Finished never fires and the effect is neither
		/// animated nor destroyed. OnDestroy removes exactly these eight handlers.
		/// </summary>
		public void Awake ()
		{
logic_playActionByName_playActionByName_0.Awake();
logic_playActionByName_playActionByName_6.Awake();
logic_playActionByName_playActionByName_10.Awake();

logic_playActionByName_playActionByName_0.Out += playActionByName_Out_0;
logic_playActionByName_playActionByName_0.Finished += playActionByName_Finished_0;
logic_playActionByName_playActionByName_6.Out += playActionByName_Out_6;
logic_playActionByName_playActionByName_6.Finished += playActionByName_Finished_6;
logic_playActionByName_playActionByName_10.Out += playActionByName_Out_10;
logic_playActionByName_playActionByName_10.Finished += playActionByName_Finished_10;
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished += uScriptAct_PlayAnimation_Finished_11;
logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14.FinishedSpawning += uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_14;
		}

		/// <summary>
		/// Brings local_16's previous copy up to date before marking the instance registered, then
		/// forwards Start to the three action nodes.
		/// </summary>
		public void Start ()
		{
			SyncUnityHooks();
			m_RegisteredForEvents = true;
logic_playActionByName_playActionByName_0.Start();
logic_playActionByName_playActionByName_6.Start();
logic_playActionByName_playActionByName_10.Start();
		}

		/// <summary>
		/// Same order as Start: sync and mark registered first, then forward OnEnable to the action
		/// nodes.
		/// </summary>
		public void OnEnable ()
		{
			RegisterForUnityHooks();
			m_RegisteredForEvents = true;
logic_playActionByName_playActionByName_0.OnEnable();
logic_playActionByName_playActionByName_6.OnEnable();
logic_playActionByName_playActionByName_10.OnEnable();
		}

		/// <summary>
		/// Forwards OnDisable to the action nodes before clearing the registered flag; afterwards,
		/// every sync check copies local_16 whether or not it changed.
		/// </summary>
		public void OnDisable ()
		{
logic_playActionByName_playActionByName_0.OnDisable();
logic_playActionByName_playActionByName_6.OnDisable();
logic_playActionByName_playActionByName_10.OnDisable();
			UnregisterEventListeners();
			m_RegisteredForEvents = false;
		}

		/// <summary>
		/// Per-frame driver: renews the relay budget, resumes a relay halted at a breakpoint,
		/// publishes values to the editor, ticks the nodes and polls the pending destroy.
		/// </summary>
		public void Update ()
		{
			// Starts a fresh per-frame relay budget; a count that has already reached 1000 is left
			// as it is.
			if ( relayCallCount < MaxRelayCallCount )
				relayCallCount = 0;
				
			// A resume takes the whole frame. m_Breakpoint is cleared first so the saved relay's
			// own CheckDebugBreak is not refused, and the early return skips editor updates and
			// node ticks until the next frame.
			if ( m_ContinueExecution != null ) 
			{
				ContinueExecution method = m_ContinueExecution;
				m_ContinueExecution = null;
				m_Breakpoint = false;
				method();
				return;
			}
			// Publishes the graph's local values to the master component every frame, before the
			// nodes tick.
			UpdateEditorValues();
			SyncEventListeners();
// Only the action, animation and spawn nodes are ticked; the comparison, position and destroy
// nodes run only when a relay calls them.
logic_playActionByName_playActionByName_0.Update();
logic_playActionByName_playActionByName_6.Update();
logic_playActionByName_playActionByName_10.Update();
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Update();
logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14.Update();

// Polls the destroy node once per frame for as long as its last WaitOneTick result was true.
if (logic_uScriptAct_Destroy_WaitOneTick_13) { Relay_WaitOneTick_13(); }

		}

		/// <summary>
		/// Mirrors Awake: removes the same eight handlers, then forwards OnDestroy to the three
		/// action nodes.
		/// </summary>
		public void OnDestroy ()
		{
logic_playActionByName_playActionByName_0.Out -= playActionByName_Out_0;
logic_playActionByName_playActionByName_0.Finished -= playActionByName_Finished_0;
logic_playActionByName_playActionByName_6.Out -= playActionByName_Out_6;
logic_playActionByName_playActionByName_6.Finished -= playActionByName_Finished_6;
logic_playActionByName_playActionByName_10.Out -= playActionByName_Out_10;
logic_playActionByName_playActionByName_10.Finished -= playActionByName_Finished_10;
logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished -= uScriptAct_PlayAnimation_Finished_11;
logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14.FinishedSpawning -= uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_14;
logic_playActionByName_playActionByName_0.OnDestroy();
logic_playActionByName_playActionByName_6.OnDestroy();
logic_playActionByName_playActionByName_10.OnDestroy();
		}

		/// <summary>
		/// Same body as RegisterForUnityHooks: runs the listener sync, then brings local_16's
		/// previous copy up to date.
		/// </summary>
		private void SyncUnityHooks ()
		{
			SyncEventListeners();
			
			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
			{
				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
			}
		}

		private void RegisterForUnityHooks()
		{
			SyncEventListeners();
			
			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
			{
				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
			}
		}

		/// <summary>
		/// Empty, so the calls from Update and the hook methods do nothing here.
		/// </summary>
		private void SyncEventListeners()
		{
		}

		private void UnregisterEventListeners()
		{
		}


		/// <summary>
		/// Adapters from node events to relay methods; the sender and event arguments are ignored.
		/// </summary>
		void playActionByName_Out_0(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Out_0();
		}

		void playActionByName_Finished_0(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Finished_0();
		}

		void playActionByName_Out_6(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Out_6();
		}

		void playActionByName_Finished_6(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Finished_6();
		}

		void playActionByName_Out_10(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Out_10();
		}

		void playActionByName_Finished_10(object o, playActionByName.LogicEventArgs e)
		{
			Relay_Finished_10();
		}

		void uScriptAct_PlayAnimation_Finished_11(object o, EventArgs e)
		{
			Relay_Finished_11();
		}

		/// <summary>
		/// Reads the spawned object from the field filled by the spawn node's out parameter rather
		/// than from the event arguments, syncs the previous copy, then continues to the effect
		/// animation.
		/// </summary>
		void uScriptAct_SpawnPrefabAtLocation_FinishedSpawning_14(object o, EventArgs e)
		{
			local_16_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_14;
			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
			{
				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
			}
			Relay_FinishedSpawning_14();
		}

	    /// <summary>
	    /// hitType from the latest In call; read by both comparisons.
	    /// </summary>
	    private int external_8 = (int)0;
	    /// <summary>
	    /// Defender from the latest In call; it is the target of the chosen action and the source
	    /// of the effect's position.
	    /// </summary>
	    private GameObject external_2 = null;
		/// <summary>
		/// Entry point. Both inputs are stored in fields, then the reaction branch runs to
		/// completion before the effect branch starts. A null Defender is passed on to the nodes
		/// unchanged.
		/// </summary>
		[FriendlyName("In", "")]
		public void In([FriendlyName("hitType", "")] int hitType, [FriendlyName("Defender", "")] GameObject Defender)
		{
			external_8 = hitType;
			// pass parameter(s) to internal variables.
			external_2 = Defender;
			Relay_In_4();
			Relay_In_12();
		}
	    private void Relay_Out_0()
	    {
	        // Every relay follows this guard: count the call, log an error and skip the node once
	        // the cap is reached, and otherwise check for a breakpoint, which may defer the whole
	        // relay to a later Update.
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            // All three relays of node 0 share one GUID, so a breakpoint on that node halts
	            // whichever of them runs next.
	            if ( CheckDebugBreak("bf34a776-0b54-48bc-9c6d-994b4e4d441e", "Play Action By Name", new ContinueExecution(this.Relay_Out_0)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Node 0 finishing raises Finished through Relay_Connection_3; Relay_Finished_6 and
	    /// Relay_Finished_10 do the same for the other actions.
	    /// </summary>
	    private void Relay_Finished_0()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("bf34a776-0b54-48bc-9c6d-994b4e4d441e", "Play Action By Name", new ContinueExecution(this.Relay_Finished_0)) )
	                return;
				Relay_Connection_3();
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Hit branch, reached from Relay_In_5 when hitType is neither Dodge nor Block.
	    /// </summary>
	    private void Relay_In_0()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("bf34a776-0b54-48bc-9c6d-994b4e4d441e", "Play Action By Name", new ContinueExecution(this.Relay_In_0)) )
	                return;
			// The Defender is read when the relay runs, so a relay resumed after a breakpoint uses
			// the most recent In's Defender.
			logic_playActionByName_Target_0 = (UnityEngine.GameObject)external_2;
			logic_playActionByName_playActionByName_0.In(logic_playActionByName_Animation_0, logic_playActionByName_Name_0, logic_playActionByName_Target_0, logic_playActionByName_factor_0);
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Relay_Connection_1, 2 and 8 do nothing beyond the budget and breakpoint check; their log
	    /// messages name the In, Defender and hitType connections.
	    /// </summary>
	    private void Relay_Connection_1()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("a11f09d4-aa05-4588-a29f-0b8a50b50059", string.Empty, new ContinueExecution(this.Relay_Connection_1)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    private void Relay_Connection_2()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("3b7f4fe1-05bb-49ff-920f-1235520ff9f2", string.Empty, new ContinueExecution(this.Relay_Connection_2)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Defender.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Shared exit of the graph, reached after any action finishes and after the effect
	    /// animation ends. The null check skips raising the event when nothing is subscribed.
	    /// </summary>
	    private void Relay_Connection_3()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("558345b3-fa40-483c-ae13-278b2657f1b5", string.Empty, new ContinueExecution(this.Relay_Connection_3)) )
	                return;
		        if (null != Finished)
		        {
		
		            LogicEventArgs args = new LogicEventArgs();
		            Finished(this, args);
		        }
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Finished.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Dodge test: A is hitType and B is Dodge. Both outputs are tested as separate ifs, so
	    /// control follows whichever flags the node set. Example: hitType 2 goes to Relay_In_6;
	    /// hitType 4 goes on to Relay_In_5.
	    /// </summary>
	    private void Relay_In_4()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("3bccc700-7381-47a2-96da-cbd7df6576cf", "Compare Int", new ContinueExecution(this.Relay_In_4)) )
	                return;
			logic_uScriptCon_CompareInt_A_4 = (System.Int32)external_8;
			logic_uScriptCon_CompareInt_B_4 = (System.Int32)local_Dodge_System_Int32;
			logic_uScriptCon_CompareInt_uScriptCon_CompareInt_4.In(logic_uScriptCon_CompareInt_A_4, logic_uScriptCon_CompareInt_B_4);
					
					if (logic_uScriptCon_CompareInt_uScriptCon_CompareInt_4.EqualTo == true)
					{
						Relay_In_6();
					}
					
					if (logic_uScriptCon_CompareInt_uScriptCon_CompareInt_4.NotEqualTo == true)
					{
						Relay_In_5();
					}
					
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Compare Int.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Block test, reached only when hitType differs from Dodge. Example: hitType 4 runs
	    /// Relay_In_10 (block); hitType 7 runs Relay_In_0 (hit).
	    /// </summary>
	    private void Relay_In_5()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("935ee2e2-2985-4c02-a6f9-254277bc8a1c", "Compare Int", new ContinueExecution(this.Relay_In_5)) )
	                return;
			logic_uScriptCon_CompareInt_A_5 = (System.Int32)external_8;
			logic_uScriptCon_CompareInt_B_5 = (System.Int32)local_Block_System_Int32;
			logic_uScriptCon_CompareInt_uScriptCon_CompareInt_5.In(logic_uScriptCon_CompareInt_A_5, logic_uScriptCon_CompareInt_B_5);
					
					if (logic_uScriptCon_CompareInt_uScriptCon_CompareInt_5.EqualTo == true)
					{
						Relay_In_10();
					}
					
					if (logic_uScriptCon_CompareInt_uScriptCon_CompareInt_5.NotEqualTo == true)
					{
						Relay_In_0();
					}
					
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Compare Int.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// As with node 0, the dodge node's Out has no downstream step.
	    /// </summary>
	    private void Relay_Out_6()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("87c03c0e-f54b-4d8e-a89a-70be1b6c1e06", "Play Action By Name", new ContinueExecution(this.Relay_Out_6)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    private void Relay_Finished_6()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("87c03c0e-f54b-4d8e-a89a-70be1b6c1e06", "Play Action By Name", new ContinueExecution(this.Relay_Finished_6)) )
	                return;
				Relay_Connection_3();
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Dodge branch: the target is the Defender stored by In.
	    /// </summary>
	    private void Relay_In_6()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("87c03c0e-f54b-4d8e-a89a-70be1b6c1e06", "Play Action By Name", new ContinueExecution(this.Relay_In_6)) )
	                return;
			logic_playActionByName_Target_6 = (UnityEngine.GameObject)external_2;
			logic_playActionByName_playActionByName_6.In(logic_playActionByName_Animation_6, logic_playActionByName_Name_6, logic_playActionByName_Target_6, logic_playActionByName_factor_6);
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    private void Relay_Connection_8()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("de867a38-3b8d-410d-bb2f-6e949eefd693", string.Empty, new ContinueExecution(this.Relay_Connection_8)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at hitType.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    private void Relay_Out_10()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("160ee57b-b930-49c5-b02d-0a1588710878", "Play Action By Name", new ContinueExecution(this.Relay_Out_10)) )
	                return;
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    private void Relay_Finished_10()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("160ee57b-b930-49c5-b02d-0a1588710878", "Play Action By Name", new ContinueExecution(this.Relay_Finished_10)) )
	                return;
				Relay_Connection_3();
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Block branch, reached when hitType equals Block; the target is again the stored
	    /// Defender.
	    /// </summary>
	    private void Relay_In_10()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("160ee57b-b930-49c5-b02d-0a1588710878", "Play Action By Name", new ContinueExecution(this.Relay_In_10)) )
	                return;
			logic_playActionByName_Target_10 = (UnityEngine.GameObject)external_2;
			logic_playActionByName_playActionByName_10.In(logic_playActionByName_Animation_10, logic_playActionByName_Name_10, logic_playActionByName_Target_10, logic_playActionByName_factor_10);
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Effect animation done: the destroy request is issued first and Finished is raised after
	    /// it, so listeners run after destruction has been requested.
	    /// </summary>
	    private void Relay_Finished_11()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("b6673966-56b6-4db9-b849-f30f1c323d4e", "Play Animation", new ContinueExecution(this.Relay_Finished_11)) )
	                return;
				Relay_In_13();
				Relay_Connection_3();
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Wraps the one effect object in a single-element array because the animation node takes
	    /// an array of targets; a null local_16 becomes a null element.
	    /// </summary>
	    private void Relay_In_11()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("b6673966-56b6-4db9-b849-f30f1c323d4e", "Play Animation", new ContinueExecution(this.Relay_In_11)) )
	                return;
	    
	    			System.Collections.Generic.List<UnityEngine.GameObject> logic_uScriptAct_PlayAnimation_Target_11_asList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	    			
	    			// Keeps the previous copy in step with local_16 before it is used; the same
	    			// block recurs wherever local_16 is read or written.
	    			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
	    			{
	    				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
	    			}
	    			logic_uScriptAct_PlayAnimation_Target_11_asList.Add(local_16_UnityEngine_GameObject);
	    			logic_uScriptAct_PlayAnimation_Target_11 = logic_uScriptAct_PlayAnimation_Target_11_asList.ToArray();
	    			logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.In(logic_uScriptAct_PlayAnimation_Target_11, logic_uScriptAct_PlayAnimation_Animation_11, logic_uScriptAct_PlayAnimation_SpeedFactor_11, logic_uScriptAct_PlayAnimation_AnimWrapMode_11, logic_uScriptAct_PlayAnimation_StopOtherAnimations_11);
	    			
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Effect branch: reads the Defender's transform and goes on to spawn only when the node's
	    /// Out flag is true.
	    /// </summary>
	    private void Relay_In_12()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("26ff1c49-921e-4eb9-987a-075afc5d8b49", "Get Position and Rotation", new ContinueExecution(this.Relay_In_12)) )
	                return;
			logic_uScriptAct_GetPositionAndRotation_Target_12 = (UnityEngine.GameObject)external_2;
			logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_12.In(logic_uScriptAct_GetPositionAndRotation_Target_12, logic_uScriptAct_GetPositionAndRotation_GetLocal_12, out logic_uScriptAct_GetPositionAndRotation_Position_12, out logic_uScriptAct_GetPositionAndRotation_Rotation_12, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_12, out logic_uScriptAct_GetPositionAndRotation_Forward_12, out logic_uScriptAct_GetPositionAndRotation_Up_12, out logic_uScriptAct_GetPositionAndRotation_Right_12);
			// Position is copied before the Out test, so local_15 is updated even when spawning is
			// skipped.
			local_15_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_12;
			{
			bool test_0 = logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_12.Out;
			if ( test_0 == true )
			{
				Relay_In_14();
			}
			}
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Get Position and Rotation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Requests destruction of the effect object, then arms the per-frame WaitOneTick polling
	    /// in Update.
	    /// </summary>
	    private void Relay_In_13()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("bb86ed3a-0379-4739-a0ec-b7e24b164f5b", "Destroy", new ContinueExecution(this.Relay_In_13)) )
	                return;
	    
	    			System.Collections.Generic.List<UnityEngine.GameObject> logic_uScriptAct_Destroy_Target_13_asList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	    			
	    			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
	    			{
	    				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
	    			}
	    			logic_uScriptAct_Destroy_Target_13_asList.Add(local_16_UnityEngine_GameObject);
	    			logic_uScriptAct_Destroy_Target_13 = logic_uScriptAct_Destroy_Target_13_asList.ToArray();
	    			logic_uScriptAct_Destroy_uScriptAct_Destroy_13.In(logic_uScriptAct_Destroy_Target_13, logic_uScriptAct_Destroy_DelayTime_13);
	    			logic_uScriptAct_Destroy_WaitOneTick_13 = true;
	    			
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Called only from Update while polling is armed, and without a breakpoint check; it still
	    /// spends relay budget, and the node's WaitOneTick result decides whether polling continues
	    /// next frame.
	    /// </summary>
	    private void Relay_WaitOneTick_13()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	    
	    			System.Collections.Generic.List<UnityEngine.GameObject> logic_uScriptAct_Destroy_Target_13_asList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	    			
	    			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
	    			{
	    				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
	    			}
	    			logic_uScriptAct_Destroy_Target_13_asList.Add(local_16_UnityEngine_GameObject);
	    			logic_uScriptAct_Destroy_Target_13 = logic_uScriptAct_Destroy_Target_13_asList.ToArray();
	    			logic_uScriptAct_Destroy_WaitOneTick_13 = logic_uScriptAct_Destroy_uScriptAct_Destroy_13.WaitOneTick();
	    			
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Spawning done: start the effect animation on the object now held in local_16.
	    /// </summary>
	    private void Relay_FinishedSpawning_14()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("269eec14-b2f3-4460-b6ed-182c238edd62", "Spawn Prefab At Location", new ContinueExecution(this.Relay_FinishedSpawning_14)) )
	                return;
				Relay_In_11();
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Spawns the effect at the position captured by Relay_In_12 and stores the returned object
	    /// in local_16 at once; the FinishedSpawning handler later sets it again from the same
	    /// field.
	    /// </summary>
	    private void Relay_In_14()
	    {
	        if ( relayCallCount++ < MaxRelayCallCount )
	        {
	            if ( CheckDebugBreak("269eec14-b2f3-4460-b6ed-182c238edd62", "Spawn Prefab At Location", new ContinueExecution(this.Relay_In_14)) )
	                return;
			logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_14 = (UnityEngine.Vector3)local_15_UnityEngine_Vector3;
			logic_uScriptAct_SpawnPrefabAtLocation_uScriptAct_SpawnPrefabAtLocation_14.In(logic_uScriptAct_SpawnPrefabAtLocation_PrefabName_14, logic_uScriptAct_SpawnPrefabAtLocation_ResourcePath_14, logic_uScriptAct_SpawnPrefabAtLocation_SpawnPosition_14, logic_uScriptAct_SpawnPrefabAtLocation_SpawnRotation_14, logic_uScriptAct_SpawnPrefabAtLocation_SpawnedName_14, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_14, out logic_uScriptAct_SpawnPrefabAtLocation_SpawnedInstancedID_14);
			local_16_UnityEngine_GameObject = logic_uScriptAct_SpawnPrefabAtLocation_SpawnedGameObject_14;
			if (local_16_UnityEngine_GameObject_previous != local_16_UnityEngine_GameObject || !m_RegisteredForEvents)
			{
				local_16_UnityEngine_GameObject_previous = local_16_UnityEngine_GameObject;
			}
			}
			else
			uScriptDebug.Log("Possible infinite loop detected in uScript hurt.uscript at Spawn Prefab At Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
	    }
	    
	    /// <summary>
	    /// Publishes Dodge, Block, the spawn position and the spawned object to the latest master
	    /// component. Each value goes under a name key and under a GUID key, for the uScript editor
	    /// to display.
	    /// </summary>
	    private void UpdateEditorValues()
	    {
	
	        uScript_MasterComponent component = uScript_MasterComponent.LatestMasterComponent;
	        component.UpdateNodeValue("hurt.uscript:Dodge", this.local_Dodge_System_Int32);
	        component.UpdateNodeValue("763f6155-6caf-49db-b94d-3a585d21991d", this.local_Dodge_System_Int32);
	        component.UpdateNodeValue("hurt.uscript:Block", this.local_Block_System_Int32);
	        component.UpdateNodeValue("1dd17053-1250-4195-aec9-666e0f144d2c", this.local_Block_System_Int32);
	        component.UpdateNodeValue("hurt.uscript:15", this.local_15_UnityEngine_Vector3);
	        component.UpdateNodeValue("920d8643-2b3a-4532-9633-1abb00ef7630", this.local_15_UnityEngine_Vector3);
	        component.UpdateNodeValue("hurt.uscript:16", this.local_16_UnityEngine_GameObject);
	        component.UpdateNodeValue("72283a25-041f-4cb1-bc2c-dda4f543a4af", this.local_16_UnityEngine_GameObject);
	    }
	
		// Here we want to check if the current node already has a break point, if so, we want to execute it if we haven't just done so.
		private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
		{
			// While halted, every relay is refused, so no other graph step runs before the saved
			// relay is resumed.
			if (m_Breakpoint)
				return true;
			if ( uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid) == true)
			{
				// Second arrival at the same breakpoint. Trace: the first call sets
				// CurrentBreakpoint to this GUID and saves the relay; the next Update clears
				// m_Breakpoint and reruns it; this branch then clears the marker and returns
				// false, so the relay proceeds.
				if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
				{
					uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
				}
				else
				{
					// First arrival: record the breakpoint, publish current values, log the node
					// name and time, pause the editor with Debug.Break, and save the relay for
					// Update to rerun.
					uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
					UpdateEditorValues();
					UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
					UnityEngine.Debug.Break();
					m_ContinueExecution = new ContinueExecution(method);
					m_Breakpoint = true;
					return true;
				}
			}
			// No breakpoint on this node, so the relay runs now.
			return false;
		}
		/// <summary>
		/// Parameterless relay saved in m_ContinueExecution so Update can resume it after a
		/// breakpoint.
		/// </summary>
		private delegate void ContinueExecution();
		/// <summary>
		/// Empty argument type passed when Finished is raised.
		/// </summary>
		public class LogicEventArgs : EventArgs
		{
		}
	    /// <summary>
	    /// Signature of the Finished event: this instance as sender plus an empty LogicEventArgs.
	    /// </summary>
	    public delegate void uScriptEventHandler(object sender, LogicEventArgs args);

}
