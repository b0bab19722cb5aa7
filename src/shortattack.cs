/*
 * Runs a fixed attack sequence for the GameObject passed to SetParent, driven by events on that
 * owner rather than by polling. When the owner's uScript_Global raises its start event, three
 * things happen in order: spurt.In gets offset, factor, Target, Defender and the owner; goback.In
 * gets factor and the owner; and an "onEndAngry" custom event is sent. When spurt finishes,
 * playActionByName starts with actionName and "onStartPlayAttack" is sent. When that action
 * finishes, goback.Look_at runs and "onEndPlayAttack" is sent, and when goback finishes,
 * "OnAttackOver" is sent. All relays share relayCallCount as a recursion guard and m_Breakpoint
 * with m_ContinueExecution for editor breakpoints, and SetParent must run before Start so the
 * owner is known when listeners are attached.
 */
using System;


using UnityEngine;

using Object=UnityEngine.Object;

[Serializable]
[FriendlyNameAttribute("", "")]
[NodePath("Graphs")]
public class shortattack : uScriptLogic
{
   /// <summary>
   /// Cap on counted relay calls between resets; a relay that finds relayCallCount already at 1000
   /// logs a possible infinite loop instead of running its node.
   /// </summary>
   private const int MaxRelayCallCount = 1000;
   private GameObject parentGameObject;
   private uScript_GUI thisScriptsOnGuiListener;
   /// <summary>
   /// False until the first OnEnable and again after each OnDisable; the hook methods use it to
   /// decide whether listeners must be attached to the owner again.
   /// </summary>
   private bool m_RegisteredForEvents = false;

   private delegate void ContinueExecution();
   /// <summary>
   /// Relay method that stopped at a breakpoint; Update takes it and calls it once on a later frame
   /// to resume that node.
   /// </summary>
   private ContinueExecution m_ContinueExecution;
   /// <summary>
   /// True while a breakpoint is pending; CheckDebugBreak then makes every relay return at once.
   /// </summary>
   private bool m_Breakpoint = false;
   /// <summary>
   /// Nested relay calls since the last reset in Update or one of the Instance_ handlers; each
   /// counted relay increments it on entry and nothing decrements it.
   /// </summary>
   private int relayCallCount = 0;

   public GameObject Target; //is of type UnityEngine.GameObject
   private GameObject Target_previous;
   public string actionName = string.Empty; //is of type System.String
   public Vector3 offset = new Vector3(0.0f,0.0f,0.0f); //is of type UnityEngine.Vector3
   /// <summary>
   /// Holds the name of the last custom event received, used as input A of the string comparison.
   /// </summary>
   private System.String local_6_System_String = string.Empty;
   public GameObject Defender; //is of type UnityEngine.GameObject
   private GameObject Defender_previous;
   public float factor = 3.0f; //is of type System.Single
   private System.String local_onHitOver_System_String = "onHitOver";
   
   //externs
   private spurt logic_spurt_spurt_0 = new spurt();
   private Vector3 logic_spurt_offset_0 = new Vector3(); //Vector3
   private float logic_spurt_factor_0 = (float)0; //Float
   private GameObject logic_spurt_Defender_0 = null; //GameObject
   private GameObject logic_spurt_Attacker_0 = null; //GameObject
   private System.Object logic_spurt_Focus_0 = "";  // System.Object
   
   private playActionByName logic_playActionByName_playActionByName_1 = new playActionByName();
   private System.String logic_playActionByName_Animation_1 = string.Empty; //System.String
   /// <summary>
   /// Passed unchanged as the second argument of every playActionByName.In call.
   /// </summary>
   private System.String logic_playActionByName_Name_1 = "Appearance";  // System.String
   private GameObject logic_playActionByName_Target_1 = null; //GameObject
   private System.Single logic_playActionByName_factor_1 = (float)0; //Float
   
