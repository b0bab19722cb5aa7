/*
 * Runs the relay methods for the cg script graph's nodes numbered 100 to 120. Each relay builds a
 * target array from the class's local GameObject fields and passes it to a UI fade, set-active,
 * play-animation, stop-animation or delay action. It then calls the next node's relay directly.
 * Every relay first bumps the shared relayCallCount and logs a warning instead of running once
 * that count reaches MaxRelayCallCount, so a long or cyclic chain of direct calls is cut off
 * rather than recursing without end. Most relays also ask CheckDebugBreak whether to pause,
 * passing themselves as the delegate to resume with. Fade and play nodes continue through their
 * Finished relay, set-active and stop nodes through their Out flag, and delay nodes either at once
 * or later through their DrivenDelay relay.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

using UnityEngine;

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Runs when the five-object fade of node 100 reports it has finished. The two follow-ups run
   /// one after the other, not side by side: Relay_In_107 and everything it calls directly (fades
   /// 105 and 142 and their own direct chains) returns before Relay_In_133 starts, and every one of
   /// those calls adds to the same relayCallCount.
   /// </summary>
   private void Relay_Finished_100()
   {
      // The post-increment compares the old count. With a MaxRelayCallCount of 3, counts 0, 1 and
      // 2 pass and leave 1, 2 and 3 behind, so the fourth call logs instead. The count still grows
      // on a refused call, and none of these relays lower it.
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         // When CheckDebugBreak returns true, the rest of this relay is skipped. The delegate it
         // receives is this same method, so if that delegate is invoked later, the relay starts
         // again from the top and counts another call.
         if ( CheckDebugBreak("e7f649cc-9774-4782-9651-f1d7648976e8", "UI Fade", new ContinueExecution(this.Relay_Finished_100)) == true )
         {
            return;
         }
         Relay_In_107();
         Relay_In_133();
      }
      else
      {
         // Reached once the shared count is at or above the limit; the chain is dropped here, so
         // neither follow-up node runs.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fades five UI objects in one UIFadeInOut call, using the fade time and direction already held
   /// in the node-100 fields. It is entered from either path of delay node 101, the immediate one
   /// or the polled one.
   /// </summary>
   private void Relay_In_100()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("e7f649cc-9774-4782-9651-f1d7648976e8", "UI Fade", new ContinueExecution(this.Relay_In_100)) == true )
         {
            return;
         }
         // A fresh list is built on each call, so the array handed on holds only the objects read
         // on this call, in the order they were added.
         List<GameObject> Targets = new List<GameObject>();
         // The _previous copy is refreshed when the object has changed or events are not yet
         // registered. Either way the current object, not the copy, goes into the list, so this
         // test never changes what is faded; it only keeps the copy in step.
         if ( this.local_94_UnityEngine_GameObject_previous != this.local_94_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_94_UnityEngine_GameObject_previous = this.local_94_UnityEngine_GameObject;
         }
         Targets.Add( this.local_94_UnityEngine_GameObject );
         if ( this.local_92_UnityEngine_GameObject_previous != this.local_92_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_92_UnityEngine_GameObject_previous = this.local_92_UnityEngine_GameObject;
         }
         Targets.Add( this.local_92_UnityEngine_GameObject );
         if ( this.local_93_UnityEngine_GameObject_previous != this.local_93_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_93_UnityEngine_GameObject_previous = this.local_93_UnityEngine_GameObject;
         }
         Targets.Add( this.local_93_UnityEngine_GameObject );
         if ( this.local_96_UnityEngine_GameObject_previous != this.local_96_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_96_UnityEngine_GameObject_previous = this.local_96_UnityEngine_GameObject;
         }
         Targets.Add( this.local_96_UnityEngine_GameObject );
         if ( this.local_95_UnityEngine_GameObject_previous != this.local_95_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_95_UnityEngine_GameObject_previous = this.local_95_UnityEngine_GameObject;
         }
         Targets.Add( this.local_95_UnityEngine_GameObject );
         // Kept in a field as well as passed on, so the array last sent to the fade node stays
         // readable after the call.
         this.logic_uScriptAct_UIFadeInOut_Target_100 = Targets.ToArray();
         // No Out check follows: node 100 moves on only when the fade action later triggers
         // Relay_Finished_100.
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_100.In(logic_uScriptAct_UIFadeInOut_Target_100, logic_uScriptAct_UIFadeInOut_FadeTime_100, logic_uScriptAct_UIFadeInOut_IsFadeIn_100);
      }
      else
      {
         // Warning path for node 100; no target array is built and the fade is not started.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Starts delay node 101, which leads to the node-100 fade. If the delay already reports
   /// AfterDelay right after In, the fade starts inside this same call. If not, the fade waits
   /// until Relay_DrivenDelay_101 sees both of its flags true.
   /// </summary>
   private void Relay_In_101()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6fde4ac1-dbb6-409c-8202-65534abb6ebd", "Delay", new ContinueExecution(this.Relay_In_101)) == true )
         {
            return;
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_101.In(logic_uScriptAct_Delay_Duration_101);
         // The driven flag is set true after In, so it reads true until the next DrivenDelay()
         // result replaces it.
         logic_uScriptAct_Delay_DrivenDelay_101 = true;
         bool bAfterDelay = logic_uScriptAct_Delay_uScriptAct_Delay_101.AfterDelay;
         if ( bAfterDelay == true )
         {
            Relay_In_100();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   /// <summary>
   /// Polls delay 101: the flag takes the DrivenDelay() result, and the fade starts only when that
   /// flag and AfterDelay are both true. Unlike the In relays it offers no debug break, but it
   /// still counts toward MaxRelayCallCount, so every poll uses up one call.
   /// </summary>
   private void Relay_DrivenDelay_101()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_101 = logic_uScriptAct_Delay_uScriptAct_Delay_101.DrivenDelay();
      
         if ( true == logic_uScriptAct_Delay_DrivenDelay_101 &&
              true == logic_uScriptAct_Delay_uScriptAct_Delay_101.AfterDelay )
         {
            Relay_In_100();
         }
      }
      else
      {
         // A refused poll skips the DrivenDelay() call, so the driven flag keeps its last value.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   /// <summary>
   /// Counts the call and offers a debug break, but no node follows the end of fade 102, so the
   /// chain stops here.
   /// </summary>
   private void Relay_Finished_102()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("044ebf9c-cd2d-4bea-81d2-9f10b5534336", "UI Fade", new ContinueExecution(this.Relay_Finished_102)) == true )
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
   /// Fades the same five objects as node 100, with its own fade time and direction, but adds them
   /// in a different order: 93, 96, 95, 94, 92.
   /// </summary>
   private void Relay_In_102()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("044ebf9c-cd2d-4bea-81d2-9f10b5534336", "UI Fade", new ContinueExecution(this.Relay_In_102)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_93_UnityEngine_GameObject_previous != this.local_93_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_93_UnityEngine_GameObject_previous = this.local_93_UnityEngine_GameObject;
         }
         Targets.Add( this.local_93_UnityEngine_GameObject );
         if ( this.local_96_UnityEngine_GameObject_previous != this.local_96_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_96_UnityEngine_GameObject_previous = this.local_96_UnityEngine_GameObject;
         }
         Targets.Add( this.local_96_UnityEngine_GameObject );
         if ( this.local_95_UnityEngine_GameObject_previous != this.local_95_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_95_UnityEngine_GameObject_previous = this.local_95_UnityEngine_GameObject;
         }
         Targets.Add( this.local_95_UnityEngine_GameObject );
         if ( this.local_94_UnityEngine_GameObject_previous != this.local_94_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_94_UnityEngine_GameObject_previous = this.local_94_UnityEngine_GameObject;
         }
         Targets.Add( this.local_94_UnityEngine_GameObject );
         if ( this.local_92_UnityEngine_GameObject_previous != this.local_92_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_92_UnityEngine_GameObject_previous = this.local_92_UnityEngine_GameObject;
         }
         Targets.Add( this.local_92_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_102 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_102.In(logic_uScriptAct_UIFadeInOut_Target_102, logic_uScriptAct_UIFadeInOut_FadeTime_102, logic_uScriptAct_UIFadeInOut_IsFadeIn_102);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Once the single-object fade of node 103 finishes, control passes straight to Relay_In_144.
   /// </summary>
   private void Relay_Finished_103()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("774df071-03f0-4972-b472-2e52775ac823", "UI Fade", new ContinueExecution(this.Relay_Finished_103)) == true )
         {
            return;
         }
         Relay_In_144();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fades local_104 alone; the one-element array still goes through the same list and ToArray
   /// steps as the multi-object fades.
   /// </summary>
   private void Relay_In_103()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("774df071-03f0-4972-b472-2e52775ac823", "UI Fade", new ContinueExecution(this.Relay_In_103)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_104_UnityEngine_GameObject_previous != this.local_104_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_104_UnityEngine_GameObject_previous = this.local_104_UnityEngine_GameObject;
         }
         Targets.Add( this.local_104_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_103 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_103.In(logic_uScriptAct_UIFadeInOut_Target_103, logic_uScriptAct_UIFadeInOut_FadeTime_103, logic_uScriptAct_UIFadeInOut_IsFadeIn_103);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Chains fade 105 into fade 106, so local_108 finishes fading before local_109 starts.
   /// </summary>
   private void Relay_Finished_105()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6e7f41ab-9b7d-46ea-81b5-5a4be31dc139", "UI Fade", new ContinueExecution(this.Relay_Finished_105)) == true )
         {
            return;
         }
         Relay_In_106();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Entered from Relay_In_107 once its Set Active reports Out; fades local_108 alone with the
   /// node-105 time and direction.
   /// </summary>
   private void Relay_In_105()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("6e7f41ab-9b7d-46ea-81b5-5a4be31dc139", "UI Fade", new ContinueExecution(this.Relay_In_105)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_108_UnityEngine_GameObject_previous != this.local_108_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_108_UnityEngine_GameObject_previous = this.local_108_UnityEngine_GameObject;
         }
         Targets.Add( this.local_108_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_105 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_105.In(logic_uScriptAct_UIFadeInOut_Target_105, logic_uScriptAct_UIFadeInOut_FadeTime_105, logic_uScriptAct_UIFadeInOut_IsFadeIn_105);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// End of the 100, 107, 105, 106 chain as far as these relays go; when fade 106 finishes,
   /// control moves on to Relay_In_149.
   /// </summary>
   private void Relay_Finished_106()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("0d6dc7d9-bb93-429e-9ba9-6b83f176d1aa", "UI Fade", new ContinueExecution(this.Relay_Finished_106)) == true )
         {
            return;
         }
         Relay_In_149();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fades local_109 alone; it is reached only after fade 105 has finished.
   /// </summary>
   private void Relay_In_106()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("0d6dc7d9-bb93-429e-9ba9-6b83f176d1aa", "UI Fade", new ContinueExecution(this.Relay_In_106)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_109_UnityEngine_GameObject_previous != this.local_109_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_109_UnityEngine_GameObject_previous = this.local_109_UnityEngine_GameObject;
         }
         Targets.Add( this.local_109_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_106 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_106.In(logic_uScriptAct_UIFadeInOut_Target_106, logic_uScriptAct_UIFadeInOut_FadeTime_106, logic_uScriptAct_UIFadeInOut_IsFadeIn_106);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Sets the active state of local_8 from the node-107 Active field. It is the first follow-up of
   /// fade 100's Finished relay.
   /// </summary>
   private void Relay_In_107()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("edd5f8e2-d488-4e8d-873b-19693f2542a5", "Set Active", new ContinueExecution(this.Relay_In_107)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_8_UnityEngine_GameObject_previous != this.local_8_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_8_UnityEngine_GameObject_previous = this.local_8_UnityEngine_GameObject;
         }
         Targets.Add( this.local_8_UnityEngine_GameObject );
         this.logic_uScriptAct_SetActive_Target_107 = Targets.ToArray();
         logic_uScriptAct_SetActive_uScriptAct_SetActive_107.In(logic_uScriptAct_SetActive_Target_107, logic_uScriptAct_SetActive_Active_107);
         // Out is read right after In. When it is true, Relay_In_105 returns before Relay_In_142
         // begins. When it is false, neither follow-up runs and this branch ends.
         bool bOut = logic_uScriptAct_SetActive_uScriptAct_SetActive_107.Out;
         if ( bOut == true )
         {
            Relay_In_105();
            Relay_In_142();
         }
      }
      else
      {
         // Warning path for node 107; local_8 keeps its current active state and neither follow-up
         // fade starts.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// First step of a stop, play, wait, stop sequence on local_111: nodes 110, 112, 113 and 114 all
   /// target that one object.
   /// </summary>
   private void Relay_In_110()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("9db19ffc-df50-4b61-9834-2618e2a7eb78", "Stop Animation", new ContinueExecution(this.Relay_In_110)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_111_UnityEngine_GameObject_previous != this.local_111_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_111_UnityEngine_GameObject_previous = this.local_111_UnityEngine_GameObject;
         }
         Targets.Add( this.local_111_UnityEngine_GameObject );
         this.logic_uScriptAct_StopAnimation_Target_110 = Targets.ToArray();
         // The animation name in the node-110 field chooses what is stopped.
         logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_110.In(logic_uScriptAct_StopAnimation_Target_110, logic_uScriptAct_StopAnimation_AnimationName_110);
         // Only a true Out moves on to play node 112; a false one leaves local_111 stopped with
         // nothing else started.
         bool bOut = logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_110.Out;
         if ( bOut == true )
         {
            Relay_In_112();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Stop Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fires when the play animation of node 112 ends. It starts delay 113 rather than stopping the
   /// animation at once.
   /// </summary>
   private void Relay_Finished_112()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("69ed7010-53ac-4287-84a2-9cacde0517eb", "Play Animation", new ContinueExecution(this.Relay_Finished_112)) == true )
         {
            return;
         }
         Relay_In_113();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Reached from stop node 110. It plays on local_111 with the speed, wrap mode and stop-others
   /// setting taken from the node-112 fields.
   /// </summary>
   private void Relay_In_112()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("69ed7010-53ac-4287-84a2-9cacde0517eb", "Play Animation", new ContinueExecution(this.Relay_In_112)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_111_UnityEngine_GameObject_previous != this.local_111_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_111_UnityEngine_GameObject_previous = this.local_111_UnityEngine_GameObject;
         }
         Targets.Add( this.local_111_UnityEngine_GameObject );
         this.logic_uScriptAct_PlayAnimation_Target_112 = Targets.ToArray();
         // No Out check follows, so the sequence resumes only through Relay_Finished_112.
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_112.In(logic_uScriptAct_PlayAnimation_Target_112, logic_uScriptAct_PlayAnimation_Animation_112, logic_uScriptAct_PlayAnimation_SpeedFactor_112, logic_uScriptAct_PlayAnimation_AnimWrapMode_112, logic_uScriptAct_PlayAnimation_StopOtherAnimations_112);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Delay between the end of play 112 and stop 114. It uses the same immediate-or-polled pattern
   /// as delay 101, but leads to Relay_In_114.
   /// </summary>
   private void Relay_In_113()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("25cc5863-8b5d-4239-984b-286213c94424", "Delay", new ContinueExecution(this.Relay_In_113)) == true )
         {
            return;
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_113.In(logic_uScriptAct_Delay_Duration_113);
         // As with delay 101, the flag stays true until a DrivenDelay() result from
         // Relay_DrivenDelay_113 replaces it.
         logic_uScriptAct_Delay_DrivenDelay_113 = true;
         bool bAfterDelay = logic_uScriptAct_Delay_uScriptAct_Delay_113.AfterDelay;
         if ( bAfterDelay == true )
         {
            Relay_In_114();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   /// <summary>
   /// Polling relay for delay 113. It fires stop node 114 once DrivenDelay() and AfterDelay both
   /// read true, and it offers no debug break.
   /// </summary>
   private void Relay_DrivenDelay_113()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_113 = logic_uScriptAct_Delay_uScriptAct_Delay_113.DrivenDelay();
      
         if ( true == logic_uScriptAct_Delay_DrivenDelay_113 &&
              true == logic_uScriptAct_Delay_uScriptAct_Delay_113.AfterDelay )
         {
            Relay_In_114();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Final stop on local_111, using its own animation-name field. The relay ends after In without
   /// reading Out, so nothing follows it and the four-node sequence is complete.
   /// </summary>
   private void Relay_In_114()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("80ef2c5f-96f4-4ad7-b18a-251852a5a62b", "Stop Animation", new ContinueExecution(this.Relay_In_114)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_111_UnityEngine_GameObject_previous != this.local_111_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_111_UnityEngine_GameObject_previous = this.local_111_UnityEngine_GameObject;
         }
         Targets.Add( this.local_111_UnityEngine_GameObject );
         this.logic_uScriptAct_StopAnimation_Target_114 = Targets.ToArray();
         logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_114.In(logic_uScriptAct_StopAnimation_Target_114, logic_uScriptAct_StopAnimation_AnimationName_114);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Stop Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Fade 115 has no follow-up node; this relay only counts the call and offers a break.
   /// </summary>
   private void Relay_Finished_115()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("d4b55fba-7d71-4e92-87cb-8238b6c884f0", "UI Fade", new ContinueExecution(this.Relay_Finished_115)) == true )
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
   /// Fades local_12 alone with the node-115 time and direction; its end reaches only
   /// Relay_Finished_115.
   /// </summary>
   private void Relay_In_115()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("d4b55fba-7d71-4e92-87cb-8238b6c884f0", "UI Fade", new ContinueExecution(this.Relay_In_115)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_12_UnityEngine_GameObject_previous != this.local_12_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_12_UnityEngine_GameObject_previous = this.local_12_UnityEngine_GameObject;
         }
         Targets.Add( this.local_12_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_115 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_115.In(logic_uScriptAct_UIFadeInOut_Target_115, logic_uScriptAct_UIFadeInOut_FadeTime_115, logic_uScriptAct_UIFadeInOut_IsFadeIn_115);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Delay that leads to Relay_In_14. It follows the same pattern as the other delays: it fires at
   /// once if AfterDelay is already true after In, and otherwise waits for its polling relay.
   /// </summary>
   private void Relay_In_116()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("36f563f6-dfbe-45b2-b4ec-4af18fbad98b", "Delay", new ContinueExecution(this.Relay_In_116)) == true )
         {
            return;
         }
         logic_uScriptAct_Delay_uScriptAct_Delay_116.In(logic_uScriptAct_Delay_Duration_116);
         logic_uScriptAct_Delay_DrivenDelay_116 = true;
         bool bAfterDelay = logic_uScriptAct_Delay_uScriptAct_Delay_116.AfterDelay;
         if ( bAfterDelay == true )
         {
            Relay_In_14();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   /// <summary>
   /// Polling relay for delay 116. It starts node 14 once DrivenDelay() and AfterDelay both read
   /// true.
   /// </summary>
   private void Relay_DrivenDelay_116()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         logic_uScriptAct_Delay_DrivenDelay_116 = logic_uScriptAct_Delay_uScriptAct_Delay_116.DrivenDelay();
      
         if ( true == logic_uScriptAct_Delay_DrivenDelay_116 &&
              true == logic_uScriptAct_Delay_uScriptAct_Delay_116.AfterDelay )
         {
            Relay_In_14();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Counts the call and offers a break when play 117 finishes; no node follows.
   /// </summary>
   private void Relay_Finished_117()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("196443b3-ab6e-4020-a84a-8bedbf84fc97", "Play Animation", new ContinueExecution(this.Relay_Finished_117)) == true )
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
   /// Plays on local_118, the same object that stop node 119 targets, using the node-117 animation,
   /// speed, wrap mode and stop-others fields.
   /// </summary>
   private void Relay_In_117()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("196443b3-ab6e-4020-a84a-8bedbf84fc97", "Play Animation", new ContinueExecution(this.Relay_In_117)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_118_UnityEngine_GameObject_previous != this.local_118_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_118_UnityEngine_GameObject_previous = this.local_118_UnityEngine_GameObject;
         }
         Targets.Add( this.local_118_UnityEngine_GameObject );
         this.logic_uScriptAct_PlayAnimation_Target_117 = Targets.ToArray();
         logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_117.In(logic_uScriptAct_PlayAnimation_Target_117, logic_uScriptAct_PlayAnimation_Animation_117, logic_uScriptAct_PlayAnimation_SpeedFactor_117, logic_uScriptAct_PlayAnimation_AnimWrapMode_117, logic_uScriptAct_PlayAnimation_StopOtherAnimations_117);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Stops the named animation on local_118. The chain passes on to Relay_In_123 only if the stop
   /// action reports Out.
   /// </summary>
   private void Relay_In_119()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("d1cbada0-c72e-4d10-9478-cfd0765b2098", "Stop Animation", new ContinueExecution(this.Relay_In_119)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_118_UnityEngine_GameObject_previous != this.local_118_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_118_UnityEngine_GameObject_previous = this.local_118_UnityEngine_GameObject;
         }
         Targets.Add( this.local_118_UnityEngine_GameObject );
         this.logic_uScriptAct_StopAnimation_Target_119 = Targets.ToArray();
         logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_119.In(logic_uScriptAct_StopAnimation_Target_119, logic_uScriptAct_StopAnimation_AnimationName_119);
         bool bOut = logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_119.Out;
         if ( bOut == true )
         {
            // Relay_In_123 runs inside this call, so its own direct chain completes before this
            // relay returns.
            Relay_In_123();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Stop Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// End point for fade 120; no node follows, so this relay only counts the call and offers a
   /// break.
   /// </summary>
   private void Relay_Finished_120()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("2e255756-d6aa-420d-97dc-7a7e420ca6ea", "UI Fade", new ContinueExecution(this.Relay_Finished_120)) == true )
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
   /// Fades local_121 and then local_122 together, as a two-element array in that order, using the
   /// node-120 time and direction.
   /// </summary>
   private void Relay_In_120()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak("2e255756-d6aa-420d-97dc-7a7e420ca6ea", "UI Fade", new ContinueExecution(this.Relay_In_120)) == true )
         {
            return;
         }
         List<GameObject> Targets = new List<GameObject>();
         if ( this.local_121_UnityEngine_GameObject_previous != this.local_121_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_121_UnityEngine_GameObject_previous = this.local_121_UnityEngine_GameObject;
         }
         Targets.Add( this.local_121_UnityEngine_GameObject );
         if ( this.local_122_UnityEngine_GameObject_previous != this.local_122_UnityEngine_GameObject || !this.m_RegisteredForEvents )
         {
         this.local_122_UnityEngine_GameObject_previous = this.local_122_UnityEngine_GameObject;
         }
         Targets.Add( this.local_122_UnityEngine_GameObject );
         this.logic_uScriptAct_UIFadeInOut_Target_120 = Targets.ToArray();
         logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_120.In(logic_uScriptAct_UIFadeInOut_Target_120, logic_uScriptAct_UIFadeInOut_FadeTime_120, logic_uScriptAct_UIFadeInOut_IsFadeIn_120);
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
}
