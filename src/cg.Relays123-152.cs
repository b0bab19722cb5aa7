/*
 * Runs a chain of scene actions for the cg logic graph: each Relay_ method hands its stored
 * GameObject targets and parameters to one action object and, if that action reports success,
 * calls the next relay. The shown chains include Relay_In_123 to Relay_In_125 to Relay_In_46,
 * Relay_In_149 to the delay at 147 to the fade at 148, and Relay_Finished_148 to the destroy at
 * 152. Every relay first increments the shared relayCallCount and, once that count reaches
 * MaxRelayCallCount, logs a warning instead of running its node, so deep or cyclic chains stop
 * rather than recursing without limit. The Delay and Destroy nodes also have a second entry point
 * (Relay_DrivenDelay_133, Relay_DrivenDelay_147, Relay_WaitOneTick_152) that continues work their
 * In relay began.
 */
using System;
using System.Collections.Generic;

using Object = UnityEngine.Object;

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Runs Set Active node 123 on the single object held in local_3_UnityEngine_GameObject. If the
   /// node's Out flag is set afterwards, it goes straight on to Relay_In_125, so the two Set Active
   /// nodes run back to back in one call.
   /// </summary>
   private void Relay_In_123()
   {
      // The post-increment compares the old count and then raises it, even when the test fails.
      // For example, with a limit of 1000 and a count of 999, this call runs and leaves 1000; the
      // next relay sees 1000 < 1000 as false and only logs the warning. Because each relay that
      // calls another adds one more, a long chain uses up the budget as it goes.
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         // When CheckDebugBreak returns true, the relay returns before touching any node state. It
         // is given a delegate to this same method so the work can be started again later; the
         // counter has already been raised by then.
         if ( CheckDebugBreak( "a8457d85-aa97-44d3-a51d-f8ce4d651b2d", "Set Active", new ContinueExecution(this.Relay_In_123) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            // Whichever way this test goes, the _previous field ends up equal to the current
            // object: it is either already equal or is set to it here. The guard on
            // m_RegisteredForEvents makes the copy happen whenever event registration has not
            // happened yet.
            if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
            }
            // The action takes an array of targets, so the single variable is wrapped in a list
            // and copied out with ToArray; a fresh array is stored in the Target field on every
            // call, so changes to local_3 between calls are picked up.
            targetName.Add( /*Variable Reference*/local_3_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_123 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_123.In(logic_uScriptAct_SetActive_Target_123, logic_uScriptAct_SetActive_Active_123);
         }
         
         //Relay Out Logic
            {
               // Out is read only after In has returned, so the follow-on relay runs synchronously
               // inside this call. If Out is false, the chain simply ends here and nothing else is
               // called.
               bool test = logic_uScriptAct_SetActive_uScriptAct_SetActive_123.Out;
               if ( test == true )
               {
                        Relay_In_125();
               }
            }
      }
      else
      {
         // Reached when the relay budget is used up; the node's action is skipped and the count is
         // still raised by the failed test above.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Runs Set Active node 125 on local_124_UnityEngine_GameObject, the same object Relay_In_146
   /// later targets with its own Active value. On success it calls Relay_In_46, the last step of
   /// the chain that Relay_In_123 starts.
   /// </summary>
   private void Relay_In_125()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "010984e2-5767-49cb-9bea-999db7c84b13", "Set Active", new ContinueExecution(this.Relay_In_125) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            // The same previous-value copy as in the other relays; after it,
            // local_124_UnityEngine_GameObject_previous matches the current object.
            if ( local_124_UnityEngine_GameObject_previous != local_124_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_124_UnityEngine_GameObject_previous = local_124_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_124_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_125 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_125.In(logic_uScriptAct_SetActive_Target_125, logic_uScriptAct_SetActive_Active_125);
         }
         
         //Relay Out Logic
            {
               // Only a true Out moves on; a false Out ends the chain without any warning.
               bool test = logic_uScriptAct_SetActive_uScriptAct_SetActive_125.Out;
               if ( test == true )
               {
                        Relay_In_46();
               }
            }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Runs Set Active node 126 on seven objects at once and then, if the node reports Out, calls
   /// Relay_In_79. All seven receive the same logic_uScriptAct_SetActive_Active_126 value in a
   /// single In call.
   /// </summary>
   private void Relay_In_126()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "b87ebe02-d3fe-4229-add5-bf94cd059103", "Set Active", new ContinueExecution(this.Relay_In_126) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            // Each of the seven variables gets the same previous-value copy before it is added, so
            // every _previous field matches its current object when the array is built.
            if ( local_127_UnityEngine_GameObject_previous != local_127_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_127_UnityEngine_GameObject_previous = local_127_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_127_UnityEngine_GameObject );
            // Targets are appended in a fixed order, 127 through 132 and then 137; the resulting
            // array keeps that order when handed to the action.
            if ( local_128_UnityEngine_GameObject_previous != local_128_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_128_UnityEngine_GameObject_previous = local_128_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_128_UnityEngine_GameObject );
            if ( local_129_UnityEngine_GameObject_previous != local_129_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_129_UnityEngine_GameObject_previous = local_129_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_129_UnityEngine_GameObject );
            if ( local_130_UnityEngine_GameObject_previous != local_130_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_130_UnityEngine_GameObject_previous = local_130_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_130_UnityEngine_GameObject );
            if ( local_131_UnityEngine_GameObject_previous != local_131_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_131_UnityEngine_GameObject_previous = local_131_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_131_UnityEngine_GameObject );
            if ( local_132_UnityEngine_GameObject_previous != local_132_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_132_UnityEngine_GameObject_previous = local_132_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_132_UnityEngine_GameObject );
            if ( local_137_UnityEngine_GameObject_previous != local_137_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_137_UnityEngine_GameObject_previous = local_137_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_137_UnityEngine_GameObject );
            // The Target field is replaced by a new seven-element array each time; if one of the
            // variables is null, that null entry is still placed in the array.
            logic_uScriptAct_SetActive_Target_126 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_126.In(logic_uScriptAct_SetActive_Target_126, logic_uScriptAct_SetActive_Active_126);
         }
         
         //Relay Out Logic
            {
               // The follow-on call depends only on the node's Out after In; there is no other
               // condition on the seven objects.
               bool test = logic_uScriptAct_SetActive_uScriptAct_SetActive_126.Out;
               if ( test == true )
               {
                        Relay_In_79();
               }
            }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Starts Delay node 133 with logic_uScriptAct_Delay_Duration_133 and arms its driven flag.
   /// Relay_In_103 runs here only if the delay already reports AfterDelay straight after In;
   /// otherwise Relay_DrivenDelay_133 is the path that later reaches Relay_In_103.
   /// </summary>
   private void Relay_In_133()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "505e7cc7-56dd-4212-9848-7953feb6823d", "Delay", new ContinueExecution(this.Relay_In_133) ) )
         {
            return;
         }
         
         // In is called before the flag is set, so the node has taken its duration by the time
         // logic_uScriptAct_Delay_DrivenDelay_133 becomes true.
         logic_uScriptAct_Delay_uScriptAct_Delay_133.In(logic_uScriptAct_Delay_Duration_133);
         // This flag is the same field Relay_DrivenDelay_133 overwrites with the result of
         // DrivenDelay(), so setting it to true here is what marks the delay as running.
         logic_uScriptAct_Delay_DrivenDelay_133 = true;
         
         //Relay Out Logic
         {
            // AfterDelay is read right after In; a true value sends control to Relay_In_103 within
            // this same call.
            bool test = logic_uScriptAct_Delay_uScriptAct_Delay_133.AfterDelay;
            if ( test == true )
            {
                     Relay_In_103();
            }
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// The second entry point of Delay node 133. It has no CheckDebugBreak step, only the relay
   /// budget check, and it fires Relay_In_103 when DrivenDelay() returns true and AfterDelay is set
   /// at the same time.
   /// </summary>
   private void Relay_DrivenDelay_133()
   {
      if ( relayCallCount++ < MaxRelayCallCount ) {
         // The return value of DrivenDelay() replaces the driven flag, so a false result clears
         // the flag that Relay_In_133 set.
         logic_uScriptAct_Delay_DrivenDelay_133 = logic_uScriptAct_Delay_uScriptAct_Delay_133.DrivenDelay();
         // Both conditions must hold: a driven result of true alone, without AfterDelay, leads to
         // no follow-on call.
         if (logic_uScriptAct_Delay_DrivenDelay_133 && logic_uScriptAct_Delay_uScriptAct_Delay_133.AfterDelay) {
            Relay_In_103();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }

   /// <summary>
   /// Handles the Finished output of Play Subtitle node 134; besides the relay budget and
   /// debug-break checks it does no work and calls no other relay.
   /// </summary>
   private void Relay_Finished_134()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "5bd8e300-9d4e-44f2-abbf-4c72644f6f8f", "Play Subtitle", new ContinueExecution(this.Relay_Finished_134) ) )
         {
            return;
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays logic_uScriptAct_PlaySubtitle_Subtitle_134 on local_138_UnityEngine_GameObject. Nodes
   /// 134, 135 and 136 all target that same object with different subtitle fields, and none of
   /// their In relays calls a next relay.
   /// </summary>
   private void Relay_In_134()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "5bd8e300-9d4e-44f2-abbf-4c72644f6f8f", "Play Subtitle", new ContinueExecution(this.Relay_In_134) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_138_UnityEngine_GameObject );
            // A one-element array holding local_138 is stored as the node's target before In is
            // called.
            logic_uScriptAct_PlaySubtitle_Target_134 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_134.In(logic_uScriptAct_PlaySubtitle_Target_134, logic_uScriptAct_PlaySubtitle_Subtitle_134);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Finished output of Play Subtitle node 135; it runs the usual guards and then returns without
   /// further calls.
   /// </summary>
   private void Relay_Finished_135()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "952cd891-cc74-47fe-9991-9f3bd6dbb34f", "Play Subtitle", new ContinueExecution(this.Relay_Finished_135) ) )
         {
            return;
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Same steps as Relay_In_134, but for node 135 and logic_uScriptAct_PlaySubtitle_Subtitle_135,
   /// still aimed at local_138.
   /// </summary>
   private void Relay_In_135()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "952cd891-cc74-47fe-9991-9f3bd6dbb34f", "Play Subtitle", new ContinueExecution(this.Relay_In_135) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_138_UnityEngine_GameObject );
            logic_uScriptAct_PlaySubtitle_Target_135 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_135.In(logic_uScriptAct_PlaySubtitle_Target_135, logic_uScriptAct_PlaySubtitle_Subtitle_135);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Finished output of Play Subtitle node 136; only the guards run.
   /// </summary>
   private void Relay_Finished_136()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "80c96ba9-22a8-4338-81ac-b0a9717441f6", "Play Subtitle", new ContinueExecution(this.Relay_Finished_136) ) )
         {
            return;
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Same steps as Relay_In_134, using node 136 and logic_uScriptAct_PlaySubtitle_Subtitle_136 on
   /// local_138.
   /// </summary>
   private void Relay_In_136()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "80c96ba9-22a8-4338-81ac-b0a9717441f6", "Play Subtitle", new ContinueExecution(this.Relay_In_136) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_138_UnityEngine_GameObject );
            logic_uScriptAct_PlaySubtitle_Target_136 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_136.In(logic_uScriptAct_PlaySubtitle_Target_136, logic_uScriptAct_PlaySubtitle_Subtitle_136);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Finished output of Play AudioSource node 139; it calls no next relay.
   /// </summary>
   private void Relay_Finished_139()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "b3db6c0c-730b-42a4-aecc-40be3b5ed004", "Play AudioSource", new ContinueExecution(this.Relay_Finished_139) ) )
         {
            return;
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play AudioSource.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Plays logic_uScriptAct_PlayAudioSource_audioClip_139 on local_140_UnityEngine_GameObject and,
   /// when the node reports Out, calls Relay_In_141, which plays an animation on that same object.
   /// </summary>
   private void Relay_Play_139()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "b3db6c0c-730b-42a4-aecc-40be3b5ed004", "Play AudioSource", new ContinueExecution(this.Relay_Play_139) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_140_UnityEngine_GameObject_previous != local_140_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_140_UnityEngine_GameObject_previous = local_140_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_140_UnityEngine_GameObject );
            // The Play and Stop relays both write this one target field, so whichever ran last
            // decides what it holds.
            logic_uScriptAct_PlayAudioSource_target_139 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.Play(logic_uScriptAct_PlayAudioSource_target_139, logic_uScriptAct_PlayAudioSource_audioClip_139);
         }
         
         //Relay Out Logic
            {
               // A true Out leads to Relay_In_141 within this call.
               bool test = logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.Out;
               if ( test == true )
               {
                        Relay_In_141();
               }
            }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play AudioSource.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Calls Stop on node 139 with the same target and clip fields as Relay_Play_139. Its Out
   /// handling is the same too, so a successful stop also starts Relay_In_141's animation.
   /// </summary>
   private void Relay_Stop_139()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "b3db6c0c-730b-42a4-aecc-40be3b5ed004", "Play AudioSource", new ContinueExecution(this.Relay_Stop_139) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_140_UnityEngine_GameObject_previous != local_140_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_140_UnityEngine_GameObject_previous = local_140_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_140_UnityEngine_GameObject );
            logic_uScriptAct_PlayAudioSource_target_139 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.Stop(logic_uScriptAct_PlayAudioSource_target_139, logic_uScriptAct_PlayAudioSource_audioClip_139);
         }
         
         //Relay Out Logic
            {
               bool test = logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.Out;
               if ( test == true )
               {
                        // Same follow-on as the Play path; the relay does not tell the animation
                        // whether it came from Play or Stop.
                        Relay_In_141();
               }
            }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play AudioSource.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Finished output of Play Animation node 141; after the guards it does nothing more.
   /// </summary>
   private void Relay_Finished_141()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "7f2cd582-d579-4b7c-af77-da8f1e69eb40", "Play Animation", new ContinueExecution(this.Relay_Finished_141) ) )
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
   /// Plays animation node 141 on local_140_UnityEngine_GameObject, the object Play AudioSource
   /// node 139 uses, passing the animation, speed factor, wrap mode and stop-others fields in one
   /// In call.
   /// </summary>
   private void Relay_In_141()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "7f2cd582-d579-4b7c-af77-da8f1e69eb40", "Play Animation", new ContinueExecution(this.Relay_In_141) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_140_UnityEngine_GameObject_previous != local_140_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_140_UnityEngine_GameObject_previous = local_140_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_140_UnityEngine_GameObject );
            // One-element target array for node 141, built from local_140.
            logic_uScriptAct_PlayAnimation_Target_141 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_141.In(logic_uScriptAct_PlayAnimation_Target_141, logic_uScriptAct_PlayAnimation_Animation_141, logic_uScriptAct_PlayAnimation_SpeedFactor_141, logic_uScriptAct_PlayAnimation_AnimWrapMode_141, logic_uScriptAct_PlayAnimation_StopOtherAnimations_141);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Finished output of Play Animation node 142; only the guards run.
   /// </summary>
   private void Relay_Finished_142()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "87a49db7-abe3-48e9-8af0-6ac28686bc25", "Play Animation", new ContinueExecution(this.Relay_Finished_142) ) )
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
   /// Plays animation node 142 on local_143_UnityEngine_GameObject with its own animation, speed,
   /// wrap mode and stop-others fields; no relay follows.
   /// </summary>
   private void Relay_In_142()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "87a49db7-abe3-48e9-8af0-6ac28686bc25", "Play Animation", new ContinueExecution(this.Relay_In_142) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_143_UnityEngine_GameObject_previous != local_143_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_143_UnityEngine_GameObject_previous = local_143_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_143_UnityEngine_GameObject );
            logic_uScriptAct_PlayAnimation_Target_142 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_142.In(logic_uScriptAct_PlayAnimation_Target_142, logic_uScriptAct_PlayAnimation_Animation_142, logic_uScriptAct_PlayAnimation_SpeedFactor_142, logic_uScriptAct_PlayAnimation_AnimWrapMode_142, logic_uScriptAct_PlayAnimation_StopOtherAnimations_142);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Applies Set Active node 144 to local_7_UnityEngine_GameObject and ends; this relay reads no
   /// Out flag.
   /// </summary>
   private void Relay_In_144()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "0bc84b7a-86af-48a9-9e32-ac992de1ad39", "Set Active", new ContinueExecution(this.Relay_In_144) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_7_UnityEngine_GameObject_previous != local_7_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_7_UnityEngine_GameObject_previous = local_7_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_7_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_144 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_144.In(logic_uScriptAct_SetActive_Target_144, logic_uScriptAct_SetActive_Active_144);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Applies Set Active node 145 to local_6_UnityEngine_GameObject; like node 144 it calls nothing
   /// afterwards.
   /// </summary>
   private void Relay_In_145()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "007f1f36-7a5c-4fba-97e6-dfd0b70e535f", "Set Active", new ContinueExecution(this.Relay_In_145) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_6_UnityEngine_GameObject_previous != local_6_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_6_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_145 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_145.In(logic_uScriptAct_SetActive_Target_145, logic_uScriptAct_SetActive_Active_145);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Applies Set Active node 146 to local_124_UnityEngine_GameObject, the object node 125 also
   /// sets; the two relays use separate Active fields, so the later call sets the state that
   /// remains.
   /// </summary>
   private void Relay_In_146()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "28362a54-dfd5-4c16-b427-e45ca7c90203", "Set Active", new ContinueExecution(this.Relay_In_146) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_124_UnityEngine_GameObject_previous != local_124_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_124_UnityEngine_GameObject_previous = local_124_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_124_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_146 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_146.In(logic_uScriptAct_SetActive_Target_146, logic_uScriptAct_SetActive_Active_146);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Starts Delay node 147, reached from Relay_In_149. Relay_In_148 runs here only if the delay
   /// reports AfterDelay right after In; otherwise Relay_DrivenDelay_147 is the path that later
   /// reaches Relay_In_148.
   /// </summary>
   private void Relay_In_147()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "ce2443fc-6eb6-444f-8f2a-a725d66a3f9b", "Delay", new ContinueExecution(this.Relay_In_147) ) )
         {
            return;
         }
         
         // The duration is passed to the node before the driven flag is set, matching the order
         // used for node 133.
         logic_uScriptAct_Delay_uScriptAct_Delay_147.In(logic_uScriptAct_Delay_Duration_147);
         // Marks the delay as running; Relay_DrivenDelay_147 later replaces this flag with the
         // result of DrivenDelay().
         logic_uScriptAct_Delay_DrivenDelay_147 = true;
         
         //Relay Out Logic
         {
            // A true AfterDelay at this point goes straight on to the UI fade within this same
            // call.
            bool test = logic_uScriptAct_Delay_uScriptAct_Delay_147.AfterDelay;
            if ( test == true )
            {
                     Relay_In_148();
            }
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Second entry point of Delay node 147, with the same steps as Relay_DrivenDelay_133: only the
   /// relay budget check, then DrivenDelay(), then Relay_In_148 if both the result and AfterDelay
   /// are true.
   /// </summary>
   private void Relay_DrivenDelay_147()
   {
      if ( relayCallCount++ < MaxRelayCallCount ) {
         // A false result here clears the flag that Relay_In_147 set.
         logic_uScriptAct_Delay_DrivenDelay_147 = logic_uScriptAct_Delay_uScriptAct_Delay_147.DrivenDelay();
         if (logic_uScriptAct_Delay_DrivenDelay_147 && logic_uScriptAct_Delay_uScriptAct_Delay_147.AfterDelay) {
            Relay_In_148();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }

   /// <summary>
   /// Finished output of UI Fade node 148. Unlike the other Finished relays it does go on: after
   /// the debug-break check it calls Relay_In_152 with no further condition.
   /// </summary>
   private void Relay_Finished_148()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "8d978538-62e4-4a05-954f-0efb8ea75fba", "UI Fade", new ContinueExecution(this.Relay_Finished_148) ) )
         {
            return;
         }
         
         // This call costs one more step of the relay budget, which Relay_In_152 checks in turn.
         Relay_In_152();
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Starts UI Fade node 148 on local_151_UnityEngine_GameObject with the fade time and the
   /// fade-in flag. It calls no next relay; the destroy step is reached only through
   /// Relay_Finished_148.
   /// </summary>
   private void Relay_In_148()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "8d978538-62e4-4a05-954f-0efb8ea75fba", "UI Fade", new ContinueExecution(this.Relay_In_148) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_151_UnityEngine_GameObject_previous != local_151_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_151_UnityEngine_GameObject_previous = local_151_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_151_UnityEngine_GameObject );
            // One-element target array for the fade, taken from local_151.
            logic_uScriptAct_UIFadeInOut_Target_148 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_148.In(logic_uScriptAct_UIFadeInOut_Target_148, logic_uScriptAct_UIFadeInOut_FadeTime_148, logic_uScriptAct_UIFadeInOut_IsFadeIn_148);
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Sets Active node 149 on local_150_UnityEngine_GameObject and, when the node reports Out,
   /// begins the timed part of the chain at Relay_In_147.
   /// </summary>
   private void Relay_In_149()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "f569efde-3e94-4ae6-8a46-37f9905197e1", "Set Active", new ContinueExecution(this.Relay_In_149) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_150_UnityEngine_GameObject_previous != local_150_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_150_UnityEngine_GameObject_previous = local_150_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_150_UnityEngine_GameObject );
            logic_uScriptAct_SetActive_Target_149 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_SetActive_uScriptAct_SetActive_149.In(logic_uScriptAct_SetActive_Target_149, logic_uScriptAct_SetActive_Active_149);
         }
         
         //Relay Out Logic
            {
               // A false Out means the delay, fade and destroy steps are not started from here.
               bool test = logic_uScriptAct_SetActive_uScriptAct_SetActive_149.Out;
               if ( test == true )
               {
                        Relay_In_147();
               }
            }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Starts Destroy node 152 on local_345_UnityEngine_GameObject with
   /// logic_uScriptAct_Destroy_DelayTime_152, then arms the wait-one-tick flag that
   /// Relay_WaitOneTick_152 later replaces. No next relay is called.
   /// </summary>
   private void Relay_In_152()
   {
      if ( relayCallCount++ < MaxRelayCallCount )
      {
         if ( CheckDebugBreak( "73ac6656-35c2-4423-8b96-66df8b26aa65", "Destroy", new ContinueExecution(this.Relay_In_152) ) )
         {
            return;
         }
         
         {
            //Add target object elements
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_345_UnityEngine_GameObject_previous != local_345_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_345_UnityEngine_GameObject_previous = local_345_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_345_UnityEngine_GameObject );
            // The target array is stored before In is called; Relay_WaitOneTick_152 builds it
            // again from the same variable.
            logic_uScriptAct_Destroy_Target_152 = targetName.ToArray();
            
            //Pass Input parameters
            
            logic_uScriptAct_Destroy_uScriptAct_Destroy_152.In(logic_uScriptAct_Destroy_Target_152, logic_uScriptAct_Destroy_DelayTime_152);
            // Set only after In has returned, so the flag is true whenever the destroy node has
            // just been given its target and delay.
            logic_uScriptAct_Destroy_WaitOneTick_152 = true;
         }
         
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
   
   /// <summary>
   /// Second entry point of Destroy node 152. It has no debug-break check: it rebuilds the target
   /// array from local_345 and then stores the result of WaitOneTick() in the flag Relay_In_152
   /// set.
   /// </summary>
   private void Relay_WaitOneTick_152()
   {
      if ( relayCallCount++ < MaxRelayCallCount ) {
         {
            // The target is rebuilt here rather than reused, so if local_345 has changed since
            // Relay_In_152, the new object is what the Target field holds.
            List<UnityEngine.GameObject> targetName = new List<UnityEngine.GameObject>();
            if ( local_345_UnityEngine_GameObject_previous != local_345_UnityEngine_GameObject || !m_RegisteredForEvents ) {
               local_345_UnityEngine_GameObject_previous = local_345_UnityEngine_GameObject;
            }
            targetName.Add( /*Variable Reference*/local_345_UnityEngine_GameObject );
            logic_uScriptAct_Destroy_Target_152 = targetName.ToArray();
         }
         
         // WaitOneTick() takes no arguments, so the refreshed Target field is not passed to this
         // call; its return value replaces the flag, and a false result clears it.
         logic_uScriptAct_Destroy_WaitOneTick_152 = logic_uScriptAct_Destroy_uScriptAct_Destroy_152.WaitOneTick();
         
      }
      else
      {
         // When the relay budget is used up, WaitOneTick() is not called and the flag keeps its
         // earlier value.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Destroy.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
      }
   }
	
}