   private uScriptCon_CompareString logic_uScriptCon_CompareString_uScriptCon_CompareString_7 = new uScriptCon_CompareString();
   private System.String logic_uScriptCon_CompareString_A_7 = string.Empty; //System.String
   private System.String logic_uScriptCon_CompareString_B_7 = string.Empty; //System.String
   private System.Boolean logic_uScriptCon_CompareString_Same_7 = (bool)true;
   private System.Boolean logic_uScriptCon_CompareString_Different_7 = (bool)true;
   
   private goback logic_goback_goback_12 = new goback();
   private Single logic_goback_factor_12 = (float)0; //Float
   private GameObject logic_goback_Attacker_12 = null; //GameObject
   
   /// <summary>
   /// Every send in this class uses SendGroup.None with a null EventSender, and the owner is filled
   /// in as the value just before sending.
   /// </summary>
   private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13 = new uScriptAct_SendCustomEventObject();
   private Object logic_uScriptAct_SendCustomEventObject_EventValue_13 = null;
   private System.String logic_uScriptAct_SendCustomEventObject_EventName_13 = "OnAttackOver";  // System.String
   private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_13 =  uScriptCustomEvent.SendGroup.None;
   private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_13 = null; //GameObject
   private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_13 = true;
   private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14 = new uScriptAct_SendCustomEventObject();
   private Object logic_uScriptAct_SendCustomEventObject_EventValue_14 = null;
   private System.String logic_uScriptAct_SendCustomEventObject_EventName_14 = "onStartPlayAttack";  // System.String
   private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_14 =  uScriptCustomEvent.SendGroup.None;
   private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_14 = null; //GameObject
   private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_14 = true;
   private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15 = new uScriptAct_SendCustomEventObject();
   private Object logic_uScriptAct_SendCustomEventObject_EventValue_15 = null;
   private System.String logic_uScriptAct_SendCustomEventObject_EventName_15 = "onEndPlayAttack";  // System.String
   private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_15 =  uScriptCustomEvent.SendGroup.None;
   private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_15 = null; //GameObject
   private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_15 = true;
   private uScriptAct_SendCustomEventObject logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_43 = new uScriptAct_SendCustomEventObject();
   private Object logic_uScriptAct_SendCustomEventObject_EventValue_43 = null;
   private System.String logic_uScriptAct_SendCustomEventObject_EventName_43 = "onEndAngry";  // System.String
   private uScriptCustomEvent.SendGroup logic_uScriptAct_SendCustomEventObject_sendGroup_43 =  uScriptCustomEvent.SendGroup.None;
   private GameObject logic_uScriptAct_SendCustomEventObject_EventSender_43 = null; //GameObject
   private System.Boolean logic_uScriptAct_SendCustomEventObject_Out_43 = true;
   
   /// <summary>
   /// The owner GameObject, copied from parentGameObject the first time SyncUnityHooks runs. It is
   /// the Attacker, Target and event value for the nodes, and the object listeners are attached to.
   /// </summary>
   private GameObject owner_Connection_2 = null;
   /// <summary>
   /// Sender and name of the latest custom event, written by Instance_OnCustomEvent_4 just before
   /// its relay runs.
   /// </summary>
   private GameObject event_UnityEngine_GameObject_Sender_4 = null; //Property
   private System.String event_UnityEngine_GameObject_EventName_4 = string.Empty; //Property
   
   public shortattack() {}
   
   /// <summary>
   /// Stores the owner and hands it to each node. It attaches no listeners; that happens in
   /// SyncUnityHooks during Start.
   /// </summary>
   public override void SetParent(GameObject g) 
   {
      parentGameObject = g;
      logic_spurt_spurt_0.SetParent(g);
      logic_playActionByName_playActionByName_1.SetParent(g);
      logic_uScriptCon_CompareString_uScriptCon_CompareString_7.SetParent(g);
      logic_goback_goback_12.SetParent(g);
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SetParent(g);
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14.SetParent(g);
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15.SetParent(g);
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_43.SetParent(g);
   }
   
