/*
 * Moves a GameObject back to a position recorded earlier, turning it toward that spot and playing
 * a run animation on one of its children while it travels. A call to In stores the GameObject and
 * factor arguments and records that object's position in local_3. A later call to Look_at turns
 * the object toward local_3 and looks up its first child named "Appearance". When such a child is
 * found, it starts the "run" animation at the given factor, logs a message and begins a 0.3-second
 * move to local_3; when the move ends, the Finished event is raised. Update resumes execution
 * paused at an editor breakpoint, resets the relay counter that every Relay_ method increments,
 * and ticks the move and animation nodes.
 */
using System;

using System.Collections.Generic;

using UnityEngine;

/// <summary>
///   <para>Go Back</para>
/// </summary>
[FriendlyName("Go Back", "")]
[NodePath("Graphs")]
[Serializable]
public class goback : uScriptLogic
{
   /// <summary>
   /// Cap on relay calls between counter resets in Update; the call that pushes relayCallCount past
   /// this logs an error instead of running its node.
   /// </summary>
   private const int MaxRelayCallCount = 1000;
   
   /// <summary>
   /// Set by SetParent and handed on to every node instance.
   /// </summary>
   private GameObject parentGameObject;

   private uScript_GUI thisScriptsOnGuiListener;

   

   

   
   
   // object references
   private GameObject external_1;
   
   /// <summary>
   /// First child named "Appearance" found by Relay_In_10; it becomes the single target of the run
   /// animation.
   /// </summary>
   private GameObject local_9_UnityEngine_GameObject = null;
   /// <summary>
   /// Kept in step with local_9 by the sync methods and the relays that touch local_9.
   /// </summary>
   private GameObject local_9_UnityEngine_GameObject_previous = null;
   /// <summary>
   /// Position captured from the object by In; Look_at uses it both as the point to face and as the
   /// move destination. If In has not run, it is still (0, 0, 0).
   /// </summary>
   private Vector3 local_3_UnityEngine_Vector3 = new Vector3( 0.0f, 0.0f, 0.0f);

   // property values
   private bool m_RegisteredForEvents = false;
   
   
   /// <summary>
   /// Factor argument of In or Look_at, copied into the animation speed just before each play.
   /// </summary>
   private float external_12 = 0f;

   

   
   // event signatures
   private ContinueExecution m_ContinueExecution = null;
   
   /// <summary>
   /// True while execution is paused at a breakpoint; CheckDebugBreak then blocks every relay until
   /// Update runs the stored continuation.
   /// </summary>
   private bool m_Breakpoint = false;
   
   /// <summary>
   /// Incremented by each relay call; compared against MaxRelayCallCount to stop runaway chains.
   /// </summary>
   private int relayCallCount = 0;   
   

   
   
   // logic node properties
   
   uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_2 = new uScriptAct_GetPositionAndRotation( );
    
   // owner of property GetLocal.
   private GameObject logic_uScriptAct_GetPositionAndRotation_Target_2 = default(GameObject);
    
   // when checked makes "Position", "Euler Angles", and normal direction vectors match local ones
   private bool logic_uScriptAct_GetPositionAndRotation_GetLocal_2 = (bool) false;
   
   // owner of property Position.
   private Vector3 logic_uScriptAct_GetPositionAndRotation_Position_2 = default(Vector3);
    
   // high precision representation of rotation.
   private Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_2 = default(Quaternion);
    
   // euler angle representation of rotation.
   private Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_2 = default(Vector3);
    
   // which direction local Z is facing. (Also called the localVector z-axis).
   private Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_2 = default(Vector3);
    
   // which direction local Y is facing. (Also called the localVector y-axis).
   private Vector3 logic_uScriptAct_GetPositionAndRotation_Up_2 = default(Vector3);
    
   // which direction local X is facing. (Also called the localVector x-axis).
   private Vector3 logic_uScriptAct_GetPositionAndRotation_Right_2 = default(Vector3);
   bool logic_uScriptAct_GetPositionAndRotation_Out_2 = true;
   
   
   /// <summary>
   /// Move node; its Finished event is wired in Awake and leads to this graph's own Finished event.
   /// </summary>
   uScriptAct_MoveToLocation logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5 = new uScriptAct_MoveToLocation( );
    
