/*
 * Runs a three-stage jump sequence between an attacker and a defender, as a graph of steps that
 * each call the next. Calling In stores its five arguments and searches the attacker for a child
 * matching the name Appearance. If one is found, animation jumpA plays on that child. When jumpA
 * finishes, jumpB starts on the same child while the attacker itself is moved by the offset
 * relative to the defender over 0.5 divided by factor seconds. When that move ends, jumpC plays,
 * and its end raises the public Finished event. The timed actions are ticked in Update, and the
 * Finished events hooked in Awake carry the sequence on over later frames; every step first passes
 * a shared per-frame call counter and an editor breakpoint check.
 */
using UnityEngine;
using System.Collections.Generic;

[FriendlyName("jump")]
[NodePath("Graphs")]

[System.Serializable]
public class jump : uScriptLogic
{
    /// <summary>
    /// Ceiling on relay calls per frame. Each Relay_ method increments relayCallCount before
    /// comparing it. Starting from 0, the 1000th call in one frame compares 999 and still runs, and
    /// the 1001st compares 1000 and logs the loop warning instead of running its node.
    /// </summary>
    private const int MaxRelayCallCount = 1000;
    /// <summary>
    /// Set only by SetParent; the same object is also handed to every action instance there.
    /// </summary>
    private GameObject parentGameObject;
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// True after Start or OnEnable and false after OnDisable. While it is false, every
    /// previous/current check on local_1 is forced true, so the _previous copy of the found child
    /// is refreshed whether or not the child changed.
    /// </summary>
    private bool m_RegisteredForEvents = false;

    // externals
    private Vector3 external_11 = new Vector3();
    /// <summary>
    /// The factor argument from In. It is the speed given to all three animations and the divisor
    /// of the move duration.
    /// </summary>
    float external_13;
	/// <summary>
	/// The Defender argument from In, used only as the source object that the relative move is
	/// measured from.
	/// </summary>
	GameObject external_8;
	/// <summary>
	/// The Attacker argument from In. It is both the object searched for the Appearance child and
	/// the object that is physically moved.
	/// </summary>
	GameObject external_6;
    /// <summary>
    /// The Focus argument from In, typed as object so that, per the look-at notes, either a game
    /// object or a vector can be held.
    /// </summary>
    private object external_7 = (object)string.Empty;


