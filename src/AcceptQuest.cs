/*
 * Handles a click on a quest entry in an interactive dialog. It first clears the host's quest
 * items, then acts on the quest's status byte: it sends an accept command, sends a submit command
 * carrying the host's building ID, or switches the host to its choice table. Each network send is
 * followed by a wait registration for the same command value.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class AcceptQuest : MonoBehaviour {
	
	private SimpleQuestInfo questInfo = null;
	public SimpleQuestInfo QuestInfo
	{	  
		set 
		{
			questInfo = value;
		}
		get
		{
			return questInfo;
		}
	}
	public GameObject host;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
		
		InteractiveUI newHost = host.GetComponent<InteractiveUI>();
		newHost.clearQuestItem();
		
		Debug.Log("QuestAccept is clicked");

		// Status 1 sends an accept request, and the same command value is registered with
		// UIMsgCenter so the UI waits for its reply.
		if(QuestInfo.m_bQuestStatus == 1)
		{
			//message 
			CMD_ACCEPT_QUESTCS cmd = new CMD_ACCEPT_QUESTCS();
			cmd.Cmd = 14503;
			cmd.m_dwQuestID = QuestInfo.m_dwQuestID;			
			GameOnlineManager.MainConnection.SendMsg(cmd);
			UIMsgCenter.WaitForNetMsg(14503,2,60);
		}
		else if(QuestInfo.m_bQuestStatus == 0)
		{
			QuestManager QuestMgr = Module<QuestModule>.Instance.QuestMgr;
			// Status 0 submits only when the local quest manager knows the quest and its
			// Accomplish field is 0; otherwise the click only clears the items.
			Quest quest = QuestMgr.getQuestbyID(QuestInfo.m_dwQuestID);
			//if normal quest, then do the apporiate action
			if(quest != null &&  quest.Accomplish == 0)
			{
				//send message for submit
				CMD_SUBMIT_QUESTCS cmd = new CMD_SUBMIT_QUESTCS();
				cmd.Cmd = 14505;
				cmd.m_dwQuestID = QuestInfo.m_dwQuestID;	
				cmd.m_dwBuildingID = (uint) newHost.BuildingID;
				GameOnlineManager.MainConnection.SendMsg(cmd);
				UIMsgCenter.WaitForNetMsg(14505,2,60);
			}
		}
		else
		{
			//go to choice table
			if(newHost != null)
			{
				// Any other status switches the host to its choice table and then closes it.
				newHost.showTable();
				newHost.close();
			}
		}
		
	}
	
}
