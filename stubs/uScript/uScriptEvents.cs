// Stand-in for uScript's event components (uScript runtime): uScript_Global (graph start events),
// uScript_GUI (OnGUI listener) and uScript_CustomEvent (custom events arriving on a GameObject).
using System;
using UnityEngine;

/// <summary>Raises uScriptStart when it starts, then uScriptLateStart on its first frame update.</summary>
public class uScript_Global : MonoBehaviour
{
   public delegate void uScriptEventHandler(object sender, EventArgs args);
   public event uScriptEventHandler uScriptStart;
   public event uScriptEventHandler uScriptLateStart;
   private bool m_LateStartSent;

   void Start()
   {
      if (uScriptStart != null) uScriptStart(this, EventArgs.Empty);
   }

   void Update()
   {
      if (m_LateStartSent) return;
      m_LateStartSent = true;
      if (uScriptLateStart != null) uScriptLateStart(this, EventArgs.Empty);
   }
}

/// <summary>Listener component for a graph's OnGUI events (the graphs here only declare a field of this type).</summary>
public class uScript_GUI : MonoBehaviour
{
}

/// <summary>
/// Hears custom events sent to its GameObject (they arrive as the "CustomEvent" message, see
/// uScriptCustomEvent) and raises OnCustomEvent for the graphs that listen.
/// </summary>
public class uScript_CustomEvent : MonoBehaviour
{
   public class CustomEventBoolArgs : EventArgs
   {
      private readonly GameObject m_Sender;
      private readonly string m_EventName;
      private readonly object m_EventData;
      public CustomEventBoolArgs(GameObject sender, string eventName, object eventData)
      {
         m_Sender = sender; m_EventName = eventName; m_EventData = eventData;
      }
      public GameObject Sender { get { return m_Sender; } }
      public string EventName { get { return m_EventName; } }
      public object EventData { get { return m_EventData; } }
   }

   public delegate void uScriptEventHandler(object sender, CustomEventBoolArgs args);
   public event uScriptEventHandler OnCustomEvent;

   public void CustomEvent(uScriptCustomEvent.CustomEventData data)
   {
      if (data == null || OnCustomEvent == null) return;
      OnCustomEvent(this, new CustomEventBoolArgs(data.Sender, data.EventName, data.EventData));
   }
}

/// <summary>How custom events travel: as the "CustomEvent" message to the sender and, per SendGroup, its parents or children.</summary>
public class uScriptCustomEvent
{
   public enum SendGroup { None, Parents, Children, All }

   public class CustomEventData
   {
      public readonly string EventName;
      public readonly object EventData;
      public readonly GameObject Sender;
      public CustomEventData(string eventName, object eventData, GameObject sender)
      {
         EventName = eventName; EventData = eventData; Sender = sender;
      }
   }

   /// <summary>
   /// Delivers the event to the sender's GameObject, then to its parents (Parents, All) and its
   /// children (Children, All); each object receives it once.
   /// </summary>
   public static void SendCustomEvent(string eventName, object eventData, SendGroup sendGroup, GameObject sender)
   {
      if (sender == null) return;
      CustomEventData data = new CustomEventData(eventName, eventData, sender);
      sender.SendMessage("CustomEvent", data, SendMessageOptions.DontRequireReceiver);
      if (sendGroup == SendGroup.Parents || sendGroup == SendGroup.All)
      {
         for (Transform t = sender.transform.parent; t != null; t = t.parent)
            t.gameObject.SendMessage("CustomEvent", data, SendMessageOptions.DontRequireReceiver);
      }
      if (sendGroup == SendGroup.Children || sendGroup == SendGroup.All)
         SendToChildren(sender.transform, data);
   }

   private static void SendToChildren(Transform parent, CustomEventData data)
   {
      for (int i = 0; i < parent.childCount; i++)
      {
         Transform child = parent.GetChild(i);
         child.gameObject.SendMessage("CustomEvent", data, SendMessageOptions.DontRequireReceiver);
         SendToChildren(child, data);
      }
   }
}
