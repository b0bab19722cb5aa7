/*
 * Plays a named animation on the first child of a given object and reports back through two
 * events. In stores its four inputs in fields and runs Relay_In_1, which looks the child up by
 * name under Target. Only when a child is found does Relay_In_0 hand that one child, the animation
 * name and the speed factor to the play-animation node, then raise Out if the node reports Out.
 * Finished is raised later, when the node's own Finished event reaches the handler wired in Awake.
 * Every relay counts against a per-frame cap and can pause at an editor breakpoint, resuming from
 * Update on a later frame.
 */
using System.Collections.Generic;
using System;
[System.Serializable]
[FriendlyName("Play Action By Name", "")]
[NodePath("Graphs")]
public class playActionByName : uScriptLogic
{


    /// <summary>
    /// True from Start or OnEnable until OnDisable; while it is false, every comparison of the
    /// tracked child against its previous value copies the child across whether or not it changed.
    /// </summary>
    private bool m_RegisteredForEvents = false;

    /// <summary>
    /// Bridges the play-animation node's Finished event into this graph's relay chain; it is
    /// attached in Awake and detached in OnDestroy.
    /// </summary>
    private void uScriptAct_PlayAnimation_Finished_0(object o, System.EventArgs e)
    {
        Relay_Finished_0();

    }

    // outputs
    public class LogicEventArgs : System.EventArgs
    {
    }

    /// <summary>
    /// Signature of both outgoing events; the arguments object carries no data, so listeners learn
    /// only which signal fired.
    /// </summary>
    public delegate void uScriptEventHandler(object sender, playActionByName.LogicEventArgs args);

    [FriendlyName("Out")]
    public event playActionByName.uScriptEventHandler Out;

    [FriendlyName("Finished")]
    public event playActionByName.uScriptEventHandler Finished;

    /// <summary>
    /// Resume callback for a relay stopped at a breakpoint; m_ContinueExecution holds at most one
    /// pending relay, and m_Breakpoint stays true until Update takes it.
    /// </summary>
    private delegate void ContinueExecution();
    private playActionByName.ContinueExecution m_ContinueExecution = null;
    private bool m_Breakpoint = false;

