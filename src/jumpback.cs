/*
 * Runs a timed jump sequence for one GameObject by chaining action nodes, where each relay method
 * feeds its node's results to the next relay. In(factor, obj) only records obj's world position
 * into local_6. Look_at(factor, obj) looks up obj's child named "Appearance" and plays "jumpA" on
 * it. When that ends it plays "jumpB" and moves obj to the recorded position over a time derived
 * from the factor, then plays "jumpC" and "ready" and raises Finished. Both entry points overwrite
 * the shared external_13 and external_3 fields, so In has to run before Look_at, or the move
 * targets the initial zero vector. Waiting steps resume from node Finished events subscribed in
 * Awake, and every relay passes a recursion guard and an editor breakpoint check.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[NodePath("Graphs")]

[FriendlyName("jump Back", "")]
[System.Serializable]
public class jumpback : uScriptLogic
{
   /// <summary>
   /// Upper bound for relay calls between resets of relayCallCount; each relay method increments
   /// the counter and, at or above this value, logs a warning instead of running its node.
   /// </summary>
   private const int MaxRelayCallCount = 1000;
   private UnityEngine.GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// Stays false until Start or OnEnable has run and is cleared again by OnDisable; while false,
   /// every check on local_4 copies the current value into local_4_UnityEngine_GameObject_previous.
   /// </summary>
   private bool m_RegisteredForEvents = false;
   
   
   /// <summary>
   /// Signature of the relay methods, so a relay paused at a breakpoint can be stored and invoked
   /// again later.
   /// </summary>
   private delegate void ContinueExecution();
   /// <summary>
   /// Relay to rerun on the next Update after a breakpoint paused it; Update clears it before
   /// invoking it so it runs only once.
   /// </summary>
   private ContinueExecution m_ContinueExecution = null;
   /// <summary>
   /// True while a breakpoint is pending; CheckDebugBreak then returns true for every relay, which
   /// halts all graph flow until Update resumes.
   /// </summary>
   private bool m_Breakpoint = false;
   /// <summary>
   /// Relay steps taken since the last reset in Update, compared against MaxRelayCallCount.
   /// </summary>
   private int relayCallCount = 0;
   
   // External parameters
   private UnityEngine.GameObject external_3;
   /// <summary>
   /// Speed factor from the most recent In or Look_at call; it becomes the speed of all four
   /// animations and the divisor for the move time.
   /// </summary>
   private float external_13;
   
   // Local variables
   private UnityEngine.GameObject local_4_UnityEngine_GameObject = null;
   /// <summary>
   /// Position captured by In and used as the destination of the move; stays at the zero vector if
   /// In was never called.
   /// </summary>
   private UnityEngine.Vector3 local_6_UnityEngine_Vector3 = new UnityEngine.Vector3( (float) 0, (float) 0, (float) 0 );
   /// <summary>
   /// Move duration taken from the divide node's float result; it stays 0 until the sequence
   /// reaches Relay_In_14.
   /// </summary>
   private System.Single local_15_System_Single = (float) 0;
   
   // Events
   [FriendlyName("Finished")]
   public event uScriptEventHandler Finished;

   
   // Variable Previous State
   private UnityEngine.GameObject local_4_UnityEngine_GameObject_previous;
   
   /// <summary>
   /// Called from Start: refreshes listeners, then brings the previous-value copy of local_4 up to
   /// date.
   /// </summary>
   private void SyncUnityHooks()
   {
      SyncEventListeners();
      
      // The branch only assigns, so after this block local_4_UnityEngine_GameObject_previous
      // always equals local_4_UnityEngine_GameObject.
      if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
      {
         this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
      }
   }
   
   /// <summary>
   /// Same steps as SyncUnityHooks, run from OnEnable so the previous-value copy is current each
   /// time the component is re-enabled.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      SyncEventListeners();
      
      if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
      {
         this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         
      }
   }
   
   
   /// <summary>
   /// Empty, so the many calls to it and to UnregisterEventListeners have no effect in this class.
   /// </summary>
   private void SyncEventListeners() {}
   
   private void UnregisterEventListeners() {}
   
   // Functions
   public override void SetParent(UnityEngine.GameObject g)
   {
      // Every node gets the same parent GameObject, including nodes that run without waiting such
      // as the divide and lookup nodes.
      parentGameObject = g;
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.SetParent(g);
      logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.SetParent(g);
      logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_5.SetParent(g);
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.SetParent(g);
      logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_14.SetParent(g);}
   
   public void Awake()
   {
      // Only the four animation nodes and the move node report completion through events; the
      // lookup, position and divide nodes are read right after their In call instead.
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_0);
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.Finished += new System.EventHandler(uScriptAct_MoveToLocation_Finished_7);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_10);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_11);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_12);}
   public void Start()
   {
      // The sync runs while m_RegisteredForEvents is still false, so the previous-value copy is
      // forced to match before the flag is set.
      SyncUnityHooks();
      
      m_RegisteredForEvents = true;
   }
   
   public void OnEnable()
   {
      // As in Start, the flag is set only after the hooks are synced, so the forced copy of
      // local_4 happens first.
      RegisterForUnityHooks();
      
      m_RegisteredForEvents = true;
   }
   
   public void OnDisable()
   {
      // Clearing the flag makes the next sync in OnEnable force the previous-value copy again.
      UnregisterEventListeners();
      
      m_RegisteredForEvents = false;
   }
   
   public void Update()
   {
      // The counter is cleared once per frame only while it is below the limit; relays increment
      // it with a postfix ++, so a chain of 1000 steps in one frame reaches the limit, and the
      // 1001st step logs the warning.
      if( relayCallCount < MaxRelayCallCount )
      {
         relayCallCount = 0;
      }
      // A relay stored by CheckDebugBreak is resumed here; the frame then returns without ticking
      // nodes or pushing editor values.
      if( m_ContinueExecution != null )
      {
         ContinueExecution temp = m_ContinueExecution;
         m_ContinueExecution = null;
         // Cleared before temp() runs, so the resumed relay's own CheckDebugBreak call does not
         // see a pending break, finds CurrentBreakpoint equal to its id and clears it, and then
         // proceeds.
         m_Breakpoint = false;
         temp();
         return;
      }
      // Pushes the current local values to the editor, then ticks each event-reporting node so
      // that its Finished event can fire and continue the chain.
      UpdateEditorValues();
      SyncEventListeners();
   
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Update();
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.Update();
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Update();
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Update();
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Update();
   }
   
   public void OnDestroy()
   {
      // C# delegate removal matches on target and method, so these new delegate instances remove
      // the handlers that Awake added.
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_0);
      logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.Finished -= new System.EventHandler(uScriptAct_MoveToLocation_Finished_7);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_10);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_11);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_12);
   }
   
   /// <summary>
   /// Each event handler forwards a node's Finished event to the relay for that node, discarding
   /// the sender and args.
   /// </summary>
   private void uScriptAct_PlayAnimation_Finished_0(object o, EventArgs e)
   {
      Relay_Finished_0();
   }
   
   private void uScriptAct_MoveToLocation_Finished_7(object o, EventArgs e)
   {
      Relay_Finished_7();
   }
   
   private void uScriptAct_PlayAnimation_Finished_10(object o, EventArgs e)
   {
      Relay_Finished_10();
   }
   
   private void uScriptAct_PlayAnimation_Finished_11(object o, EventArgs e)
   {
      Relay_Finished_11();
   }
   
   private void uScriptAct_PlayAnimation_Finished_12(object o, EventArgs e)
   {
      Relay_Finished_12();
   }
   
   
   /// <summary>
   /// Starts the jump sequence: stores the factor and object in the shared fields and then looks up
   /// the child to animate.
   /// </summary>
   [FriendlyName("Look at", "")]
   public void Look_at ( [FriendlyName("factor", "")] System.Single factor , [FriendlyName("Attacker", "")] UnityEngine.GameObject Attacker )
   {
      external_13  = factor;
      external_3  = Attacker;
      // Everything after this, including the animations, move and Finished event, reads
      // external_13 and external_3 at the time each step runs, so a later call to In or Look_at
      // changes the steps still pending.
      Relay_In_1();
   }
   
   /// <summary>
   /// Records the object's world position for the later move; it only overwrites the shared fields
   /// and local_6 and does not start any animation.
   /// </summary>
   [FriendlyName("In", "")]
   public void In ( [FriendlyName("factor", "")] System.Single factor , [FriendlyName("Attacker", "")] UnityEngine.GameObject Attacker )
   {
      external_13  = factor;
      external_3  = Attacker;
      Relay_In_5();
   }
   
   
   
   /// <summary>
   /// Runs when "jumpA" finishes: starts "jumpB" and, in the same call, works out the move time and
   /// starts the move.
   /// </summary>
   private void Relay_Finished_0()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("b1fb3a0f-995b-4a88-baff-13f7987cbea5", "Play Animation", new ContinueExecution(this.Relay_Finished_0))) { return; }
         // Relay_In_10 runs before Relay_In_14, so "jumpB" starts on the child before the move of
         // the parent object begins.
         Relay_In_10();
         Relay_In_14();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays "jumpA" on the child stored in local_4 at the current speed factor; its completion
   /// arrives later through Relay_Finished_0.
   /// </summary>
   private void Relay_In_0()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("b1fb3a0f-995b-4a88-baff-13f7987cbea5", "Play Animation", new ContinueExecution(this.Relay_In_0))) { return; }
         // The node takes an array of targets, so the single child is wrapped in a one-element
         // list and converted.
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();
         if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
         {
            this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         }temp_0.Add(this.local_4_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_0 = temp_0.ToArray();
         // The speed comes from the latest call's factor, overwriting the field's initial value of
         // 0.
         logic_uScriptAct_PlayAnimation_SpeedFactor_0 = external_13;
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.In(logic_uScriptAct_PlayAnimation_Target_0, logic_uScriptAct_PlayAnimation_Animation_0, logic_uScriptAct_PlayAnimation_SpeedFactor_0, logic_uScriptAct_PlayAnimation_AnimWrapMode_0, logic_uScriptAct_PlayAnimation_StopOtherAnimations_0);
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Looks up the "Appearance" child of the passed object and, only when one is found, starts the
   /// first animation.
   /// </summary>
   private void Relay_In_1()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("09d5a99b-63ec-4788-86ca-91c0ab3c8998", "Get Children By Name", new ContinueExecution(this.Relay_In_1))) { return; }
         logic_uScriptAct_GetChildrenByName_Target_1 = external_3;
         // Uses the fixed name "Appearance" with an exact-match search and recursion turned off;
         // of the outputs, only FirstChild is kept.
         logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.In(logic_uScriptAct_GetChildrenByName_Target_1, logic_uScriptAct_GetChildrenByName_Name_1, logic_uScriptAct_GetChildrenByName_SearchMethod_1, logic_uScriptAct_GetChildrenByName_recursive_1, out logic_uScriptAct_GetChildrenByName_FirstChild_1, out logic_uScriptAct_GetChildrenByName_Children_1, out logic_uScriptAct_GetChildrenByName_ChildrenCount_1);
         // The first match becomes the shared target for all four animations in the sequence.
         local_4_UnityEngine_GameObject = logic_uScriptAct_GetChildrenByName_FirstChild_1;
         if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
         {
            this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         }
         // When no child is found the chain stops here: no animation, move or Finished event
         // follows.
         if (logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.ChildrenFound == true)
         {
            Relay_In_0();
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Get Children By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Only passes the recursion guard and breakpoint check; it starts no node. Relay_Connection_3,
   /// 8 and 13 behave the same way.
   /// </summary>
   private void Relay_Connection_2()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("c65900f8-e898-4cca-aeea-ab96d953d27e", "", new ContinueExecution(this.Relay_Connection_2))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   private void Relay_Connection_3()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("2d4996f2-6b3b-4112-a099-714187bc60a1", "", new ContinueExecution(this.Relay_Connection_3))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Attacker.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Reads the passed object's transform with GetLocal false and keeps only the position as the
   /// move destination; rotation and direction outputs are discarded.
   /// </summary>
   private void Relay_In_5()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("7df17b62-188f-400c-91ac-e81db3f7ab5b", "Get Position and Rotation", new ContinueExecution(this.Relay_In_5))) { return; }
         logic_uScriptAct_GetPositionAndRotation_Target_5 = external_3;
         logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_5.In(logic_uScriptAct_GetPositionAndRotation_Target_5, logic_uScriptAct_GetPositionAndRotation_GetLocal_5, out logic_uScriptAct_GetPositionAndRotation_Position_5, out logic_uScriptAct_GetPositionAndRotation_Rotation_5, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_5, out logic_uScriptAct_GetPositionAndRotation_Forward_5, out logic_uScriptAct_GetPositionAndRotation_Up_5, out logic_uScriptAct_GetPositionAndRotation_Right_5);
         local_6_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_5;
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Get Position and Rotation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Runs when the move node reports Finished and starts the "jumpC" animation.
   /// </summary>
   private void Relay_Finished_7()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution(this.Relay_Finished_7))) { return; }
         Relay_In_12();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Moves the passed object itself, not the "Appearance" child, to the position recorded by In
   /// over local_15 seconds; asOffset is false, so the position is a destination and not an offset.
   /// </summary>
   private void Relay_In_7()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution(this.Relay_In_7))) { return; }
         // Wraps the single object in an array because the move node accepts several targets.
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();temp_0.Add(external_3);
         logic_uScriptAct_MoveToLocation_targetArray_7 = temp_0.ToArray();
         logic_uScriptAct_MoveToLocation_location_7 = local_6_UnityEngine_Vector3;
         // Copied from local_15 at call time, so Relay_In_14 must have stored the divide result
         // before this runs, which it does by calling this method afterwards.
         logic_uScriptAct_MoveToLocation_totalTime_7 = local_15_System_Single;
         logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.In(logic_uScriptAct_MoveToLocation_targetArray_7, logic_uScriptAct_MoveToLocation_location_7, logic_uScriptAct_MoveToLocation_asOffset_7, logic_uScriptAct_MoveToLocation_totalTime_7);
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Passes the same inputs as Relay_In_7 but calls the node's Cancel instead of In.
   /// </summary>
   private void Relay_Cancel_7()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("db37de2a-64fd-4421-be07-5abd7cdb1c8a", "Move To Location", new ContinueExecution(this.Relay_Cancel_7))) { return; }
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();temp_0.Add(external_3);
         logic_uScriptAct_MoveToLocation_targetArray_7 = temp_0.ToArray();
         logic_uScriptAct_MoveToLocation_location_7 = local_6_UnityEngine_Vector3;
         logic_uScriptAct_MoveToLocation_totalTime_7 = local_15_System_Single;
         logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7.Cancel(logic_uScriptAct_MoveToLocation_targetArray_7, logic_uScriptAct_MoveToLocation_location_7, logic_uScriptAct_MoveToLocation_asOffset_7, logic_uScriptAct_MoveToLocation_totalTime_7);
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Move To Location.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   private void Relay_Connection_8()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("bfa3b0b3-d37e-45f7-a3e0-c936673f47f5", "", new ContinueExecution(this.Relay_Connection_8))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Look at.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Raises this graph's Finished event with empty LogicEventArgs when any handler is attached;
   /// with none attached it does nothing.
   /// </summary>
   private void Relay_Connection_9()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("3eff3d30-7f71-4f34-b149-3977be45b1ef", "", new ContinueExecution(this.Relay_Connection_9))) { return; }
         if ( null != this.Finished )
         {
            LogicEventArgs args_1 = new LogicEventArgs();
            
            
            
            // Fire event
            this.Finished( this, args_1 );
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Finished.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Only passes the guard and breakpoint check, so the end of "jumpB" does not continue the
   /// chain; the move started alongside it drives the next step.
   /// </summary>
   private void Relay_Finished_10()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("d3c6f8cd-658a-460d-a1d8-6d703f70fb5c", "Play Animation", new ContinueExecution(this.Relay_Finished_10))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays "jumpB" on the same child at the same speed factor as "jumpA", started together with
   /// the move.
   /// </summary>
   private void Relay_In_10()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("d3c6f8cd-658a-460d-a1d8-6d703f70fb5c", "Play Animation", new ContinueExecution(this.Relay_In_10))) { return; }
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();
         if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
         {
            this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         }temp_0.Add(this.local_4_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_10 = temp_0.ToArray();
         logic_uScriptAct_PlayAnimation_SpeedFactor_10 = external_13;
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.In(logic_uScriptAct_PlayAnimation_Target_10, logic_uScriptAct_PlayAnimation_Animation_10, logic_uScriptAct_PlayAnimation_SpeedFactor_10, logic_uScriptAct_PlayAnimation_AnimWrapMode_10, logic_uScriptAct_PlayAnimation_StopOtherAnimations_10);
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   private void Relay_Finished_11()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("440ff985-06e6-4ac9-b9a6-f0289d266ee0", "Play Animation", new ContinueExecution(this.Relay_Finished_11))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays "ready" with ClampForever on the child and, once the node reports Out, raises Finished
   /// without waiting for the animation to end.
   /// </summary>
   private void Relay_In_11()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("440ff985-06e6-4ac9-b9a6-f0289d266ee0", "Play Animation", new ContinueExecution(this.Relay_In_11))) { return; }
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();
         if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
         {
            this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         }temp_0.Add(this.local_4_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_11 = temp_0.ToArray();
         logic_uScriptAct_PlayAnimation_SpeedFactor_11 = external_13;
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.In(logic_uScriptAct_PlayAnimation_Target_11, logic_uScriptAct_PlayAnimation_Animation_11, logic_uScriptAct_PlayAnimation_SpeedFactor_11, logic_uScriptAct_PlayAnimation_AnimWrapMode_11, logic_uScriptAct_PlayAnimation_StopOtherAnimations_11);
         // Out is read right after In, so Finished is raised in the same call that starts "ready";
         // Relay_Finished_11 later adds nothing.
         if (logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11.Out == true)
         {
            Relay_Connection_9();
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Runs when "jumpC" finishes and moves on to the "ready" animation, the last step before
   /// Finished.
   /// </summary>
   private void Relay_Finished_12()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("86dadd85-27ec-4dad-9a04-e9118b659a49", "Play Animation", new ContinueExecution(this.Relay_Finished_12))) { return; }
         Relay_In_11();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays "jumpC" on the child after the move has finished, at the current speed factor.
   /// </summary>
   private void Relay_In_12()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("86dadd85-27ec-4dad-9a04-e9118b659a49", "Play Animation", new ContinueExecution(this.Relay_In_12))) { return; }
         List<UnityEngine.GameObject> temp_0 = new List<UnityEngine.GameObject>();
         if ((this.local_4_UnityEngine_GameObject_previous != this.local_4_UnityEngine_GameObject)||(m_RegisteredForEvents == false))
         {
            this.local_4_UnityEngine_GameObject_previous = this.local_4_UnityEngine_GameObject;
         }temp_0.Add(this.local_4_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_12 = temp_0.ToArray();
         logic_uScriptAct_PlayAnimation_SpeedFactor_12 = external_13;
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.In(logic_uScriptAct_PlayAnimation_Target_12, logic_uScriptAct_PlayAnimation_Animation_12, logic_uScriptAct_PlayAnimation_SpeedFactor_12, logic_uScriptAct_PlayAnimation_AnimWrapMode_12, logic_uScriptAct_PlayAnimation_StopOtherAnimations_12);
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   private void Relay_Connection_13()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("13dad6a9-25dd-4f9a-a6f4-2d6c0c66578e", "", new ContinueExecution(this.Relay_Connection_13))) { return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at factor.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Computes the move time from 0.36 and the factor and, when the node reports Out, starts the
   /// move with that time.
   /// </summary>
   private void Relay_In_14()
   {
      if( relayCallCount++ < MaxRelayCallCount )
      {
         if (CheckDebugBreak("1a84ba95-7d2c-449f-9e64-11548081566e", "Divide Float", new ContinueExecution(this.Relay_In_14))) { return; }
         // The factor is the divisor B while A stays 0.36, so for example a factor of 2 makes the
         // move take 0.18 seconds, and a larger factor makes the move faster in step with the
         // faster animations.
         logic_uScriptAct_DivideFloat_B_14 = external_13;
         logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_14.In(logic_uScriptAct_DivideFloat_A_14, logic_uScriptAct_DivideFloat_B_14, out logic_uScriptAct_DivideFloat_FloatResult_14, out logic_uScriptAct_DivideFloat_IntResult_14);
         // The integer result is discarded; only the float result is kept as the move duration.
         local_15_System_Single = logic_uScriptAct_DivideFloat_FloatResult_14;
         if (logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_14.Out == true)
         {
            Relay_In_7();
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript jumpback.uscript at Divide Float.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fields from here down are the per-node inputs and outputs; nodes 0, 10, 11 and 12 differ only
   /// in animation name and wrap mode, while their targets and speed are rewritten before each run.
   /// </summary>
   uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0 = new uScriptAct_PlayAnimation( );
   UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_0 = new UnityEngine.GameObject[] {};
   /// <summary>
   /// Each animation node has StopOtherAnimations set to true, so starting one animation on the
   /// child stops any other animation still playing on it.
   /// </summary>
   System.String logic_uScriptAct_PlayAnimation_Animation_0 = "jumpA";
   UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_0 = UnityEngine.WrapMode.Once;
   System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_0 = (float) 0;
   System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_0 = (bool) true;
   System.Boolean logic_uScriptAct_PlayAnimation_Out_0 = (bool) true;
   /// <summary>
   /// Lookup node; the three flags below start true, but Relay_In_1 reads the node's ChildrenFound
   /// property and not these fields.
   /// </summary>
   uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1 = new uScriptAct_GetChildrenByName( );
   UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_Target_1 = default(UnityEngine.GameObject);
   /// <summary>
   /// Exact child name searched for under the passed object.
   /// </summary>
   System.String logic_uScriptAct_GetChildrenByName_Name_1 = "Appearance";
   uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_1 = uScriptAct_GetChildrenByName.SearchType.Equals;
   System.Boolean logic_uScriptAct_GetChildrenByName_recursive_1 = (bool) false;
   UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_FirstChild_1 = default(UnityEngine.GameObject);
   UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByName_Children_1 = new UnityEngine.GameObject[]{};
   System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_1 = (int) 0;
   System.Boolean logic_uScriptAct_GetChildrenByName_Out_1 = (bool) true;
   System.Boolean logic_uScriptAct_GetChildrenByName_ChildrenFound_1 = (bool) true;
   System.Boolean logic_uScriptAct_GetChildrenByName_ChildrenNotFound_1 = (bool) true;
   /// <summary>
   /// Position reader; GetLocal false selects world-space values, and the output fields have no
   /// initialiser because the node assigns them as out parameters.
   /// </summary>
   uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_5 = new uScriptAct_GetPositionAndRotation( );
   UnityEngine.GameObject logic_uScriptAct_GetPositionAndRotation_Target_5 = default(UnityEngine.GameObject);
   System.Boolean logic_uScriptAct_GetPositionAndRotation_GetLocal_5 = (bool) false;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Position_5;
   UnityEngine.Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_5;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_5;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_5;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Up_5;
   UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Right_5;
   System.Boolean logic_uScriptAct_GetPositionAndRotation_Out_5 = (bool) true;
   /// <summary>
   /// Move node; its targets, location and time are rewritten on each run from external_3, local_6
   /// and local_15.
   /// </summary>
   uScriptAct_MoveToLocation logic_uScriptAct_MoveToLocation_uScriptAct_MoveToLocation_7 = new uScriptAct_MoveToLocation( );
   UnityEngine.GameObject[] logic_uScriptAct_MoveToLocation_targetArray_7 = new UnityEngine.GameObject[] {};
   UnityEngine.Vector3 logic_uScriptAct_MoveToLocation_location_7 = new UnityEngine.Vector3( );
   /// <summary>
   /// False means location is used as the destination rather than being added to the current
   /// position.
   /// </summary>
   System.Boolean logic_uScriptAct_MoveToLocation_asOffset_7 = (bool) false;
   System.Single logic_uScriptAct_MoveToLocation_totalTime_7 = (float) 0;
   System.Boolean logic_uScriptAct_MoveToLocation_Out_7 = (bool) true;
   System.Boolean logic_uScriptAct_MoveToLocation_Cancelled_7 = (bool) true;
   uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10 = new uScriptAct_PlayAnimation( );
   UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_10 = new UnityEngine.GameObject[] {};
   System.String logic_uScriptAct_PlayAnimation_Animation_10 = "jumpB";
   UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_10 = UnityEngine.WrapMode.Once;
   System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_10 = (float) 0;
   System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_10 = (bool) true;
   System.Boolean logic_uScriptAct_PlayAnimation_Out_10 = (bool) true;
   uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_11 = new uScriptAct_PlayAnimation( );
   UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_11 = new UnityEngine.GameObject[] {};
   System.String logic_uScriptAct_PlayAnimation_Animation_11 = "ready";
   /// <summary>
   /// Unlike the three jump clips, which play Once, "ready" holds with ClampForever after playback,
   /// and its node raises Finished straight after being started.
   /// </summary>
   UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_11 = UnityEngine.WrapMode.ClampForever;
   System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_11 = (float) 0;
   System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_11 = (bool) true;
   System.Boolean logic_uScriptAct_PlayAnimation_Out_11 = (bool) true;
   uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12 = new uScriptAct_PlayAnimation( );
   UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_12 = new UnityEngine.GameObject[] {};
   System.String logic_uScriptAct_PlayAnimation_Animation_12 = "jumpC";
   UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_12 = UnityEngine.WrapMode.Once;
   System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_12 = (float) 0;
   System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_12 = (bool) true;
   System.Boolean logic_uScriptAct_PlayAnimation_Out_12 = (bool) true;
   uScriptAct_DivideFloat logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_14 = new uScriptAct_DivideFloat( );
   /// <summary>
   /// Fixed dividend for the move time; only the divisor B changes from call to call.
   /// </summary>
   System.Single logic_uScriptAct_DivideFloat_A_14 = (float) 0.36f;
   System.Single logic_uScriptAct_DivideFloat_B_14 = (float) 0;
   System.Single logic_uScriptAct_DivideFloat_FloatResult_14;
   System.Int32 logic_uScriptAct_DivideFloat_IntResult_14;
   System.Boolean logic_uScriptAct_DivideFloat_Out_14 = (bool) true;
   
   /// <summary>
   /// Sends each local variable to the master component under two keys, a script-path key and an id
   /// key, so the editor shows current values; called each frame and when a breakpoint hits.
   /// </summary>
   private void UpdateEditorValues()
   {uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpback.uscript:4", this.local_4_UnityEngine_GameObject);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("436e00fc-d839-44d8-aad8-277b80c6b4a8", this.local_4_UnityEngine_GameObject);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpback.uscript:6", this.local_6_UnityEngine_Vector3);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("b3aa55d6-aa1b-4a1c-9ae0-c29465300685", this.local_6_UnityEngine_Vector3);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jumpback.uscript:15", this.local_15_System_Single);
    uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a08948ae-820d-418d-99df-97293eefcb13", this.local_15_System_Single);
   }
   /// <summary>
   /// Returns true when the caller must stop: either a break is already pending, or this node's
   /// breakpoint has just been hit and its continuation stored; returns false to let the node run.
   /// </summary>
   private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
   {
       // While any break is pending, every relay returns early, so flow does not continue past the
       // paused node.
       if(this.m_Breakpoint) return true;
       // A node without a breakpoint always passes straight through to return false.
       if(uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
       {
           // Equal ids mean this is the resumed call from Update; clearing CurrentBreakpoint lets
           // the node run now and makes it break again on its next hit.
           if(uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
           {
               uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
           }
           else
           {
               // First hit: marks this node as current, shows current values in the editor, logs
               // the node name with the time and pauses the player.
               uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
               UpdateEditorValues();
               UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: " + UnityEngine.Time.time +")");
               UnityEngine.Debug.Break();
               // Saves the relay to rerun; Update invokes it on the next frame after play resumes.
               this.m_ContinueExecution = new ContinueExecution(method);
               this.m_Breakpoint = true;
               return true;
           }
       }
       return false;
   }
   /// <summary>
   /// Argument type for this graph's Finished event; it carries no data.
   /// </summary>
   public class LogicEventArgs : EventArgs
   {
      
   }
   /// <summary>
   /// Handler signature for the Finished event, taking the sender and a LogicEventArgs.
   /// </summary>
   public delegate void uScriptEventHandler(object sender, LogicEventArgs args);
}
