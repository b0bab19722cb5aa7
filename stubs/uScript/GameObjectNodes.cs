// Stand-in for uScript's stock GameObject nodes (uScript node library): Set Active, Destroy, Destroy Component,
// Get Children By Name, Get GameObject By Name, Get Position And Rotation, Set Layer.
using System.Collections.Generic;
using UnityEngine;

[NodePath("Actions/GameObjects")]
[FriendlyName("Set Active", "Activates or deactivates the target GameObjects.")]
public class uScriptAct_SetActive : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(GameObject[] Target, [DefaultValue(true)] bool Active)
   {
      if (Target == null) return;
      foreach (GameObject go in Target) if (go != null) go.SetActive(Active);
   }
}

/// <summary>
/// Destroys the targets after DelayTime. The graph then polls WaitOneTick each frame: once the
/// delay has passed and at least one frame went by it returns true with Out set, afterwards false.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Destroy", "Destroys the target GameObjects.")]
public class uScriptAct_Destroy : uScriptLogic
{
   private GameObject[] m_Targets;
   private float m_Remaining;
   private bool m_Pending;
   private bool m_Out;

   public bool Out { get { return m_Out; } }

   public void In(GameObject[] Target, float DelayTime)
   {
      m_Targets = Target;
      m_Remaining = DelayTime;
      m_Pending = true;
      m_Out = false;
      if (DelayTime <= 0f) DestroyTargets();
   }

   public bool WaitOneTick()
   {
      m_Out = false;
      if (!m_Pending) return false;
      m_Remaining -= Time.deltaTime;
      if (m_Remaining > 0f) return true;
      DestroyTargets();
      m_Pending = false;
      m_Out = true;
      return true;
   }

   private void DestroyTargets()
   {
      if (m_Targets == null) return;
      foreach (GameObject go in m_Targets) if (go != null) Object.Destroy(go);
      m_Targets = null;
   }
}

/// <summary>Destroys the named components (by class name) on each target, after DelayTime.</summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Destroy Component", "Destroys components on the target GameObjects.")]
public class uScriptAct_DestroyComponent : uScriptLogic
{
   public void In(GameObject[] Target, string[] ComponentName, float DelayTime)
   {
      if (Target == null || ComponentName == null) return;
      foreach (GameObject go in Target)
      {
         if (go == null) continue;
         foreach (string name in ComponentName)
         {
            Component c = go.GetComponent(name);
            if (c != null) Object.Destroy(c, DelayTime);
         }
      }
   }
}

/// <summary>Finds the children of Target whose names match Name (direct children, or all descendants when recursive).</summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get Children By Name", "Returns the children of a GameObject that match a name.")]
public class uScriptAct_GetChildrenByName : uScriptLogic
{
   public enum SearchType { Equals, StartsWith, EndsWith, Contains }

   private bool m_Found;
   public bool ChildrenFound { get { return m_Found; } }
   public void In(GameObject Target, string Name, SearchType SearchMethod, bool recursive, out GameObject FirstChild, out GameObject[] Children, out int ChildrenCount)
   {
      List<GameObject> found = new List<GameObject>();
      if (Target != null && Name != null)
      {
         Collect(Target.transform, Name, SearchMethod, recursive, found);
         if (found.Count == 0 && SearchMethod == SearchType.Equals)
         {
            // A child authored in the editor that this stand-in has not made yet (placeholder content).
            Transform t = Target.transform.Find(Name);
            if (t != null) found.Add(t.gameObject);
         }
      }
      m_Found = found.Count > 0;
      FirstChild = m_Found ? found[0] : null;
      Children = found.ToArray();
      ChildrenCount = found.Count;
   }

   private static void Collect(Transform parent, string name, SearchType how, bool recursive, List<GameObject> found)
   {
      for (int i = 0; i < parent.childCount; i++)
      {
         Transform child = parent.GetChild(i);
         if (Matches(child.gameObject.name, name, how)) found.Add(child.gameObject);
         if (recursive) Collect(child, name, how, true, found);
      }
   }

   private static bool Matches(string childName, string name, SearchType how)
   {
      switch (how)
      {
         case SearchType.StartsWith: return childName.StartsWith(name);
         case SearchType.EndsWith: return childName.EndsWith(name);
         case SearchType.Contains: return childName.Contains(name);
         default: return childName == name;
      }
   }
}

[NodePath("Actions/GameObjects")]
[FriendlyName("Get GameObject By Name", "Finds an active GameObject by name or path.")]
public class uScriptAct_GetGameObjectByName : uScriptLogic
{
   private bool m_Found;
   public bool GameObjectFound { get { return m_Found; } }
   public void In(string Name, out GameObject gameObject)
   {
      gameObject = string.IsNullOrEmpty(Name) ? null : GameObject.Find(Name);
      m_Found = gameObject != null;
   }
}

[NodePath("Actions/GameObjects")]
[FriendlyName("Get Position and Rotation", "Returns the position, rotation and direction vectors of a GameObject.")]
public class uScriptAct_GetPositionAndRotation : uScriptLogic
{
   public bool Out { get { return true; } }

   public void In(GameObject Target, bool GetLocal, out Vector3 Position, out Quaternion Rotation, out Vector3 EulerAngles, out Vector3 Forward, out Vector3 Up, out Vector3 Right)
   {
      if (Target == null)
      {
         Position = Vector3.zero; Rotation = Quaternion.identity; EulerAngles = Vector3.zero;
         Forward = Vector3.forward; Up = Vector3.up; Right = Vector3.right;
         return;
      }
      Transform t = Target.transform;
      Position = GetLocal ? t.localPosition : t.position;
      Rotation = GetLocal ? t.localRotation : t.rotation;
      EulerAngles = Rotation.eulerAngles;
      Forward = Rotation * Vector3.forward;
      Up = Rotation * Vector3.up;
      Right = Rotation * Vector3.right;
   }
}

/// <summary>Puts the targets (and their children when asked) on the lowest layer set in the mask.</summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Set Layer", "Sets the layer of the target GameObjects.")]
public class uScriptAct_SetLayer : uScriptLogic
{
   public void In(GameObject[] Target, LayerMask Layer, bool ApplyToChildren)
   {
      int mask = Layer;
      int layer = 0;
      while (layer < 31 && (mask & (1 << layer)) == 0) layer++;
      if (mask == 0) layer = 0;
      if (Target == null) return;
      foreach (GameObject go in Target) if (go != null) Apply(go.transform, layer, ApplyToChildren);
   }

   private static void Apply(Transform t, int layer, bool children)
   {
      t.gameObject.layer = layer;
      if (!children) return;
      for (int i = 0; i < t.childCount; i++) Apply(t.GetChild(i), layer, true);
   }
}