   /// <summary>
   /// Rebuilt on each move or cancel call as a one-element array holding external_1.
   /// </summary>
   GameObject[] logic_uScriptAct_MoveToLocation_targetArray_5 = new GameObject[] { };
   
   Vector3 logic_uScriptAct_MoveToLocation_location_5 = new Vector3( );
   
   /// <summary>
   /// False, so the move goes to local_3 as given rather than adding it to the current position.
   /// </summary>
   bool logic_uScriptAct_MoveToLocation_asOffset_5 = (bool) false;
   // The amount of elapsed time it takes for the target to move from it's starting point to the destination.
   float logic_uScriptAct_MoveToLocation_totalTime_5 = (float) 0.30000001192092896;
   bool logic_uScriptAct_MoveToLocation_Out_5 = true;
   
   
   
   
   
   

   
   bool logic_uScriptAct_MoveToLocation_Cancelled_5 = true;
   
   
   
   
   
   
   
   
   
   
   
   
   // owner of method Detox_ScriptEditor.Plug.UnityEngine.GameObject.worldPosition
   private Vector3 method_Detox_ScriptEditor_Plug_UnityEngine_GameObject_worldPosition_4 = default(Vector3);
   
   /// <summary>
   /// Log node; it prints its single fixed message with empty prefix and postfix.
   /// </summary>
   uScriptAct_Log logic_uScriptAct_Log_uScriptAct_Log_8 = new uScriptAct_Log( );
    // Print string before text
   object logic_uScriptAct_Log_Prefix_8 = (string) "";
   // Text to be logged to console
   object[] logic_uScriptAct_Log_Target_8 = new object[] { (string) "attacker is going back"};
   // Print string after text
   object logic_uScriptAct_Log_Postfix_8 = (string) "";
   bool logic_uScriptAct_Log_Out_8 = true;
   
   uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_10 = new uScriptAct_GetChildrenByName( );
    
   GameObject logic_uScriptAct_GetChildrenByName_Target_10 = default(GameObject);
   
   /// <summary>
   /// Child name that Relay_In_10 looks up under the object; a missing child stops the rest of the
   /// Look_at chain.
   /// </summary>
   string logic_uScriptAct_GetChildrenByName_Name_10 = (string) "Appearance";
    
   uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_10 = (uScriptAct_GetChildrenByName.SearchType) 0;
    
   bool logic_uScriptAct_GetChildrenByName_recursive_10 = (bool) false;
   bool logic_uScriptAct_GetChildrenByName_Out_10 = true;
   
    
   /// <summary>
   /// Receives the first matching child; copied into local_9.
   /// </summary>
   GameObject logic_uScriptAct_GetChildrenByName_FirstChild_10 = default(GameObject);
    
   GameObject[] logic_uScriptAct_GetChildrenByName_Children_10 = new GameObject[] { };
    
   int logic_uScriptAct_GetChildrenByName_ChildrenCount_10 = (int) 0;
   bool logic_uScriptAct_GetChildrenByName_ChildrenFound_10 = true;
   
   
   bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_10 = true;
   
   /// <summary>
   /// Animation node; its Finished event is wired in Awake.
   /// </summary>
   uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11 = new uScriptAct_PlayAnimation( );
    
   GameObject[] logic_uScriptAct_PlayAnimation_Target_11 = new GameObject[] { };
    
   /// <summary>
   /// Clip name played on the found child.
   /// </summary>
   string logic_uScriptAct_PlayAnimation_Animation_11 = (string) "run";
    
   /// <summary>
   /// Overwritten from external_12 in Relay_In_11 before every play.
   /// </summary>
   float logic_uScriptAct_PlayAnimation_SpeedFactor_11 = (float) 0;
    
   WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_11 = (WrapMode) 2;
    
   /// <summary>
   /// True, so other animations on the target are stopped when "run" starts.
   /// </summary>
   bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_11 = (bool) true;
   bool logic_uScriptAct_PlayAnimation_Out_11 = true;
   
   
   

   
   
   
   

   

   
   

   
   
   //pins and event Types