   /// <summary>
   /// Wakes the three nodes that have lifecycle methods and subscribes their completion events to
   /// the relays; OnDestroy removes the same four subscriptions.
   /// </summary>
   public void Awake()
   {
      //pass through
      logic_spurt_spurt_0.Awake();
      logic_playActionByName_playActionByName_1.Awake();
      logic_goback_goback_12.Awake();
      
      logic_spurt_spurt_0.Finished += new spurt.uScriptEventHandler(spurt_Finished_0);
      logic_playActionByName_playActionByName_1.Out += new playActionByName.uScriptEventHandler(playActionByName_Out_1);
      logic_playActionByName_playActionByName_1.Finished += new playActionByName.uScriptEventHandler(playActionByName_Finished_1);
      logic_goback_goback_12.Finished += new goback.uScriptEventHandler(goback_Finished_12);
   }
   
   /// <summary>
   /// OnEnable has already set m_RegisteredForEvents by now, so SyncUnityHooks attaches listeners
   /// only because owner_Connection_2 is still null. For example, the first enable finds the owner
   /// null and attaches nothing, and Start then sets the owner and attaches the listeners once.
   /// </summary>
   public void Start()
   {
      SyncUnityHooks();
      m_RegisteredForEvents = true;
      logic_spurt_spurt_0.Start();
      logic_playActionByName_playActionByName_1.Start();
      logic_goback_goback_12.Start();
   }
   
   /// <summary>
   /// On the first enable the owner is still null, so RegisterForUnityHooks attaches nothing. After
   /// a disable the flag is false and the owner is set, so the listeners are attached again.
   /// </summary>
   public void OnEnable()
   {
      RegisterForUnityHooks();
      m_RegisteredForEvents = true;
      logic_spurt_spurt_0.OnEnable();
      logic_playActionByName_playActionByName_1.OnEnable();
      logic_goback_goback_12.OnEnable();
   }
   
   /// <summary>
   /// Detaches the owner's listeners and clears the flag so the next OnEnable reattaches them.
   /// </summary>
   public void OnDisable()
   {
      logic_spurt_spurt_0.OnDisable();
      logic_playActionByName_playActionByName_1.OnDisable();
      logic_goback_goback_12.OnDisable();
      UnregisterEventListeners();
      m_RegisteredForEvents = false;
   }
   
   /// <summary>
   /// Resuming a breakpoint takes the whole frame: the stored relay runs and Update returns before
   /// editor values or nodes are updated.
   /// </summary>
   public void Update()
   {
      // Reset only while under the cap. Once 1000 is reached, the counter is no longer cleared
      // here and later counted relays keep taking the logging branch.
      if (relayCallCount < MaxRelayCallCount) {
         relayCallCount = 0;
      }
      if (m_ContinueExecution != null) {
         // The field is cleared before the call because the resumed relay may stop at another
         // breakpoint and store a new method, which clearing afterwards would lose.
         ContinueExecution temp = m_ContinueExecution;
         m_ContinueExecution = null;
         m_Breakpoint = false;
         temp();
         return;
      }

      UpdateEditorValues();
      SyncEventListeners();
      
      logic_spurt_spurt_0.Update();
      logic_playActionByName_playActionByName_1.Update();
      logic_goback_goback_12.Update();
   }

   /// <summary>
   /// Attaches handlers to the owner's uScript_Global and uScript_CustomEvent, adding either
   /// component when GetComponent finds none, but only when the owner is unknown or listeners are
   /// not registered.
   /// </summary>
   void SyncUnityHooks()
   {
      SyncEventListeners();
      
      if (Target_previous != Target || !m_RegisteredForEvents) {
         Target_previous = Target;
      }
      
      if (Defender_previous != Defender || !m_RegisteredForEvents) {
         Defender_previous = Defender;
      }
      
      // On the first call owner_Connection_2 is null, so it takes parentGameObject; if SetParent
      // never ran, it stays null and nothing is attached.
      if (null == owner_Connection_2 || !m_RegisteredForEvents) {
         owner_Connection_2 = parentGameObject;
         if (null != owner_Connection_2)
         {
            uScript_Global listener = owner_Connection_2.GetComponent<uScript_Global>();
            if (null == listener) listener = owner_Connection_2.AddComponent<uScript_Global>();
            if (null != listener) {
               listener.uScriptStart += new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
               listener.uScriptLateStart += new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
            }
            uScript_CustomEvent listener2 = owner_Connection_2.GetComponent<uScript_CustomEvent>();
            if (null == listener2) listener2 = owner_Connection_2.AddComponent<uScript_CustomEvent>();
            if (null != listener2) {
               listener2.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
            }
         }
      }
   }
   