    /// <summary>
    /// Called from Start. It keeps local_1_UnityEngine_GameObject_previous equal to the current
    /// found child, and the copy is forced while m_RegisteredForEvents is still false.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
            local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
        }
    }

    /// <summary>
    /// Called from OnEnable; it does the same previous/current alignment as SyncUnityHooks before
    /// the flag is set to true.
    /// </summary>
    private void RegisterForUnityHooks()
    {
SyncEventListeners();
        if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
            local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
        }
    }

    void SyncEventListeners()
    {
    }

    void UnregisterEventListeners()
    {
    }

    /// <summary>
    /// Besides storing the parent, this forwards it to each of the seven action instances, so every
    /// action works with the same parent object as this graph.
    /// </summary>
    public override void SetParent(GameObject g)
    {
		parentGameObject = g;
		logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.SetParent(g);
        logic_uScriptAct_LookAt_uScriptAct_LookAt_3.SetParent(g);
        logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.SetParent(g);
        logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_32.SetParent(g);
	}

    /// <summary>
    /// Shape of the public Finished event; the only raise shown passes this graph as sender and an
    /// empty LogicEventArgs.
    /// </summary>
    public delegate void uScriptEventHandler(System.Object sender, LogicEventArgs args);
    [FriendlyName("Finished")]
    public event uScriptEventHandler Finished;

    /// <summary>
    /// jump Awake
    /// </summary>
    public void Awake()
    {
        // Only the five actions that complete over time are hooked here. GetChildrenByName and
        // DivideFloat are not hooked, because their results are read straight after their In calls
        // return.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_2);
        logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Finished += new uScriptAct_LookAt.uScriptEventHandler(uScriptAct_LookAt_Finished_3);
        logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Finished += new System.EventHandler(uScriptAct_MoveToLocationRelative_Finished_4);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_10);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_12);
    }

    // void Start (only called if the script instance is enabled)
    public void Start()
    {
        SyncUnityHooks();

        // Set after the sync, so the sync still sees the earlier flag value and can force the
        // refresh of the _previous copy.
        m_RegisteredForEvents=true;
    }

    public void OnEnable()
    {
        RegisterForUnityHooks();

        // Set after RegisterForUnityHooks for the same reason as in Start.
        m_RegisteredForEvents=true;
    }

    /// <summary>
    /// Called when the script is being disabled.
    /// </summary>
    public void OnDisable()
    {
        UnregisterEventListeners();

        // Clearing the flag makes the next sync or relay refresh the _previous copy of the found
        // child without comparing.
        m_RegisteredForEvents=false;
    }

    /// <summary>
    /// Unity Update function.
    /// </summary>
    public void Update()
    {
        // Clears the per-frame relay counter. Once the counter has reached MaxRelayCallCount it is
        // not cleared here, so every later relay keeps taking its warning branch instead of
        // running.
        if (relayCallCount < MaxRelayCallCount)
            relayCallCount = 0;

        // A stored continuation means a relay stopped at an editor breakpoint. That relay is
        // re-run in place of this frame's normal work.
        if (m_ContinueExecution != null)
        {
            ContinueExecution temp = m_ContinueExecution;
            // The continuation and m_Breakpoint are cleared before the call. CheckDebugBreak
            // returns true while m_Breakpoint is set, so without this the resumed relay would stop
            // again at once.
            m_ContinueExecution = null;
            m_Breakpoint = false;
            temp();
            // Returning here skips the editor value push and the action ticks for this frame; they
            // resume on the next Update.
            return;
        }

        // Pushes the found child and the computed move time to the editor component every normal
        // frame.
        UpdateEditorValues();

        SyncEventListeners();

        // Ticks each timed action once per frame. After In returns, the sequence moves on only
        // through these actions' Finished handlers.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Update();
        logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Update();
        logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Update();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Update();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Update();
    }

    /// <summary>
    /// Called on destruction of the parent game object.
    /// </summary>
    public void OnDestroy()
    {
        // Removing a freshly created delegate still detaches the handler added in Awake, because
        // C# delegate removal matches on target and method rather than on the delegate instance.
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_2);
        logic_uScriptAct_LookAt_uScriptAct_LookAt_3.Finished -= new uScriptAct_LookAt.uScriptEventHandler(uScriptAct_LookAt_Finished_3);
        logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Finished -= new System.EventHandler(uScriptAct_MoveToLocationRelative_Finished_4);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_10);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_12);
    }

    /// <summary>
    /// Each of these handlers ignores sender and args and forwards to the matching Relay_Finished_
    /// method, which applies the counter and breakpoint checks before acting.
    /// </summary>
    private void uScriptAct_PlayAnimation_Finished_2(System.Object o, System.EventArgs e)
    {
        Relay_Finished_2();
    }

    private void uScriptAct_LookAt_Finished_3(System.Object o, System.EventArgs e)
    {
        Relay_Finished_3();
    }

    private void uScriptAct_MoveToLocationRelative_Finished_4(System.Object o, System.EventArgs e)
    {
        Relay_Finished_4();
    }

    private void uScriptAct_PlayAnimation_Finished_10(System.Object o, System.EventArgs e)
    {
        Relay_Finished_10();
    }

    private void uScriptAct_PlayAnimation_Finished_12(System.Object o, System.EventArgs e)
    {
        Relay_Finished_12();
    }

    /// <summary>
    /// This is the sole public entry point. All five arguments are copied into fields, because the
    /// later steps run from Finished handlers on later frames, after In has returned.
    /// </summary>
    [FriendlyName("In", "")]
    public void In(
        [FriendlyName("offset", "")] UnityEngine.Vector3 offset, 
        [FriendlyName("factor", "")] float factor, 
        [FriendlyName("Defender", "")] UnityEngine.GameObject Defender, 
        [FriendlyName("Attacker", "")] UnityEngine.GameObject Attacker, 
        [FriendlyName("Focus", "")] object Focus)
        {
        external_11 = offset;
        external_13 = factor;
        external_8 = Defender;
        external_6 = Attacker;
        external_7 = Focus;
        // Runs synchronously. In returns once jumpA has been started, or as soon as the child
        // search finds nothing.
        Relay_In_0();
    }
    
    /// <summary>
    /// [uScript Action] Get Children By Name (GetChildrenByName.cs)
    /// Gets the children of a gameobject by the name.
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="Target">Object whose children will be searched.</param>
    /// <param name="Name">Name to search for, string comparison is case sensitive.</param>
    /// <param name="SearchMethod">Is the name an exact match or does it just have to contain name.</param>
    /// <param name="recursive">Search through the children's children and so forth recursively.</param>
    /// <param name="FirstChild">First child, null if none are found.</param>
    /// <param name="Children">If more than 1 are found, array containing the children.</param>
    /// <param name="ChildrenCount">Number of children found.</param>
    void Relay_In_0()
    {
        // This guard opens every relay: the counter is bumped first, then compared, so a call that
        // is cut off still counts toward the limit.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            // If this node has an editor breakpoint, the method stops here. It stores itself as
            // the continuation, and Update later calls this same method again from the top.
            if (CheckDebugBreak("d47668a1-6b85-4139-9ee1-7891eba512e3", "Get Children By Name", new ContinueExecution(this.Relay_In_0))) { return; }

            // The search runs on the Attacker, not the Defender.
            logic_uScriptAct_GetChildrenByName_Target_0 = external_6;
            // The search uses the Name field "Appearance", the default search mode and the
            // non-recursive setting. FirstChild, Children and ChildrenCount come back as out
            // parameters, and only FirstChild is used later.
            logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.In(logic_uScriptAct_GetChildrenByName_Target_0, logic_uScriptAct_GetChildrenByName_Name_0, logic_uScriptAct_GetChildrenByName_SearchMethod_0, logic_uScriptAct_GetChildrenByName_recursive_0, out logic_uScriptAct_GetChildrenByName_FirstChild_0, out logic_uScriptAct_GetChildrenByName_Children_0, out logic_uScriptAct_GetChildrenByName_ChildrenCount_0);
            // The first match becomes the object that each Play Animation step animates.
            local_1_UnityEngine_GameObject = logic_uScriptAct_GetChildrenByName_FirstChild_0;
            if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
                local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
            }
            
            
            // The action's ChildrenFound property decides the branch. When it is false nothing
            // further runs, so no animation or move happens and Finished is never raised for this
            // In call.
            bool test_0 = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0.ChildrenFound;
            if (test_0)
            {
                Relay_In_2();
                // jumpA is started inside Relay_In_2; the rest of the chain waits for that
                // animation's Finished event.
                return;
            }
        }
        else
        {
            // Reached when this frame's counter is already at the limit. The node is skipped, so
            // the chain ends at this step.
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Get Children By Name.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_GetChildrenByName_Out_0 = true;

    // ChildrenFound
    private bool logic_uScriptAct_GetChildrenByName_ChildrenFound_0 = true;

    // ChildrenNotFound
    private bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_0 = true;

    // instance of class
    private uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_0 = new uScriptAct_GetChildrenByName( );
    // event inputs
    private string logic_uScriptAct_GetChildrenByName_Name_0 = "Appearance";
    /// <summary>
    /// Left at the enum's default value, which decides whether the name must match exactly or only
    /// be contained.
    /// </summary>
    private uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_0;
    /// <summary>
    /// Left false, so per the parameter notes only the Attacker's direct children are searched, not
    /// deeper descendants.
    /// </summary>
    private bool logic_uScriptAct_GetChildrenByName_recursive_0;
    // event outputs
    private UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_FirstChild_0;
    private UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByName_Children_0;
    private int logic_uScriptAct_GetChildrenByName_ChildrenCount_0;

    /// <summary>
    /// [uScript Action] Play Animation (PlayAnimation.cs)
    /// Plays an animation sequence specified in the Animation Palette
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="Target">Target gameobject to be animated.</param>
    /// <param name="Animation">Animation name to play (case sensitive)</param>
    /// <param name="SpeedFactor">0-1 of normal(0.5 will be half), >1 will be fast forward.</param>
    /// <param name="AnimWrapMode">How the animation wraps when finished</param>
    /// <param name="StopOtherAnimations">Should other animations be stopped/blended.</param>
    void Relay_Finished_2()
    {
        // Runs when jumpA finishes; the guard and breakpoint check work as in Relay_In_0.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("a045e3e9-3357-49d1-a7bd-15bcc37ab745", "Play Animation", new ContinueExecution(this.Relay_Finished_2))) { return; }

            // jumpB is started first and then the move time is computed and the move begun. Both
            // happen inside this one call, so the second clip and the movement run at the same
            // time.
            Relay_In_10();
            Relay_In_32();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Plays jumpA on the found child. This is reached only from Relay_In_0 after a successful
    /// search.
    /// </summary>
    void Relay_In_2()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("a045e3e9-3357-49d1-a7bd-15bcc37ab745", "Play Animation", new ContinueExecution(this.Relay_In_2))) { return; }

            // The action takes an array of targets, so the single found child is wrapped in a
            // one-element array.
            List<GameObject> list_2 = new List<GameObject>();
            // Keeps the _previous copy in step with the current child before it is read.
            if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
                local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
            }
            list_2.Add(local_1_UnityEngine_GameObject);

            logic_uScriptAct_PlayAnimation_Target_2 = list_2.ToArray();
            // Uses the factor as the speed. Per the parameter notes, a factor of 2 plays jumpA at
            // double speed and 0.5 plays it at half speed.
            logic_uScriptAct_PlayAnimation_SpeedFactor_2 = external_13;
            // The call only starts the clip; completion arrives later through
            // uScriptAct_PlayAnimation_Finished_2.
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2.In(logic_uScriptAct_PlayAnimation_Target_2, logic_uScriptAct_PlayAnimation_Animation_2, logic_uScriptAct_PlayAnimation_SpeedFactor_2, logic_uScriptAct_PlayAnimation_AnimWrapMode_2, logic_uScriptAct_PlayAnimation_StopOtherAnimations_2);
            // Returning right after the start leaves the rest of the sequence to the Finished
            // handler.
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_PlayAnimation_Out_2 = true;

    // instance of class
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_2 = new uScriptAct_PlayAnimation( );
    // event inputs
    private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_2 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// Clip names are matched case-sensitively per the parameter notes: jumpA here, then jumpB and
    /// jumpC in the later steps.
    /// </summary>
    private string logic_uScriptAct_PlayAnimation_Animation_2 = "jumpA";
    /// <summary>
    /// The zero is overwritten with the factor before every play.
    /// </summary>
    private float logic_uScriptAct_PlayAnimation_SpeedFactor_2 = (float)0;
    /// <summary>
    /// WrapMode.Once plays the clip a single time instead of looping, which lets the action report
    /// that it has finished.
    /// </summary>
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_2 = UnityEngine.WrapMode.Once;
    /// <summary>
    /// True, so starting this clip stops or blends other animations on the child, per the parameter
    /// notes.
    /// </summary>
    private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_2 = (bool)true;

    /// <summary>
    /// [uScript Action] Look At (LookAt.cs)
    /// This actions rotates the entire transform to face another transform or vector in world space. The same time is used for the look motion as is used for the vector changes.
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="Target">Target Gameobject to face the Focus.</param>
    /// <param name="Focus">Game object or vector that is being faced. If both are supplied, the transform is preferred.</param>
    /// <param name="time">How much time should it take to reach destination rotation.</param>
    /// <param name="type">The Axis to use in locking rotations.</param>
    void Relay_Finished_3()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("7b8a4c62-3f18-46d3-82e0-45eb7b8645dc", "Look At", new ContinueExecution(this.Relay_Finished_3))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    void Relay_In_3()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("7b8a4c62-3f18-46d3-82e0-45eb7b8645dc", "Look At", new ContinueExecution(this.Relay_In_3))) { return; }

            List<GameObject> list_3 = new List<GameObject>();
            if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
                local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
            }
            list_3.Add(local_1_UnityEngine_GameObject);

            logic_uScriptAct_LookAt_Target_3 = list_3.ToArray();
            logic_uScriptAct_LookAt_Focus_3 = external_7;
            logic_uScriptAct_LookAt_uScriptAct_LookAt_3.In(logic_uScriptAct_LookAt_Target_3, logic_uScriptAct_LookAt_Focus_3, logic_uScriptAct_LookAt_time_3, logic_uScriptAct_LookAt_lockAxis_3);
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Look At.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_LookAt_Out_3 = true;

    // instance of class
    private uScriptAct_LookAt logic_uScriptAct_LookAt_uScriptAct_LookAt_3 = new uScriptAct_LookAt( );
    // event inputs
    private UnityEngine.GameObject[] logic_uScriptAct_LookAt_Target_3 = new UnityEngine.GameObject[] {};
    private System.Object logic_uScriptAct_LookAt_Focus_3 = string.Empty;
    private float logic_uScriptAct_LookAt_time_3 = (float)0;
    private uScriptAct_LookAt.LockAxis logic_uScriptAct_LookAt_lockAxis_3;

    /// <summary>
    /// [uScript Action] Move To Location Relative (MoveToLocationRelative.cs)
    /// Moves the transform of a gameobject over a period of time. Location supplies the destination using the time frame supplied. 
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="targetArray">GameObjects to move</param>
    /// <param name="location">location relative to source to move to.</param>
    /// <param name="source">Optional: Source gameobject (as a transform point) that can be used to compute what the new position should be. If not supplied world is used. Relative motion can have an infinite source to ensure the italents are always in a constant position to the source.</param>
    /// <param name="totalTime">How long it should take to get to the destination.</param>
    void Relay_Finished_4()
    {
        // Runs when the relative move ends, and it continues the sequence.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", new ContinueExecution(this.Relay_Finished_4))) { return; }

            // The end of the move, not the end of jumpB, is what starts jumpC.
            Relay_In_12();
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Starts the move of the Attacker. It is called from Relay_In_32 once the duration has been
    /// computed.
    /// </summary>
    void Relay_In_4()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", new ContinueExecution(this.Relay_In_4))) { return; }

            List<GameObject> list_4 = new List<GameObject>();
            // The Attacker itself is moved, not the Appearance child that the animations play on.
            list_4.Add(external_6);
            logic_uScriptAct_MoveToLocationRelative_targetArray_4 = list_4.ToArray();
            // The offset from In is the destination, taken relative to the Defender given as the
            // source.
            logic_uScriptAct_MoveToLocationRelative_location_4 = external_11;
            logic_uScriptAct_MoveToLocationRelative_source_4 = external_8;
            // The duration is the 0.5 / factor result that Relay_In_32 stored just before calling
            // this method.
            logic_uScriptAct_MoveToLocationRelative_totalTime_4 = local_35_System_Single;
            // The call only begins the motion; its end comes back through
            // uScriptAct_MoveToLocationRelative_Finished_4.
            logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.In(logic_uScriptAct_MoveToLocationRelative_targetArray_4, logic_uScriptAct_MoveToLocationRelative_location_4, logic_uScriptAct_MoveToLocationRelative_source_4, logic_uScriptAct_MoveToLocationRelative_totalTime_4);
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_MoveToLocationRelative_Out_4 = true;

    // Cancelled
    private bool logic_uScriptAct_MoveToLocationRelative_Cancelled_4 = true;

    // instance of class
    private uScriptAct_MoveToLocationRelative logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4 = new uScriptAct_MoveToLocationRelative( );
    // event inputs
    private UnityEngine.GameObject[] logic_uScriptAct_MoveToLocationRelative_targetArray_4 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// The defaults for location, source and duration are all replaced from the In arguments and
    /// the division result before each move.
    /// </summary>
    private UnityEngine.Vector3 logic_uScriptAct_MoveToLocationRelative_location_4 = new UnityEngine.Vector3( );
    private UnityEngine.GameObject logic_uScriptAct_MoveToLocationRelative_source_4 = default(UnityEngine.GameObject);
    private float logic_uScriptAct_MoveToLocationRelative_totalTime_4 = (float)0;

    void Relay_Cancel_4()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("224e1f17-efe6-4768-8b2a-2472fcc85e1b", "Move To Location Relative", new ContinueExecution(this.Relay_Cancel_4))) { return; }

            List<GameObject> list_4 = new List<GameObject>();
            list_4.Add(external_6);
            logic_uScriptAct_MoveToLocationRelative_targetArray_4 = list_4.ToArray();
            logic_uScriptAct_MoveToLocationRelative_location_4 = external_11;
            logic_uScriptAct_MoveToLocationRelative_source_4 = external_8;
            logic_uScriptAct_MoveToLocationRelative_totalTime_4 = local_35_System_Single;
            logic_uScriptAct_MoveToLocationRelative_uScriptAct_MoveToLocationRelative_4.Cancel(logic_uScriptAct_MoveToLocationRelative_targetArray_4, logic_uScriptAct_MoveToLocationRelative_location_4, logic_uScriptAct_MoveToLocationRelative_source_4, logic_uScriptAct_MoveToLocationRelative_totalTime_4);
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Move To Location Relative.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    void Relay_Connection_5()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("de31a108-e465-4eff-b9e3-1bb7614b7814", "", new ContinueExecution(this.Relay_Connection_5))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at In.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // 7bc14ac4-12fc-4b59-9861-0d11f88752c3 : 
    private UnityEngine.GameObject local_1_UnityEngine_GameObject=default(UnityEngine.GameObject);
    /// <summary>
    /// Last value of the found child seen by the previous/current checks; each check copies the
    /// current child into it.
    /// </summary>
    private UnityEngine.GameObject local_1_UnityEngine_GameObject_previous=default(UnityEngine.GameObject);
    /// <summary>
    /// Receives the Attacker just before each child search.
    /// </summary>
    private UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_Target_0 = default(UnityEngine.GameObject);
    
    void Relay_Connection_6()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("49dccbc6-1569-41bf-922e-cf9f76fb19df", "", new ContinueExecution(this.Relay_Connection_6))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Attacker.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    void Relay_Connection_7()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("19d4c9cd-d5ba-48f7-b238-b964a62f12a9", "", new ContinueExecution(this.Relay_Connection_7))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Focus.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    void Relay_Connection_8()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("cdc9b030-b721-4f5d-a1aa-c4b12a229a2d", "", new ContinueExecution(this.Relay_Connection_8))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Defender.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    void Relay_Connection_9()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("8f476310-f989-466c-95b7-ecf1e56f53de", "", new ContinueExecution(this.Relay_Connection_9))) { return; }

            // Raises the public event only when it has subscribers; invoking an event with none
            // would throw a NullReferenceException.
            if (Finished != null)
            {
                // A fresh, data-free args object is made for each raise.
                LogicEventArgs logicevent_8 = new LogicEventArgs();
                Finished(this, logicevent_8);
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Finished.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// [uScript Action] Play Animation (PlayAnimation.cs)
    /// Plays an animation sequence specified in the Animation Palette
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="Target">Target gameobject to be animated.</param>
    /// <param name="Animation">Animation name to play (case sensitive)</param>
    /// <param name="SpeedFactor">0-1 of normal(0.5 will be half), >1 will be fast forward.</param>
    /// <param name="AnimWrapMode">How the animation wraps when finished</param>
    /// <param name="StopOtherAnimations">Should other animations be stopped/blended.</param>
    void Relay_Finished_10()
    {
        // Runs when jumpB finishes. Past the checks it starts no further node, because the
        // sequence continues from the end of the move instead.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("fe04f0aa-b640-40bb-80b4-731d9c30385e", "Play Animation", new ContinueExecution(this.Relay_Finished_10))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Plays jumpB on the same found child with the same factor as speed. It is started from
    /// Relay_Finished_2.
    /// </summary>
    void Relay_In_10()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("fe04f0aa-b640-40bb-80b4-731d9c30385e", "Play Animation", new ContinueExecution(this.Relay_In_10))) { return; }

            List<GameObject> list_10 = new List<GameObject>();
            // Keeps the _previous copy in step with the current child before it is read.
            if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
                local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
            }
            list_10.Add(local_1_UnityEngine_GameObject);

            logic_uScriptAct_PlayAnimation_Target_10 = list_10.ToArray();
            // jumpB uses the same factor speed as jumpA.
            logic_uScriptAct_PlayAnimation_SpeedFactor_10 = external_13;
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10.In(logic_uScriptAct_PlayAnimation_Target_10, logic_uScriptAct_PlayAnimation_Animation_10, logic_uScriptAct_PlayAnimation_SpeedFactor_10, logic_uScriptAct_PlayAnimation_AnimWrapMode_10, logic_uScriptAct_PlayAnimation_StopOtherAnimations_10);
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_PlayAnimation_Out_10 = true;

    // instance of class
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_10 = new uScriptAct_PlayAnimation( );
    // event inputs
    private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_10 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// The second clip, played while the Attacker is moving.
    /// </summary>
    private string logic_uScriptAct_PlayAnimation_Animation_10 = "jumpB";
    /// <summary>
    /// The zero is overwritten with the factor before every play.
    /// </summary>
    private float logic_uScriptAct_PlayAnimation_SpeedFactor_10 = (float)0;
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_10 = UnityEngine.WrapMode.Once;
    private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_10 = (bool)true;

    void Relay_Connection_11()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("39a2b060-6ed5-428f-a04f-08107245698a", "", new ContinueExecution(this.Relay_Connection_11))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at offset.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// [uScript Action] Play Animation (PlayAnimation.cs)
    /// Plays an animation sequence specified in the Animation Palette
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="Target">Target gameobject to be animated.</param>
    /// <param name="Animation">Animation name to play (case sensitive)</param>
    /// <param name="SpeedFactor">0-1 of normal(0.5 will be half), >1 will be fast forward.</param>
    /// <param name="AnimWrapMode">How the animation wraps when finished</param>
    /// <param name="StopOtherAnimations">Should other animations be stopped/blended.</param>
    void Relay_Finished_12()
    {
        // Runs when jumpC finishes; this is the final step of the sequence.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("78908862-e3ee-4614-8bae-dbb642a210e3", "Play Animation", new ContinueExecution(this.Relay_Finished_12))) { return; }

            // Raises the graph's public Finished event.
            Relay_Connection_9();
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    /// <summary>
    /// Plays jumpC on the found child after the move has completed.
    /// </summary>
    void Relay_In_12()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("78908862-e3ee-4614-8bae-dbb642a210e3", "Play Animation", new ContinueExecution(this.Relay_In_12))) { return; }

            List<GameObject> list_12 = new List<GameObject>();
            // Keeps the _previous copy in step with the current child before it is read.
            if (local_1_UnityEngine_GameObject_previous!=local_1_UnityEngine_GameObject || !m_RegisteredForEvents)
    {
                local_1_UnityEngine_GameObject_previous=local_1_UnityEngine_GameObject;
            }
            list_12.Add(local_1_UnityEngine_GameObject);

            logic_uScriptAct_PlayAnimation_Target_12 = list_12.ToArray();
            logic_uScriptAct_PlayAnimation_SpeedFactor_12 = external_13;
            // Completion of jumpC comes back through uScriptAct_PlayAnimation_Finished_12.
            logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12.In(logic_uScriptAct_PlayAnimation_Target_12, logic_uScriptAct_PlayAnimation_Animation_12, logic_uScriptAct_PlayAnimation_SpeedFactor_12, logic_uScriptAct_PlayAnimation_AnimWrapMode_12, logic_uScriptAct_PlayAnimation_StopOtherAnimations_12);
            return;
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_PlayAnimation_Out_12 = true;

    // instance of class
    private uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_12 = new uScriptAct_PlayAnimation( );
    // event inputs
    private UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_12 = new UnityEngine.GameObject[] {};
    /// <summary>
    /// The third and last clip. Its completion is the only path that raises Finished.
    /// </summary>
    private string logic_uScriptAct_PlayAnimation_Animation_12 = "jumpC";
    /// <summary>
    /// The zero is overwritten with the factor before every play.
    /// </summary>
    private float logic_uScriptAct_PlayAnimation_SpeedFactor_12 = (float)0;
    private UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_12 = UnityEngine.WrapMode.Once;
    private bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_12 = (bool)true;

    void Relay_Connection_13()
    {
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("bb06b709-09d2-4444-8ba7-cd1dfb1dda4e", "", new ContinueExecution(this.Relay_Connection_13))) { return; }

        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at factor.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // 52f19410-0781-458c-b4f6-e287542bcd0c : 
    private float local_35_System_Single = (float)0;
    /// <summary>
    /// [uScript Action] Divide Float (DivideFloat.cs)
    /// Divides two floats
    /// </summary>
    /// <returns>
    /// void
    /// </returns>
    /// <param name="A">Float A</param>
    /// <param name="B">Float B</param>
    void Relay_In_32()
    {
        // Computes the move duration as a fixed 0.5 divided by the factor. For example, a factor
        // of 2 gives 0.25 seconds and a factor of 0.5 gives 1 second, so faster animations go with
        // shorter moves.
        if (relayCallCount++ < MaxRelayCallCount)
        {
            if (CheckDebugBreak("18dae816-cbbb-46da-b69f-eb11535a64e0", "Divide Float", new ContinueExecution(this.Relay_In_32))) { return; }

            // Only B changes between calls; A stays at its initial 0.5.
            logic_uScriptAct_DivideFloat_B_32 = external_13;
            logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_32.In(logic_uScriptAct_DivideFloat_A_32, logic_uScriptAct_DivideFloat_B_32, out logic_uScriptAct_DivideFloat_FloatResult_32, out logic_uScriptAct_DivideFloat_IntResult_32);
            // The float result is kept in local_35_System_Single. Relay_In_4 reads it, and
            // UpdateEditorValues reports it.
            local_35_System_Single = logic_uScriptAct_DivideFloat_FloatResult_32;
            
            
            // The move starts only when the action's Out property is true after the division.
            // Otherwise the chain stops here, and Finished is not raised.
            bool test_32 = logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_32.Out;
            if (test_32)
            {
                Relay_In_4();
                return;
            }
        }
        else
        {
            uScriptDebug.Log("Possible infinite loop detected in uScript jump.uscript at Divide Float.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
        }
    }

    // Out
    private bool logic_uScriptAct_DivideFloat_Out_32 = true;

    // instance of class
    private uScriptAct_DivideFloat logic_uScriptAct_DivideFloat_uScriptAct_DivideFloat_32 = new uScriptAct_DivideFloat( );
    // event inputs
    private float logic_uScriptAct_DivideFloat_A_32 = (float)0.5;
    /// <summary>
    /// Replaced with the factor before each division.
    /// </summary>
    private float logic_uScriptAct_DivideFloat_B_32 = (float)0;
    // event outputs
    private float logic_uScriptAct_DivideFloat_FloatResult_32;
    private int logic_uScriptAct_DivideFloat_IntResult_32;

    /// <summary>
    /// Reports the found child and the move duration to the editor's master component. Each value
    /// is sent under two keys, and this runs every normal frame and again when a breakpoint is hit.
    /// </summary>
    private void UpdateEditorValues()
    {
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jump.uscript:1", local_1_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("7bc14ac4-12fc-4b59-9861-0d11f88752c3", local_1_UnityEngine_GameObject);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("jump.uscript:35", local_35_System_Single);
        uScript_MasterComponent.LatestMasterComponent.UpdateNodeValue("52f19410-0781-458c-b4f6-e287542bcd0c", local_35_System_Single);
    }

    /// <summary>
    /// Parameterless, so any Relay_ method can be stored as the point at which to resume after a
    /// breakpoint.
    /// </summary>
    private delegate void ContinueExecution();

    /// <summary>
    /// Carries no data; the event conveys completion only.
    /// </summary>
    public class LogicEventArgs : System.EventArgs
    {
        public LogicEventArgs()
        {
        }

    }

    /// <summary>
    /// Returns true when the calling relay must stop. The first hit on a breakpointed node pauses
    /// play and records the relay. When Update re-runs that relay, the node's guid already matches
    /// CurrentBreakpoint, so the check clears it and returns false, letting the node execute.
    /// </summary>
    private bool CheckDebugBreak(string guid, string name, ContinueExecution method)
    {
        // While one breakpoint is pending, every other relay also stops immediately, so nothing
        // advances until Update resumes the stored relay.
        if (m_Breakpoint)
            return true;

        if (uScript_MasterComponent.LatestMasterComponent.HasBreakpoint(guid))
        {
            // A matching CurrentBreakpoint marks the resumed call. Clearing it lets the next pass
            // through this node break again.
            if (uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint == guid)
            {
                uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = string.Empty;
                return false;
            }

            // Recording the guid is what lets the resumed call pass the check above.
            uScript_MasterComponent.LatestMasterComponent.CurrentBreakpoint = guid;
            UpdateEditorValues();
            Debug.Log("uScript BREAK Node:" + name + " ((Time: " + Time.time + ")");
            // Debug.Break pauses the Unity editor.
            Debug.Break();
            // Storing the continuation and setting m_Breakpoint together make Update re-run this
            // relay and make other relays wait.
            m_ContinueExecution = new ContinueExecution(method);
            m_Breakpoint = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Set only by CheckDebugBreak and cleared by Update just before it is invoked.
    /// </summary>
    private ContinueExecution m_ContinueExecution = null;
    /// <summary>
    /// True from a breakpoint hit until Update resumes. While it is set, CheckDebugBreak blocks
    /// every relay.
    /// </summary>
    private bool m_Breakpoint = false;
    /// <summary>
    /// Shared by all relays. Update resets it each frame while it is below MaxRelayCallCount.
    /// </summary>
    private int relayCallCount = 0;
}
