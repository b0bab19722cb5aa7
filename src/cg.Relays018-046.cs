/*
 * Relays for a range of nodes in a uScript graph held in the partial class cg. Each Relay_ method
 * enters one node's input (In, Play) or one of its outputs (Finished, DrivenDelay), and control
 * moves along the graph by these methods calling one another directly. Every relay first spends
 * one unit of the shared relayCallCount budget against MaxRelayCallCount, and once the budget is
 * used up it logs a possible-infinite-loop warning instead of acting. Every relay except the
 * DrivenDelay ones then asks CheckDebugBreak whether to stop, passing a delegate back to itself.
 * Action nodes pack GameObject fields into a fresh Target array and hand it, with per-node
 * settings fields, to their action object's In, while Delay and Set Active nodes read a result
 * flag at once and fire their successors in the same call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Entry to the UI Fade node reached from both Delay 19 relays. It fades the single object held
   /// in local_2_UnityEngine_GameObject using this node's FadeTime and IsFadeIn fields.
   /// </summary>
   private void Relay_In_18()
   {
      // The post-increment compares the old count and raises it even when the test fails. With a
      // limit of 100 and a count of 99, this call runs and leaves 100, so the next call in the
      // same chain falls to the warning branch. Every relay in this class shares the one counter,
      // so each nested call down a chain spends from the same budget.
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         // When CheckDebugBreak returns true, the node does nothing more in this call. The
         // delegate handed over points back at this same method, so entering through it runs the
         // counter check again and spends another unit.
         if ( CheckDebugBreak("4c28ac50-e1bf-42fc-aa09-deb7880bf6ef", "UI Fade", new ContinueExecution(this.Relay_In_18)) )
         {
            return;
         }
         
         // A new list is made on each call, so targets from an earlier run never carry over into
         // this one.
         List<GameObject> local_25_UnityEngine_GameObject_objectList = new List<GameObject>();
         // Whether or not the branch runs, the previous field ends equal to the current one, and
         // the current object is what goes into the list. A null field still becomes a null entry,
         // since List.Add accepts null.
         if (local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
         }
         local_25_UnityEngine_GameObject_objectList.Add( local_2_UnityEngine_GameObject );
         // ToArray gives a new array that replaces the Target field, which the following In call
         // reads.
         logic_uScriptAct_UIFadeInOut_Target_18 = local_25_UnityEngine_GameObject_objectList.ToArray();
         // The fade is only started here. No output flag of the fade object is checked in this
         // method, so this method calls no further relay.
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_18.In( logic_uScriptAct_UIFadeInOut_Target_18, logic_uScriptAct_UIFadeInOut_FadeTime_18, logic_uScriptAct_UIFadeInOut_IsFadeIn_18 );
      }
      else
      {
         // Reached once the shared counter is at or past MaxRelayCallCount. The node's action is
         // skipped entirely, and so is everything this method would have fired downstream.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Delay node input. It starts the delay object with Duration_19 and, if that object reports
   /// AfterDelay straight away, fires UI Fade 18 in the same call.
   /// </summary>
   private void Relay_In_19()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("3f8649ae-71a4-46a6-a400-100f40a0a229", "Delay", new ContinueExecution(this.Relay_In_19)) )
         {
            return;
         }
         
         // In runs before AfterDelay is read, so the flag reflects the state after this start
         // request.
         logic_uScriptAct_Delay_uScriptAct_Delay_19.In( logic_uScriptAct_Delay_Duration_19);
         // The field is set to true here. Relay_DrivenDelay_19 later overwrites it with whatever
         // the delay object's DrivenDelay() returns.
         logic_uScriptAct_Delay_DrivenDelay_19 = true;
         bool logic_uScriptAct_Delay_AfterDelay_19 = logic_uScriptAct_Delay_uScriptAct_Delay_19.AfterDelay;
         // Only a true AfterDelay continues the chain here. When it is false, this call ends, and
         // UI Fade 18 is reached only if Relay_DrivenDelay_19 later sees both flags true.
         if ( logic_uScriptAct_Delay_AfterDelay_19 == true )
         {
            Relay_In_18();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Second path into UI Fade 18. It polls the delay object and requires both DrivenDelay() and
   /// AfterDelay to be true before firing the successor. It skips the debug-break check, but still
   /// spends from the shared counter on every call, including calls that fire nothing.
   /// </summary>
   private void Relay_DrivenDelay_19()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         // The stored result is the first operand of the && test below. If it is false, AfterDelay
         // is not read at all because of short-circuit evaluation.
         logic_uScriptAct_Delay_DrivenDelay_19 = logic_uScriptAct_Delay_uScriptAct_Delay_19.DrivenDelay();
         if ( logic_uScriptAct_Delay_DrivenDelay_19 == true
              && logic_uScriptAct_Delay_uScriptAct_Delay_19.AfterDelay == true )
         {
            Relay_In_18();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Set Active node. It applies Active_20 to the object in local_3_UnityEngine_GameObject and, if
   /// the action reports Out, goes straight on to UI Fade 21.
   /// </summary>
   private void Relay_In_20()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("fee2dc75-9f77-47e4-a15e-28a960f7f514", "Set Active", new ContinueExecution(this.Relay_In_20)) )
         {
            return;
         }
         
         List<GameObject> local_33_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
         }
         // local_3_UnityEngine_GameObject is also the target of Play Animation 29, so changing
         // that field affects both nodes.
         local_33_UnityEngine_GameObject_objectList.Add( local_3_UnityEngine_GameObject );
         logic_uScriptAct_SetActive_Target_20 = local_33_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_SetActive_uScriptAct_SetActive_20.In( logic_uScriptAct_SetActive_Target_20, logic_uScriptAct_SetActive_Active_20 );
         // Out is read right after In returns. Unlike the fade and animation nodes, Set Active
         // continues synchronously through this flag.
         bool logic_uScriptAct_SetActive_Out_20 = logic_uScriptAct_SetActive_uScriptAct_SetActive_20.Out;
         if ( logic_uScriptAct_SetActive_Out_20 == true )
         {
            Relay_In_21();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Output side of UI Fade 21, which moves on to UI Fade 25. It passes CheckDebugBreak the same
   /// id string and label as Relay_In_21; only the delegate differs.
   /// </summary>
   private void Relay_Finished_21()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("eec60f12-cdb9-4162-b2e0-64c881c4d327", "UI Fade", new ContinueExecution(this.Relay_Finished_21)) )
         {
            return;
         }
         
         Relay_In_25();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Input of UI Fade 21, entered from Set Active 20. It fades the object in
   /// local_22_UnityEngine_GameObject.
   /// </summary>
   private void Relay_In_21()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("eec60f12-cdb9-4162-b2e0-64c881c4d327", "UI Fade", new ContinueExecution(this.Relay_In_21)) )
         {
            return;
         }
         
         List<GameObject> local_56_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_22_UnityEngine_GameObject_previous != local_22_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_22_UnityEngine_GameObject_previous = local_22_UnityEngine_GameObject;
         }
         local_56_UnityEngine_GameObject_objectList.Add( local_22_UnityEngine_GameObject );
         logic_uScriptAct_UIFadeInOut_Target_21 = local_56_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_21.In( logic_uScriptAct_UIFadeInOut_Target_21, logic_uScriptAct_UIFadeInOut_FadeTime_21, logic_uScriptAct_UIFadeInOut_IsFadeIn_21 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// After UI Fade 25 finishes, three branches start one after another in this order: UI Fade 28,
   /// Play Animation 29, then node 117. Each branch runs to its own end, including any synchronous
   /// successors, before the next begins, and all three draw on the same counter.
   /// </summary>
   private void Relay_Finished_25()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("bca03ce6-8fc1-446d-b5a8-8e3f04f9aa93", "UI Fade", new ContinueExecution(this.Relay_Finished_25)) )
         {
            return;
         }
         
         Relay_In_28();
         Relay_In_29();
         Relay_In_117();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// UI Fade 25 fades two objects with a single call to its action object.
   /// </summary>
   private void Relay_In_25()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("bca03ce6-8fc1-446d-b5a8-8e3f04f9aa93", "UI Fade", new ContinueExecution(this.Relay_In_25)) )
         {
            return;
         }
         
         // Both objects go into this one list, so they share one FadeTime and one IsFadeIn value.
         List<GameObject> local_57_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_23_UnityEngine_GameObject_previous != local_23_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_23_UnityEngine_GameObject_previous = local_23_UnityEngine_GameObject;
         }
         local_57_UnityEngine_GameObject_objectList.Add( local_23_UnityEngine_GameObject );
         // The same pattern applies to the second object. The array order is local_23 then
         // local_24, so the Target array always has length 2, even when a field is null.
         if (local_24_UnityEngine_GameObject_previous != local_24_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_24_UnityEngine_GameObject_previous = local_24_UnityEngine_GameObject;
         }
         local_57_UnityEngine_GameObject_objectList.Add( local_24_UnityEngine_GameObject );
         logic_uScriptAct_UIFadeInOut_Target_25 = local_57_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_25.In( logic_uScriptAct_UIFadeInOut_Target_25, logic_uScriptAct_UIFadeInOut_FadeTime_25, logic_uScriptAct_UIFadeInOut_IsFadeIn_25 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// When UI Fade 28 finishes, control passes to node 120.
   /// </summary>
   private void Relay_Finished_28()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("908121f1-3ec9-4ecc-af94-348030473bb2", "UI Fade", new ContinueExecution(this.Relay_Finished_28)) )
         {
            return;
         }
         
         Relay_In_120();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// UI Fade 28 builds a five-element Target array from local_26, local_27, local_30, local_31 and
   /// local_32, in that order, and fades them all with one call.
   /// </summary>
   private void Relay_In_28()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("908121f1-3ec9-4ecc-af94-348030473bb2", "UI Fade", new ContinueExecution(this.Relay_In_28)) )
         {
            return;
         }
         
         List<GameObject> local_58_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_26_UnityEngine_GameObject_previous != local_26_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_26_UnityEngine_GameObject_previous = local_26_UnityEngine_GameObject;
         }
         local_58_UnityEngine_GameObject_objectList.Add( local_26_UnityEngine_GameObject );
         if (local_27_UnityEngine_GameObject_previous != local_27_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_27_UnityEngine_GameObject_previous = local_27_UnityEngine_GameObject;
         }
         local_58_UnityEngine_GameObject_objectList.Add( local_27_UnityEngine_GameObject );
         if (local_30_UnityEngine_GameObject_previous != local_30_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_30_UnityEngine_GameObject_previous = local_30_UnityEngine_GameObject;
         }
         local_58_UnityEngine_GameObject_objectList.Add( local_30_UnityEngine_GameObject );
         if (local_31_UnityEngine_GameObject_previous != local_31_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_31_UnityEngine_GameObject_previous = local_31_UnityEngine_GameObject;
         }
         local_58_UnityEngine_GameObject_objectList.Add( local_31_UnityEngine_GameObject );
         if (local_32_UnityEngine_GameObject_previous != local_32_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_32_UnityEngine_GameObject_previous = local_32_UnityEngine_GameObject;
         }
         local_58_UnityEngine_GameObject_objectList.Add( local_32_UnityEngine_GameObject );
         // Target_28 always has length 5 here. A null field keeps its slot as a null entry rather
         // than shortening the array.
         logic_uScriptAct_UIFadeInOut_Target_28 = local_58_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_28.In( logic_uScriptAct_UIFadeInOut_Target_28, logic_uScriptAct_UIFadeInOut_FadeTime_28, logic_uScriptAct_UIFadeInOut_IsFadeIn_28 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// When Play Animation 29 finishes, Set Active 33 runs first, and any successors it fires
   /// complete before node 119 is entered.
   /// </summary>
   private void Relay_Finished_29()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("a98ee450-acb1-40c1-ba14-35dbf8637226", "Play Animation", new ContinueExecution(this.Relay_Finished_29)) )
         {
            return;
         }
         
         Relay_In_33();
         Relay_In_119();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Play Animation 29 plays on the same local_3 object that Set Active 20 toggles. It uses this
   /// node's animation, speed factor, wrap mode and stop-others fields.
   /// </summary>
   private void Relay_In_29()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("a98ee450-acb1-40c1-ba14-35dbf8637226", "Play Animation", new ContinueExecution(this.Relay_In_29)) )
         {
            return;
         }
         
         List<GameObject> local_61_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
         }
         local_61_UnityEngine_GameObject_objectList.Add( local_3_UnityEngine_GameObject );
         logic_uScriptAct_PlayAnimation_Target_29 = local_61_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_29.In( logic_uScriptAct_PlayAnimation_Target_29, logic_uScriptAct_PlayAnimation_Animation_29, logic_uScriptAct_PlayAnimation_SpeedFactor_29, logic_uScriptAct_PlayAnimation_AnimWrapMode_29, logic_uScriptAct_PlayAnimation_StopOtherAnimations_29 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Set Active 33 applies Active_33 to local_4_UnityEngine_GameObject. When Out is true, it
   /// enters nodes 73, 83 and 41 in that order within this same call.
   /// </summary>
   private void Relay_In_33()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("556f4e55-de25-47eb-b5ed-ea793f700a1b", "Set Active", new ContinueExecution(this.Relay_In_33)) )
         {
            return;
         }
         
         List<GameObject> local_78_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
         }
         local_78_UnityEngine_GameObject_objectList.Add( local_4_UnityEngine_GameObject );
         logic_uScriptAct_SetActive_Target_33 = local_78_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_SetActive_uScriptAct_SetActive_33.In( logic_uScriptAct_SetActive_Target_33, logic_uScriptAct_SetActive_Active_33 );
         bool logic_uScriptAct_SetActive_Out_33 = logic_uScriptAct_SetActive_uScriptAct_SetActive_33.Out;
         if ( logic_uScriptAct_SetActive_Out_33 == true )
         {
            // These three calls are nested inside this method, so each raises relayCallCount
            // before the next. A long chain under node 73 can leave too little budget for node 41,
            // which then only logs the warning.
            Relay_In_73();
            Relay_In_83();
            Relay_In_41();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Delay 34 fires node 81 and then Play 139 when AfterDelay is already true after In. Otherwise
   /// those successors are reached only through Relay_DrivenDelay_34.
   /// </summary>
   private void Relay_In_34()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("72ad6601-06e1-420b-8407-746cfeffd9c9", "Delay", new ContinueExecution(this.Relay_In_34)) )
         {
            return;
         }
         
         logic_uScriptAct_Delay_uScriptAct_Delay_34.In( logic_uScriptAct_Delay_Duration_34);
         logic_uScriptAct_Delay_DrivenDelay_34 = true;
         bool logic_uScriptAct_Delay_AfterDelay_34 = logic_uScriptAct_Delay_uScriptAct_Delay_34.AfterDelay;
         if ( logic_uScriptAct_Delay_AfterDelay_34 == true )
         {
            Relay_In_81();
            Relay_Play_139();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Polling path of Delay 34. It fires the same successors in the same order as Relay_In_34, but
   /// only when DrivenDelay() and AfterDelay are both true.
   /// </summary>
   private void Relay_DrivenDelay_34()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_34 = logic_uScriptAct_Delay_uScriptAct_Delay_34.DrivenDelay();
         if ( logic_uScriptAct_Delay_DrivenDelay_34 == true
              && logic_uScriptAct_Delay_uScriptAct_Delay_34.AfterDelay == true )
         {
            Relay_In_81();
            Relay_Play_139();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Play Animation 35's finish relay spends a counter unit and runs the break check, but calls no
   /// further relay, so this branch of the chain ends here.
   /// </summary>
   private void Relay_Finished_35()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("d990a7e8-3637-4379-b3ab-2bd424482d8d", "Play Animation", new ContinueExecution(this.Relay_Finished_35)) )
         {
            return;
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Play Animation 35 targets local_37_UnityEngine_GameObject, the same object Play Animation 40
   /// uses, each node with its own settings fields.
   /// </summary>
   private void Relay_In_35()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("d990a7e8-3637-4379-b3ab-2bd424482d8d", "Play Animation", new ContinueExecution(this.Relay_In_35)) )
         {
            return;
         }
         
         List<GameObject> local_83_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_37_UnityEngine_GameObject_previous != local_37_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_37_UnityEngine_GameObject_previous = local_37_UnityEngine_GameObject;
         }
         local_83_UnityEngine_GameObject_objectList.Add( local_37_UnityEngine_GameObject );
         logic_uScriptAct_PlayAnimation_Target_35 = local_83_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_35.In( logic_uScriptAct_PlayAnimation_Target_35, logic_uScriptAct_PlayAnimation_Animation_35, logic_uScriptAct_PlayAnimation_SpeedFactor_35, logic_uScriptAct_PlayAnimation_AnimWrapMode_35, logic_uScriptAct_PlayAnimation_StopOtherAnimations_35 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Once AfterDelay holds, Delay 36 fans out to Play Animation 35, Delay 43 and node 84, in that
   /// order.
   /// </summary>
   private void Relay_In_36()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("af894b8f-ae92-4ec1-a112-a128c5aa8e6a", "Delay", new ContinueExecution(this.Relay_In_36)) )
         {
            return;
         }
         
         logic_uScriptAct_Delay_uScriptAct_Delay_36.In( logic_uScriptAct_Delay_Duration_36);
         logic_uScriptAct_Delay_DrivenDelay_36 = true;
         bool logic_uScriptAct_Delay_AfterDelay_36 = logic_uScriptAct_Delay_uScriptAct_Delay_36.AfterDelay;
         if ( logic_uScriptAct_Delay_AfterDelay_36 == true )
         {
            // Delay 43 may itself fire UI Fade 38 and UI Fade 45 before node 84 is reached,
            // because each call runs to completion first.
            Relay_In_35();
            Relay_In_43();
            Relay_In_84();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Polling path of Delay 36. It fires the same three successors as Relay_In_36 when both flags
   /// are true.
   /// </summary>
   private void Relay_DrivenDelay_36()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_36 = logic_uScriptAct_Delay_uScriptAct_Delay_36.DrivenDelay();
         if ( logic_uScriptAct_Delay_DrivenDelay_36 == true
              && logic_uScriptAct_Delay_uScriptAct_Delay_36.AfterDelay == true )
         {
            Relay_In_35();
            Relay_In_43();
            Relay_In_84();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// After UI Fade 38 finishes, Play Animation 40 runs and then node 85.
   /// </summary>
   private void Relay_Finished_38()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("87318fe3-794d-43fe-80af-4896726778df", "UI Fade", new ContinueExecution(this.Relay_Finished_38)) )
         {
            return;
         }
         
         Relay_In_40();
         Relay_In_85();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// UI Fade 38 fades local_39_UnityEngine_GameObject and is entered from Delay 43.
   /// </summary>
   private void Relay_In_38()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("87318fe3-794d-43fe-80af-4896726778df", "UI Fade", new ContinueExecution(this.Relay_In_38)) )
         {
            return;
         }
         
         List<GameObject> local_82_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_39_UnityEngine_GameObject_previous != local_39_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_39_UnityEngine_GameObject_previous = local_39_UnityEngine_GameObject;
         }
         local_82_UnityEngine_GameObject_objectList.Add( local_39_UnityEngine_GameObject );
         logic_uScriptAct_UIFadeInOut_Target_38 = local_82_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_38.In( logic_uScriptAct_UIFadeInOut_Target_38, logic_uScriptAct_UIFadeInOut_FadeTime_38, logic_uScriptAct_UIFadeInOut_IsFadeIn_38 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// When Play Animation 40 finishes, node 78 follows.
   /// </summary>
   private void Relay_Finished_40()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("03df3651-4396-476f-82d9-5aad4735552a", "Play Animation", new ContinueExecution(this.Relay_Finished_40)) )
         {
            return;
         }
         
         Relay_In_78();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Play Animation 40 is entered from UI Fade 38's finish. It plays on local_37, the same object
   /// as Play Animation 35, with Animation_40 and the other _40 settings.
   /// </summary>
   private void Relay_In_40()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("03df3651-4396-476f-82d9-5aad4735552a", "Play Animation", new ContinueExecution(this.Relay_In_40)) )
         {
            return;
         }
         
         List<GameObject> local_81_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_37_UnityEngine_GameObject_previous != local_37_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_37_UnityEngine_GameObject_previous = local_37_UnityEngine_GameObject;
         }
         local_81_UnityEngine_GameObject_objectList.Add( local_37_UnityEngine_GameObject );
         logic_uScriptAct_PlayAnimation_Target_40 = local_81_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_40.In( logic_uScriptAct_PlayAnimation_Target_40, logic_uScriptAct_PlayAnimation_Animation_40, logic_uScriptAct_PlayAnimation_SpeedFactor_40, logic_uScriptAct_PlayAnimation_AnimWrapMode_40, logic_uScriptAct_PlayAnimation_StopOtherAnimations_40 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Like Relay_Finished_35, this finish relay only spends a counter unit and runs the break
   /// check; no further relay follows.
   /// </summary>
   private void Relay_Finished_41()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("626ef50b-bd02-413d-8e49-73a6810c13e0", "Play Animation", new ContinueExecution(this.Relay_Finished_41)) )
         {
            return;
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Play Animation 41 plays on local_42_UnityEngine_GameObject and is the last of the three
   /// branches entered from Set Active 33.
   /// </summary>
   private void Relay_In_41()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("626ef50b-bd02-413d-8e49-73a6810c13e0", "Play Animation", new ContinueExecution(this.Relay_In_41)) )
         {
            return;
         }
         
         List<GameObject> local_86_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_42_UnityEngine_GameObject_previous != local_42_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_42_UnityEngine_GameObject_previous = local_42_UnityEngine_GameObject;
         }
         local_86_UnityEngine_GameObject_objectList.Add( local_42_UnityEngine_GameObject );
         logic_uScriptAct_PlayAnimation_Target_41 = local_86_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_41.In( logic_uScriptAct_PlayAnimation_Target_41, logic_uScriptAct_PlayAnimation_Animation_41, logic_uScriptAct_PlayAnimation_SpeedFactor_41, logic_uScriptAct_PlayAnimation_AnimWrapMode_41, logic_uScriptAct_PlayAnimation_StopOtherAnimations_41 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Delay 43 is entered from Delay 36. When AfterDelay is true, it starts UI Fade 38 and then UI
   /// Fade 45.
   /// </summary>
   private void Relay_In_43()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("17dcb18c-6340-4fc9-ba29-e70a0ebd534a", "Delay", new ContinueExecution(this.Relay_In_43)) )
         {
            return;
         }
         
         logic_uScriptAct_Delay_uScriptAct_Delay_43.In( logic_uScriptAct_Delay_Duration_43);
         logic_uScriptAct_Delay_DrivenDelay_43 = true;
         bool logic_uScriptAct_Delay_AfterDelay_43 = logic_uScriptAct_Delay_uScriptAct_Delay_43.AfterDelay;
         if ( logic_uScriptAct_Delay_AfterDelay_43 == true )
         {
            Relay_In_38();
            Relay_In_45();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Polling path of Delay 43. It fires UI Fade 38 and UI Fade 45 in the same order as
   /// Relay_In_43, once both flags are true.
   /// </summary>
   private void Relay_DrivenDelay_43()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_43 = logic_uScriptAct_Delay_uScriptAct_Delay_43.DrivenDelay();
         if ( logic_uScriptAct_Delay_DrivenDelay_43 == true
              && logic_uScriptAct_Delay_uScriptAct_Delay_43.AfterDelay == true )
         {
            Relay_In_38();
            Relay_In_45();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// The finish relay for UI Fade 45 continues to no further node after the break check.
   /// </summary>
   private void Relay_Finished_45()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6774f607-ec3e-4ae1-8868-23c51496bd2f", "UI Fade", new ContinueExecution(this.Relay_Finished_45)) )
         {
            return;
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// UI Fade 45 fades local_44_UnityEngine_GameObject using its own FadeTime and IsFadeIn fields.
   /// </summary>
   private void Relay_In_45()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6774f607-ec3e-4ae1-8868-23c51496bd2f", "UI Fade", new ContinueExecution(this.Relay_In_45)) )
         {
            return;
         }
         
         List<GameObject> local_90_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_44_UnityEngine_GameObject_previous != local_44_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_44_UnityEngine_GameObject_previous = local_44_UnityEngine_GameObject;
         }
         local_90_UnityEngine_GameObject_objectList.Add( local_44_UnityEngine_GameObject );
         logic_uScriptAct_UIFadeInOut_Target_45 = local_90_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_45.In( logic_uScriptAct_UIFadeInOut_Target_45, logic_uScriptAct_UIFadeInOut_FadeTime_45, logic_uScriptAct_UIFadeInOut_IsFadeIn_45 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// When UI Fade 46 finishes, node 146 is entered.
   /// </summary>
   private void Relay_Finished_46()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6611687f-6a51-4e8b-851d-f8b8f6197af5", "UI Fade", new ContinueExecution(this.Relay_Finished_46)) )
         {
            return;
         }
         
         Relay_In_146();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// UI Fade 46 fades local_124_UnityEngine_GameObject, packed into a one-element array like the
   /// other single-target fades.
   /// </summary>
   private void Relay_In_46()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6611687f-6a51-4e8b-851d-f8b8f6197af5", "UI Fade", new ContinueExecution(this.Relay_In_46)) )
         {
            return;
         }
         
         List<GameObject> local_131_UnityEngine_GameObject_objectList = new List<GameObject>();
         if (local_124_UnityEngine_GameObject_previous != local_124_UnityEngine_GameObject || m_RegisteredForEvents == false)
         {
            local_124_UnityEngine_GameObject_previous = local_124_UnityEngine_GameObject;
         }
         local_131_UnityEngine_GameObject_objectList.Add( local_124_UnityEngine_GameObject );
         logic_uScriptAct_UIFadeInOut_Target_46 = local_131_UnityEngine_GameObject_objectList.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_46.In( logic_uScriptAct_UIFadeInOut_Target_46, logic_uScriptAct_UIFadeInOut_FadeTime_46, logic_uScriptAct_UIFadeInOut_IsFadeIn_46 );
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
}