   [FriendlyName("Finished")]
   public event uScriptEventHandler Finished;
   
   // event arguments
   public class LogicEventArgs : System.EventArgs
   {
   		public LogicEventArgs()
		{
		}
   }

   /// <summary>
   /// Signature of the Finished event; the args carry no data.
   /// </summary>
   public delegate void uScriptEventHandler(System.Object sender, LogicEventArgs args);

   
   /// <summary>
   /// Same steps as RegisterForUnityHooks: it calls SyncEventListeners, then copies local_9 into
   /// local_9_UnityEngine_GameObject_previous when the two differ or events are not yet registered.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();

	  // The casts make the comparison use UnityEngine.Object equality, so a destroyed object
	  // compares equal to null.
	  if( (UnityEngine.Object)local_9_UnityEngine_GameObject_previous != (UnityEngine.Object)local_9_UnityEngine_GameObject || !m_RegisteredForEvents )
	  {
             local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
	  }
   }

   private void RegisterForUnityHooks()
   {
      SyncEventListeners();

	  if( (UnityEngine.Object)local_9_UnityEngine_GameObject_previous != (UnityEngine.Object)local_9_UnityEngine_GameObject || !m_RegisteredForEvents )
	  {
             local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
	  }
   }

   private void SyncEventListeners()
   {
   }

   private void UnregisterEventListeners()
   {
   }       

   /// <summary>
   /// Each node gets the same parent so that all of them act on behalf of the owning GameObject.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      parentGameObject = g;
      logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_2.SetParent(g);
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.SetParent(g);
      logic_uScriptAct_Log_uScriptAct_Log_8.SetParent(g);
      logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_10.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.SetParent(g);
   }

   
   /// <summary>
   /// Subscribes to the move and animation nodes' Finished events; without this, the end of a move
   /// would never raise this graph's Finished event.
   /// </summary>
   public void Awake()
   {
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.Finished += new System.EventHandler(uScriptAct_MoveToLocation_Finished_5);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_11);
   }

   

   
   
   /// <summary>
   /// Registration is flagged only after the sync, so that SyncUnityHooks still sees the
   /// unregistered state and copies local_9.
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
   /// Clears the flag so that the next OnEnable or relay treats events as unregistered.
   /// </summary>
   public void OnDisable()
   {
      UnregisterEventListeners();

      m_RegisteredForEvents = false;
   }
   
   
   
   /// <summary>
   /// Per-frame driver: relay budget reset, breakpoint resume, editor value push and node ticking,
   /// in that order.
   /// </summary>
   public void Update()
   {    
      // A counter still under the limit is cleared, so the limit applies to relay calls made in
      // one frame. Example: 40 relays this frame leave 40, and the counter is reset to 0 next
      // frame.
      if(relayCallCount<MaxRelayCallCount) relayCallCount = 0;

      // A pending continuation means a breakpoint was hit; it is taken out and the flag cleared
      // before the call, so CheckDebugBreak lets the resumed node run. The frame then ends without
      // ticking the nodes.
      if( null != m_ContinueExecution )
      {
         ContinueExecution last = m_ContinueExecution;
         m_ContinueExecution = null;
         m_Breakpoint = false;
         last();
         return;
      }

      // Values are pushed each frame so the editor shows the current local_3 and local_9.
      UpdateEditorValues();

      SyncEventListeners();

      // Both nodes need their Update each frame to advance the timed move and the animation, and
      // to fire their Finished events.
      if( null != logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5 )
      {
         logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.Update( );
      }
      if( null != logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11 )
      {
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Update( );
      }
      
      
   }
   
   /// <summary>
   /// Removing a new delegate instance works because delegates compare equal by target and method.
   /// </summary>
   public void OnDestroy()
   {
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.Finished -= new System.EventHandler(uScriptAct_MoveToLocation_Finished_5);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_11);
   }

   /// <summary>
   /// Handler for the move node's Finished event; continues the graph at Relay_Finished_5.
   /// </summary>
   void uScriptAct_MoveToLocation_Finished_5(object o, EventArgs e)
   {
       Relay_Finished_5();
   }

   /// <summary>
   /// Handler for the animation node's Finished event; leads to Relay_Finished_11, which takes no
   /// further step.
   /// </summary>
   void uScriptAct_PlayAnimation_Finished_11(object o, EventArgs e)
   {
       Relay_Finished_11();
   }

   /// <summary>
   /// Entry pin that stores both arguments, then runs the face, find-child, animate, log and move
   /// chain. It relies on local_3 from an earlier In call.
   /// </summary>
   [FriendlyName("Look at", "")]
   public void Look_at([FriendlyName("factor", "")] float factor, [FriendlyName("Attacker", "")] GameObject Attacker)
   {
      this.external_12 = factor;
      this.external_1 = Attacker;
      Relay_LookAt_4();
   }

   /// <summary>
   /// Entry pin that stores both arguments and records the object's position. Call it before
   /// Look_at so the position is available.
   /// </summary>
   [FriendlyName("In", "")]
   public void In([FriendlyName("factor", "")] float factor, [FriendlyName("Attacker", "")] GameObject Attacker)
   {
      this.external_12 = factor;
      this.external_1 = Attacker;
      Relay_In_2();
   }

   
   /// <summary>
   /// Only spends a relay count and checks for a breakpoint; no node follows it.
   /// </summary>
   void Relay_Connection_0()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "c65900f8-e898-4cca-aeea-ab96d953d27e", "", new ContinueExecution( this.Relay_Connection_0 ) ) == true ) return;  

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   void Relay_Connection_1()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "2d4996f2-6b3b-4112-a099-714187bc60a1", "", new ContinueExecution( this.Relay_Connection_1 ) ) == true ) return;  

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Attacker.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Reads the object's world position (GetLocal is false) into local_3. The rotation and
   /// direction outputs are filled but not used further.
   /// </summary>
   void Relay_In_2()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "7df17b62-188f-400c-91ac-e81db3f7ab5b", "Get Position and Rotation", new ContinueExecution( this.Relay_In_2 ) ) == true ) return;  

      logic_uScriptAct_GetPositionAndRotation_Target_2 = external_1;
      logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_2.In( logic_uScriptAct_GetPositionAndRotation_Target_2, logic_uScriptAct_GetPositionAndRotation_GetLocal_2, out logic_uScriptAct_GetPositionAndRotation_Position_2, out logic_uScriptAct_GetPositionAndRotation_Rotation_2, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_2, out logic_uScriptAct_GetPositionAndRotation_Forward_2, out logic_uScriptAct_GetPositionAndRotation_Up_2, out logic_uScriptAct_GetPositionAndRotation_Right_2 );local_3_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_2;
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Get Position and Rotation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Turns the object toward local_3, then always continues to the child lookup. Example: if In
   /// recorded (5, 0, 2), the object faces (5, 0, 2) and is later moved there.
   /// </summary>
   void Relay_LookAt_4()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "40ea1d15-4d7e-4b50-95e1-689f5f558ec9", "UnityEngine.Transform", new ContinueExecution( this.Relay_LookAt_4 ) ) == true ) return;  

      this.method_Detox_ScriptEditor_Plug_UnityEngine_GameObject_worldPosition_4 = this.local_3_UnityEngine_Vector3;
      // The LookAt step is skipped when no Transform is returned, but Relay_In_10 still runs.
      Transform t_Detox_ScriptEditor_Plug_UnityEngine_GameObject_LookAt_4 = external_1.GetComponent< Transform >();
      if(null != t_Detox_ScriptEditor_Plug_UnityEngine_GameObject_LookAt_4)
      {
         t_Detox_ScriptEditor_Plug_UnityEngine_GameObject_LookAt_4.LookAt(this.method_Detox_ScriptEditor_Plug_UnityEngine_GameObject_worldPosition_4);

      }
      Relay_In_10();
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at UnityEngine.Transform.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Runs when the move finishes and passes control to Relay_Connection_7, which raises Finished.
   /// </summary>
   void Relay_Finished_5()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution( this.Relay_Finished_5 ) ) == true ) return;  

      Relay_Connection_7();
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Starts a move of external_1 to local_3 over logic_uScriptAct_MoveToLocation_totalTime_5
   /// seconds; completion arrives later through the Finished handler.
   /// </summary>
   void Relay_In_5()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution( this.Relay_In_5 ) ) == true ) return;  

      List<GameObject> toGameObjectList_5 = new List<GameObject>(); 
      toGameObjectList_5.Add( external_1 ); 
      logic_uScriptAct_MoveToLocation_targetArray_5 = toGameObjectList_5.ToArray(); 
      
      // The destination is read at call time, so a later In call changes the destination only for
      // moves started after it.
      logic_uScriptAct_MoveToLocation_location_5 = local_3_UnityEngine_Vector3;
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.In( logic_uScriptAct_MoveToLocation_targetArray_5, logic_uScriptAct_MoveToLocation_location_5, logic_uScriptAct_MoveToLocation_asOffset_5, logic_uScriptAct_MoveToLocation_totalTime_5 );
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Same arguments as Relay_In_5, but they are passed to the node's Cancel.
   /// </summary>
   void Relay_Cancel_5()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution( this.Relay_Cancel_5 ) ) == true ) return;  

      List<GameObject> toGameObjectList_5 = new List<GameObject>(); 
      toGameObjectList_5.Add( external_1 ); 
      logic_uScriptAct_MoveToLocation_targetArray_5 = toGameObjectList_5.ToArray(); 
      
      logic_uScriptAct_MoveToLocation_location_5 = local_3_UnityEngine_Vector3;
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_5.Cancel( logic_uScriptAct_MoveToLocation_targetArray_5, logic_uScriptAct_MoveToLocation_location_5, logic_uScriptAct_MoveToLocation_asOffset_5, logic_uScriptAct_MoveToLocation_totalTime_5 );
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Only spends a relay count and checks for a breakpoint.
   /// </summary>
   void Relay_Connection_6()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "bfa3b0b3-d37e-45f7-a3e0-c936673f47f5", "", new ContinueExecution( this.Relay_Connection_6 ) ) == true ) return;  

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Look at.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Raises Finished with empty args; the null check avoids invoking an event with no subscribers.
   /// </summary>
   void Relay_Connection_7()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "3eff3d30-7f71-4f34-b149-3977be45b1ef", "", new ContinueExecution( this.Relay_Connection_7 ) ) == true ) return;  

      if(null != Finished)
      {
         LogicEventArgs parameters = new LogicEventArgs();
         Finished( this, parameters );
      }

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Finished.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Writes the fixed message through the log node.
   /// </summary>
   void Relay_In_8()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "46435e8c-4211-4059-bc8b-a897b1862cde", "Log", new ContinueExecution( this.Relay_In_8 ) ) == true ) return;  

      logic_uScriptAct_Log_uScriptAct_Log_8.In( logic_uScriptAct_Log_Prefix_8, logic_uScriptAct_Log_Target_8, logic_uScriptAct_Log_Postfix_8 );
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Log.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Finds the object's first child named "Appearance" into local_9. Only when a child is found
   /// does it start the animation, log and move.
   /// </summary>
   void Relay_In_10()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "6151cb6b-2338-4c48-bdbc-602ad217ced7", "Get Children By Name", new ContinueExecution( this.Relay_In_10 ) ) == true ) return;  

      logic_uScriptAct_GetChildrenByName_Target_10 = external_1;
      logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_10.In( logic_uScriptAct_GetChildrenByName_Target_10, logic_uScriptAct_GetChildrenByName_Name_10, logic_uScriptAct_GetChildrenByName_SearchMethod_10, logic_uScriptAct_GetChildrenByName_recursive_10, out logic_uScriptAct_GetChildrenByName_FirstChild_10, out logic_uScriptAct_GetChildrenByName_Children_10, out logic_uScriptAct_GetChildrenByName_ChildrenCount_10 );
      // If nothing is found, local_9 holds whatever the node gave back in FirstChild.
      local_9_UnityEngine_GameObject = logic_uScriptAct_GetChildrenByName_FirstChild_10;
      if( (UnityEngine.Object)local_9_UnityEngine_GameObject_previous != (UnityEngine.Object)local_9_UnityEngine_GameObject || !m_RegisteredForEvents )
      {
             local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
      }
      // Order matters within this call: the animation starts, then the message is logged, then the
      // move begins. With no matching child, none of them run and Finished is never raised.
      if ( logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_10.ChildrenFound == true )
      {
         Relay_In_11();
         Relay_In_8();
         Relay_In_5();
      }      
 
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Get Children By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Only spends a relay count and checks for a breakpoint; the end of the animation leads nowhere
   /// else.
   /// </summary>
   void Relay_Finished_11()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "dcab9772-4c2e-4cc0-ac16-313170d8212b", "Play Animation", new ContinueExecution( this.Relay_Finished_11 ) ) == true ) return;  

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Plays "run" on local_9 alone, at the speed stored in external_12.
   /// </summary>
   void Relay_In_11()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "dcab9772-4c2e-4cc0-ac16-313170d8212b", "Play Animation", new ContinueExecution( this.Relay_In_11 ) ) == true ) return;  

      logic_uScriptAct_PlayAnimation_SpeedFactor_11 = external_12;
      List<GameObject> toGameObjectList_11 = new List<GameObject>(); 
      if( (UnityEngine.Object)local_9_UnityEngine_GameObject_previous != (UnityEngine.Object)local_9_UnityEngine_GameObject || !m_RegisteredForEvents )
      {
             local_9_UnityEngine_GameObject_previous = local_9_UnityEngine_GameObject;
      }
      
      // local_9 is added even if it is null, giving a one-element array either way.
      toGameObjectList_11.Add( local_9_UnityEngine_GameObject ); 
      logic_uScriptAct_PlayAnimation_Target_11 = toGameObjectList_11.ToArray(); 
      
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.In( logic_uScriptAct_PlayAnimation_Target_11, logic_uScriptAct_PlayAnimation_Animation_11, logic_uScriptAct_PlayAnimation_SpeedFactor_11, logic_uScriptAct_PlayAnimation_AnimWrapMode_11, logic_uScriptAct_PlayAnimation_StopOtherAnimations_11 );
      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Only spends a relay count and checks for a breakpoint.
   /// </summary>
   void Relay_Connection_12()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
      if( CheckDebugBreak( "bc551f32-33e4-426a-aea4-001edfb50322", "", new ContinueExecution( this.Relay_Connection_12 ) ) == true ) return;  

      }
      else
      {
          uScriptDebug.Log("Possible infinite loop detected in uScript goback.uscript at factor.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   
   /// <summary>
   /// Each value is sent under two keys, a graph-qualified one and a GUID.
   /// </summary>
   void UpdateEditorValues()
   {   
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("goback.uscript:3", local_3_UnityEngine_Vector3);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("b3aa55d6-aa1b-4a1c-9ae0-c29465300685", local_3_UnityEngine_Vector3);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("goback.uscript:9", local_9_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("db444acc-f7db-459b-ab04-36162df5e343", local_9_UnityEngine_GameObject);
   }  
   
   /// <summary>
   /// Returns true when the caller must stop: either a pause is already pending, or this node's
   /// breakpoint is hit now. The second arrival at the same breakpoint, through the stored
   /// continuation, clears it and returns false so the node runs.
   /// </summary>
   bool CheckDebugBreak( string guid, string name, ContinueExecution method )
   {
      // While paused, every relay returns early, so no other node runs until Update resumes.
      if( true == m_Breakpoint )
      {
         return true;
      }
      
      if( uScript_MasterComponent.LatestMasterComponent.HasBreakpoint( guid ) == true )
      {
         // Matching the current breakpoint means this call is the resumed one; clearing the
         // breakpoint lets it run.
         if( uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid )
         {
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
         }
         else
         {
            // First arrival: the breakpoint is recorded, the editor is paused and method is stored
            // for Update to call next frame.
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;

            UpdateEditorValues();
                          
            Debug.Log( "uScript BREAK Node:" + name + " ((Time: " + Time.time + "" );
            Debug.Break();
            m_ContinueExecution = new ContinueExecution( method );
            m_Breakpoint = true;
            return true;
         }
      }
      
      return false;
   }
   
   /// <summary>
   /// Parameterless callback used to re-enter a relay method after a breakpoint.
   /// </summary>
   private delegate void ContinueExecution();
}
