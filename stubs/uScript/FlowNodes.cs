// Stand-in for uScript's stock flow, math and list nodes (uScript node library): Delay, Compare String,
// Compare Int, Divide Float, Access List (String), Log.
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Waits Duration seconds of frame time. The graph calls DrivenDelay every frame while it returns true;
/// on the frame the wait runs out it returns true with AfterDelay set, after that false.
/// </summary>
[NodePath("Actions/Events")]
[FriendlyName("Delay", "Delays execution of a script.")]
public class uScriptAct_Delay : uScriptLogic
{
   private float m_TimeToTrigger;
   private bool m_Waiting;
   private bool m_AfterDelay;

   public bool AfterDelay { get { return m_AfterDelay; } }

   public void In(float Duration)
   {
      m_AfterDelay = false;
      m_TimeToTrigger = Duration;
      m_Waiting = Duration > 0f;
      if (!m_Waiting) m_AfterDelay = true;
   }

   public bool DrivenDelay()
   {
      m_AfterDelay = false;
      if (!m_Waiting) return false;
      m_TimeToTrigger -= Time.deltaTime;
      if (m_TimeToTrigger <= 0f)
      {
         m_Waiting = false;
         m_AfterDelay = true;
      }
      return true;
   }
}

[NodePath("Conditions/Comparison")]
[FriendlyName("Compare String", "Compares two strings.")]
public class uScriptCon_CompareString : uScriptLogic
{
   private bool m_Same;
   public bool Same { get { return m_Same; } }
   public bool Different { get { return !m_Same; } }

   public void In(string A, string B) { m_Same = string.Equals(A, B); }
}

[NodePath("Conditions/Comparison")]
[FriendlyName("Compare Int", "Compares two integers.")]
public class uScriptCon_CompareInt : uScriptLogic
{
   private int m_A, m_B;
   public bool EqualTo { get { return m_A == m_B; } }
   public bool NotEqualTo { get { return m_A != m_B; } }

   public void In(int A, int B) { m_A = A; m_B = B; }
}

[NodePath("Actions/Math/Float")]
[FriendlyName("Divide Float", "Divides A by B.")]
public class uScriptAct_DivideFloat : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(float A, float B, out float FloatResult, out int IntResult)
   {
      FloatResult = A / B;
      IntResult = (int)FloatResult;
   }
}

/// <summary>Reads one entry of a string list; an empty list or an index out of range gives "".</summary>
[NodePath("Actions/Variables/Lists/String")]
[FriendlyName("Access List (String)", "Returns an entry of a string list.")]
public class uScriptAct_AccessListString : uScriptLogic
{
   public bool Out { get { return true; } }

   public void First(string[] StringList, int Index, out string Value) { Value = At(StringList, 0); }
   public void Last(string[] StringList, int Index, out string Value) { Value = At(StringList, StringList == null ? -1 : StringList.Length - 1); }
   public void Random(string[] StringList, int Index, out string Value)
   {
      Value = At(StringList, StringList == null || StringList.Length == 0 ? -1 : UnityEngine.Random.Range(0, StringList.Length));
   }
   public void AtIndex(string[] StringList, int Index, out string Value) { Value = At(StringList, Index); }

   private static string At(string[] list, int index)
   {
      if (list == null || index < 0 || index >= list.Length) return string.Empty;
      return list[index];
   }
}

/// <summary>Writes Prefix, the Target values and Postfix as one line to the log.</summary>
[NodePath("Actions/Debug")]
[FriendlyName("Log", "Writes a line to the console.")]
public class uScriptAct_Log : uScriptLogic
{
   public void In(object Prefix, object[] Target, object Postfix)
   {
      StringBuilder sb = new StringBuilder();
      if (Prefix != null) sb.Append(Prefix);
      if (Target != null) foreach (object o in Target) if (o != null) sb.Append(o);
      if (Postfix != null) sb.Append(Postfix);
      Debug.Log(sb.ToString());
   }
}
