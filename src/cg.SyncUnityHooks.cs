/*
 * Finds 64 scene GameObjects by name and caches each one in its own field, so later calls can skip
 * the search. SyncEventListeners runs first. Then every field goes through the same two steps:
 * search by name when the field is missing or m_RegisteredForEvents is false, then copy the result
 * into the matching _previous field. The fields belong to the class rather than the method, so
 * their values carry over from one call to the next. Nothing here changes m_RegisteredForEvents,
 * so its value on entry decides whether all 64 searches run again or only the ones for null
 * fields.
 */
using UnityEngine;


public partial class cg : uScriptLogic
{
   /// <summary>
   /// Refreshes every cached GameObject field using one rule, checked field by field. If
   /// m_RegisteredForEvents is false, every field is searched again by name and every _previous
   /// field is overwritten, even when a field already holds a live object. If the flag is true,
   /// only fields that compare equal to null are searched again, and a _previous field changes only
   /// when that search returned a different object. The blocks do not depend on each other, so
   /// reordering them or adding a new name-and-field pair only affects that one field. Each block
   /// runs on every call.
   /// </summary>
   private void SyncUnityHooks()
   {
      // This call comes before any lookup. Whatever SyncEventListeners does therefore sees the
      // field values left by the previous call, not the ones found below. In the first call, or
      // after fields were cleared, it may see nulls.
      SyncEventListeners();
      // The comparison uses UnityEngine.Object's overloaded == operator. A field whose GameObject
      // has been destroyed therefore counts as null and is searched again, even though the C#
      // reference is not literally null. An object that is only deactivated is not null, so it is
      // kept and no new search runs while the flag is true.
      if ( null == local_2_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // GameObject.Find returns null when no active object in the loaded scenes has this name.
         // The field then stays null and the same search runs again on the next call. For example,
         // if "scene1" is inactive on the first call, this field is null. Once that object becomes
         // active, the next call finds it and stores it.
         local_2_UnityEngine_GameObject = GameObject.Find ("scene1");
      }
      // The comparison only asks whether the two fields point at the same object. With the flag
      // true and a field that was already live, nothing above changed it, so this test is false
      // and the block is skipped. With the flag false, the copy is forced no matter what.
      if ( local_2_UnityEngine_GameObject_previous != local_2_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // After this copy, the current field and its _previous field refer to the same object, or
         // are both null. On the next call, the inequality test is therefore false unless a search
         // in between replaced the current value.
         local_2_UnityEngine_GameObject_previous = local_2_UnityEngine_GameObject;
      }
      if ( null == local_3_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Same rule as the first pair. A miss leaves the field null and the search is retried on
         // the next call. A hit is kept until the object is destroyed or the flag is false at the
         // start of a call.
         local_3_UnityEngine_GameObject = GameObject.Find ("scene2");
      }
      if ( local_3_UnityEngine_GameObject_previous != local_3_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_3_UnityEngine_GameObject_previous = local_3_UnityEngine_GameObject;
      }
      if ( null == local_4_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // The name "scene3" is searched again further down for local_37. Each field runs its own
         // Find, so the two fields are not linked. If one is cleared, the other keeps its
         // reference. When the flag is false, both searches run in the same call.
         local_4_UnityEngine_GameObject = GameObject.Find ("scene3");
      }
      if ( local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
      }
      if ( null == local_5_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "scene5" is also searched for local_49 further down. As with the other repeated names,
         // each field only gets refreshed on its own null test, so one can be null while the other
         // still holds the object.
         local_5_UnityEngine_GameObject = GameObject.Find ("scene5");
      }
      if ( local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject;
      }
      if ( null == local_6_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Each pair uses the same two conditions. Copying a block and changing only the name and
         // field numbers keeps the existing behavior for the new field.
         local_6_UnityEngine_GameObject = GameObject.Find ("scene6");
      }
      if ( local_6_UnityEngine_GameObject_previous != local_6_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_6_UnityEngine_GameObject_previous = local_6_UnityEngine_GameObject;
      }
      if ( null == local_7_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "scene7" is also searched for local_88 further down. Both fields get whatever their own
         // Find call returns at the moment it runs.
         local_7_UnityEngine_GameObject = GameObject.Find ("scene7");
      }
      if ( local_7_UnityEngine_GameObject_previous != local_7_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_7_UnityEngine_GameObject_previous = local_7_UnityEngine_GameObject;
      }
      if ( null == local_8_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Field numbers skip values such as 9, 11 and 14. The field number does not determine
         // which name is searched, so the only link between a field and its object is the string
         // in its own Find call.
         local_8_UnityEngine_GameObject = GameObject.Find ("scene8");
      }
      if ( local_8_UnityEngine_GameObject_previous != local_8_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_8_UnityEngine_GameObject_previous = local_8_UnityEngine_GameObject;
      }
      if ( null == local_10_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // From here on, the searched names no longer follow the field numbers. For example,
         // local_10 searches "obj12" and local_15 searches "obj13". When changing a lookup, edit
         // the string in the block for the field you mean, not the one whose number looks related.
         local_10_UnityEngine_GameObject = GameObject.Find ("obj12");
      }
      if ( local_10_UnityEngine_GameObject_previous != local_10_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_10_UnityEngine_GameObject_previous = local_10_UnityEngine_GameObject;
      }
      if ( null == local_12_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_12_UnityEngine_GameObject = GameObject.Find ("obj14");
      }
      if ( local_12_UnityEngine_GameObject_previous != local_12_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_12_UnityEngine_GameObject_previous = local_12_UnityEngine_GameObject;
      }
      if ( null == local_13_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Renaming a GameObject does not affect a field that already holds it while the flag is
         // true, because no new search runs. The new name only matters once the field becomes null
         // or the flag is false.
         local_13_UnityEngine_GameObject = GameObject.Find ("obj15");
      }
      if ( local_13_UnityEngine_GameObject_previous != local_13_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_13_UnityEngine_GameObject_previous = local_13_UnityEngine_GameObject;
      }
      if ( null == local_15_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_15_UnityEngine_GameObject = GameObject.Find ("obj13");
      }
      if ( local_15_UnityEngine_GameObject_previous != local_15_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_15_UnityEngine_GameObject_previous = local_15_UnityEngine_GameObject;
      }
      if ( null == local_17_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "Root" is searched for three separate fields: here, local_111 and local_118. When the
         // flag is false, this name is searched three times in one call. Each result goes into its
         // own field.
         local_17_UnityEngine_GameObject = GameObject.Find ("Root");
      }
      if ( local_17_UnityEngine_GameObject_previous != local_17_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_17_UnityEngine_GameObject_previous = local_17_UnityEngine_GameObject;
      }
      if ( null == local_22_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_22_UnityEngine_GameObject = GameObject.Find ("obj21");
      }
      if ( local_22_UnityEngine_GameObject_previous != local_22_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_22_UnityEngine_GameObject_previous = local_22_UnityEngine_GameObject;
      }
      if ( null == local_23_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // GameObject.Find walks the scene hierarchy on each call. That is why the null test lets
         // the flag-true path skip it for fields that are already live. With the flag false, all
         // 64 searches run on every call.
         local_23_UnityEngine_GameObject = GameObject.Find ("obj23");
      }
      if ( local_23_UnityEngine_GameObject_previous != local_23_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_23_UnityEngine_GameObject_previous = local_23_UnityEngine_GameObject;
      }
      if ( null == local_24_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_24_UnityEngine_GameObject = GameObject.Find ("obj24");
      }
      if ( local_24_UnityEngine_GameObject_previous != local_24_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_24_UnityEngine_GameObject_previous = local_24_UnityEngine_GameObject;
      }
      if ( null == local_26_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "obj25" is searched again for local_124 further down. The two fields refresh on their
         // own null tests, so destroying the object and then creating a new one with the same name
         // lets both find the replacement on their next search.
         local_26_UnityEngine_GameObject = GameObject.Find ("obj25");
      }
      if ( local_26_UnityEngine_GameObject_previous != local_26_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_26_UnityEngine_GameObject_previous = local_26_UnityEngine_GameObject;
      }
      if ( null == local_27_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_27_UnityEngine_GameObject = GameObject.Find ("obj22");
      }
      if ( local_27_UnityEngine_GameObject_previous != local_27_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_27_UnityEngine_GameObject_previous = local_27_UnityEngine_GameObject;
      }
      if ( null == local_30_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // If a name matches nothing, the block stays cheap in the sense that nothing else
         // happens. The field is simply left null and its _previous field is updated to null as
         // well when the flag is false.
         local_30_UnityEngine_GameObject = GameObject.Find ("obj26");
      }
      if ( local_30_UnityEngine_GameObject_previous != local_30_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_30_UnityEngine_GameObject_previous = local_30_UnityEngine_GameObject;
      }
      if ( null == local_31_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_31_UnityEngine_GameObject = GameObject.Find ("obj27");
      }
      if ( local_31_UnityEngine_GameObject_previous != local_31_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_31_UnityEngine_GameObject_previous = local_31_UnityEngine_GameObject;
      }
      if ( null == local_32_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_32_UnityEngine_GameObject = GameObject.Find ("obj28");
      }
      if ( local_32_UnityEngine_GameObject_previous != local_32_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_32_UnityEngine_GameObject_previous = local_32_UnityEngine_GameObject;
      }
      if ( null == local_37_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "scene3", this time into local_37. It runs after local_4 has been
         // refreshed in the same call. The two searches are made separately, so they can return
         // different objects if a different active object carries that name.
         local_37_UnityEngine_GameObject = GameObject.Find ("scene3");
      }
      if ( local_37_UnityEngine_GameObject_previous != local_37_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_37_UnityEngine_GameObject_previous = local_37_UnityEngine_GameObject;
      }
      if ( null == local_39_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_39_UnityEngine_GameObject = GameObject.Find ("obj36");
      }
      if ( local_39_UnityEngine_GameObject_previous != local_39_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_39_UnityEngine_GameObject_previous = local_39_UnityEngine_GameObject;
      }
      if ( null == local_42_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Names starting with "panel" are searched the same way as all the others. Find matches
         // on the object's name, whatever its position in the hierarchy.
         local_42_UnityEngine_GameObject = GameObject.Find ("panel31");
      }
      if ( local_42_UnityEngine_GameObject_previous != local_42_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_42_UnityEngine_GameObject_previous = local_42_UnityEngine_GameObject;
      }
      if ( null == local_44_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_44_UnityEngine_GameObject = GameObject.Find ("obj34");
      }
      if ( local_44_UnityEngine_GameObject_previous != local_44_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_44_UnityEngine_GameObject_previous = local_44_UnityEngine_GameObject;
      }
      if ( null == local_49_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "scene5", into local_49. It follows the same rule as local_5 but is
         // checked on its own.
         local_49_UnityEngine_GameObject = GameObject.Find ("scene5");
      }
      if ( local_49_UnityEngine_GameObject_previous != local_49_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_49_UnityEngine_GameObject_previous = local_49_UnityEngine_GameObject;
      }
      if ( null == local_52_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_52_UnityEngine_GameObject = GameObject.Find ("obj51");
      }
      if ( local_52_UnityEngine_GameObject_previous != local_52_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_52_UnityEngine_GameObject_previous = local_52_UnityEngine_GameObject;
      }
      if ( null == local_56_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Each search only sees active objects. A panel that is inactive when this runs leaves
         // the field null, and the search is repeated on every later call until it succeeds.
         local_56_UnityEngine_GameObject = GameObject.Find ("panel62");
      }
      if ( local_56_UnityEngine_GameObject_previous != local_56_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_56_UnityEngine_GameObject_previous = local_56_UnityEngine_GameObject;
      }
      if ( null == local_58_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "obj63" is also searched for local_132 further down, so this name appears twice within
         // one call when the flag is false.
         local_58_UnityEngine_GameObject = GameObject.Find ("obj63");
      }
      if ( local_58_UnityEngine_GameObject_previous != local_58_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_58_UnityEngine_GameObject_previous = local_58_UnityEngine_GameObject;
      }
      if ( null == local_61_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "obj66" is also searched for local_129 further down. Both fields follow the same
         // refresh conditions, but each is checked on its own.
         local_61_UnityEngine_GameObject = GameObject.Find ("obj66");
      }
      if ( local_61_UnityEngine_GameObject_previous != local_61_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_61_UnityEngine_GameObject_previous = local_61_UnityEngine_GameObject;
      }
      if ( null == local_63_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_63_UnityEngine_GameObject = GameObject.Find ("obj610");
      }
      if ( local_63_UnityEngine_GameObject_previous != local_63_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_63_UnityEngine_GameObject_previous = local_63_UnityEngine_GameObject;
      }
      if ( null == local_68_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_68_UnityEngine_GameObject = GameObject.Find ("obj65");
      }
      if ( local_68_UnityEngine_GameObject_previous != local_68_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_68_UnityEngine_GameObject_previous = local_68_UnityEngine_GameObject;
      }
      if ( null == local_69_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // The null check comes before the _previous check in every pair. That order lets the
         // _previous field pick up the object just found in the same call, rather than lagging one
         // call behind.
         local_69_UnityEngine_GameObject = GameObject.Find ("obj69");
      }
      if ( local_69_UnityEngine_GameObject_previous != local_69_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_69_UnityEngine_GameObject_previous = local_69_UnityEngine_GameObject;
      }
      if ( null == local_70_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_70_UnityEngine_GameObject = GameObject.Find ("obj64");
      }
      if ( local_70_UnityEngine_GameObject_previous != local_70_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_70_UnityEngine_GameObject_previous = local_70_UnityEngine_GameObject;
      }
      if ( null == local_71_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_71_UnityEngine_GameObject = GameObject.Find ("obj68");
      }
      if ( local_71_UnityEngine_GameObject_previous != local_71_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_71_UnityEngine_GameObject_previous = local_71_UnityEngine_GameObject;
      }
      if ( null == local_74_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "panel61" is also searched for local_127 further down. The two fields may hold the same
         // object, but they are never assigned from each other.
         local_74_UnityEngine_GameObject = GameObject.Find ("panel61");
      }
      if ( local_74_UnityEngine_GameObject_previous != local_74_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_74_UnityEngine_GameObject_previous = local_74_UnityEngine_GameObject;
      }
      if ( null == local_88_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Third name that is searched twice: "scene7" again, this time into local_88.
         local_88_UnityEngine_GameObject = GameObject.Find ("scene7");
      }
      if ( local_88_UnityEngine_GameObject_previous != local_88_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
      }
      if ( null == local_91_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_91_UnityEngine_GameObject = GameObject.Find ("obj78");
      }
      if ( local_91_UnityEngine_GameObject_previous != local_91_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_91_UnityEngine_GameObject_previous = local_91_UnityEngine_GameObject;
      }
      if ( null == local_92_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_92_UnityEngine_GameObject = GameObject.Find ("obj73");
      }
      if ( local_92_UnityEngine_GameObject_previous != local_92_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_92_UnityEngine_GameObject_previous = local_92_UnityEngine_GameObject;
      }
      if ( null == local_93_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // When the flag is true and every field is already live, no branch in this block or any
         // other block is taken. The method then does little beyond calling SyncEventListeners.
         local_93_UnityEngine_GameObject = GameObject.Find ("obj77");
      }
      if ( local_93_UnityEngine_GameObject_previous != local_93_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_93_UnityEngine_GameObject_previous = local_93_UnityEngine_GameObject;
      }
      if ( null == local_94_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_94_UnityEngine_GameObject = GameObject.Find ("obj75");
      }
      if ( local_94_UnityEngine_GameObject_previous != local_94_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_94_UnityEngine_GameObject_previous = local_94_UnityEngine_GameObject;
      }
      if ( null == local_95_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_95_UnityEngine_GameObject = GameObject.Find ("obj76");
      }
      if ( local_95_UnityEngine_GameObject_previous != local_95_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_95_UnityEngine_GameObject_previous = local_95_UnityEngine_GameObject;
      }
      if ( null == local_96_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_96_UnityEngine_GameObject = GameObject.Find ("obj74");
      }
      if ( local_96_UnityEngine_GameObject_previous != local_96_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_96_UnityEngine_GameObject_previous = local_96_UnityEngine_GameObject;
      }
      if ( null == local_98_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_98_UnityEngine_GameObject = GameObject.Find ("obj72");
      }
      if ( local_98_UnityEngine_GameObject_previous != local_98_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_98_UnityEngine_GameObject_previous = local_98_UnityEngine_GameObject;
      }
      if ( null == local_104_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // A destroyed object is noticed only when this method runs again. Between calls, the
         // field can refer to a destroyed object, which compares equal to null through
         // UnityEngine.Object.
         local_104_UnityEngine_GameObject = GameObject.Find ("obj71");
      }
      if ( local_104_UnityEngine_GameObject_previous != local_104_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_104_UnityEngine_GameObject_previous = local_104_UnityEngine_GameObject;
      }
      if ( null == local_108_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_108_UnityEngine_GameObject = GameObject.Find ("obj81");
      }
      if ( local_108_UnityEngine_GameObject_previous != local_108_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_108_UnityEngine_GameObject_previous = local_108_UnityEngine_GameObject;
      }
      if ( null == local_109_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_109_UnityEngine_GameObject = GameObject.Find ("obj82");
      }
      if ( local_109_UnityEngine_GameObject_previous != local_109_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_109_UnityEngine_GameObject_previous = local_109_UnityEngine_GameObject;
      }
      if ( null == local_111_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "Root", into local_111.
         local_111_UnityEngine_GameObject = GameObject.Find ("Root");
      }
      if ( local_111_UnityEngine_GameObject_previous != local_111_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_111_UnityEngine_GameObject_previous = local_111_UnityEngine_GameObject;
      }
      if ( null == local_118_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Third search for "Root", into local_118. All three fields are refreshed separately,
         // each based on its own null test.
         local_118_UnityEngine_GameObject = GameObject.Find ("Root");
      }
      if ( local_118_UnityEngine_GameObject_previous != local_118_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_118_UnityEngine_GameObject_previous = local_118_UnityEngine_GameObject;
      }
      if ( null == local_121_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "leftHand" and "rightHand" are searched by exact name, with no path. A missing or
         // inactive object leaves the field null until a later call finds it.
         local_121_UnityEngine_GameObject = GameObject.Find ("leftHand");
      }
      if ( local_121_UnityEngine_GameObject_previous != local_121_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_121_UnityEngine_GameObject_previous = local_121_UnityEngine_GameObject;
      }
      if ( null == local_122_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_122_UnityEngine_GameObject = GameObject.Find ("rightHand");
      }
      if ( local_122_UnityEngine_GameObject_previous != local_122_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_122_UnityEngine_GameObject_previous = local_122_UnityEngine_GameObject;
      }
      if ( null == local_124_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "obj25", into local_124, following the same rule as local_26.
         local_124_UnityEngine_GameObject = GameObject.Find ("obj25");
      }
      if ( local_124_UnityEngine_GameObject_previous != local_124_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_124_UnityEngine_GameObject_previous = local_124_UnityEngine_GameObject;
      }
      if ( null == local_127_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "panel61", into local_127.
         local_127_UnityEngine_GameObject = GameObject.Find ("panel61");
      }
      if ( local_127_UnityEngine_GameObject_previous != local_127_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_127_UnityEngine_GameObject_previous = local_127_UnityEngine_GameObject;
      }
      if ( null == local_128_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_128_UnityEngine_GameObject = GameObject.Find ("obj61");
      }
      if ( local_128_UnityEngine_GameObject_previous != local_128_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_128_UnityEngine_GameObject_previous = local_128_UnityEngine_GameObject;
      }
      if ( null == local_129_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "obj66", into local_129.
         local_129_UnityEngine_GameObject = GameObject.Find ("obj66");
      }
      if ( local_129_UnityEngine_GameObject_previous != local_129_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_129_UnityEngine_GameObject_previous = local_129_UnityEngine_GameObject;
      }
      if ( null == local_130_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Exact-match search. Any other spelling or capitalization of the name leaves this field
         // null.
         local_130_UnityEngine_GameObject = GameObject.Find ("bomb6");
      }
      if ( local_130_UnityEngine_GameObject_previous != local_130_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_130_UnityEngine_GameObject_previous = local_130_UnityEngine_GameObject;
      }
      if ( null == local_131_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_131_UnityEngine_GameObject = GameObject.Find ("obj62");
      }
      if ( local_131_UnityEngine_GameObject_previous != local_131_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_131_UnityEngine_GameObject_previous = local_131_UnityEngine_GameObject;
      }
      if ( null == local_132_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Second search for "obj63", into local_132.
         local_132_UnityEngine_GameObject = GameObject.Find ("obj63");
      }
      if ( local_132_UnityEngine_GameObject_previous != local_132_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_132_UnityEngine_GameObject_previous = local_132_UnityEngine_GameObject;
      }
      if ( null == local_137_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_137_UnityEngine_GameObject = GameObject.Find ("panel64");
      }
      if ( local_137_UnityEngine_GameObject_previous != local_137_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_137_UnityEngine_GameObject_previous = local_137_UnityEngine_GameObject;
      }
      if ( null == local_138_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_138_UnityEngine_GameObject = GameObject.Find ("subtitle");
      }
      if ( local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
      }
      if ( null == local_140_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // "bgPanel" is searched for three fields: here, local_143 and local_150. When the flag is
         // false, that means three separate scene searches for the same name in one call.
         local_140_UnityEngine_GameObject = GameObject.Find ("bgPanel");
      }
      if ( local_140_UnityEngine_GameObject_previous != local_140_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_140_UnityEngine_GameObject_previous = local_140_UnityEngine_GameObject;
      }
      if ( null == local_143_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_143_UnityEngine_GameObject = GameObject.Find ("bgPanel");
      }
      if ( local_143_UnityEngine_GameObject_previous != local_143_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_143_UnityEngine_GameObject_previous = local_143_UnityEngine_GameObject;
      }
      if ( null == local_150_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_150_UnityEngine_GameObject = GameObject.Find ("bgPanel");
      }
      if ( local_150_UnityEngine_GameObject_previous != local_150_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_150_UnityEngine_GameObject_previous = local_150_UnityEngine_GameObject;
      }
      if ( null == local_151_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Same two-step rule as the rest. If this name is found only after a later activation,
         // the field stays null until the call after that activation.
         local_151_UnityEngine_GameObject = GameObject.Find ("CGAnchor");
      }
      if ( local_151_UnityEngine_GameObject_previous != local_151_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         local_151_UnityEngine_GameObject_previous = local_151_UnityEngine_GameObject;
      }
      if ( null == local_345_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // Last pair in the pass. By the time this block finishes, every current field and its
         // _previous field either match or are both null, whichever path the flag selected.
         local_345_UnityEngine_GameObject = GameObject.Find ("CGScene");
      }
      if ( local_345_UnityEngine_GameObject_previous != local_345_UnityEngine_GameObject || m_RegisteredForEvents == false )
      {
         // The method returns nothing and reports no failures. Any name that was not found shows
         // up only as a null field, which the next call will try again.
         local_345_UnityEngine_GameObject_previous = local_345_UnityEngine_GameObject;
      }
   }
}