    /// <summary>
    /// Called from Start; SyncEventListeners attaches nothing here, so the only effect is to record
    /// the current child as the previous value.
    /// </summary>
    void SyncUnityHooks()
    {
        
        SyncEventListeners();

        if ( (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents)
        {
            local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
        }

    }

    /// <summary>
    /// Called from OnEnable and does the same work as SyncUnityHooks.
    /// </summary>
    void RegisterForUnityHooks()
    {
        SyncEventListeners();

        if ( (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents)
        {
            local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
        }

    }

    void SyncEventListeners()
    {
    }
    
    void UnregisterEventListeners()
    {
        

    }
    

    /// <summary>
    /// Relays allowed per frame. Each relay increments relayCallCount before comparing, so one In
    /// call costs up to three counts (Relay_In_1, Relay_In_0, Relay_Connection_8), and the 1001st
    /// relay in a frame logs an error instead of running.
    /// </summary>
    const int MaxRelayCallCount = 1000;
    private int relayCallCount = 0;

    private uScript_GUI thisScriptsOnGuiListener;

    /// <summary>
    /// Inputs captured by In and read only when the relays run, so a relay resumed after a
    /// breakpoint sees whatever the latest In call stored.
    /// </summary>
    private string external_6 = string.Empty;
	private string external_7 = string.Empty;
	private UnityEngine.GameObject external_3;
	private float external_9;


    /// <summary>
    /// First child found by name: Relay_In_1 writes it, Relay_In_0 reads it and UpdateEditorValues
    /// publishes it.
    /// </summary>
    UnityEngine.GameObject local_4_UnityEngine_GameObject = default(UnityEngine.GameObject);
    UnityEngine.GameObject local_4_UnityEngine_GameObject_previous = null;


    // owner
    public override void SetParent(UnityEngine.GameObject g) { parentGameObject = g;
    
        // Both inner nodes get the same owner object as this graph.
        this.logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.SetParent(g);
        this.logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.SetParent(g);
    }
    private UnityEngine.GameObject parentGameObject;

uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0 = new uScriptAct_PlayAnimation( );
    /// <summary>
    /// Parameter block for the play-animation node. Target, Animation and SpeedFactor are
    /// overwritten on every Relay_In_0, so the zero speed default here is never sent; the wrap mode
    /// (Default) and the stop-others flag (true) stay fixed.
    /// </summary>
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_0 = new UnityEngine.GameObject[0];
    System.String logic_uScriptAct_PlayAnimation_Animation_0 = System.Convert.ToString( "" );
    System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_0 = default(System.Single);
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_0 = UnityEngine.WrapMode.Default;
    System.Boolean logic_uScriptAct_PlayAnimation_StopOtherAnimations_0 = (bool) true;
    System.Boolean logic_uScriptAct_PlayAnimation_Out_0 = (bool) true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1 = new uScriptAct_GetChildrenByName( );
    /// <summary>
    /// Parameter block for the child lookup. Target and Name come from In each time, the search
    /// type stays at its enum default and the recursive flag at false, and the three outputs are
    /// filled by the node's In.
    /// </summary>
    UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_Target_1 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_GetChildrenByName_Name_1 = System.Convert.ToString( "" );
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_1 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_1 = (bool) false;
    System.Boolean logic_uScriptAct_GetChildrenByName_Out_1 = (bool) true;
    UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_FirstChild_1 = default(UnityEngine.GameObject);
    UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByName_Children_1 = default(UnityEngine.GameObject[]);
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_1 = default(System.Int32);
    System.Boolean logic_uScriptAct_GetChildrenByName_ChildrenFound_1 = (bool) true;
    System.Boolean logic_uScriptAct_GetChildrenByName_ChildrenNotFound_1 = (bool) true;

    //register
    public void Awake()
    {
        // Must be wired before any play starts, or the node's Finished never reaches this graph's
        // Finished.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished += uScriptAct_PlayAnimation_Finished_0;
    }

    public void Start()
    { 
        SyncUnityHooks();
        // Set after syncing, so the first sync still sees false and copies the child into the
        // previous slot.
        m_RegisteredForEvents = true;
    }

    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
    }
    public void OnDisable()
    {
        UnregisterEventListeners();
        // While false, the next OnEnable sync copies the child across unconditionally.
        m_RegisteredForEvents = false;
    }
    
    public void Update()
    {
        // Resets the relay count at the start of each frame, but only while it is below
        // MaxRelayCallCount; a count that has reached the cap is not reset here.
        if (relayCallCount < MaxRelayCallCount)
            relayCallCount = 0;

        
        // A relay paused by CheckDebugBreak resumes here. The pending callback and the pause flag
        // are cleared before invoking, so the resumed relay's own CheckDebugBreak does not return
        // early, and the rest of this frame's work is skipped.
        if( m_ContinueExecution != null )
        {
            playActionByName.ContinueExecution currentCall = m_ContinueExecution;
            m_ContinueExecution = null;
            m_Breakpoint = false;
            
            currentCall.Invoke();
            return;
        }
        
        // Publishes the child value for display, then forwards the frame to the play-animation
        // node.
        UpdateEditorValues();
        SyncEventListeners();
        
        this.logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Update( );
    }

	public void OnDestroy()
	{
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Finished -= uScriptAct_PlayAnimation_Finished_0;
	}

    [FriendlyName("In", "")]
    public void In(
        [FriendlyName("Animation", "")]
        string Animation,
        [FriendlyName("Name", "")]
        string Name,
        [FriendlyName("Target", "")]
        UnityEngine.GameObject Target,
        [FriendlyName("factor", "")]
        float factor
    )
    {
        // Inputs go to fields because the relays take no parameters. Animation goes to the play
        // node, Name and Target to the lookup, and factor becomes the speed.
        external_6 = Animation;
        external_7 = Name;
        external_3 = Target;
        external_9 = factor;
        Relay_In_1();
    }

    void Relay_Finished_0()
    {
        // Runs when the play-animation node finishes, then raises Finished through
        // Relay_Connection_5. It shares its breakpoint id with Relay_In_0, so one breakpoint on
        // the play node pauses both the start and the finish.
        if (relayCallCount++ < MaxRelayCallCount)
    {
    if (CheckDebugBreak("b1fb3a0f-995b-4a88-baff-13f7987cbea5", "Play Animation", Relay_Finished_0))
            return;
            Relay_Connection_5();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Play Animation" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_In_0()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("b1fb3a0f-995b-4a88-baff-13f7987cbea5", "Play Animation", Relay_In_0))
            return;
            // The target array always holds exactly one entry, the child found by Relay_In_1.
            System.Collections.Generic.List<UnityEngine.GameObject> setValue = new System.Collections.Generic.List<UnityEngine.GameObject>();
            
            if ( (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents )
                local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
            
            
            setValue.Add( local_4_UnityEngine_GameObject);
            logic_uScriptAct_PlayAnimation_Target_0 = setValue.ToArray();
            logic_uScriptAct_PlayAnimation_Animation_0 = external_6;
            logic_uScriptAct_PlayAnimation_SpeedFactor_0 = external_9;
           
            // Out is read right after this call, so when the node sets it, Relay_Connection_8
            // raises Out synchronously, still inside the caller's In.
            this.logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.In(logic_uScriptAct_PlayAnimation_Target_0, logic_uScriptAct_PlayAnimation_Animation_0, logic_uScriptAct_PlayAnimation_SpeedFactor_0, logic_uScriptAct_PlayAnimation_AnimWrapMode_0, logic_uScriptAct_PlayAnimation_StopOtherAnimations_0);
            bool test_0 = logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_0.Out;

            if (test_0 == true)
            {
                Relay_Connection_8();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Play Animation" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_In_1()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("09d5a99b-63ec-4788-86ca-91c0ab3c8998", "Get Children By Name", Relay_In_1))
            return;
            // Lookup inputs are refreshed from the latest In call before the node runs.
            logic_uScriptAct_GetChildrenByName_Target_1 = external_3;
            logic_uScriptAct_GetChildrenByName_Name_1 = external_7;
           
            this.logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.In(logic_uScriptAct_GetChildrenByName_Target_1, logic_uScriptAct_GetChildrenByName_Name_1, logic_uScriptAct_GetChildrenByName_SearchMethod_1, logic_uScriptAct_GetChildrenByName_recursive_1, out logic_uScriptAct_GetChildrenByName_FirstChild_1, out logic_uScriptAct_GetChildrenByName_Children_1, out logic_uScriptAct_GetChildrenByName_ChildrenCount_1);
            // Only FirstChild is carried forward to the play step.
            local_4_UnityEngine_GameObject = logic_uScriptAct_GetChildrenByName_FirstChild_1;
            
            if ( (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents )
                local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
            
            
            bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_1.ChildrenFound;


            // With no child found the chain stops here: no animation plays and Out is not raised.
            if (test_0 == true)
            {
                Relay_In_0();
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Get Children By Name" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_2()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("c65900f8-e898-4cca-aeea-ab96d953d27e", string.Empty, Relay_Connection_2))
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "In" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_3()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("2d4996f2-6b3b-4112-a099-714187bc60a1", string.Empty, Relay_Connection_3))
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Target" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_5()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("6389fca4-f65f-43f6-a9b8-66529075b6e1", string.Empty, Relay_Connection_5))
            return;

            // With no listener attached nothing is raised, but the relay count has already been
            // spent.
            if (Finished != null)
            {
                LogicEventArgs args = new LogicEventArgs();
                Finished(this, args);
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Finished" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_6()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("be465b02-d587-4174-b3cf-7a03440cda47", string.Empty, Relay_Connection_6))
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Animation" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_7()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("f9df3f89-66a3-4f1d-bde6-861c274349b3", string.Empty, Relay_Connection_7))
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Name" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_8()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("9edb6ce0-8205-4f86-b4a7-5a05129fa66b", string.Empty, Relay_Connection_8))
            return;

            // Raised only after the play node reported Out in Relay_In_0.
            if (Out != null)
            {
                LogicEventArgs args = new LogicEventArgs();
                Out(this, args);
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "Out" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void Relay_Connection_9()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("39ba5024-1629-4dfd-893a-fa3e2914310f", string.Empty, Relay_Connection_9))
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript " + "playActionByName.uscript" + " at " + "factor" + ".  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Error);
        }
    }

    void UpdateEditorValues()
    {

			// Sends the current child to the master component under two keys for editor display;
			// also called just before a breakpoint pause, so the shown value matches the paused
			// state.
			uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("playActionByName.uscript:4", local_4_UnityEngine_GameObject);

			uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("436e00fc-d839-44d8-aad8-277b80c6b4a8", local_4_UnityEngine_GameObject);

    }

	/// <summary>
	/// Returns true when the calling relay must stop. Example: Relay_In_1 has a breakpoint. On the
	/// first pass CurrentBreakpoint differs, so it becomes that id, the editor pauses, Relay_In_1
	/// is stored and true is returned. On the next Update Relay_In_1 runs again, the ids now match,
	/// CurrentBreakpoint is emptied, false is returned and the lookup proceeds.
	/// </summary>
	bool CheckDebugBreak(string guid, string name, playActionByName.ContinueExecution method)
	{
		// While a pause is pending, every relay started meanwhile is dropped rather than queued.
		if (m_Breakpoint)
		{
			return true;
		}

		if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
		{
			
			if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
			{
				uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
				
			}
			else
			{
				uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
				UpdateEditorValues();
				UnityEngine.Debug.Log("uScript BREAK Node:" + name + " ((Time: " + UnityEngine.Time.time +")");
				// Pauses the editor; the stored method runs on the first Update after play
				// resumes.
				UnityEngine.Debug.Break();
				m_ContinueExecution = new playActionByName.ContinueExecution(method);
				m_Breakpoint = true;
				return true;
			}
		}
		return false;
	}
}