   /// <summary>
   /// Unsubscribes the node handlers added in Awake before destroying the nodes; the owner's
   /// listeners are removed in OnDisable, not here.
   /// </summary>
   public void OnDestroy()
   {
      logic_spurt_spurt_0.Finished -= new spurt.uScriptEventHandler(spurt_Finished_0);
      logic_playActionByName_playActionByName_1.Out -= new playActionByName.uScriptEventHandler(playActionByName_Out_1);
      logic_playActionByName_playActionByName_1.Finished -= new playActionByName.uScriptEventHandler(playActionByName_Finished_1);
      logic_goback_goback_12.Finished -= new goback.uScriptEventHandler(goback_Finished_12);
      logic_spurt_spurt_0.OnDestroy();
      logic_playActionByName_playActionByName_1.OnDestroy();
      logic_goback_goback_12.OnDestroy();
   }
   
   /// <summary>
   /// Unlike SyncUnityHooks, it never assigns the owner, so it can only reattach listeners after an
   /// earlier Start has set owner_Connection_2.
   /// </summary>
   void RegisterForUnityHooks()
   {
      SyncEventListeners();
      
      if (Target_previous != Target || !m_RegisteredForEvents) {
         Target_previous = Target;
      }
      
      if (Defender_previous != Defender || !m_RegisteredForEvents) {
         Defender_previous = Defender;
      }
      
      if (!m_RegisteredForEvents && null != owner_Connection_2) {
         uScript_Global listener = owner_Connection_2.GetComponent<uScript_Global>();
         if (null == listener) listener = owner_Connection_2.AddComponent<uScript_Global>();
         if (null != listener) {
            listener.uScriptStart += new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
            listener.uScriptLateStart += new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
         }
         uScript_CustomEvent listener2 = owner_Connection_2.GetComponent<uScript_CustomEvent>();
         if (null == listener2) listener2 = owner_Connection_2.AddComponent<uScript_CustomEvent>();
         if (null != listener2) {
            listener2.OnCustomEvent += new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
         }
      }
   }
   
   void SyncEventListeners()
   {
   }
   
