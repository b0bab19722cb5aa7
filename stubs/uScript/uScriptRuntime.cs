// Stand-in for the uScript runtime core (uScript runtime): the logic base class, the graph component base,
// the master component the generated graphs report to, and uScript's debug log.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of every node and graph: a plain object that is told which GameObject owns it.</summary>
public class uScriptLogic
{
   protected GameObject m_Parent;
   public virtual void SetParent(GameObject g) { m_Parent = g; }
}

/// <summary>Base of the generated graph components (the *_Component wrappers).</summary>
public class uScriptCode : MonoBehaviour
{
}

/// <summary>
/// The scene's uScript master. Graphs read it every frame (node values for the debugger, breakpoints);
/// when the scene holds none, the first use creates the "_uScript" object that carries it.
/// </summary>
public class uScript_MasterComponent : MonoBehaviour
{
   public const string Version = "1.CMR";
   private static uScript_MasterComponent s_Latest;

   private readonly Dictionary<string, object> m_NodeValues = new Dictionary<string, object>();
   private readonly HashSet<string> m_Breakpoints = new HashSet<string>();
   public string CurrentBreakpoint = string.Empty;

   public static uScript_MasterComponent LatestMasterComponent
   {
      get
      {
         if (s_Latest == null)
         {
            GameObject master = GameObject.Find("_uScript");
            if (master == null) master = new GameObject("_uScript");
            s_Latest = master.GetComponent<uScript_MasterComponent>();
            if (s_Latest == null) s_Latest = master.AddComponent<uScript_MasterComponent>();
         }
         return s_Latest;
      }
   }

   public static GameObject LatestMaster { get { return LatestMasterComponent.gameObject; } }

   void Awake() { s_Latest = this; }

   /// <summary>Keeps the latest value of each graph variable, as the uScript editor's debugger reads them.</summary>
   public void UpdateNodeValue(string key, object value) { m_NodeValues[key] = value; }
   /// <summary>Breakpoints are set from the uScript editor, which has no stand-in here: the set stays empty.</summary>
   public bool HasBreakpoint(string guid) { return m_Breakpoints.Contains(guid); }
}

public static class uScriptDebug
{
   public enum Type { Message, Warning, Error }

   public static void Log(string message, Type type)
   {
      string text = "uScript: " + message;
      if (type == Type.Error) Debug.LogError(text);
      else if (type == Type.Warning) Debug.LogWarning(text);
      else Debug.Log(text);
   }
}
