/*
 * Drives an event-driven node graph: start events and node-completion events arrive through small
 * handler methods, which forward to Relay_ methods that run one node and then call the relay of
 * the next node. Every node relay first increments the shared relayCallCount and checks it against
 * MaxRelayCallCount, so a runaway chain of relays is cut off with an error log instead of
 * recursing without end. Relay_In_ methods gather their target GameObjects into an array and call
 * the node's In method. Fade, animation, subtitle and audio nodes report completion later through
 * their Finished events, whose handlers lead to Relay_Finished_ methods that continue the chain.
 * OnDestroy detaches those Finished handlers, and every relay first asks CheckDebugBreak whether
 * to pause, passing a delegate back to itself.
 */
using System;
using System.Collections.Generic;

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Detaches this object's handlers from every node's Finished event, so a node that finishes
   /// after teardown no longer calls back into relays of a destroyed graph.
   /// </summary>
   public void OnDestroy()
   {
      // Removing with a fresh delegate works because C# delegate equality compares target and
      // method, so this matches the instance that was added for the same handler.
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_9.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_9);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_11.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_11);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_14.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_14);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_16);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_18.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_18);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_21.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_21);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_25.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_25);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_28.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_28);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_29.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_29);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_35.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_35);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_38.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_38);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_40.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_40);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_41.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_41);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_45.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_45);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_46.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_46);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_48.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_48);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_50.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_50);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_51.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_51);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_55.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_55);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_57.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_57);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_59.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_59);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_60.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_60);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_62.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_62);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_66.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_66);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_67.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_67);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_72.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_72);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_73.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_73);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_77.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_77);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_78.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_78);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_79.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_79);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_81.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_81);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_82.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_82);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_83.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_83);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_84.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_84);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_85.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_85);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_87.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_87);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_90.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_90);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_97.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_97);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_99.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_99);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_100.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_100);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_102.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_102);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_103.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_103);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_105.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_105);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_106.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_106);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_112.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_112);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_115.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_115);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_117.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_117);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_120.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_120);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_134.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_134);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_135.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_135);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_136.Finished -= new uScriptAct_PlaySubtitle.uScriptEventHandler(uScriptAct_PlaySubtitle_Finished_136);
      // The audio node's Finished event uses the plain System.EventHandler type rather than a
      // node-specific uScriptEventHandler, so its handler must be wrapped in that delegate type to
      // match.
      logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.Finished -= new System.EventHandler(uScriptAct_PlayAudioSource_Finished_139);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_141.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_141);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_142.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_142);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_148.Finished -= new uScriptAct_UIFadeInOut.uScriptEventHandler(uScriptAct_UIFadeInOut_Finished_148);
   }

   /// <summary>
   /// Entry point for the graph's start event; it prepares the loop guard and then runs the start
   /// relay, which leads into the Set Active node.
   /// </summary>
   private void Instance_uScriptStart_0(object o, System.EventArgs e)
   {
      // The counter is cleared only while it is below the limit. Once a chain has pushed it to
      // MaxRelayCallCount or beyond, this handler leaves it there, so later node relays keep
      // taking their error branch.
      if (relayCallCount < MaxRelayCallCount)
      {
         relayCallCount = 0;
      }
      // The start relay runs whether or not the counter was cleared above.
      Relay_uScriptStart_0();
   }

   /// <summary>
   /// Same guard reset as the start handler, followed by the late-start relay, which in this graph
   /// does nothing beyond its debug-break check.
   /// </summary>
   private void Instance_uScriptLateStart_0(object o, System.EventArgs e)
   {
      if (relayCallCount < MaxRelayCallCount)
      {
         relayCallCount = 0;
      }
      Relay_uScriptLateStart_0();
   }

   /// <summary>
   /// The completion handlers from here down ignore the sender and event arguments. Each one
   /// forwards to the Relay_Finished_ method with the same node number, which turns the event into
   /// the next step of the chain.
   /// </summary>
   private void uScriptAct_UIFadeInOut_Finished_9(object o, System.EventArgs e)
   {
      Relay_Finished_9();
   }

   private void uScriptAct_UIFadeInOut_Finished_11(object o, System.EventArgs e)
   {
      Relay_Finished_11();
   }

   private void uScriptAct_UIFadeInOut_Finished_14(object o, System.EventArgs e)
   {
      Relay_Finished_14();
   }

   /// <summary>
   /// Completion of Play Animation node 16 flows on to Relay_Finished_16, which starts fade node 9.
   /// </summary>
   private void uScriptAct_PlayAnimation_Finished_16(object o, System.EventArgs e)
   {
      Relay_Finished_16();
   }

   private void uScriptAct_UIFadeInOut_Finished_18(object o, System.EventArgs e)
   {
      Relay_Finished_18();
   }

   private void uScriptAct_UIFadeInOut_Finished_21(object o, System.EventArgs e)
   {
      Relay_Finished_21();
   }

   private void uScriptAct_UIFadeInOut_Finished_25(object o, System.EventArgs e)
   {
      Relay_Finished_25();
   }

   private void uScriptAct_UIFadeInOut_Finished_28(object o, System.EventArgs e)
   {
      Relay_Finished_28();
   }

   private void uScriptAct_PlayAnimation_Finished_29(object o, System.EventArgs e)
   {
      Relay_Finished_29();
   }

   private void uScriptAct_PlayAnimation_Finished_35(object o, System.EventArgs e)
   {
      Relay_Finished_35();
   }

   private void uScriptAct_UIFadeInOut_Finished_38(object o, System.EventArgs e)
   {
      Relay_Finished_38();
   }

   private void uScriptAct_PlayAnimation_Finished_40(object o, System.EventArgs e)
   {
      Relay_Finished_40();
   }

   private void uScriptAct_PlayAnimation_Finished_41(object o, System.EventArgs e)
   {
      Relay_Finished_41();
   }

   private void uScriptAct_UIFadeInOut_Finished_45(object o, System.EventArgs e)
   {
      Relay_Finished_45();
   }

   private void uScriptAct_UIFadeInOut_Finished_46(object o, System.EventArgs e)
   {
      Relay_Finished_46();
   }

   private void uScriptAct_PlayAnimation_Finished_48(object o, System.EventArgs e)
   {
      Relay_Finished_48();
   }

   private void uScriptAct_PlayAnimation_Finished_50(object o, System.EventArgs e)
   {
      Relay_Finished_50();
   }

   private void uScriptAct_UIFadeInOut_Finished_51(object o, System.EventArgs e)
   {
      Relay_Finished_51();
   }

   private void uScriptAct_PlayAnimation_Finished_55(object o, System.EventArgs e)
   {
      Relay_Finished_55();
   }

   private void uScriptAct_UIFadeInOut_Finished_57(object o, System.EventArgs e)
   {
      Relay_Finished_57();
   }

   private void uScriptAct_PlayAnimation_Finished_59(object o, System.EventArgs e)
   {
      Relay_Finished_59();
   }

   private void uScriptAct_UIFadeInOut_Finished_60(object o, System.EventArgs e)
   {
      Relay_Finished_60();
   }

   private void uScriptAct_UIFadeInOut_Finished_62(object o, System.EventArgs e)
   {
      Relay_Finished_62();
   }

   private void uScriptAct_PlayAnimation_Finished_66(object o, System.EventArgs e)
   {
      Relay_Finished_66();
   }

   private void uScriptAct_UIFadeInOut_Finished_67(object o, System.EventArgs e)
   {
      Relay_Finished_67();
   }

   private void uScriptAct_UIFadeInOut_Finished_72(object o, System.EventArgs e)
   {
      Relay_Finished_72();
   }

   private void uScriptAct_UIFadeInOut_Finished_73(object o, System.EventArgs e)
   {
      Relay_Finished_73();
   }

   private void uScriptAct_UIFadeInOut_Finished_77(object o, System.EventArgs e)
   {
      Relay_Finished_77();
   }

   private void uScriptAct_UIFadeInOut_Finished_78(object o, System.EventArgs e)
   {
      Relay_Finished_78();
   }

   private void uScriptAct_UIFadeInOut_Finished_79(object o, System.EventArgs e)
   {
      Relay_Finished_79();
   }

   /// <summary>
   /// Subtitle nodes report completion the same way as fades and animations, through their own
   /// Finished event.
   /// </summary>
   private void uScriptAct_PlaySubtitle_Finished_81(object o, System.EventArgs e)
   {
      Relay_Finished_81();
   }

   private void uScriptAct_PlaySubtitle_Finished_82(object o, System.EventArgs e)
   {
      Relay_Finished_82();
   }

   private void uScriptAct_PlaySubtitle_Finished_83(object o, System.EventArgs e)
   {
      Relay_Finished_83();
   }

   private void uScriptAct_PlaySubtitle_Finished_84(object o, System.EventArgs e)
   {
      Relay_Finished_84();
   }

   private void uScriptAct_PlaySubtitle_Finished_85(object o, System.EventArgs e)
   {
      Relay_Finished_85();
   }

   private void uScriptAct_PlayAnimation_Finished_87(object o, System.EventArgs e)
   {
      Relay_Finished_87();
   }

   private void uScriptAct_UIFadeInOut_Finished_90(object o, System.EventArgs e)
   {
      Relay_Finished_90();
   }

   private void uScriptAct_UIFadeInOut_Finished_97(object o, System.EventArgs e)
   {
      Relay_Finished_97();
   }

   private void uScriptAct_UIFadeInOut_Finished_99(object o, System.EventArgs e)
   {
      Relay_Finished_99();
   }

   private void uScriptAct_UIFadeInOut_Finished_100(object o, System.EventArgs e)
   {
      Relay_Finished_100();
   }

   private void uScriptAct_UIFadeInOut_Finished_102(object o, System.EventArgs e)
   {
      Relay_Finished_102();
   }

   private void uScriptAct_UIFadeInOut_Finished_103(object o, System.EventArgs e)
   {
      Relay_Finished_103();
   }

   private void uScriptAct_UIFadeInOut_Finished_105(object o, System.EventArgs e)
   {
      Relay_Finished_105();
   }

   private void uScriptAct_UIFadeInOut_Finished_106(object o, System.EventArgs e)
   {
      Relay_Finished_106();
   }

   private void uScriptAct_PlayAnimation_Finished_112(object o, System.EventArgs e)
   {
      Relay_Finished_112();
   }

   private void uScriptAct_UIFadeInOut_Finished_115(object o, System.EventArgs e)
   {
      Relay_Finished_115();
   }

   private void uScriptAct_PlayAnimation_Finished_117(object o, System.EventArgs e)
   {
      Relay_Finished_117();
   }

   private void uScriptAct_UIFadeInOut_Finished_120(object o, System.EventArgs e)
   {
      Relay_Finished_120();
   }

   private void uScriptAct_PlaySubtitle_Finished_134(object o, System.EventArgs e)
   {
      Relay_Finished_134();
   }

   private void uScriptAct_PlaySubtitle_Finished_135(object o, System.EventArgs e)
   {
      Relay_Finished_135();
   }

   private void uScriptAct_PlaySubtitle_Finished_136(object o, System.EventArgs e)
   {
      Relay_Finished_136();
   }

   /// <summary>
   /// Completion of the audio node arrives here through the System.EventHandler subscription
   /// detached in OnDestroy.
   /// </summary>
   private void uScriptAct_PlayAudioSource_Finished_139(object o, System.EventArgs e)
   {
      Relay_Finished_139();
   }

   private void uScriptAct_PlayAnimation_Finished_141(object o, System.EventArgs e)
   {
      Relay_Finished_141();
   }

   private void uScriptAct_PlayAnimation_Finished_142(object o, System.EventArgs e)
   {
      Relay_Finished_142();
   }

   private void uScriptAct_UIFadeInOut_Finished_148(object o, System.EventArgs e)
   {
      Relay_Finished_148();
   }

   /// <summary>
   /// Runs the graph's start event node. It neither increments nor checks relayCallCount; the guard
   /// applies only from the first node it calls.
   /// </summary>
   private void Relay_uScriptStart_0()
   {
      // A true result means execution pauses at this node. The delegate passed in re-enters this
      // same method, so the relay does its work only on a call where CheckDebugBreak returns
      // false.
      if(CheckDebugBreak("7683efe2-bc6f-4c77-bf46-f2209a3904b9", "uScript Events", new ContinueExecution(this.Relay_uScriptStart_0)))		
      {
         return;
      }
      {
         // The start event's only outgoing link is the Set Active node.
         Relay_In_1();
      }
   }

   /// <summary>
   /// The late-start event has no outgoing links, so after the debug-break check this method does
   /// nothing.
   /// </summary>
   private void Relay_uScriptLateStart_0()
   {
      if(CheckDebugBreak("7683efe2-bc6f-4c77-bf46-f2209a3904b9", "uScript Events", new ContinueExecution(this.Relay_uScriptLateStart_0)))		
      {
         return;
      }
   }

   /// <summary>
   /// Runs the Set Active node on six GameObjects and, if the node reports success on its Out
   /// output, continues to node 34.
   /// </summary>
   private void Relay_In_1()
   {
      // Post-increment compares the old value and then adds one. With a limit of 3 and a counter
      // of 0, three nested relays pass (0, 1, 2) and the fourth sees 3 and logs instead. The
      // counter still rises in that failing case.
      if (relayCallCount ++< MaxRelayCallCount)
      {
         // The counter is already incremented before this check, so a paused relay that is resumed
         // through its delegate counts once more on re-entry.
         if(CheckDebugBreak("a3be9611-97e7-46bc-924e-ada18e76a3cc", "Set Active", new ContinueExecution(this.Relay_In_1)))		
         {
            return;
         }
         {
            // A new list is built on each call, so the target array always holds the current
            // values of the six locals in this fixed order.
            System.Collections.Generic.List<UnityEngine.GameObject> collectionlogic_uScriptAct_SetActive_Target_1 = new System.Collections.Generic.List<UnityEngine.GameObject>();
            // After this if, the _previous field always equals the current object: it is assigned
            // when they differ or events are not yet registered, and is already equal otherwise.
            // The same pattern repeats for each target below.
            if (local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
            }
            // The object is added even when it is null. No filtering is done here, so the node
            // receives exactly six entries.
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_3_UnityEngine_GameObject );
            if (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_4_UnityEngine_GameObject );
            if (local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_5_UnityEngine_GameObject );
            if (local_6_UnityEngine_GameObject_previous != local_6_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_6_UnityEngine_GameObject );
            if (local_7_UnityEngine_GameObject_previous != local_7_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_7_UnityEngine_GameObject_previous = local_7_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_7_UnityEngine_GameObject );
            if (local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_SetActive_Target_1.Add( local_8_UnityEngine_GameObject );
            // The array is stored in a field before the call, so the node's inputs stay visible on
            // this object after the relay returns.
            logic_uScriptAct_SetActive_Target_1 = collectionlogic_uScriptAct_SetActive_Target_1.ToArray();
            // The active flag comes from a field rather than a literal, so the value set on this
            // object decides whether the targets are switched on or off.
            logic_uScriptAct_SetActive_uScriptAct_SetActive_1.In(logic_uScriptAct_SetActive_Target_1, logic_uScriptAct_SetActive_Active_1);
            // Out is read right after In returns, so it reflects this call's result. Node 34 runs
            // only when it is true.
            bool test = logic_uScriptAct_SetActive_uScriptAct_SetActive_1.Out;
            if (test == true)
            {
               Relay_In_34();
            }
         }
      }
      else
      {
         // Reached when more than MaxRelayCallCount relays ran since the last reset. The chain
         // stops here and the Set Active node is not run.
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Relay for the completion of fade node 9. Its only link leads to fade node 11, so the two
   /// fades run one after the other.
   /// </summary>
   private void Relay_Finished_9()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("2e566e9a-16fd-4ece-863a-a6cbcae2ec54", "UI Fade", new ContinueExecution(this.Relay_Finished_9)))		
         {
            return;
         }
         {
            // Starting fade 11 only after fade 9 has finished keeps the two fades from
            // overlapping.
            Relay_In_11();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Starts fade node 9 on a single target. It does not continue the chain itself; the next step
   /// comes when the node raises Finished, which reaches Relay_Finished_9 through its handler.
   /// </summary>
   private void Relay_In_9()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("2e566e9a-16fd-4ece-863a-a6cbcae2ec54", "UI Fade", new ContinueExecution(this.Relay_In_9)))		
         {
            return;
         }
         {
            // A one-element list is still used so the node receives the array form it expects for
            // its targets.
            System.Collections.Generic.List<UnityEngine.GameObject> collectionlogic_uScriptAct_UIFadeInOut_Target_9 = new System.Collections.Generic.List<UnityEngine.GameObject>();
            if (local_10_UnityEngine_GameObject_previous != local_10_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_10_UnityEngine_GameObject_previous = local_10_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_UIFadeInOut_Target_9.Add( local_10_UnityEngine_GameObject );
            logic_uScriptAct_UIFadeInOut_Target_9 = collectionlogic_uScriptAct_UIFadeInOut_Target_9.ToArray();
            // Fade time and direction come from fields, so the same node fades in or out depending
            // on logic_uScriptAct_UIFadeInOut_IsFadeIn_9.
            logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_9.In(logic_uScriptAct_UIFadeInOut_Target_9, logic_uScriptAct_UIFadeInOut_FadeTime_9, logic_uScriptAct_UIFadeInOut_IsFadeIn_9);
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Relay for the completion of fade node 11. It fans out to two nodes.
   /// </summary>
   private void Relay_Finished_11()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("e2213b88-491b-4945-acd1-87e39a0eca45", "UI Fade", new ContinueExecution(this.Relay_Finished_11)))		
         {
            return;
         }
         {
            // Node 115 is started first and node 116 second. Both begin within this same call, and
            // any relays they trigger synchronously add to the shared counter before 116 runs.
            Relay_In_115();
            // Node 116 starts without waiting for 115 to finish; only the call order between them
            // is fixed here.
            Relay_In_116();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Starts fade node 11 on its single target, local_13. Its completion returns through
   /// Relay_Finished_11.
   /// </summary>
   private void Relay_In_11()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("e2213b88-491b-4945-acd1-87e39a0eca45", "UI Fade", new ContinueExecution(this.Relay_In_11)))		
         {
            return;
         }
         {
            System.Collections.Generic.List<UnityEngine.GameObject> collectionlogic_uScriptAct_UIFadeInOut_Target_11 = new System.Collections.Generic.List<UnityEngine.GameObject>();
            if (local_13_UnityEngine_GameObject_previous != local_13_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_13_UnityEngine_GameObject_previous = local_13_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_UIFadeInOut_Target_11.Add( local_13_UnityEngine_GameObject );
            logic_uScriptAct_UIFadeInOut_Target_11 = collectionlogic_uScriptAct_UIFadeInOut_Target_11.ToArray();
            // The fade runs over time, so this call returns before the fade ends. The chain
            // resumes only from the Finished event.
            logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_11.In(logic_uScriptAct_UIFadeInOut_Target_11, logic_uScriptAct_UIFadeInOut_FadeTime_11, logic_uScriptAct_UIFadeInOut_IsFadeIn_11);
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Relay for the completion of fade node 14. Its only link leads to node 19.
   /// </summary>
   private void Relay_Finished_14()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("2444ee9a-ae34-41e7-8485-6d69d4ea6630", "UI Fade", new ContinueExecution(this.Relay_Finished_14)))		
         {
            return;
         }
         {
            // Node 19 runs only after fade 14 has finished, never alongside it.
            Relay_In_19();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Starts fade node 14 on local_15. Completion comes back through Relay_Finished_14 and then
   /// leads on to node 19.
   /// </summary>
   private void Relay_In_14()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("2444ee9a-ae34-41e7-8485-6d69d4ea6630", "UI Fade", new ContinueExecution(this.Relay_In_14)))		
         {
            return;
         }
         {
            System.Collections.Generic.List<UnityEngine.GameObject> collectionlogic_uScriptAct_UIFadeInOut_Target_14 = new System.Collections.Generic.List<UnityEngine.GameObject>();
            if (local_15_UnityEngine_GameObject_previous != local_15_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_15_UnityEngine_GameObject_previous = local_15_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_UIFadeInOut_Target_14.Add( local_15_UnityEngine_GameObject );
            logic_uScriptAct_UIFadeInOut_Target_14 = collectionlogic_uScriptAct_UIFadeInOut_Target_14.ToArray();
            logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_14.In(logic_uScriptAct_UIFadeInOut_Target_14, logic_uScriptAct_UIFadeInOut_FadeTime_14, logic_uScriptAct_UIFadeInOut_IsFadeIn_14);
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Relay for the completion of Play Animation node 16. Its only link starts fade 9, giving the
   /// sequence animation 16, fade 9, fade 11, then nodes 115 and 116.
   /// </summary>
   private void Relay_Finished_16()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("20c482b5-2a17-4b5c-8d21-7282f2cd5d49", "Play Animation", new ContinueExecution(this.Relay_Finished_16)))		
         {
            return;
         }
         {
            // Because this relay runs from the Finished event, fade 9 waits for the animation to
            // end instead of starting with it.
            Relay_In_9();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Starts Play Animation node 16 on local_17. Clip, speed factor, wrap mode and the
   /// stop-other-animations flag all come from fields of this object.
   /// </summary>
   private void Relay_In_16()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("20c482b5-2a17-4b5c-8d21-7282f2cd5d49", "Play Animation", new ContinueExecution(this.Relay_In_16)))		
         {
            return;
         }
         {
            System.Collections.Generic.List<UnityEngine.GameObject> collectionlogic_uScriptAct_PlayAnimation_Target_16 = new System.Collections.Generic.List<UnityEngine.GameObject>();
            if (local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject || m_RegisteredForEvents == false)
            {
               local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
            }
            collectionlogic_uScriptAct_PlayAnimation_Target_16.Add( local_17_UnityEngine_GameObject );
            logic_uScriptAct_PlayAnimation_Target_16 = collectionlogic_uScriptAct_PlayAnimation_Target_16.ToArray();
            // The order of arguments matters for the node: targets, animation, speed factor, wrap
            // mode, then whether other animations are stopped.
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.In(logic_uScriptAct_PlayAnimation_Target_16, logic_uScriptAct_PlayAnimation_Animation_16, logic_uScriptAct_PlayAnimation_SpeedFactor_16, logic_uScriptAct_PlayAnimation_AnimWrapMode_16, logic_uScriptAct_PlayAnimation_StopOtherAnimations_16);
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }

   /// <summary>
   /// Relay for the completion of fade node 18. Its only link leads to node 82, so that node starts
   /// only after this fade has finished.
   /// </summary>
   private void Relay_Finished_18()
   {
      if (relayCallCount ++< MaxRelayCallCount)
      {
         if(CheckDebugBreak("4c28ac50-e1bf-42fc-aa09-deb7880bf6ef", "UI Fade", new ContinueExecution(this.Relay_Finished_18)))		
         {
            return;
         }
         {
            // Node 82 is reached only through this relay in the shown code. Its own completion
            // returns through the subtitle handler for 82.
            Relay_In_82();
         }
      }
      else
      {
         uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
}
