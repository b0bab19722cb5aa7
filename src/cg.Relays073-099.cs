/*
 * Each method runs one step of a node graph on the partial class cg, and every one starts with the
 * same guard on relayCallCount against MaxRelayCallCount. Most then call CheckDebugBreak, which
 * can stop the step. An In relay puts one GameObject field into a one-element target array and
 * passes it, along with settings stored in fields, to a fade, set-active, subtitle, animation or
 * delay action object. Where the code tests that action's Out or AfterDelay flag, it calls the
 * next In relays directly, so chains such as 80 → 86 → 87 and 90 → 89 → 97, 99, 101, 102 run
 * inside one call stack. Finished_ relays 77, 78 and 79 start further relays, and the other
 * Finished_ relays return once past the guard and the hook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class cg : uScriptLogic
{
        
	/// <summary>
	/// Runs the UI Fade action for node 73 on local_42, its only target. No Out flag is tested, so
	/// nothing in this method starts a later relay.
	/// </summary>
	private void Relay_In_73()
	{
		// The increment is a post-increment, so the test sees the count before it rises, and the
		// count rises even when the test fails. With MaxRelayCallCount at 3 and a count of 0,
		// three calls pass (seeing 0, 1 and 2) and the fourth sees 3 and takes the warning branch.
		// No relay in this class lowers the count.
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			// CheckDebugBreak receives an id string, the node label and a delegate back to this
			// same method. When it returns true, the step stops before any field is touched, so
			// the action is not run on this call.
			if ( CheckDebugBreak( "77b4d7eb-fa0b-4bae-8616-9f12e8ca085a", "UI Fade", new ContinueExecution( Relay_In_73 ) ) )
			{
				return;
			}
			
			// A new list is made on each call, so the target array never carries objects from an
			// earlier run.
			System.Collections.Generic.List<UnityEngine.GameObject> local_46_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			// Either branch leaves the _previous field equal to local_42. When the test is false,
			// the two already compare equal and m_RegisteredForEvents is true, so there is nothing
			// to change.
			if (  (local_42_UnityEngine_GameObject_previous != local_42_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_42_UnityEngine_GameObject_previous = local_42_UnityEngine_GameObject;
			}
			// A null local_42 is still added, which gives an array of length one holding null
			// rather than an empty array.
			local_46_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_42_UnityEngine_GameObject);
			// ToArray copies the list, so the target field holds its own one-element array.
			logic_uScriptAct_UIFadeInOut_Target_73 = 
				local_46_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			// Only the target field is set in this method. The fade time and direction are passed
			// exactly as the node's fields hold them when this line runs.
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_73.In(logic_uScriptAct_UIFadeInOut_Target_73, logic_uScriptAct_UIFadeInOut_FadeTime_73, logic_uScriptAct_UIFadeInOut_IsFadeIn_73);
			return;
		}
		else
		{
			// This branch is reached when the guard fails. The action is skipped and only a
			// warning is logged, so the flow stops at this node without running anything further.
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Runs Set Active for node 75 on local_4, the same object that node 78 fades.
	/// Relay_Finished_78 calls this relay, so this set-active follows that fade's Finished_ relay.
	/// </summary>
	private void Relay_In_75()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "4ebe312a-b758-45bb-ae3c-83da1c2dbff5", "Set Active", new ContinueExecution( Relay_In_75 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_12_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			// Does the same _previous bookkeeping as Relay_In_73, here for local_4; afterwards
			// local_4_UnityEngine_GameObject_previous matches local_4.
			if (  (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
			}
			local_12_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_4_UnityEngine_GameObject);
			logic_uScriptAct_SetActive_Target_75 = 
				local_12_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			// The Active flag is a stored field passed unchanged. No Out test follows, so this
			// relay ends its branch of the chain.
			logic_uScriptAct_SetActive_uScriptAct_SetActive_75.In(logic_uScriptAct_SetActive_Target_75, logic_uScriptAct_SetActive_Active_75);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Runs Set Active for node 76 on local_5, the object that node 77 fades. Relay_Finished_77
	/// calls this relay before it calls Relay_In_53.
	/// </summary>
	private void Relay_In_76()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "4c12f658-a8e3-4084-9775-9fd78c7752fb", "Set Active", new ContinueExecution( Relay_In_76 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_19_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject;
			}
			local_19_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_5_UnityEngine_GameObject);
			logic_uScriptAct_SetActive_Target_76 = 
				local_19_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_SetActive_uScriptAct_SetActive_76.In(logic_uScriptAct_SetActive_Target_76, logic_uScriptAct_SetActive_Active_76);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Past the guard and the debug hook, this relay runs Relay_In_76 and then Relay_In_53 in that
	/// order on one call stack. Node 76's set-active on local_5 therefore completes before node 53
	/// starts. It passes the same id string to CheckDebugBreak as Relay_In_77.
	/// </summary>
	private void Relay_Finished_77()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "9d8a3fed-f333-4014-bb1d-29f5f3171822", "UI Fade", new ContinueExecution( Relay_Finished_77 ) ) )
			{
				return;
			}
			
			// Each of these two calls goes through its own guard, so each one adds at least one
			// more to relayCallCount.
			Relay_In_76();
			Relay_In_53();
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_5 with node 77's stored time and direction. No Out flag is tested here;
	/// follow-on work is in Relay_Finished_77.
	/// </summary>
	private void Relay_In_77()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "9d8a3fed-f333-4014-bb1d-29f5f3171822", "UI Fade", new ContinueExecution( Relay_In_77 ) ) )
			{
				return;
			}
			
			// The list name local_46 also appears in Relay_In_73, but this is a separate list
			// local to this method; the object added here is local_5.
			System.Collections.Generic.List<UnityEngine.GameObject> local_46_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_5_UnityEngine_GameObject_previous != local_5_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_5_UnityEngine_GameObject_previous = local_5_UnityEngine_GameObject;
			}
			// local_5 also feeds node 76's set-active, so both nodes act on whatever object
			// local_5 holds when each one runs.
			local_46_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_5_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_77 = 
				local_46_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_77.In(logic_uScriptAct_UIFadeInOut_Target_77, logic_uScriptAct_UIFadeInOut_FadeTime_77, logic_uScriptAct_UIFadeInOut_IsFadeIn_77);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Runs Relay_In_75 (set active on local_4, the object that node 78 fades) and then
	/// Relay_In_47.
	/// </summary>
	private void Relay_Finished_78()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "556995ab-a9f5-43bc-8899-f1d0f366eac7", "UI Fade", new ContinueExecution( Relay_Finished_78 ) ) )
			{
				return;
			}
			
			Relay_In_75();
			Relay_In_47();
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_4 using node 78's stored settings. With Relay_Finished_78 and Relay_In_75, this
	/// gives a fade followed by a set-active on the same object.
	/// </summary>
	private void Relay_In_78()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "556995ab-a9f5-43bc-8899-f1d0f366eac7", "UI Fade", new ContinueExecution( Relay_In_78 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_46_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_4_UnityEngine_GameObject_previous != local_4_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_4_UnityEngine_GameObject_previous = local_4_UnityEngine_GameObject;
			}
			local_46_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_4_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_78 = 
				local_46_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_78.In(logic_uScriptAct_UIFadeInOut_Target_78, logic_uScriptAct_UIFadeInOut_FadeTime_78, logic_uScriptAct_UIFadeInOut_IsFadeIn_78);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Once past the guard and the debug hook, this relay only forwards to Relay_In_145.
	/// </summary>
	private void Relay_Finished_79()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "88a4cd37-6804-4120-a44e-14345934b8c6", "UI Fade", new ContinueExecution( Relay_Finished_79 ) ) )
			{
				return;
			}
			
			Relay_In_145();
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_63 with node 79's stored settings. No Out flag is tested; the follow-on step
	/// hangs off Relay_Finished_79.
	/// </summary>
	private void Relay_In_79()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "88a4cd37-6804-4120-a44e-14345934b8c6", "UI Fade", new ContinueExecution( Relay_In_79 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_12_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_63_UnityEngine_GameObject_previous != local_63_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_63_UnityEngine_GameObject_previous = local_63_UnityEngine_GameObject;
			}
			local_12_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_63_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_79 = 
				local_12_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_79.In(logic_uScriptAct_UIFadeInOut_Target_79, logic_uScriptAct_UIFadeInOut_FadeTime_79, logic_uScriptAct_UIFadeInOut_IsFadeIn_79);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Runs Set Active on local_7. If the action's Out flag is true, it then starts Relay_In_86 (a
	/// delay) and Relay_In_136, in that order.
	/// </summary>
	private void Relay_In_80()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "bd664549-6df9-46d7-8423-d7dca3d3ebbc", "Set Active", new ContinueExecution( Relay_In_80 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_12_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_7_UnityEngine_GameObject_previous != local_7_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_7_UnityEngine_GameObject_previous = local_7_UnityEngine_GameObject;
			}
			local_12_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_7_UnityEngine_GameObject);
			logic_uScriptAct_SetActive_Target_80 = 
				local_12_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			// Out is read straight after In on the same action object, so only the value that In
			// left in Out decides the branch.
			logic_uScriptAct_SetActive_uScriptAct_SetActive_80.In(logic_uScriptAct_SetActive_Target_80, logic_uScriptAct_SetActive_Active_80);
			if ( logic_uScriptAct_SetActive_uScriptAct_SetActive_80.Out == true )
			{
				// Relay_In_86 runs to completion, including any relays it starts, before
				// Relay_In_136 begins.
				Relay_In_86();
				Relay_In_136();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Set Active.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Past the guard and the debug hook this relay does nothing more, but each call still adds one
	/// to relayCallCount.
	/// </summary>
	private void Relay_Finished_81()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "ba7c9be7-8e9d-4ddf-9375-1300f7c2d32d", "Play Subtitle", new ContinueExecution( Relay_Finished_81 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Plays node 81's stored subtitle on local_138, the single target shared by subtitle nodes 81
	/// to 85. When Out is true, it starts Relay_In_16.
	/// </summary>
	private void Relay_In_81()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "ba7c9be7-8e9d-4ddf-9375-1300f7c2d32d", "Play Subtitle", new ContinueExecution( Relay_In_81 ) ) )
			{
				return;
			}
			
			// This relay and Relays 82 to 85 each build their own array from local_138. A change
			// to that one field therefore moves all five subtitle nodes to the new object.
			System.Collections.Generic.List<UnityEngine.GameObject> local_139_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
			}
			local_139_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_138_UnityEngine_GameObject);
			logic_uScriptAct_PlaySubtitle_Target_81 = 
				local_139_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_81.In(logic_uScriptAct_PlaySubtitle_Target_81, logic_uScriptAct_PlaySubtitle_Subtitle_81);
			
			if ( logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_81.Out == true )
			{
				Relay_In_16();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_82()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "1672739f-d1fb-49f1-8561-5eab502d0af4", "Play Subtitle", new ContinueExecution( Relay_Finished_82 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Follows the same pattern as Relay_In_81 on local_138 with node 82's subtitle; when Out is
	/// true, it starts Relay_In_20 instead.
	/// </summary>
	private void Relay_In_82()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "1672739f-d1fb-49f1-8561-5eab502d0af4", "Play Subtitle", new ContinueExecution( Relay_In_82 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_139_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
			}
			local_139_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_138_UnityEngine_GameObject);
			logic_uScriptAct_PlaySubtitle_Target_82 = 
				local_139_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_82.In(logic_uScriptAct_PlaySubtitle_Target_82, logic_uScriptAct_PlaySubtitle_Subtitle_82);
			
			// This Out test is the only place in this relay where the chain can continue.
			if ( logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_82.Out == true )
			{
				Relay_In_20();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_83()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "c339eb0d-45b9-4134-93cd-9159db9af3f1", "Play Subtitle", new ContinueExecution( Relay_Finished_83 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Plays node 83's subtitle on local_138. There is no Out test, so this relay starts no further
	/// relay itself.
	/// </summary>
	private void Relay_In_83()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "c339eb0d-45b9-4134-93cd-9159db9af3f1", "Play Subtitle", new ContinueExecution( Relay_In_83 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_139_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
			}
			local_139_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_138_UnityEngine_GameObject);
			logic_uScriptAct_PlaySubtitle_Target_83 = 
				local_139_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_83.In(logic_uScriptAct_PlaySubtitle_Target_83, logic_uScriptAct_PlaySubtitle_Subtitle_83);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_84()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "6c2ee851-3f97-44f7-bda8-4b44da4088b4", "Play Subtitle", new ContinueExecution( Relay_Finished_84 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Plays node 84's subtitle on local_138 with no Out test. It matches Relay_In_83 apart from
	/// its own fields.
	/// </summary>
	private void Relay_In_84()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "6c2ee851-3f97-44f7-bda8-4b44da4088b4", "Play Subtitle", new ContinueExecution( Relay_In_84 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_139_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
			}
			local_139_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_138_UnityEngine_GameObject);
			logic_uScriptAct_PlaySubtitle_Target_84 = 
				local_139_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_84.In(logic_uScriptAct_PlaySubtitle_Target_84, logic_uScriptAct_PlaySubtitle_Subtitle_84);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_85()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "1f764276-f43e-4141-be66-7952f51b0010", "Play Subtitle", new ContinueExecution( Relay_Finished_85 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Plays node 85's subtitle on local_138 with no Out test. Like Relays 83 and 84, it is a dead
	/// end in this class.
	/// </summary>
	private void Relay_In_85()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "1f764276-f43e-4141-be66-7952f51b0010", "Play Subtitle", new ContinueExecution( Relay_In_85 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_139_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_138_UnityEngine_GameObject_previous != local_138_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_138_UnityEngine_GameObject_previous = local_138_UnityEngine_GameObject;
			}
			local_139_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_138_UnityEngine_GameObject);
			logic_uScriptAct_PlaySubtitle_Target_85 = 
				local_139_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_PlaySubtitle_uScriptAct_PlaySubtitle_85.In(logic_uScriptAct_PlaySubtitle_Target_85, logic_uScriptAct_PlaySubtitle_Subtitle_85);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Subtitle.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Starts node 86's delay with its stored duration. If the delay already reports AfterDelay, it
	/// runs Relay_In_87 and then Relay_In_90. Otherwise those two relays are started only through
	/// Relay_DrivenDelay_86.
	/// </summary>
	private void Relay_In_86()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "4b4a6680-a25c-4824-b23e-8e521d5055e6", "Delay", new ContinueExecution( Relay_In_86 ) ) )
			{
				return;
			}
			
			logic_uScriptAct_Delay_uScriptAct_Delay_86.In(logic_uScriptAct_Delay_Duration_86);
			// Marks the delay as driven. Relay_DrivenDelay_86 overwrites this field with the
			// result of DrivenDelay() before it reads it.
			logic_uScriptAct_Delay_DrivenDelay_86 = true;
			
			// The same two relays, in the same order, are started from Relay_DrivenDelay_86, so
			// either path leads to the same follow-on steps.
			if ( logic_uScriptAct_Delay_uScriptAct_Delay_86.AfterDelay == true )
			{
				Relay_In_87();
				Relay_In_90();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Polls node 86's delay through DrivenDelay(). It starts Relay_In_87 and Relay_In_90 only when
	/// that call returns true and AfterDelay is set. Unlike the In relays, it has no
	/// CheckDebugBreak step.
	/// </summary>
	private void Relay_DrivenDelay_86()
	{
		if (  relayCallCount++ < MaxRelayCallCount )
		{
			logic_uScriptAct_Delay_DrivenDelay_86 = logic_uScriptAct_Delay_uScriptAct_Delay_86.DrivenDelay();
			// Both conditions must hold. If DrivenDelay() returns false or AfterDelay is false,
			// nothing runs and the call only adds one to relayCallCount.
			if ( logic_uScriptAct_Delay_DrivenDelay_86 == true && logic_uScriptAct_Delay_uScriptAct_Delay_86.AfterDelay == true )
			{
				Relay_In_87();
				Relay_In_90();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_87()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "257cd29e-62d6-4759-81db-2799c4b51060", "Play Animation", new ContinueExecution( Relay_Finished_87 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Plays node 87's stored animation on local_88 with its speed factor, wrap mode and
	/// stop-others flag. When Out is true, it starts Relay_In_112.
	/// </summary>
	private void Relay_In_87()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "257cd29e-62d6-4759-81db-2799c4b51060", "Play Animation", new ContinueExecution( Relay_In_87 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_92_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_88_UnityEngine_GameObject_previous != local_88_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_88_UnityEngine_GameObject_previous = local_88_UnityEngine_GameObject;
			}
			local_92_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_88_UnityEngine_GameObject);
			logic_uScriptAct_PlayAnimation_Target_87 = 
				local_92_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			// Four of the five arguments come straight from node 87's fields; only the target
			// array is rebuilt on each call.
			logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_87.In(logic_uScriptAct_PlayAnimation_Target_87, logic_uScriptAct_PlayAnimation_Animation_87, logic_uScriptAct_PlayAnimation_SpeedFactor_87, logic_uScriptAct_PlayAnimation_AnimWrapMode_87, logic_uScriptAct_PlayAnimation_StopOtherAnimations_87);
			if ( logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_87.Out == true )
			{
				Relay_In_112();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Play Animation.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Starts node 89's delay in the same way as Relay_In_86, but it fans out to four relays: 97,
	/// 99, 101 and 102, in that order.
	/// </summary>
	private void Relay_In_89()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "2bbc12b7-37ad-49fa-a26c-275d83bb6920", "Delay", new ContinueExecution( Relay_In_89 ) ) )
			{
				return;
			}
			
			logic_uScriptAct_Delay_uScriptAct_Delay_89.In(logic_uScriptAct_Delay_Duration_89);
			logic_uScriptAct_Delay_DrivenDelay_89 = true;
			
			// The four calls run one after another on this stack, each with its own guard. This
			// branch therefore adds at least four to relayCallCount beyond this method's own
			// increment.
			if ( logic_uScriptAct_Delay_uScriptAct_Delay_89.AfterDelay == true )
			{
				Relay_In_97();
				Relay_In_99();
				Relay_In_101();
				Relay_In_102();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Polls node 89's delay in the same way Relay_DrivenDelay_86 polls node 86's delay. It fires
	/// the same four relays only when DrivenDelay() returns true and AfterDelay is set.
	/// </summary>
	private void Relay_DrivenDelay_89()
	{
		if (  relayCallCount++ < MaxRelayCallCount )
		{
			logic_uScriptAct_Delay_DrivenDelay_89 = logic_uScriptAct_Delay_uScriptAct_Delay_89.DrivenDelay();
			if ( logic_uScriptAct_Delay_DrivenDelay_89 == true && logic_uScriptAct_Delay_uScriptAct_Delay_89.AfterDelay == true )
			{
				Relay_In_97();
				Relay_In_99();
				Relay_In_101();
				Relay_In_102();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at Delay.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_90()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "bb34bf0e-2f8f-4382-bdf0-50e9218c4e3a", "UI Fade", new ContinueExecution( Relay_Finished_90 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_91 and, when Out is true, starts the node 89 delay. local_91 is also the target
	/// of node 99, which that delay can start.
	/// </summary>
	private void Relay_In_90()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "bb34bf0e-2f8f-4382-bdf0-50e9218c4e3a", "UI Fade", new ContinueExecution( Relay_In_90 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_100_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_91_UnityEngine_GameObject_previous != local_91_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_91_UnityEngine_GameObject_previous = local_91_UnityEngine_GameObject;
			}
			local_100_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_91_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_90 = 
				local_100_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_90.In(logic_uScriptAct_UIFadeInOut_Target_90, logic_uScriptAct_UIFadeInOut_FadeTime_90, logic_uScriptAct_UIFadeInOut_IsFadeIn_90);
			// When every Out and AfterDelay flag along the way is already true, one call to
			// Relay_In_86 reaches Relay_In_99 on a single stack: 86 → 90 → 89 → 97, 99.
			if ( logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_90.Out == true )
			{
				Relay_In_89();
			}
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_97()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "c5faac73-1e7d-4f22-9134-f9993650548f", "UI Fade", new ContinueExecution( Relay_Finished_97 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_98 with node 97's stored time and direction. There is no Out test, so the chain
	/// stops here on this side.
	/// </summary>
	private void Relay_In_97()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "c5faac73-1e7d-4f22-9134-f9993650548f", "UI Fade", new ContinueExecution( Relay_In_97 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_106_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			if (  (local_98_UnityEngine_GameObject_previous != local_98_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_98_UnityEngine_GameObject_previous = local_98_UnityEngine_GameObject;
			}
			local_106_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_98_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_97 = 
				local_106_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_97.In(logic_uScriptAct_UIFadeInOut_Target_97, logic_uScriptAct_UIFadeInOut_FadeTime_97, logic_uScriptAct_UIFadeInOut_IsFadeIn_97);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// This relay only passes the guard and the debug hook and then returns.
	/// </summary>
	private void Relay_Finished_99()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "253778bc-f3aa-458a-b3fb-9ddaa852efd7", "UI Fade", new ContinueExecution( Relay_Finished_99 ) ) )
			{
				return;
			}
			
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
	
	/// <summary>
	/// Fades local_91 again, this time with node 99's own stored time and direction. Its target
	/// field is separate from node 90's, even though both hold local_91.
	/// </summary>
	private void Relay_In_99()
	{
		if ( relayCallCount++ < MaxRelayCallCount )
		{
			if ( CheckDebugBreak( "253778bc-f3aa-458a-b3fb-9ddaa852efd7", "UI Fade", new ContinueExecution( Relay_In_99 ) ) )
			{
				return;
			}
			
			System.Collections.Generic.List<UnityEngine.GameObject> local_100_System_Collections_Generic_List_UnityEngine_GameObject_ = new System.Collections.Generic.List<UnityEngine.GameObject>();
			// This uses the same field pair as Relay_In_90, so whichever of the two runs second
			// finds them already equal, unless local_91 changed in between.
			if (  (local_91_UnityEngine_GameObject_previous != local_91_UnityEngine_GameObject) || !m_RegisteredForEvents )
			{
				local_91_UnityEngine_GameObject_previous = local_91_UnityEngine_GameObject;
			}
			local_100_System_Collections_Generic_List_UnityEngine_GameObject_ .Add(local_91_UnityEngine_GameObject);
			logic_uScriptAct_UIFadeInOut_Target_99 = 
				local_100_System_Collections_Generic_List_UnityEngine_GameObject_.ToArray();
			
			
			
			logic_uScriptAct_UIFadeInOut_uScriptAct_UIFadeInOut_99.In(logic_uScriptAct_UIFadeInOut_Target_99, logic_uScriptAct_UIFadeInOut_FadeTime_99, logic_uScriptAct_UIFadeInOut_IsFadeIn_99);
			return;
		}
		else
		{
			uScriptDebug.Log("Possible infinite loop detected in uScript cg.uscript at UI Fade.  If this is in error you can change the Maximum Node Recursion in the Preferences Panel and regenerate the script.", uScriptDebug.Type.Warning);
		}
	}
}
