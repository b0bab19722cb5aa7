/*
 * Drives one stretch of a node graph. Each Relay_In_N method loads its node's inputs and calls the
 * node's In. Each Relay_Finished_N or Relay_DrivenDelay_N method carries the chain on once that
 * node reports it is done or its delay has elapsed. Every relay first spends one unit of the
 * shared relayCallCount against MaxRelayCallCount; once that budget is gone it logs an error
 * instead of running. Next it gives CheckDebugBreak a chance to halt it. Control moves through
 * direct nested calls, so hops such as 47 to 48 and 134, or 50 to 64 to 65, share one call stack
 * and charge the counter once per hop. Target arrays are rebuilt from the object fields on every
 * call.
 */
using System.Collections.Generic;

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Runs the Set Active node on the one object in local_5, using the flag in
   /// logic_uScriptAct_SetActive_Active_47. When the node reports Out, it starts Relay_In_48 and
   /// then Relay_In_134, in that order, on the same call stack.
   /// </summary>
   private void Relay_In_47()
   {
      // The count is compared before it is incremented. With a limit of 3 and a count of 0, three
      // nested relays pass at 0, 1 and 2, and the fourth sees 3 and drops to the error log below.
      // The counter still rises on a refused call.
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         // When CheckDebugBreak answers true, the node is not run and nothing downstream fires.
         // This method is passed in as the delegate, together with a fixed identifier and the node
         // label.
         if (this.CheckDebugBreak("55ea7809-dbde-4d15-8915-0c8049f28b98", "Set Active", Relay_In_47))
         {
            return;
         }
         
         // A new list on each call means the target array never holds objects left over from an
         // earlier run.
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_356_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            // Whichever way the test goes, the previous field ends equal to the current object,
            // and the object is added below either way. So this check never changes which target
            // the node receives.
            local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject ;
         }
         // One object is added, so the node gets a one-element array. A null field is added as
         // null rather than skipped.
         local_Target_356_ListDefault.Add(local_5_UnityEngine_GameObject);
         // The array is stored in a field as well as passed in, so the node's input can still be
         // read after this call returns.
         logic_uScriptAct_SetActive_Target_47 = local_Target_356_ListDefault.ToArray();
         logic_uScriptAct_SetActive_uScriptAct_SetActive_47.In(logic_uScriptAct_SetActive_Target_47, logic_uScriptAct_SetActive_Active_47);
         // when a true out ports all Relay_out Nodes are called 
         bool logic_uScriptAct_SetActive_Out_47 = logic_uScriptAct_SetActive_uScriptAct_SetActive_47.Out;
         
         // Out is read straight after In returns, so only a node that has set Out by then moves on
         // from here.
         if(logic_uScriptAct_SetActive_Out_47 == true)
         {
            Relay_In_48();
            // Relay_In_134 begins only after Relay_In_48 and everything it starts synchronously
            // have returned. By then, 48's work may already have used part of the shared call
            // budget.
            Relay_In_134();
         }
         return;
      }

      // Reached only when the budget is spent. The node is skipped, nothing downstream runs, and
      // control returns to the caller.
      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Continues after the Play Animation node started by Relay_In_48 signals completion.
   /// Relay_In_48 never reads an output port, so this relay is the only way onward from that node.
   /// </summary>
   private void Relay_Finished_48()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("362aa2d6-6455-47a1-8fbf-a0beaada0ca7", "Play Animation", Relay_Finished_48))
         {
            return;
         }
         
         // Relay_In_50, plus anything it fires synchronously such as Relay_In_64 when Out is
         // already true, runs to completion before the UI Fade in Relay_In_51 starts.
         Relay_In_50();
         Relay_In_51();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Plays the animation named in the _48 fields on the object in local_49. Speed factor, wrap
   /// mode and whether to stop other animations all come from fields set outside this method.
   /// </summary>
   private void Relay_In_48()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("362aa2d6-6455-47a1-8fbf-a0beaada0ca7", "Play Animation", Relay_In_48))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_60_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_49_UnityEngine_GameObject_previous != local_49_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_49_UnityEngine_GameObject_previous = local_49_UnityEngine_GameObject ;
         }
         local_Target_60_ListDefault.Add(local_49_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_48 = local_Target_60_ListDefault.ToArray();
         // Nothing reads Out after this call, so progress from here depends on Relay_Finished_48
         // being invoked.
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_48.In(logic_uScriptAct_PlayAnimation_Target_48, logic_uScriptAct_PlayAnimation_Animation_48, logic_uScriptAct_PlayAnimation_SpeedFactor_48, logic_uScriptAct_PlayAnimation_AnimWrapMode_48, logic_uScriptAct_PlayAnimation_StopOtherAnimations_48);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Only spends a unit of the call budget and offers a debug break. The follow-up for node 50
   /// hangs off its Out port in Relay_In_50, so its finish starts nothing.
   /// </summary>
   private void Relay_Finished_50()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("67156f61-3ba4-4b0b-a59e-22699c57dab5", "Play Animation", Relay_Finished_50))
         {
            return;
         }
         
         // An empty body past the break check is the whole behaviour; any step added here would
         // run in addition to the Out-driven delay.
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Plays the _50 animation on local_17. When Out is true, it starts the delay in Relay_In_64,
   /// which leads to Relay_In_65 stopping an animation on that same local_17 object.
   /// </summary>
   private void Relay_In_50()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("67156f61-3ba4-4b0b-a59e-22699c57dab5", "Play Animation", Relay_In_50))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_100_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject ;
         }
         local_Target_100_ListDefault.Add(local_17_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_50 = local_Target_100_ListDefault.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_50.In(logic_uScriptAct_PlayAnimation_Target_50, logic_uScriptAct_PlayAnimation_Animation_50, logic_uScriptAct_PlayAnimation_SpeedFactor_50, logic_uScriptAct_PlayAnimation_AnimWrapMode_50, logic_uScriptAct_PlayAnimation_StopOtherAnimations_50);
         // when a true out ports all Relay_out Nodes are called 
         bool logic_uScriptAct_PlayAnimation_Out_50 = logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_50.Out;
         
         // Unlike Relay_In_48, this node's follow-up is tied to Out rather than to its Finished
         // relay.
         if(logic_uScriptAct_PlayAnimation_Out_50 == true)
         {
            // If Out is false here, the delay is never started, and the stop in Relay_In_65 cannot
            // be reached through this path.
            Relay_In_64();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// After the fade started by Relay_In_51 completes, continues with Relay_In_77.
   /// </summary>
   private void Relay_Finished_51()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("b01c9efe-fa19-4dbd-ae0e-9dec38624f0c", "UI Fade", Relay_Finished_51))
         {
            return;
         }
         
         Relay_In_77();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fades the object in local_52, with the duration taken from FadeTime_51 and the direction from
   /// IsFadeIn_51. Completion is reported through Relay_Finished_51, not read here.
   /// </summary>
   private void Relay_In_51()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("b01c9efe-fa19-4dbd-ae0e-9dec38624f0c", "UI Fade", Relay_In_51))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_112_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_52_UnityEngine_GameObject_previous != local_52_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_52_UnityEngine_GameObject_previous = local_52_UnityEngine_GameObject ;
         }
         local_Target_112_ListDefault.Add(local_52_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_51 = local_Target_112_ListDefault.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_51.In(logic_uScriptAct_UIFadeInOut_Target_51, logic_uScriptAct_UIFadeInOut_FadeTime_51, logic_uScriptAct_UIFadeInOut_IsFadeIn_51);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Sets the active state of local_6. On Out it fans out to four branches in a fixed order: UI
   /// Fade 72, Play Animation 66, the delay in 54, then Relay_In_135.
   /// </summary>
   private void Relay_In_53()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("762a3557-465d-4b01-9490-900257cc99f9", "Set Active", Relay_In_53))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_350_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_6_UnityEngine_GameObject_previous != local_6_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject ;
         }
         local_Target_350_ListDefault.Add(local_6_UnityEngine_GameObject);
         logic_uScriptAct_SetActive_Target_53 = local_Target_350_ListDefault.ToArray();
         logic_uScriptAct_SetActive_uScriptAct_SetActive_53.In(logic_uScriptAct_SetActive_Target_53, logic_uScriptAct_SetActive_Active_53);
         // when a true out ports all Relay_out Nodes are called 
         bool logic_uScriptAct_SetActive_Out_53 = logic_uScriptAct_SetActive_uScriptAct_SetActive_53.Out;
         
         // Each branch finishes its synchronous work before the next one starts. If an early
         // branch uses up the call budget, later branches in this list are refused and logged.
         if(logic_uScriptAct_SetActive_Out_53 == true)
         {
            Relay_In_72();
            Relay_In_66();
            // The delay is started third, after the fade and the animation have been started, so
            // any synchronous AfterDelay follow-up runs after both.
            Relay_In_54();
            Relay_In_135();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Starts the delay with the duration in Duration_54 and arms DrivenDelay_54. If AfterDelay is
   /// already true on return, Relay_In_55 fires at once.
   /// </summary>
   private void Relay_In_54()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("9679e236-d3b3-4414-992a-b48ff9bd7e36", "Delay", Relay_In_54))
         {
            return;
         }
         
         // In must run before AfterDelay is read, because the read reflects the state In has just
         // set up.
         logic_uScriptAct_Delay_uScriptAct_Delay_54.In(logic_uScriptAct_Delay_Duration_54);
         // the DrivenDelay properties are set to the same value and then Driven Delay is called to run frame by frame updates
         logic_uScriptAct_Delay_DrivenDelay_54 = true;

         // when a true out ports all Relay_out Nodes are called 
         bool logic_uScriptAct_Delay_AfterDelay_54 = logic_uScriptAct_Delay_uScriptAct_Delay_54.AfterDelay;
         
         if(logic_uScriptAct_Delay_AfterDelay_54 == true)
         {
            // This immediate path and the polling in Relay_DrivenDelay_54 both lead to
            // Relay_In_55.
            Relay_In_55();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Polls the delay once. The return of DrivenDelay() replaces the stored flag, and Relay_In_55
   /// fires only when that return is true and AfterDelay is set. There is no CheckDebugBreak here,
   /// so a debug break cannot halt this poll, though the poll still charges the call budget.
   /// </summary>
   private void Relay_DrivenDelay_54()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         // Store the value on DrivenDelay and if true keep running AfterDelay Checks
          logic_uScriptAct_Delay_DrivenDelay_54 = logic_uScriptAct_Delay_uScriptAct_Delay_54.DrivenDelay();

         // Both conditions are needed. A true return with AfterDelay false stores true and waits.
         // A false return stores false.
         if(logic_uScriptAct_Delay_DrivenDelay_54 == true && logic_uScriptAct_Delay_uScriptAct_Delay_54.AfterDelay)
         {
            // when a true out ports all Relay_out Nodes are called 
            Relay_In_55();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Once the animation started by Relay_In_55 finishes, starts the UI Fade in Relay_In_57.
   /// </summary>
   private void Relay_Finished_55()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("ad3846a0-113e-4a12-be96-61dde2cdfcde", "Play Animation", Relay_Finished_55))
         {
            return;
         }
         
         // This is the only link from the second delay's animation to the fade in node 57. Without
         // it, the 55 to 57 to 59 sequence stops after the animation.
         Relay_In_57();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Plays the _55 animation on local_56, the same object Relay_In_59 animates later. The two run
   /// in sequence on one target: 55 finishes, 57 fades, and 57's completion starts 59.
   /// </summary>
   private void Relay_In_55()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("ad3846a0-113e-4a12-be96-61dde2cdfcde", "Play Animation", Relay_In_55))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_45_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_56_UnityEngine_GameObject_previous != local_56_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_56_UnityEngine_GameObject_previous = local_56_UnityEngine_GameObject ;
         }
         local_Target_45_ListDefault.Add(local_56_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_55 = local_Target_45_ListDefault.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_55.In(logic_uScriptAct_PlayAnimation_Target_55, logic_uScriptAct_PlayAnimation_Animation_55, logic_uScriptAct_PlayAnimation_SpeedFactor_55, logic_uScriptAct_PlayAnimation_AnimWrapMode_55, logic_uScriptAct_PlayAnimation_StopOtherAnimations_55);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fans out to Play Animation 59, UI Fade 60, UI Fade 62 and Relay_In_110, in that order. Each
   /// is started before the next on the same stack.
   /// </summary>
   private void Relay_Finished_57()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("c219e1b9-de7b-4b72-8f95-90db6e659763", "UI Fade", Relay_Finished_57))
         {
            return;
         }
         
         // The 59, 60, 62, 110 order fixes which node starts first within the same frame. Moving a
         // call changes that order, not whether it runs.
         Relay_In_59();
         Relay_In_60();
         Relay_In_62();
         Relay_In_110();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fades local_58 using FadeTime_57 and IsFadeIn_57. The next step waits on Relay_Finished_57.
   /// </summary>
   private void Relay_In_57()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("c219e1b9-de7b-4b72-8f95-90db6e659763", "UI Fade", Relay_In_57))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_115_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_58_UnityEngine_GameObject_previous != local_58_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject ;
         }
         local_Target_115_ListDefault.Add(local_58_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_57 = local_Target_115_ListDefault.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_57.In(logic_uScriptAct_UIFadeInOut_Target_57, logic_uScriptAct_UIFadeInOut_FadeTime_57, logic_uScriptAct_UIFadeInOut_IsFadeIn_57);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// After the second animation on local_56 ends, continues with Relay_In_126.
   /// </summary>
   private void Relay_Finished_59()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("b20562aa-268d-4741-aedf-ae365b004c99", "Play Animation", Relay_Finished_59))
         {
            return;
         }
         
         Relay_In_126();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Reuses local_56 and the previous field it shares with Relay_In_55. It has its own animation,
   /// speed, wrap and stop settings in the _59 fields.
   /// </summary>
   private void Relay_In_59()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("b20562aa-268d-4741-aedf-ae365b004c99", "Play Animation", Relay_In_59))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_92_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_56_UnityEngine_GameObject_previous != local_56_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_56_UnityEngine_GameObject_previous = local_56_UnityEngine_GameObject ;
         }
         local_Target_92_ListDefault.Add(local_56_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_59 = local_Target_92_ListDefault.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_59.In(logic_uScriptAct_PlayAnimation_Target_59, logic_uScriptAct_PlayAnimation_Animation_59, logic_uScriptAct_PlayAnimation_SpeedFactor_59, logic_uScriptAct_PlayAnimation_AnimWrapMode_59, logic_uScriptAct_PlayAnimation_StopOtherAnimations_59);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// A dead end: completion of the local_61 fade only charges the budget and offers a break.
   /// </summary>
   private void Relay_Finished_60()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("f5c73c5e-b934-46a4-a212-eb07faaaef3e", "UI Fade", Relay_Finished_60))
         {
            return;
         }
         
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fades local_61 with the _60 settings. No output is read, and Relay_Finished_60 continues
   /// nowhere, so this branch ends with the fade.
   /// </summary>
   private void Relay_In_60()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("f5c73c5e-b934-46a4-a212-eb07faaaef3e", "UI Fade", Relay_In_60))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_118_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_61_UnityEngine_GameObject_previous != local_61_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_61_UnityEngine_GameObject_previous = local_61_UnityEngine_GameObject ;
         }
         local_Target_118_ListDefault.Add(local_61_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_60 = local_Target_118_ListDefault.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_60.In(logic_uScriptAct_UIFadeInOut_Target_60, logic_uScriptAct_UIFadeInOut_FadeTime_60, logic_uScriptAct_UIFadeInOut_IsFadeIn_60);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// After the local_63 fade completes, continues with Relay_In_80.
   /// </summary>
   private void Relay_Finished_62()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("21c2bef7-270f-4abc-8d4e-cfa6216f4906", "UI Fade", Relay_Finished_62))
         {
            return;
         }
         
         Relay_In_80();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fades local_63 with the _62 settings. Its follow-up comes only from Relay_Finished_62.
   /// </summary>
   private void Relay_In_62()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("21c2bef7-270f-4abc-8d4e-cfa6216f4906", "UI Fade", Relay_In_62))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_124_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_63_UnityEngine_GameObject_previous != local_63_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_63_UnityEngine_GameObject_previous = local_63_UnityEngine_GameObject ;
         }
         local_Target_124_ListDefault.Add(local_63_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_62 = local_Target_124_ListDefault.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_62.In(logic_uScriptAct_UIFadeInOut_Target_62, logic_uScriptAct_UIFadeInOut_FadeTime_62, logic_uScriptAct_UIFadeInOut_IsFadeIn_62);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Same pattern as Relay_In_54: start with Duration_64, arm DrivenDelay_64, and fire Relay_In_65
   /// at once if AfterDelay is already true.
   /// </summary>
   private void Relay_In_64()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("124aaace-86f6-4fa1-ab47-c0ff831bc4f1", "Delay", Relay_In_64))
         {
            return;
         }
         
         logic_uScriptAct_Delay_uScriptAct_Delay_64.In(logic_uScriptAct_Delay_Duration_64);
         // the DrivenDelay properties are set to the same value and then Driven Delay is called to run frame by frame updates
         logic_uScriptAct_Delay_DrivenDelay_64 = true;

         // when a true out ports all Relay_out Nodes are called 
         bool logic_uScriptAct_Delay_AfterDelay_64 = logic_uScriptAct_Delay_uScriptAct_Delay_64.AfterDelay;
         
         if(logic_uScriptAct_Delay_AfterDelay_64 == true)
         {
            // Stopping the animation on local_17 is the only thing this delay leads to.
            Relay_In_65();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Polls delay 64 the same way Relay_DrivenDelay_54 polls its delay. On a true return with
   /// AfterDelay set, it stops the animation through Relay_In_65. It makes no debug-break check.
   /// </summary>
   private void Relay_DrivenDelay_64()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         // Store the value on DrivenDelay and if true keep running AfterDelay Checks
          logic_uScriptAct_Delay_DrivenDelay_64 = logic_uScriptAct_Delay_uScriptAct_Delay_64.DrivenDelay();

         if(logic_uScriptAct_Delay_DrivenDelay_64 == true && logic_uScriptAct_Delay_uScriptAct_Delay_64.AfterDelay)
         {
            // when a true out ports all Relay_out Nodes are called 
            Relay_In_65();
         }
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Stops the animation named in AnimationName_65 on local_17, the object Relay_In_50 started
   /// playing. It reads no output and ends the 50, 64, 65 chain.
   /// </summary>
   private void Relay_In_65()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("5b20a32e-88c9-4b9e-80e3-d11fc0c2d865", "Stop Animation", Relay_In_65))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_85_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject ;
         }
         local_Target_85_ListDefault.Add(local_17_UnityEngine_GameObject);
         logic_uScriptAct_StopAnimation_Target_65 = local_Target_85_ListDefault.ToArray();
         // The target array is built fresh here too, so it holds local_17 as it is at stop time,
         // which can differ from the object used when the animation was started.
         logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_65.In(logic_uScriptAct_StopAnimation_Target_65, logic_uScriptAct_StopAnimation_AnimationName_65);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Stop Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Empty continuation for the animation started by Relay_In_66; its finish triggers nothing.
   /// </summary>
   private void Relay_Finished_66()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("19509223-75d3-4c70-b808-c719fc6c6529", "Play Animation", Relay_Finished_66))
         {
            return;
         }
         
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Plays the _66 animation on local_111. It is reached from Relay_In_53's fan-out and leads
   /// nowhere further.
   /// </summary>
   private void Relay_In_66()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("19509223-75d3-4c70-b808-c719fc6c6529", "Play Animation", Relay_In_66))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_185_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_111_UnityEngine_GameObject_previous != local_111_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_111_UnityEngine_GameObject_previous = local_111_UnityEngine_GameObject ;
         }
         local_Target_185_ListDefault.Add(local_111_UnityEngine_GameObject);
         logic_uScriptAct_PlayAnimation_Target_66 = local_Target_185_ListDefault.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_66.In(logic_uScriptAct_PlayAnimation_Target_66, logic_uScriptAct_PlayAnimation_Animation_66, logic_uScriptAct_PlayAnimation_SpeedFactor_66, logic_uScriptAct_PlayAnimation_AnimWrapMode_66, logic_uScriptAct_PlayAnimation_StopOtherAnimations_66);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Completion of the four-object fade leads nowhere further.
   /// </summary>
   private void Relay_Finished_67()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("1a6458b0-c7e3-4e8e-99b9-e5cb6077cd69", "UI Fade", Relay_Finished_67))
         {
            return;
         }
         
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Builds a four-element target array in the order local_69, local_68, local_70, local_71, and
   /// fades all four together with one FadeTime_67 and IsFadeIn_67. Changing the add order changes
   /// the array order the fade node receives.
   /// </summary>
   private void Relay_In_67()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("1a6458b0-c7e3-4e8e-99b9-e5cb6077cd69", "UI Fade", Relay_In_67))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_167_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_69_UnityEngine_GameObject_previous != local_69_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_69_UnityEngine_GameObject_previous = local_69_UnityEngine_GameObject ;
         }
         local_Target_167_ListDefault.Add(local_69_UnityEngine_GameObject);

         // Same previous-field update as for local_69, repeated for each object. Every object is
         // added whether or not its field changed, so the array always has four entries, nulls
         // included.
         if (local_68_UnityEngine_GameObject_previous != local_68_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_68_UnityEngine_GameObject_previous = local_68_UnityEngine_GameObject ;
         }
         local_Target_167_ListDefault.Add(local_68_UnityEngine_GameObject);

         if (local_70_UnityEngine_GameObject_previous != local_70_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_70_UnityEngine_GameObject_previous = local_70_UnityEngine_GameObject ;
         }
         local_Target_167_ListDefault.Add(local_70_UnityEngine_GameObject);

         if (local_71_UnityEngine_GameObject_previous != local_71_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_71_UnityEngine_GameObject_previous = local_71_UnityEngine_GameObject ;
         }
         local_Target_167_ListDefault.Add(local_71_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_67 = local_Target_167_ListDefault.ToArray();
         // All four objects share one duration and direction, because a single In call drives
         // them.
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_67.In(logic_uScriptAct_UIFadeInOut_Target_67, logic_uScriptAct_UIFadeInOut_FadeTime_67, logic_uScriptAct_UIFadeInOut_IsFadeIn_67);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Empty continuation: the local_74 fade started in Relay_In_72 triggers nothing when it
   /// completes.
   /// </summary>
   private void Relay_Finished_72()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("9613d7bb-87e6-4224-9b57-0d60b660c8ee", "UI Fade", Relay_Finished_72))
         {
            return;
         }
         
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// Fades local_74 with the _72 settings. This is the first branch Relay_In_53 starts, and it
   /// reads no output.
   /// </summary>
   private void Relay_In_72()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("9613d7bb-87e6-4224-9b57-0d60b660c8ee", "UI Fade", Relay_In_72))
         {
            return;
         }
         
         System.Collections.Generic.List<UnityEngine.GameObject> local_Target_177_ListDefault = new System.Collections.Generic.List<UnityEngine.GameObject>();
         // setup local list and assign values if the instance if different than last run
         if (local_74_UnityEngine_GameObject_previous != local_74_UnityEngine_GameObject || m_RegisteredForEvents == false )
         {
            local_74_UnityEngine_GameObject_previous = local_74_UnityEngine_GameObject ;
         }
         local_Target_177_ListDefault.Add(local_74_UnityEngine_GameObject);
         logic_uScriptAct_UIFadeInOut_Target_72 = local_Target_177_ListDefault.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_72.In(logic_uScriptAct_UIFadeInOut_Target_72, logic_uScriptAct_UIFadeInOut_FadeTime_72, logic_uScriptAct_UIFadeInOut_IsFadeIn_72);
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }

   /// <summary>
   /// When UI Fade node 73 completes, control jumps to the lower-numbered Relay_In_36. If that path
   /// ever led back here, the shared call budget would end the recursion with the logged error.
   /// </summary>
   private void Relay_Finished_73()
   {
      if (this.relayCallCount++ < MaxRelayCallCount)
      {
         if (this.CheckDebugBreak("77b4d7eb-fa0b-4bae-8616-9f12e8ca085a", "UI Fade", Relay_Finished_73))
         {
            return;
         }
         
         // Relay_In_36 runs inside this call, so the work it starts synchronously counts against
         // the same budget before this relay returns.
         Relay_In_36();
         return;
      }

      uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
   }
}
