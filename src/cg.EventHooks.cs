/*
 * Connects the cg logic graph to the uScript start events and to its parent GameObject.
 * SyncEventListeners finds the latest master GameObject, makes sure it carries a uScript_Global
 * component, and subscribes two handlers to that component's start and late-start events.
 * UnregisterEventListeners removes the same two handlers from the same cached GameObject.
 * RegisterForUnityHooks calls SyncEventListeners and then brings each *_previous GameObject
 * snapshot up to date with its current field. SetParent stores the parent and passes it to every
 * action node the graph holds. m_RegisteredForEvents is read here but never written, so the code
 * that sets it decides when a full refresh happens.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 1591

public partial class cg : uScriptLogic
{
   /// <summary>
   /// Refreshes the event subscriptions, then copies each tracked GameObject field into its
   /// *_previous twin, so that afterwards every pair holds the same reference. Nothing else is done
   /// with a changed value. Both steps read m_RegisteredForEvents and neither writes it, so the
   /// flag's value on entry applies to the whole call. When it is false, every pair is rewritten
   /// regardless of whether it changed.
   /// </summary>
   private void RegisterForUnityHooks()
   {
      // The listener sync runs before the snapshot pass. The master GameObject is therefore
      // resolved and subscribed even when none of the tracked fields has changed.
      SyncEventListeners();
      // Each block follows the same rule: copy when the snapshot differs from the field, or when
      // the graph is not yet registered. With previous = A and current = B, previous becomes B.
      // With both equal to A and the flag true, nothing is written. Because both fields are
      // UnityEngine.GameObject, the comparison uses Unity's overloaded equality, so a destroyed
      // object compares equal to null.
      if (local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         // Only the reference is stored. The snapshot points at the same GameObject as the field,
         // so later changes to that object's state are seen through both.
         local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
      }
      if (local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
      }
      if (local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject;
      }
      if (local_6_UnityEngine_GameObject_previous != local_6_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
      }
      if (local_7_UnityEngine_GameObject_previous != local_7_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_7_UnityEngine_GameObject_previous = local_7_UnityEngine_GameObject;
      }
      if (local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
      }
      // The numbers skipped in this sequence, such as 9, 11 and 14, belong to action nodes listed
      // in SetParent. No index appears both as a GameObject field and as an action node, so a new
      // field needs an unused number.
      if (local_10_UnityEngine_GameObject_previous != local_10_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_10_UnityEngine_GameObject_previous = local_10_UnityEngine_GameObject;
      }
      if (local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
      }
      if (local_13_UnityEngine_GameObject_previous != local_13_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_13_UnityEngine_GameObject_previous = local_13_UnityEngine_GameObject;
      }
      if (local_15_UnityEngine_GameObject_previous != local_15_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_15_UnityEngine_GameObject_previous = local_15_UnityEngine_GameObject;
      }
      if (local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
      }
      if (local_22_UnityEngine_GameObject_previous != local_22_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_22_UnityEngine_GameObject_previous = local_22_UnityEngine_GameObject;
      }
      if (local_23_UnityEngine_GameObject_previous != local_23_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_23_UnityEngine_GameObject_previous = local_23_UnityEngine_GameObject;
      }
      if (local_24_UnityEngine_GameObject_previous != local_24_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_24_UnityEngine_GameObject_previous = local_24_UnityEngine_GameObject;
      }
      if (local_26_UnityEngine_GameObject_previous != local_26_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_26_UnityEngine_GameObject_previous = local_26_UnityEngine_GameObject;
      }
      if (local_27_UnityEngine_GameObject_previous != local_27_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_27_UnityEngine_GameObject_previous = local_27_UnityEngine_GameObject;
      }
      if (local_30_UnityEngine_GameObject_previous != local_30_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_30_UnityEngine_GameObject_previous = local_30_UnityEngine_GameObject;
      }
      if (local_31_UnityEngine_GameObject_previous != local_31_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_31_UnityEngine_GameObject_previous = local_31_UnityEngine_GameObject;
      }
      if (local_32_UnityEngine_GameObject_previous != local_32_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_32_UnityEngine_GameObject_previous = local_32_UnityEngine_GameObject;
      }
      if (local_37_UnityEngine_GameObject_previous != local_37_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_37_UnityEngine_GameObject_previous = local_37_UnityEngine_GameObject;
      }
      if (local_39_UnityEngine_GameObject_previous != local_39_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_39_UnityEngine_GameObject_previous = local_39_UnityEngine_GameObject;
      }
      if (local_42_UnityEngine_GameObject_previous != local_42_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_42_UnityEngine_GameObject_previous = local_42_UnityEngine_GameObject;
      }
      if (local_44_UnityEngine_GameObject_previous != local_44_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_44_UnityEngine_GameObject_previous = local_44_UnityEngine_GameObject;
      }
      if (local_49_UnityEngine_GameObject_previous != local_49_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_49_UnityEngine_GameObject_previous = local_49_UnityEngine_GameObject;
      }
      if (local_52_UnityEngine_GameObject_previous != local_52_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_52_UnityEngine_GameObject_previous = local_52_UnityEngine_GameObject;
      }
      if (local_56_UnityEngine_GameObject_previous != local_56_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_56_UnityEngine_GameObject_previous = local_56_UnityEngine_GameObject;
      }
      if (local_58_UnityEngine_GameObject_previous != local_58_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
      }
      if (local_61_UnityEngine_GameObject_previous != local_61_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_61_UnityEngine_GameObject_previous = local_61_UnityEngine_GameObject;
      }
      if (local_63_UnityEngine_GameObject_previous != local_63_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_63_UnityEngine_GameObject_previous = local_63_UnityEngine_GameObject;
      }
      if (local_68_UnityEngine_GameObject_previous != local_68_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_68_UnityEngine_GameObject_previous = local_68_UnityEngine_GameObject;
      }
      if (local_69_UnityEngine_GameObject_previous != local_69_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_69_UnityEngine_GameObject_previous = local_69_UnityEngine_GameObject;
      }
      if (local_70_UnityEngine_GameObject_previous != local_70_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_70_UnityEngine_GameObject_previous = local_70_UnityEngine_GameObject;
      }
      if (local_71_UnityEngine_GameObject_previous != local_71_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_71_UnityEngine_GameObject_previous = local_71_UnityEngine_GameObject;
      }
      if (local_74_UnityEngine_GameObject_previous != local_74_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_74_UnityEngine_GameObject_previous = local_74_UnityEngine_GameObject;
      }
      // The pairs are handled independently, in any order. A null current field simply sets its
      // snapshot to null under the same condition.
      if (local_88_UnityEngine_GameObject_previous != local_88_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
      }
      if (local_91_UnityEngine_GameObject_previous != local_91_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_91_UnityEngine_GameObject_previous = local_91_UnityEngine_GameObject;
      }
      if (local_92_UnityEngine_GameObject_previous != local_92_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_92_UnityEngine_GameObject_previous = local_92_UnityEngine_GameObject;
      }
      if (local_93_UnityEngine_GameObject_previous != local_93_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_93_UnityEngine_GameObject_previous = local_93_UnityEngine_GameObject;
      }
      if (local_94_UnityEngine_GameObject_previous != local_94_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_94_UnityEngine_GameObject_previous = local_94_UnityEngine_GameObject;
      }
      if (local_95_UnityEngine_GameObject_previous != local_95_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_95_UnityEngine_GameObject_previous = local_95_UnityEngine_GameObject;
      }
      if (local_96_UnityEngine_GameObject_previous != local_96_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_96_UnityEngine_GameObject_previous = local_96_UnityEngine_GameObject;
      }
      if (local_98_UnityEngine_GameObject_previous != local_98_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_98_UnityEngine_GameObject_previous = local_98_UnityEngine_GameObject;
      }
      if (local_104_UnityEngine_GameObject_previous != local_104_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_104_UnityEngine_GameObject_previous = local_104_UnityEngine_GameObject;
      }
      if (local_108_UnityEngine_GameObject_previous != local_108_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_108_UnityEngine_GameObject_previous = local_108_UnityEngine_GameObject;
      }
      if (local_109_UnityEngine_GameObject_previous != local_109_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_109_UnityEngine_GameObject_previous = local_109_UnityEngine_GameObject;
      }
      if (local_111_UnityEngine_GameObject_previous != local_111_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_111_UnityEngine_GameObject_previous = local_111_UnityEngine_GameObject;
      }
      if (local_118_UnityEngine_GameObject_previous != local_118_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_118_UnityEngine_GameObject_previous = local_118_UnityEngine_GameObject;
      }
      if (local_121_UnityEngine_GameObject_previous != local_121_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_121_UnityEngine_GameObject_previous = local_121_UnityEngine_GameObject;
      }
      if (local_122_UnityEngine_GameObject_previous != local_122_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_122_UnityEngine_GameObject_previous = local_122_UnityEngine_GameObject;
      }
      if (local_124_UnityEngine_GameObject_previous != local_124_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_124_UnityEngine_GameObject_previous = local_124_UnityEngine_GameObject;
      }
      if (local_127_UnityEngine_GameObject_previous != local_127_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_127_UnityEngine_GameObject_previous = local_127_UnityEngine_GameObject;
      }
      if (local_128_UnityEngine_GameObject_previous != local_128_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_128_UnityEngine_GameObject_previous = local_128_UnityEngine_GameObject;
      }
      if (local_129_UnityEngine_GameObject_previous != local_129_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_129_UnityEngine_GameObject_previous = local_129_UnityEngine_GameObject;
      }
      if (local_130_UnityEngine_GameObject_previous != local_130_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_130_UnityEngine_GameObject_previous = local_130_UnityEngine_GameObject;
      }
      if (local_131_UnityEngine_GameObject_previous != local_131_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_131_UnityEngine_GameObject_previous = local_131_UnityEngine_GameObject;
      }
      if (local_132_UnityEngine_GameObject_previous != local_132_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_132_UnityEngine_GameObject_previous = local_132_UnityEngine_GameObject;
      }
      if (local_137_UnityEngine_GameObject_previous != local_137_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_137_UnityEngine_GameObject_previous = local_137_UnityEngine_GameObject;
      }
      if (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
      }
      if (local_140_UnityEngine_GameObject_previous != local_140_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_140_UnityEngine_GameObject_previous = local_140_UnityEngine_GameObject;
      }
      if (local_143_UnityEngine_GameObject_previous != local_143_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_143_UnityEngine_GameObject_previous = local_143_UnityEngine_GameObject;
      }
      if (local_150_UnityEngine_GameObject_previous != local_150_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_150_UnityEngine_GameObject_previous = local_150_UnityEngine_GameObject;
      }
      if (local_151_UnityEngine_GameObject_previous != local_151_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_151_UnityEngine_GameObject_previous = local_151_UnityEngine_GameObject;
      }
      // This is the last tracked pair. After it, every *_previous field handled in this method
      // matches its current field.
      if (local_345_UnityEngine_GameObject_previous != local_345_UnityEngine_GameObject || !m_RegisteredForEvents)
      {
         local_345_UnityEngine_GameObject_previous = local_345_UnityEngine_GameObject;
      }
   }

   /// <summary>
   /// Resolves the master GameObject and subscribes Instance_uScriptStart_0 and
   /// Instance_uScriptLateStart_0 to the uScript_Global component on it. The method does nothing
   /// unless the cached master is missing or the graph is unregistered.
   /// </summary>
   private void SyncEventListeners()
   {
      // Because the field is a GameObject, this null check uses Unity's equality. A master that
      // has been destroyed counts as missing, and a new one is fetched. While
      // m_RegisteredForEvents is false, the branch runs on every call even when a master is
      // already cached.
      if ((null == event_UnityEngine_GameObject_Instance_0 || !m_RegisteredForEvents))
      {
         // The cached reference is replaced with uScript_MasterComponent.LatestMaster. When that
         // is null, the cache is left null, no subscription happens, and the next call tries
         // again.
         event_UnityEngine_GameObject_Instance_0 = uScript_MasterComponent.LatestMaster;
         if (null != event_UnityEngine_GameObject_Instance_0)
         {
            // Reuses an existing uScript_Global component on the master. A component is only added
            // when none is found, so the master has at most the one this code created.
            uScript_Global Instance_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Global>();
            if (null == Instance_0)
            {
               // AddComponent attaches a new component to the master GameObject. That component
               // stays on the master after this graph is gone.
               Instance_0 = event_UnityEngine_GameObject_Instance_0.AddComponent<uScript_Global>() as uScript_Global;
            }
            // A null result from both lookup and add leaves the events without handlers. The
            // method returns without error.
            if (null != Instance_0)
            {
               // Each pass through this branch adds one more subscription of each handler. A C#
               // event keeps every added delegate, so the handler runs once per subscription when
               // the event fires.
               Instance_0.uScriptStart += new uScript_Global.uScriptEventHandler(Instance_uScriptStart_0);
               Instance_0.uScriptLateStart += new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_0);
            }
         }
      }
   }

   /// <summary>
   /// Detaches the two start handlers from the uScript_Global component on the cached master. It
   /// uses the GameObject stored by SyncEventListeners, not LatestMaster, so it reaches the object
   /// that was actually subscribed.
   /// </summary>
   private void UnregisterEventListeners()
   {
      // When no master was ever resolved, or it has since been destroyed (Unity equality treats
      // that as null), there is nothing to detach and the method returns quietly.
      if (null != event_UnityEngine_GameObject_Instance_0)
      {
         // A fresh GetComponent lookup is made because the component reference was local to
         // SyncEventListeners. If the component was removed in the meantime, the lookup returns
         // null and the removal is skipped.
         uScript_Global Instance_0 = event_UnityEngine_GameObject_Instance_0.GetComponent<uScript_Global>();
         if (null != Instance_0)
         {
            // Removal works with a newly created delegate because C# delegate equality compares
            // target and method. Each -= removes one matching subscription, the most recently
            // added one, so a handler added twice needs two removals.
            Instance_0.uScriptStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptStart_0);
            Instance_0.uScriptLateStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_0);
         }
      }
   }

   /// <summary>
   /// Records the parent GameObject for this graph and gives the same object to each action node it
   /// holds. The nodes are of several kinds: SetActive, UIFadeInOut, PlayAnimation, StopAnimation,
   /// Delay, PlaySubtitle, PlayAudioSource and Destroy.
   /// </summary>
   public override void SetParent(GameObject g)
   {
      // The graph's own parent is stored before any node is updated. Code that reads
      // parentGameObject after this call sees the new value even if a node call throws partway
      // through.
      parentGameObject = g;
      // Every node receives the same g, including null if null is passed. No node is skipped or
      // filtered, so a node added to the graph must also get a line here, or it keeps its previous
      // parent.
      logic_uScriptAct_SetActive_uScriptAct_SetActive_1.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_9.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_11.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_14.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_16.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_18.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_19.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_20.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_21.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_25.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_28.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_29.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_33.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_34.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_35.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_36.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_38.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_40.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_41.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_43.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_45.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_46.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_47.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_48.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_50.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_51.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_53.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_54.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_55.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_57.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_59.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_60.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_62.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_64.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_65.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_66.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_67.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_72.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_73.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_75.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_76.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_77.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_78.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_79.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_80.SetParent(g);
      // The PlaySubtitle nodes are updated in the same way as the visual actions. The call
      // sequence follows the node numbers rather than node type.
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_81.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_82.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_83.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_84.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_85.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_86.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_87.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_89.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_90.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_97.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_99.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_100.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_101.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_102.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_103.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_105.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_106.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_107.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_110.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_112.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_113.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_114.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_115.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_116.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_117.SetParent(g);
      logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_119.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_120.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_123.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_125.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_126.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_133.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_134.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_135.SetParent(g);
      logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_136.SetParent(g);
      // The single PlayAudioSource node gets the same parent as the visual and timing nodes around
      // it.
      logic_uScriptAct_PlayAudioSource_uScriptAct_PlayAudioSource_139.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_141.SetParent(g);
      logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_142.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_144.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_145.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_146.SetParent(g);
      logic_uScriptAct_Delay_uScriptAct_Delay_147.SetParent(g);
      logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_148.SetParent(g);
      logic_uScriptAct_SetActive_uScriptAct_SetActive_149.SetParent(g);
      // The Destroy node is the last one updated. As with every call here, SetParent only passes
      // the parent along and does not trigger the node's action.
      logic_uScriptAct_Destroy_uScriptAct_Destroy_152.SetParent(g);
   }
}
