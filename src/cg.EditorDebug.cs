/*
 * Publishes this graph's GameObject locals to the shared master component, and implements a
 * breakpoint check that pauses play and keeps a resume callback. CheckDebugBreak is the entry
 * point. On a fresh hit it calls UpdateEditorValues before pausing, so the pushed values match the
 * moment of the break. Both methods work through uScript_MasterComponent.LatestMasterComponent and
 * read and write its CurrentBreakpoint string as shared state. m_Breakpoint and
 * m_ContinueExecution hold this instance's side of a pending pause.
 */
using UnityEngine;

public partial class cg : uScriptLogic
{

   /// <summary>
   /// Pushes the current value of every GameObject local on each call, without filtering or change
   /// checks, so its cost grows with the number of locals. Each call overwrites whatever was last
   /// sent under these keys. LatestMasterComponent is dereferenced directly on every line, so it
   /// must be non-null before this runs, or the first call throws.
   /// </summary>
   private void UpdateEditorValues() {
      // Each local is sent twice: once under a key made of the graph name plus the local's number,
      // and once under a GUID-formatted string. A lookup by either key therefore sees the same
      // object. The number in the first key mirrors the field name; for example,
      // local_30_UnityEngine_GameObject goes to cg.uscript:30.
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:2", local_2_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("eae6a120-e714-4521-8d5e-207586e7ce39", local_2_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:3", local_3_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cf25a13a-9531-4d8b-8d13-9f15d9ecb7e6", local_3_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:4", local_4_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cee57a11-a237-4cf0-ab96-a82df4bb78af", local_4_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:5", local_5_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("463e0b08-4fb2-4dcc-85bc-8e717e196241", local_5_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:6", local_6_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9984c5de-3449-4743-836f-f06e6cd8b76b", local_6_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:7", local_7_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("dacad868-43d1-4d95-8d87-7f80d061c17d", local_7_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:8", local_8_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("436140ed-afaf-4f53-a3da-a92e3ae665e1", local_8_UnityEngine_GameObject);
      // The numbering skips values (8 then 10, 10 then 12) because only locals that exist in this
      // class are listed. Adding a GameObject local means adding both of its key lines here;
      // otherwise neither key is refreshed by this method.
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:10", local_10_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("61b2eb1c-3aa0-424b-b8fb-9b2379bae220", local_10_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:12", local_12_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("da1cb846-a2ab-41bf-93e9-e4c266c978ed", local_12_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:13", local_13_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("2eaf4f43-6a48-4dc6-aff3-cb67ef2a3705", local_13_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:15", local_15_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("6517e475-b693-46c5-905c-41285bafe2fa", local_15_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:17", local_17_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("b03817fe-d8a9-4bbb-986d-8570af6dab33", local_17_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:22", local_22_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ee49abdc-b595-46a3-8aeb-9efe1665d048", local_22_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:23", local_23_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("28230d16-861a-4db9-bb11-67e0fbd04b5c", local_23_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:24", local_24_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("c061de34-2427-4607-a963-042b54f85cf1", local_24_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:26", local_26_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("db4758ee-1c78-4e9c-87eb-36d7988fd466", local_26_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:27", local_27_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3b948a62-e44f-41d4-9f7a-d41efa2cb23d", local_27_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:30", local_30_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("74437d3b-ee53-4a2f-9374-8e541fe766d1", local_30_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:31", local_31_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3e9caaa6-94af-4aed-93f4-91984102435c", local_31_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:32", local_32_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("839c5828-a612-416a-b21f-a1fa07c20904", local_32_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:37", local_37_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("1528e022-8665-4abe-86b5-f5ec364fa123", local_37_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:39", local_39_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("626e1dea-786f-4a6c-adf7-498629f034be", local_39_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:42", local_42_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("32b4f72e-50b8-4291-b972-38c047fec510", local_42_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:44", local_44_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3692fc76-ff9e-4649-acd4-39d41b480c4b", local_44_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:49", local_49_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("351aee63-c250-4432-94ba-8850e7c6f12e", local_49_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:52", local_52_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("b94614c4-be7a-4fda-ba26-96bc3639a703", local_52_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:56", local_56_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("c54bbfbc-1c4d-42bd-a2b5-d0d79ff0a3e2", local_56_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:58", local_58_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("fa818d88-a60d-4ebd-a5ac-6e05d3b4dff0", local_58_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:61", local_61_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("08dd2878-433c-4556-b03f-36ce2c4cc689", local_61_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:63", local_63_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("09d91ffd-103f-48fd-ac21-63001793e36a", local_63_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:68", local_68_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("55497d77-8f7e-4c28-be26-974fab427686", local_68_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:69", local_69_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("c6731fd4-1916-4a0b-8f5b-b095f2ceef39", local_69_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:70", local_70_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cd35bde8-c475-4671-9eba-2d4485e24775", local_70_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:71", local_71_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("1c568910-2dd0-437a-9f30-fb9e17cd6819", local_71_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:74", local_74_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("e4b2ebf2-b8a4-4b62-aff1-392f5322e4a9", local_74_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:88", local_88_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ebc89398-dbe1-49c1-b6ad-260422bc6a7f", local_88_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:91", local_91_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a7cfd08b-92ec-4a3c-9e57-f76847e2cd84", local_91_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:92", local_92_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("c9d4faff-3ff0-4f6d-9adc-17f22e4585a2", local_92_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:93", local_93_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3e111883-75be-474b-8383-2a0ae2f12c09", local_93_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:94", local_94_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3c0b3f8c-7231-4198-ab44-b9afbfb4094c", local_94_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:95", local_95_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8ca1d282-3bbb-43b0-80e8-57ef731adcb8", local_95_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:96", local_96_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("19fc1c12-5781-4a96-876f-f68660a0ec8a", local_96_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:98", local_98_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5f6a1918-e843-46b4-942c-d3cdc823af0e", local_98_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:104", local_104_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9ddda00f-0668-452e-85a0-8ca789833102", local_104_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:108", local_108_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("9497c212-f255-4bf1-b33d-73ed48b026eb", local_108_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:109", local_109_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f91330fa-a2e6-442f-aa93-010625cbff19", local_109_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:111", local_111_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("c1528c35-6393-42b4-b517-aaa609297241", local_111_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:118", local_118_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5f0cdb68-ea2f-41ff-aac0-39efca94d2af", local_118_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:121", local_121_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("017c69e3-8bf8-4afa-a2e3-825c0bce5616", local_121_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:122", local_122_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("3bd3a05a-9bd6-4958-a9a5-4f984cffeb14", local_122_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:124", local_124_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("0547d338-0f8e-4ba3-9eb3-e498df352982", local_124_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:127", local_127_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5ff0b6a1-3c71-44dd-b4a4-697a249c3423", local_127_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:128", local_128_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("239ddd6d-6fd0-4ad6-a82a-07d719ea40f4", local_128_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:129", local_129_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5a6ad1c8-b833-4943-a169-3289891db635", local_129_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:130", local_130_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("6cc405d0-a1a1-4605-8cf9-159afbcfd96a", local_130_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:131", local_131_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("aaf967cd-3801-4eb0-9d32-22f77cf7aeb8", local_131_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:132", local_132_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("fa7df6e5-8ac6-46e4-9f11-a8904a1bae74", local_132_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:137", local_137_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("84ed5667-2d9c-413e-b369-c44b591d1e84", local_137_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:138", local_138_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("02eba1c4-c07b-436a-84b4-a8a916ed7926", local_138_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:140", local_140_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("2e7b1f50-5b78-493b-ab61-92c58378bdf9", local_140_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:143", local_143_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("081bcefd-f09a-4e6f-b2f6-68d99f065210", local_143_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:150", local_150_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("167fd432-eb99-457c-a397-32608d822c22", local_150_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:151", local_151_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("2deaf8fa-111b-48de-bf42-f7b237b669eb", local_151_UnityEngine_GameObject);
      // The last pair jumps to 345. The key's numeric part still follows the field name, not the
      // entry's position in this list.
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("cg.uscript:345", local_345_UnityEngine_GameObject);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("d3c1681c-680d-49ff-bc53-62075595fad5", local_345_UnityEngine_GameObject);
   }

   #region Breakpoint Logic

   /// <summary>
   /// Signature of the resume step stored when a break is taken: it takes no arguments and returns
   /// nothing, so any parameterless void method can be passed.
   /// </summary>
   private delegate void ContinueExecution();

   /// <summary>
   /// Returns true when the caller should stop instead of running its node, and false when it may
   /// go on. guid selects the breakpoint, name appears only in the log message, and method is kept
   /// so execution can resume later.
   /// </summary>
   private bool CheckDebugBreak(string guid, string name, ContinueExecution method) {
      // While a break is pending, every call returns true at once. No other node passes this check
      // and no second break is registered. The master component is not consulted in this state.
      if (m_Breakpoint) {
         return true;
      }

      // Only a node the master component reports a breakpoint for can pause; for all other nodes
      // the method falls through to false.
      if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid)) {
         // A node whose guid matches CurrentBreakpoint is the one being resumed. Clearing the
         // field and returning false lets it run once instead of pausing again. Example: a first
         // pass with guid X sets CurrentBreakpoint to X and returns true. A later pass with X,
         // once m_Breakpoint is false, clears it to empty and returns false. The pass after that
         // breaks again.
         if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid) {
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
         }
         else {
            // The guid is recorded first, and this is what lets the resuming pass in the branch
            // above recognise this node.
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
            // Values are pushed before the pause so the editor shows the locals as they are at the
            // break.
            UpdateEditorValues();
            // The log pairs the node's name with Time.time, the time in seconds since play
            // started, so the console shows which node paused and when.
            Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
            // Debug.Break asks the editor to pause; it does not stop this method. The remaining
            // lines still run and the method returns true before the pause takes effect.
            Debug.Break();
            // Stores a delegate bound to method's Invoke. method must be non-null on this path, or
            // creating the delegate throws.
            m_ContinueExecution = method.Invoke;
            // The flag is set only after the resume step is stored, so the early return at the top
            // applies only once a callback is in place.
            m_Breakpoint = true;
            return true;
         }
      }
      // Reached when the node has no breakpoint, or when it is the node just being resumed.
      return false;
   }

   #endregion
}