   /// <summary>
   /// Removes only the three handlers; the uScript_Global and uScript_CustomEvent components stay
   /// on the owner.
   /// </summary>
   void UnregisterEventListeners()
   {
      if (null != owner_Connection_2) {
         uScript_Global listener = owner_Connection_2.GetComponent<uScript_Global>();
         if (null != listener) {
            listener.uScriptStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptStart_3);
            listener.uScriptLateStart -= new uScript_Global.uScriptEventHandler(Instance_uScriptLateStart_3);
         }
         uScript_CustomEvent listener2 = owner_Connection_2.GetComponent<uScript_CustomEvent>();
         if (null != listener2) {
            listener2.OnCustomEvent -= new uScript_CustomEvent.uScriptEventHandler(Instance_OnCustomEvent_4);
         }
      }
   }
   
   /// <summary>
   /// Entry points from the owner's components. Each clears the relay counter while under the cap,
   /// so every external event starts a fresh count.
   /// </summary>
   void Instance_uScriptStart_3(object o, EventArgs e) { if (relayCallCount < MaxRelayCallCount) {
         relayCallCount = 0;
      } Relay_uScriptStart_3(); }
   void Instance_uScriptLateStart_3(object o, EventArgs e) { if (relayCallCount < MaxRelayCallCount) {
         relayCallCount = 0;
      } Relay_uScriptLateStart_3(); }
   /// <summary>
   /// Copies the event's sender and name into fields before relaying, since the relay chain reads
   /// the name from there.
   /// </summary>
   void Instance_OnCustomEvent_4(object o, uScript_CustomEvent.CustomEventBoolArgs e) { if (relayCallCount < MaxRelayCallCount) {
         relayCallCount = 0;
      } event_UnityEngine_GameObject_Sender_4 = e.Sender;
      event_UnityEngine_GameObject_EventName_4 = e.EventName;
      Relay_OnCustomEvent_4(); }
   /// <summary>
   /// Node completion handlers relay straight on without resetting the counter.
   /// </summary>
   void spurt_Finished_0(object o, spurt.LogicEventArgs e) { Relay_Finished_0(); }
   void playActionByName_Out_1(object o, playActionByName.LogicEventArgs e) { Relay_Out_1(); }
   void playActionByName_Finished_1(object o, playActionByName.LogicEventArgs e) { Relay_Finished_1(); }
   void goback_Finished_12(object o, goback.LogicEventArgs e) { Relay_Finished_12(); }
   
   /// <summary>
   /// After spurt finishes, the action is started before "onStartPlayAttack" is sent, so listeners
   /// to that event run after playActionByName.In has been called.
   /// </summary>
   void Relay_Finished_0()
   {
       if (relayCallCount++ < MaxRelayCallCount) {
       // Passing this method lets Update call it again on resume. The second pass finds
       // CurrentBreakpoint equal to this guid and continues.
       if (CheckDebugBreak("f1cc461e-dbd2-4096-af3b-c9d97d474f2b", "spurt", Relay_Finished_0)) {
         return;
      }
      
      
      Relay_In_1();
      
      
      Relay_SendCustomEvent_14();
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at spurt.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Feeds spurt from the public fields: Target goes to its Defender parameter, the Defender field
   /// to its Focus parameter, and the owner to Attacker. offset and factor are read at call time.
   /// </summary>
   void Relay_In_0()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("f1cc461e-dbd2-4096-af3b-c9d97d474f2b", "spurt", Relay_In_0)) {
         return;
      }
      
      logic_spurt_offset_0 = offset;
      logic_spurt_factor_0 = factor;
      if (Target_previous != Target || !m_RegisteredForEvents) {
         Target_previous = Target;
      }
      logic_spurt_Defender_0 = Target;
      logic_spurt_Attacker_0 = owner_Connection_2;
      if (Defender_previous != Defender || !m_RegisteredForEvents) {
         Defender_previous = Defender;
      }
      logic_spurt_Focus_0 = Defender;
      logic_spurt_spurt_0.In(logic_spurt_offset_0, logic_spurt_factor_0, logic_spurt_Defender_0, logic_spurt_Attacker_0, logic_spurt_Focus_0);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at spurt.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Counts the call and honours a breakpoint; no further node follows this output.
   /// </summary>
   void Relay_Out_1()
   {
       if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Out_1)) {
         return;
      }
      
      
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// When the action finishes, goback.Look_at runs before "onEndPlayAttack" is sent.
   /// </summary>
   void Relay_Finished_1()
   {
       if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_Finished_1)) {
         return;
      }
      
      
      Relay_Look_at_12();
      
      
      Relay_SendCustomEvent_15();
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// The animation comes from actionName at each call, so a change between attacks affects the
   /// next play; the Name argument is always "Appearance".
   /// </summary>
   void Relay_In_1()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("154cd45a-b2d3-4d3b-b96a-685be0c88a13", "Play Action By Name", Relay_In_1)) {
         return;
      }
      
      logic_playActionByName_Animation_1 = actionName;
      logic_playActionByName_Target_1 = owner_Connection_2;
      logic_playActionByName_factor_1 = factor;
      logic_playActionByName_playActionByName_1.In(logic_playActionByName_Animation_1, logic_playActionByName_Name_1, logic_playActionByName_Target_1, logic_playActionByName_factor_1);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Play Action By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Not counted against the cap, unlike the node relays. If spurt.In or goback.In stops at a
   /// breakpoint, m_Breakpoint makes the steps after it return at once.
   /// </summary>
   void Relay_uScriptStart_3()
   {
       if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptStart_3)) {
         return;
      }
      
      Relay_In_0();
      
      
      Relay_In_12();
      
      
      Relay_SendCustomEvent_43();
   }
   
   /// <summary>
   /// Only the breakpoint check runs on late start.
   /// </summary>
   void Relay_uScriptLateStart_3()
   {
       if (CheckDebugBreak("23551fb7-8843-4d1b-bc47-edae7ab296f9", "uScript Events", Relay_uScriptLateStart_3)) {
         return;
      }
      
   }
   
   /// <summary>
   /// Every custom event heard on the owner, whatever its name, reaches the comparison below.
   /// </summary>
   void Relay_OnCustomEvent_4()
   {
       if (CheckDebugBreak("01d989f6-cf6a-422b-a9b3-ca5ac492eb0a", "Custom Event", Relay_OnCustomEvent_4)) {
         return;
      }
      
      local_6_System_String = event_UnityEngine_GameObject_EventName_4;
      
      Relay_In_7();
   }
   
   /// <summary>
   /// Compares the latest event name (A) with "onHitOver" (B) through the CompareString node.
   /// </summary>
   void Relay_In_7()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("0a650800-e4eb-4eb6-986e-f6aec7089019", "Compare String", Relay_In_7)) {
         return;
      }
      
      logic_uScriptCon_CompareString_A_7 = local_6_System_String;
      logic_uScriptCon_CompareString_B_7 = local_onHitOver_System_String;
      logic_uScriptCon_CompareString_uScriptCon_CompareString_7.In(logic_uScriptCon_CompareString_A_7, logic_uScriptCon_CompareString_B_7);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Compare String.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// goback's completion sends "OnAttackOver" with the owner as value.
   /// </summary>
   void Relay_Finished_12()
   {
       if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_Finished_12)) {
         return;
      }
      
      
      Relay_SendCustomEvent_13();
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Same inputs as Relay_In_12, but it calls Look_at instead of In on the same goback instance,
   /// after the action finishes.
   /// </summary>
   void Relay_Look_at_12()
   {
       if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_Look_at_12)) {
         return;
      }
      
      logic_goback_factor_12 = factor;
      logic_goback_Attacker_12 = owner_Connection_2;
      logic_goback_goback_12.Look_at(logic_goback_factor_12, logic_goback_Attacker_12);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Runs at start with the current factor and the owner as Attacker.
   /// </summary>
   void Relay_In_12()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("8a84beb3-311f-4263-bdfe-a901756fe9ab", "Go Back", Relay_In_12)) {
         return;
      }
      
      logic_goback_factor_12 = factor;
      logic_goback_Attacker_12 = owner_Connection_2;
      logic_goback_goback_12.In(logic_goback_factor_12, logic_goback_Attacker_12);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Go Back.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Each send relay reads owner_Connection_2 at send time, so the event value always matches the
   /// current owner.
   /// </summary>
   void Relay_SendCustomEvent_13()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("21299d66-e298-4e14-9615-346d2f7c7fd2", "Send Custom Event (Object)", Relay_SendCustomEvent_13)) {
         return;
      }
      
      logic_uScriptAct_SendCustomEventObject_EventValue_13 = owner_Connection_2;
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_13.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_13, logic_uScriptAct_SendCustomEventObject_EventValue_13, logic_uScriptAct_SendCustomEventObject_sendGroup_13, logic_uScriptAct_SendCustomEventObject_EventSender_13);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Sends "onStartPlayAttack" once spurt has finished and the action has been started.
   /// </summary>
   void Relay_SendCustomEvent_14()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("12b76f81-06dd-4327-9ed3-2add24292a68", "Send Custom Event (Object)", Relay_SendCustomEvent_14)) {
         return;
      }
      
      logic_uScriptAct_SendCustomEventObject_EventValue_14 = owner_Connection_2;
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_14.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_14, logic_uScriptAct_SendCustomEventObject_EventValue_14, logic_uScriptAct_SendCustomEventObject_sendGroup_14, logic_uScriptAct_SendCustomEventObject_EventSender_14);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Sends "onEndPlayAttack" after the action has finished and Look_at has run.
   /// </summary>
   void Relay_SendCustomEvent_15()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("fac6fe0f-e096-4a4b-85f3-1b96cdd778ed", "Send Custom Event (Object)", Relay_SendCustomEvent_15)) {
         return;
      }
      
      logic_uScriptAct_SendCustomEventObject_EventValue_15 = owner_Connection_2;
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_15.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_15, logic_uScriptAct_SendCustomEventObject_EventValue_15, logic_uScriptAct_SendCustomEventObject_sendGroup_15, logic_uScriptAct_SendCustomEventObject_EventSender_15);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Sends "onEndAngry" as the last of the three start steps.
   /// </summary>
   void Relay_SendCustomEvent_43()
   {
      if (relayCallCount++ < MaxRelayCallCount) {
       if (CheckDebugBreak("f7b46d01-d28e-4e36-88b1-0b0e98e4b36e", "Send Custom Event (Object)", Relay_SendCustomEvent_43)) {
         return;
      }
      
      logic_uScriptAct_SendCustomEventObject_EventValue_43 = owner_Connection_2;
      logic_uScriptAct_SendCustomEventObject_uScriptAct_SendCustomEventObject_43.SendCustomEvent(logic_uScriptAct_SendCustomEventObject_EventName_43, logic_uScriptAct_SendCustomEventObject_EventValue_43, logic_uScriptAct_SendCustomEventObject_sendGroup_43, logic_uScriptAct_SendCustomEventObject_EventSender_43);
      }else{
         uScriptDebug.Log("Possible infinite loop detected in uScript shortattack.uscript at Send Custom Event (Object).  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
      }
   }
   
   /// <summary>
   /// Publishes each variable to the master component twice, under a "shortattack.uscript:" key and
   /// under a guid key. It runs on each normal Update and when a breakpoint stops.
   /// </summary>
   void UpdateEditorValues() {
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:Target", Target);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("ab963f99-45d7-42b1-a431-ce59988bdef1", Target);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:6", local_6_System_String);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("e9eecd82-b34f-4a0e-ba8b-da61f2745f8f", local_6_System_String);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:onHitOver", local_onHitOver_System_String);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("f98a5b56-e5f5-4017-9ff3-c1bfa4c04ad4", local_onHitOver_System_String);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:actionName", actionName);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("8101aaf2-35e3-4c1e-a006-cf437ef03ab3", actionName);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:offset", offset);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("a35a3a0a-8b5e-4a71-9b99-b4056f168d7d", offset);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:Defender", Defender);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("5c02d802-12d7-4e68-bb55-3c385ed880dc", Defender);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("shortattack.uscript:factor", factor);
      uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("48ba828c-80d7-4df5-9041-7f964ddf88c8", factor);
   }
   
   /// <summary>
   /// Returns true when the caller must stop. Trace: a relay with a breakpoint set and no current
   /// break records its guid, publishes values, pauses the editor, stores the relay and returns
   /// true. The next Update calls that relay again, which finds CurrentBreakpoint equal to its
   /// guid, clears it and gets false, so the node runs. Resuming re-runs only the stored method, so
   /// steps its caller skipped while m_Breakpoint was set are not run again.
   /// </summary>
   private bool CheckDebugBreak(string guid, string name, ContinueExecution method) {
      if (m_Breakpoint) return true;

      if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid)) {
         // if we were halted on this breakpoint allow execution
         if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid) {
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
         } else {
            // break only if a break point is set
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
            UpdateEditorValues();
            Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + "");
            // this will pause the editor, in some cases you may prefer DebugBreak();
            Debug.Break();
            
            m_ContinueExecution = new ContinueExecution(method);
            m_Breakpoint = true;
            return true;
         }
      }

      // No breakpoint set on this node: the caller runs normally.
      return false;
   }
   
}
