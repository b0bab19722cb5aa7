// Stand-in for uScript's stock movement nodes (uScript node library): Move To Location, Move To Location
// Relative and Look At, each carried out over frame time and ending with its Finished event.
using System;
using UnityEngine;

/// <summary>Shared mover: slides each target from where it stood at In to its end point over totalTime.</summary>
public abstract class uScriptMoveNode : uScriptLogic
{
   public event EventHandler Finished;

   private GameObject[] m_Targets;
   private Vector3[] m_Start;
   private Vector3[] m_End;
   private float m_TotalTime;
   private float m_Time;
   private bool m_Moving;

   public bool Out { get { return true; } }

   protected void Begin(GameObject[] targets, Func<Vector3, Vector3> endOf, float totalTime)
   {
      m_Targets = targets ?? new GameObject[0];
      m_Start = new Vector3[m_Targets.Length];
      m_End = new Vector3[m_Targets.Length];
      for (int i = 0; i < m_Targets.Length; i++)
      {
         if (m_Targets[i] == null) continue;
         m_Start[i] = m_Targets[i].transform.position;
         m_End[i] = endOf(m_Start[i]);
      }
      m_TotalTime = totalTime;
      m_Time = 0f;
      m_Moving = true;
      if (totalTime <= 0f) Place(1f);
   }

   protected void Stop() { m_Moving = false; }

   public void Update()
   {
      if (!m_Moving) return;
      m_Time += Time.deltaTime;
      float t = m_TotalTime <= 0f ? 1f : Mathf.Clamp01(m_Time / m_TotalTime);
      Place(t);
      if (t < 1f) return;
      m_Moving = false;
      if (Finished != null) Finished(this, EventArgs.Empty);
   }

   private void Place(float t)
   {
      for (int i = 0; i < m_Targets.Length; i++)
         if (m_Targets[i] != null) m_Targets[i].transform.position = Vector3.Lerp(m_Start[i], m_End[i], t);
   }
}

[NodePath("Actions/GameObjects/Movement")]
[FriendlyName("Move To Location", "Moves GameObjects to a location (or by an offset) over time.")]
public class uScriptAct_MoveToLocation : uScriptMoveNode
{
   public void In(GameObject[] targetArray, Vector3 location, bool asOffset, float totalTime)
   {
      Begin(targetArray, start => asOffset ? start + location : location, totalTime);
   }

   public void Cancel(GameObject[] targetArray, Vector3 location, bool asOffset, float totalTime) { Stop(); }
}

[NodePath("Actions/GameObjects/Movement")]
[FriendlyName("Move To Location Relative", "Moves GameObjects to a location given relative to a source GameObject over time.")]
public class uScriptAct_MoveToLocationRelative : uScriptMoveNode
{
   public void In(GameObject[] targetArray, Vector3 location, GameObject source, float totalTime)
   {
      Vector3 end = source != null ? source.transform.position + location : location;
      Begin(targetArray, start => end, totalTime);
   }

   public void Cancel(GameObject[] targetArray, Vector3 location, GameObject source, float totalTime) { Stop(); }
}

/// <summary>
/// Turns the targets toward Focus (a GameObject, Transform or Vector3; anything else leaves them as
/// they are) over time seconds, then raises Finished.
/// </summary>
[NodePath("Actions/GameObjects/Movement")]
[FriendlyName("Look At", "Rotates GameObjects to face a point or another GameObject.")]
public class uScriptAct_LookAt : uScriptLogic
{
   public enum LockAxis { None, X, Y, Z }
   public delegate void uScriptEventHandler(object sender, EventArgs args);
   public event uScriptEventHandler Finished;

   private GameObject[] m_Targets;
   private Quaternion[] m_From;
   private Quaternion[] m_To;
   private float m_TotalTime;
   private float m_Time;
   private bool m_Turning;

   public void In(GameObject[] Target, object Focus, float time, LockAxis lockAxis)
   {
      m_Targets = Target ?? new GameObject[0];
      m_From = new Quaternion[m_Targets.Length];
      m_To = new Quaternion[m_Targets.Length];
      bool hasPoint = TryGetPoint(Focus, out Vector3 point);
      for (int i = 0; i < m_Targets.Length; i++)
      {
         if (m_Targets[i] == null) continue;
         Transform t = m_Targets[i].transform;
         m_From[i] = m_To[i] = t.rotation;
         if (!hasPoint) continue;
         Vector3 p = point, pos = t.position;
         if (lockAxis == LockAxis.X) p.x = pos.x;
         else if (lockAxis == LockAxis.Y) p.y = pos.y;
         else if (lockAxis == LockAxis.Z) p.z = pos.z;
         Vector3 dir = p - pos;
         if (dir.sqrMagnitude > 0f) m_To[i] = Quaternion.LookRotation(dir);
      }
      m_TotalTime = time;
      m_Time = 0f;
      m_Turning = true;
      if (time <= 0f) Turn(1f);
   }

   public void Update()
   {
      if (!m_Turning) return;
      m_Time += Time.deltaTime;
      float k = m_TotalTime <= 0f ? 1f : Mathf.Clamp01(m_Time / m_TotalTime);
      Turn(k);
      if (k < 1f) return;
      m_Turning = false;
      if (Finished != null) Finished(this, EventArgs.Empty);
   }

   private void Turn(float k)
   {
      for (int i = 0; i < m_Targets.Length; i++)
         if (m_Targets[i] != null) m_Targets[i].transform.rotation = Quaternion.Slerp(m_From[i], m_To[i], k);
   }

   private static bool TryGetPoint(object focus, out Vector3 point)
   {
      point = Vector3.zero;
      GameObject go = focus as GameObject;
      if (go != null) { point = go.transform.position; return true; }
      Transform tr = focus as Transform;
      if (tr != null) { point = tr.position; return true; }
      if (focus is Vector3) { point = (Vector3)focus; return true; }
      return false;
   }
}
