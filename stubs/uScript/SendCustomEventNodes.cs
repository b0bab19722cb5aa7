// Stand-in for uScript's stock Send Custom Event nodes (uScript node library): send a named event with
// an Object, int or string value; the sender is EventSender, or the graph's owner when none is given.
using UnityEngine;

[NodePath("Actions/Events")]
[FriendlyName("Send Custom Event (Object)", "Sends a custom event with an Object value.")]
public class uScriptAct_SendCustomEventObject : uScriptLogic
{
   public void SendCustomEvent(string EventName, Object EventValue, uScriptCustomEvent.SendGroup sendGroup, GameObject EventSender)
   {
      uScriptCustomEvent.SendCustomEvent(EventName, EventValue, sendGroup, EventSender != null ? EventSender : m_Parent);
   }
}

[NodePath("Actions/Events")]
[FriendlyName("Send Custom Event (Int)", "Sends a custom event with an int value.")]
public class uScriptAct_SendCustomEventInt : uScriptLogic
{
   public void SendCustomEvent(string EventName, int EventValue, uScriptCustomEvent.SendGroup sendGroup, GameObject EventSender)
   {
      uScriptCustomEvent.SendCustomEvent(EventName, EventValue, sendGroup, EventSender != null ? EventSender : m_Parent);
   }
}

[NodePath("Actions/Events")]
[FriendlyName("Send Custom Event (String)", "Sends a custom event with a string value.")]
public class uScriptAct_SendCustomEventString : uScriptLogic
{
   public void SendCustomEvent(string EventName, string EventValue, uScriptCustomEvent.SendGroup sendGroup, GameObject EventSender)
   {
      uScriptCustomEvent.SendCustomEvent(EventName, EventValue, sendGroup, EventSender != null ? EventSender : m_Parent);
   }
}
