/*
 * Runs a fixed sequence on the GameObject passed to In as its fourth argument. It searches that
 * object (with recursive search off) for a child named "Appearance" and loops the "run" animation
 * on the first child found, at the given factor as speed. It then hands offset, Defender and a
 * time of 0.5 divided by factor to a move-to-location-relative node, and raises Finished once that
 * node reports it has finished. Each step is a node object held in a field, with its inputs and
 * outputs in the logic_* fields, and the external_* fields keep In's arguments for later relays.
 * Control passes between nodes through the Relay_* methods, each of which counts calls against
 * MaxRelayCallCount and can stop at an editor breakpoint. The host must call Awake, so node events
 * are hooked, and must call Update every frame so the timed nodes advance and a paused relay
 * resumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// In is the only public way to start a run; Awake, Start, OnEnable, OnDisable, Update and
/// OnDestroy are forwarded to this object by spurt_Component.
/// </summary>
[NodePath("Graphs")]
[FriendlyName("spurt","")]
[System.Serializable]
public class spurt : uScriptLogic
{
   /// <summary>
   /// Each Relay_* method post-increments relayCallCount before doing any work. Once 1000 relays
   /// have run since the last reset in Update, every further relay logs a possible infinite loop
   /// instead of running its node.
   /// </summary>
   private const int MaxRelayCallCount = 1000;
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// True from Start or OnEnable until OnDisable. While it is false, every sync check copies
   /// local_1 into local_1_previous whether or not the child changed.
   /// </summary>
   private bool m_RegisteredForEvents = false;
   /// <summary>
   /// The relay that CheckDebugBreak stored when it paused; Update calls it once on the next frame
   /// after clearing this field.
   /// </summary>
   private ContinueExecution m_ContinueExecution;
   /// <summary>
   /// Set while a breakpoint is pending. While it is true, CheckDebugBreak returns true for every
   /// node, so no relay runs until Update resumes the stored one.
   /// </summary>
   private bool m_Breakpoint;
   private int relayCallCount = 0;
   /// <summary>
   /// The offset argument of In, handed to the move node as its location.
   /// </summary>
   private Vector3 external_10  = new Vector3();
   /// <summary>
   /// The factor argument of In, used twice: as the animation speed factor and as the divisor for
   /// the move time.
   /// </summary>
   private float external_11 = (float)0;
   /// <summary>
   /// The Defender argument of In, handed to the move node as its source.
   /// </summary>
   private GameObject external_8 = ((GameObject)null);
   /// <summary>
   /// The fourth argument of In: the object searched for the "Appearance" child and also the one
   /// handed to the move node as its target.
   /// </summary>
   private GameObject external_6 = ((GameObject)null);
   /// <summary>
   /// The Focus argument of In, copied into the look-at node's focus input.
   /// </summary>
   private object external_7 = ((object)(string.Empty));
   /// <summary>
   /// First matching child found by the search; it is the single target of the animation.
   /// </summary>
   private GameObject local_1_UnityEngine_GameObject = ((GameObject)null);
   /// <summary>
   /// Last value of local_1 seen by the sync checks; it is only ever set to local_1.
   /// </summary>
   private GameObject local_1_UnityEngine_GameObject_previous = null;
   /// <summary>
   /// Move time, taken from the divide step as 0.5 / factor; for example, factor 2 gives 0.25.
   /// </summary>
   private float local_27_System_Single = (float)0;
   private GameObject logic_uScriptAct_GetChildrenByName_Target_0 = default(GameObject);
   private uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0 = new uScriptAct_GetChildrenByName( );
   /// <summary>
   /// Child name looked up under the fourth argument of In.
   /// </summary>
   private string logic_uScriptAct_GetChildrenByName_Name_0 = "Appearance";
   private uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_0 = default(uScriptAct_GetChildrenByName.SearchType);
   /// <summary>
   /// The search is not recursive.
   /// </summary>
   private bool logic_uScriptAct_GetChildrenByName_recursive_0 = (bool)false;
   private bool logic_uScriptAct_GetChildrenByName_Out_0 = true;
   private bool logic_uScriptAct_GetChildrenByName_ChildrenFound_0 = true;
   private bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_0 = true;
   private GameObject logic_uScriptAct_GetChildrenByName_FirstChild_0 = default(GameObject);
   private GameObject[] logic_uScriptAct_GetChildrenByName_Children_0 = default(GameObject[]);
   private int logic_uScriptAct_GetChildrenByName_ChildrenCount_0 = (int)0;
   private GameObject[] logic_uScriptAct_PlayAnimation_Target_2 = new GameObject[] {};
   /// <summary>
   /// Clip name played on the child, looped (WrapMode.Loop), with other animations stopped.
   /// </summary>
   private string logic_uScriptAct_PlayAnimation_Animation_2 = "run";
   private float logic_uScriptAct_PlayAnimation_SpeedFactor_2 = (float)0;
   private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_2 = UnityEngine.WrapMode.Loop;
   private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_2 = (bool)true;
   private bool logic_uScriptAct_PlayAnimation_Out_2 = true;
   private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2 = new uScriptAct_PlayAnimation( );
   private float logic_uScriptAct_LookAt_time_3 = (float)0;
   private uScriptAct_LookAt.LockAxis logic_uScriptAct_LookAt_lockAxis_3 = uScriptAct_LookAt.LockAxis.None;
   private GameObject[] logic_uScriptAct_LookAt_Target_3 = new GameObject[] {};
   private object logic_uScriptAct_LookAt_Focus_3 = ((object)(string.Empty));
   private bool logic_uScriptAct_LookAt_Out_3 = true;
   private uScriptAct_LookAt logic_uScriptAct_LookAt_uScriptAct_LookAt_3 = new uScriptAct_LookAt( );
   private GameObject[] logic_uScriptAct_MoveToLocationRelative_targetArray_4 = new GameObject[] {};
   private Vector3 logic_uScriptAct_MoveToLocationRelative_location_4 = new Vector3();
   private GameObject logic_uScriptAct_MoveToLocationRelative_source_4 = default(GameObject);
   private float logic_uScriptAct_MoveToLocationRelative_totalTime_4 = (float)0;
   private bool logic_uScriptAct_MoveToLocationRelative_Out_4 = true;
   private bool logic_uScriptAct_MoveToLocationRelative_Cancelled_4 = true;
   private uScriptAct_MoveToLocationRelative logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4 = new uScriptAct_MoveToLocationRelative( );
   /// <summary>
   /// Fixed numerator of the move-time division.
   /// </summary>
   private float logic_uScriptAct_DivideFloat_A_24 = (float)0.5f;
   private float logic_uScriptAct_DivideFloat_B_24 = (float)0;
   private bool logic_uScriptAct_DivideFloat_Out_24 = true;
   private float logic_uScriptAct_DivideFloat_FloatResult_24 = (float)0;
   private int logic_uScriptAct_DivideFloat_IntResult_24 = (int)0;
   private uScriptAct_DivideFloat logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_24 = new uScriptAct_DivideFloat( );
   public delegate void uScriptEventHandler(object sender, LogicEventArgs args);
   /// <summary>
   /// Raised by Relay_Connection_9 after the move node's Finished event; handlers get an empty
   /// LogicEventArgs.
   /// </summary>
   [FriendlyName("Finished")]
   public event uScriptEventHandler Finished;
   /// <summary>
   /// Carries no data; only the fact that the event fired matters.
   /// </summary>
   public class LogicEventArgs : System.EventArgs
   {
   }
   /// <summary>
   /// Called from Start. SyncEventListeners has an empty body, so the only effect is to copy
   /// local_1 into local_1_previous when they differ or when registration has not yet happened.
   /// </summary>
   private void SyncUnityHooks()
   {
      this.SyncEventListeners();
      if (this.local_1_UnityEngine_GameObject_previous != this.local_1_UnityEngine_GameObject ||
            m_RegisteredForEvents == false)
      {
         this.local_1_UnityEngine_GameObject_previous = this.local_1_UnityEngine_GameObject;
      }
   }
   /// <summary>
   /// Same steps as SyncUnityHooks, but reached through OnEnable.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      this.SyncEventListeners();
      if (this.local_1_UnityEngine_GameObject_previous != this.local_1_UnityEngine_GameObject ||
            m_RegisteredForEvents == false)
      {
         this.local_1_UnityEngine_GameObject_previous = this.local_1_UnityEngine_GameObject;
      }
   }
   /// <summary>
   /// The body is empty, so calls from the sync methods and from Update change nothing.
   /// </summary>
   private void SyncEventListeners()
   {
   }
   void UnregisterEventListeners()
   {
   }
   /// <summary>
   /// First step of a run, entered from In. It searches external_6, caches the first child in
   /// local_1, and continues to the animation only when the node's ChildrenFound is true. Otherwise
   /// the run ends here and Finished is not raised.
   /// </summary>
   private void Relay_In_0()
   {
      // The comparison uses the old count. With relayCallCount at 999 the node still runs (999 <
      // 1000) and the count becomes 1000, so the next relay logs instead.
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         // A true result means the editor paused here or another breakpoint is pending. In the
         // first case this relay is stored and re-entered from Update, so nothing below runs now.
         if( CheckDebugBreak("d47668a1-6b85-4139-9ee1-7891eba512e3", "Get Children By Name", Relay_In_0) ){ return; }
         this.logic_uScriptAct_GetChildrenByName_Target_0 = external_6;
         logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.In(this.logic_uScriptAct_GetChildrenByName_Target_0, this.logic_uScriptAct_GetChildrenByName_Name_0, this.logic_uScriptAct_GetChildrenByName_SearchMethod_0, this.logic_uScriptAct_GetChildrenByName_recursive_0, out this.logic_uScriptAct_GetChildrenByName_FirstChild_0, out this.logic_uScriptAct_GetChildrenByName_Children_0, out this.logic_uScriptAct_GetChildrenByName_ChildrenCount_0);
         // FirstChild is an out value, so local_1 is replaced on every run.
         this.local_1_UnityEngine_GameObject = this.logic_uScriptAct_GetChildrenByName_FirstChild_0;
         // Keeps local_1_previous in step with local_1; no code here reads it for any other
         // purpose.
         if ((this.local_1_UnityEngine_GameObject != this.local_1_UnityEngine_GameObject_previous) || (m_RegisteredForEvents == false))
         {
            this.local_1_UnityEngine_GameObject_previous = this.local_1_UnityEngine_GameObject;
         }

         // Reads the node's ChildrenFound property, which was set by the In call above.
         bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.ChildrenFound;
         if ( test_0 == true )
         {
            Relay_In_2();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Get Children By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   /// <summary>
   /// Reached through the animation node's Finished event. It only offers a breakpoint, and nothing
   /// else happens when the animation ends.
   /// </summary>
   private void Relay_Finished_2()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if( CheckDebugBreak("a045e3e9-3357-49d1-a7bd-15bcc37ab745", "Play Animation", Relay_Finished_2) ){ return; }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   /// <summary>
   /// Wraps local_1 in a one-element target array, uses factor as the speed and starts the clip. If
   /// the node's Out is true it goes straight on to the divide step, so the move begins without
   /// waiting for the animation's Finished event.
   /// </summary>
   private void Relay_In_2()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if( CheckDebugBreak("a045e3e9-3357-49d1-a7bd-15bcc37ab745", "Play Animation", Relay_In_2) ){ return; }
         List<GameObject> list_logic_uScriptAct_PlayAnimation_Target_2 = new List<GameObject>();
         if (((this.local_1_UnityEngine_GameObject != this.local_1_UnityEngine_GameObject_previous) || (m_RegisteredForEvents == false))
               )
         {
            this.local_1_UnityEngine_GameObject_previous = this.local_1_UnityEngine_GameObject;
         }

         list_logic_uScriptAct_PlayAnimation_Target_2.Add(this.local_1_UnityEngine_GameObject);
         this.logic_uScriptAct_PlayAnimation_Target_2 = list_logic_uScriptAct_PlayAnimation_Target_2.ToArray();
         // For example, factor 2 plays the clip at speed 2 and, in Relay_In_24, gives a move time
         // of 0.25.
         this.logic_uScriptAct_PlayAnimation_SpeedFactor_2 = this.external_11;
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.In(this.logic_uScriptAct_PlayAnimation_Target_2, this.logic_uScriptAct_PlayAnimation_Animation_2, this.logic_uScriptAct_PlayAnimation_SpeedFactor_2, this.logic_uScriptAct_PlayAnimation_AnimWrapMode_2, this.logic_uScriptAct_PlayAnimation_StopOtherAnimations_2);
      bool test_0 = logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Out;
      if ( test_0 == true )
      {
         Relay_In_24();
      }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Finished_3()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("7b8a4c62-3f18-46d3-82e0-45eb7b8645dc", "Look At", Relay_Finished_3) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_In_3()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("7b8a4c62-3f18-46d3-82e0-45eb7b8645dc", "Look At", Relay_In_3) ){ return; }
      List<GameObject> list_logic_uScriptAct_LookAt_Target_3 = new List<GameObject>();
      if (((this.local_1_UnityEngine_GameObject != this.local_1_UnityEngine_GameObject_previous) || (m_RegisteredForEvents == false))
            )
      {
         this.local_1_UnityEngine_GameObject_previous = this.local_1_UnityEngine_GameObject;
      }

      list_logic_uScriptAct_LookAt_Target_3.Add(this.local_1_UnityEngine_GameObject);
      this.logic_uScriptAct_LookAt_Target_3 = list_logic_uScriptAct_LookAt_Target_3.ToArray();
      this.logic_uScriptAct_LookAt_Focus_3 = this.external_7;
      logic_uScriptAct_LookAt_uScriptAct_LookAt_3.In(this.logic_uScriptAct_LookAt_Target_3, this.logic_uScriptAct_LookAt_Focus_3, this.logic_uScriptAct_LookAt_time_3, this.logic_uScriptAct_LookAt_lockAxis_3);
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
/// <summary>
/// Reached through the move node's Finished event, which Awake hooks. After a breakpoint check it
/// passes to Relay_Connection_9, which raises this graph's Finished.
/// </summary>
private void Relay_Finished_4()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", Relay_Finished_4) ){ return; }
      Relay_Connection_9();
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
/// <summary>
/// Builds a one-element target array from external_6 and hands the node offset as the location,
/// Defender as the source and local_27 as the total time. Completion arrives later through the
/// node's Finished event, while Update keeps ticking the node.
/// </summary>
private void Relay_In_4()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", Relay_In_4) ){ return; }
      List<GameObject> list_logic_uScriptAct_MoveToLocationRelative_targetArray_4 = new List<GameObject>();
      list_logic_uScriptAct_MoveToLocationRelative_targetArray_4.Add(this.external_6);
      this.logic_uScriptAct_MoveToLocationRelative_targetArray_4 = list_logic_uScriptAct_MoveToLocationRelative_targetArray_4.ToArray();
      this.logic_uScriptAct_MoveToLocationRelative_location_4 = this.external_10;
      this.logic_uScriptAct_MoveToLocationRelative_source_4 = this.external_8;
      this.logic_uScriptAct_MoveToLocationRelative_totalTime_4 = this.local_27_System_Single;
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.In(this.logic_uScriptAct_MoveToLocationRelative_targetArray_4, this.logic_uScriptAct_MoveToLocationRelative_location_4, this.logic_uScriptAct_MoveToLocationRelative_source_4, this.logic_uScriptAct_MoveToLocationRelative_totalTime_4);
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Cancel_4()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", Relay_Cancel_4) ){ return; }
      List<GameObject> list_logic_uScriptAct_MoveToLocationRelative_targetArray_4 = new List<GameObject>();
      list_logic_uScriptAct_MoveToLocationRelative_targetArray_4.Add(this.external_6);
      this.logic_uScriptAct_MoveToLocationRelative_targetArray_4 = list_logic_uScriptAct_MoveToLocationRelative_targetArray_4.ToArray();
      this.logic_uScriptAct_MoveToLocationRelative_location_4 = this.external_10;
      this.logic_uScriptAct_MoveToLocationRelative_source_4 = this.external_8;
      this.logic_uScriptAct_MoveToLocationRelative_totalTime_4 = this.local_27_System_Single;
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Cancel(this.logic_uScriptAct_MoveToLocationRelative_targetArray_4, this.logic_uScriptAct_MoveToLocationRelative_location_4, this.logic_uScriptAct_MoveToLocationRelative_source_4, this.logic_uScriptAct_MoveToLocationRelative_totalTime_4);
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_5()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("de31a108-e465-4eff-b9e3-1bb7614b7814", "", Relay_Connection_5) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_6()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("49dccbc6-1569-41bf-922e-cf9f76fb19df", "", Relay_Connection_6) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Attacker.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_7()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("19d4c9cd-d5ba-48f7-b238-b964a62f12a9", "", Relay_Connection_7) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Focus.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_8()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("cdc9b030-b721-4f5d-a1aa-c4b12a229a2d", "", Relay_Connection_8) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Defender.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
/// <summary>
/// Final step of a run. The null check skips raising Finished when no handler is subscribed.
/// </summary>
private void Relay_Connection_9()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("8f476310-f989-466c-95b7-ecf1e56f53de", "", Relay_Connection_9) ){ return; }
      if ((Finished != null))
      {
         LogicEventArgs logicArgs = new LogicEventArgs();
         Finished(this, logicArgs);
      }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Finished.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_10()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("6d93577c-0c59-4e4b-bf8e-a41c842156d0", "", Relay_Connection_10) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at offset.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
private void Relay_Connection_11()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("d977b0cc-e0fc-482f-85de-402a0df6be07", "", Relay_Connection_11) ){ return; }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at factor.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
/// <summary>
/// Divides A (fixed at 0.5) by B (set to factor), stores the float result in local_27 and starts
/// the move when the node's Out is true. For example, factor 4 gives 0.125. What factor 0 produces
/// is decided by the DivideFloat node.
/// </summary>
private void Relay_In_24()
{
   if ( relayCallCount++ < MaxRelayCallCount )
   {
      if( CheckDebugBreak("caa93ec9-811c-4849-ab55-325ebf715483", "Divide Float", Relay_In_24) ){ return; }
      this.logic_uScriptAct_DivideFloat_B_24 = this.external_11;
      logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_24.In(this.logic_uScriptAct_DivideFloat_A_24, this.logic_uScriptAct_DivideFloat_B_24, out this.logic_uScriptAct_DivideFloat_FloatResult_24, out this.logic_uScriptAct_DivideFloat_IntResult_24);
      this.local_27_System_Single = logic_uScriptAct_DivideFloat_FloatResult_24;
      bool test_0 = logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_24.Out;
      if ( test_0 == true )
      {
         Relay_In_4();
      }
   }
   else
   {
      uScriptDebug.Log("Possible infinite loop detected in uScript spurt.uscript at Divide Float.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
   /// <summary>
   /// Sends the two graph variables to the latest master component, each under two keys. This runs
   /// every Update and when a breakpoint pauses.
   /// </summary>
   private void UpdateEditorValues()
   {
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("spurt.uscript:1", this.local_1_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("7bc14ac4-12fc-4b59-9861-0d11f88752c3", this.local_1_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("spurt.uscript:27", this.local_27_System_Single);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("411eb715-e563-495c-b9ca-8aad0020d2b8", this.local_27_System_Single);
   }
   /// <summary>
   /// Parameterless relay signature, so a paused relay can be stored and called again.
   /// </summary>
   private delegate void ContinueExecution();
   /// <summary>
   /// Returns true when the caller must stop. Trace for a breakpoint on guid G: the first call
   /// finds G set but not current, so it makes G current, sends values, logs, pauses the editor,
   /// stores the relay and returns true. On the next Update the relay runs again; its check now
   /// sees CurrentBreakpoint equal to G, clears it and returns false, so the node runs.
   /// </summary>
   private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
   {
      // While one relay is paused, any other relay that reaches this check returns here without
      // being stored, so it does not run later.
      if (m_Breakpoint)
         return true;
      if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
      {
         if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
         else 
         {
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
            UpdateEditorValues();
            Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
            Debug.Break();
            m_ContinueExecution = new ContinueExecution(method);
            m_Breakpoint = true;
            return true;
         }
      }
      return false;
   }
   /// <summary>
   /// Hooks the Finished events of the animation, look-at and move nodes to their relays. Without
   /// this, the move's completion never reaches Relay_Finished_4, and Finished is never raised.
   /// OnDestroy removes the same three handlers.
   /// </summary>
   public void Awake()
   {
      this.logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Finished += uScriptAct_PlayAnimation_Finished_2;
      logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Finished += uScriptAct_LookAt_Finished_3;
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Finished += uScriptAct_MoveToLocationRelative_Finished_4;
   }
   /// <summary>
   /// Stores the host object and passes it to each of the five nodes.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      parentGameObject = g;
      logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.SetParent(g);
      logic_uScriptAct_LookAt_uScriptAct_LookAt_3.SetParent(g);
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.SetParent(g);
      logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_24.SetParent(g);
   }
   /// <summary>
   /// The flag is set only after the sync, so that sync still sees it as false and copies local_1
   /// across.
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
   /// Clearing the flag makes the next sync check copy local_1 into local_1_previous
   /// unconditionally.
   /// </summary>
   public void OnDisable()
   {
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }
   /// <summary>
   /// Order matters here. The counter is reset first. A pending breakpoint relay is then resumed
   /// and the frame ends there. Otherwise values are sent to the editor and the three timed nodes
   /// are ticked.
   /// </summary>
   public void Update()
   {
   // The reset happens only while the count is under the cap.
   if (relayCallCount < MaxRelayCallCount)
   {
      relayCallCount = 0;
   }

   // The field is cleared before the call, so a new breakpoint hit inside continueFunction can
   // store its own relay.
   if  (m_ContinueExecution !=null) {
      ContinueExecution continueFunction = m_ContinueExecution;
      m_ContinueExecution = null;
      m_Breakpoint = false;
      continueFunction();
      return;
   }

      this.UpdateEditorValues();
      SyncEventListeners();
      // The animation, look-at and move nodes are advanced here once per frame.
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Update();
      logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Update();
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Update();
   }
   public void OnDestroy()
   {
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Finished -= uScriptAct_PlayAnimation_Finished_2;
      logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Finished -= uScriptAct_LookAt_Finished_3;
      logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Finished -= uScriptAct_MoveToLocationRelative_Finished_4;
   }
   /// <summary>
   /// Adapts the node's event signature to the parameterless relay.
   /// </summary>
   private void uScriptAct_PlayAnimation_Finished_2(object o, EventArgs e)
   {
      Relay_Finished_2();
   }
   private void uScriptAct_LookAt_Finished_3(object o, EventArgs e)
   {
      Relay_Finished_3();
   }
   private void uScriptAct_MoveToLocationRelative_Finished_4(object o, EventArgs e)
   {
      Relay_Finished_4();
   }
   /// <summary>
   /// Stores all five arguments in the external_* fields before starting, because later relays read
   /// them from there. A second call during a move overwrites them.
   /// </summary>
   [FriendlyName("In","")]
   public void In([FriendlyName("offset","")] Vector3 offset, [FriendlyName("factor","")] float factor, [FriendlyName("Defender","")] GameObject Defender, [FriendlyName("Attacker","")] GameObject Attacker, [FriendlyName("Focus","")] object Focus)
   {
      this.external_10 = offset;
      this.external_11 = factor;
      this.external_8 = Defender;
      this.external_6 = Attacker;
      this.external_7 = Focus;
      this.Relay_In_0();
   }
}
