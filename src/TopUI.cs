/*
 * Drives the ranking screen through its UIBlock toggle. Opening registers handlers for the
 * top-rank reply and the arena PK reply, then requests the ranking. Closing unregisters both and
 * clears the TopList on topListObj. A top-rank reply is decoded and passed to TopList.refreshList.
 * A PK reply keeps the ArenaUI block in the stack, sets the world map's battle scene and pushes
 * BattleState.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ArenaModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core.Network;
using Assets.Core;
using Assets.Core.Helper;

public class TopUI : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    private void OnUIToggle(UIBlock ui)
    {
		if(ui.Opened)
		{
			GameOnlineManager.MainConnection.RegisterMsg((ushort)theDungeonMannager.DUNGEON_MSG.MSG_GETTOPRANK_INFO_SC, new PkgMsgEventHandler(onGetTopRankInfo));
			GameOnlineManager.MainConnection.RegisterMsg((ushort)ARENA_MSG.MSG_DO_ARENA_PK_SC, new PkgMsgEventHandler(onRequestPK));
			// The request is sent only after the handler is registered, so the reply has a
			// receiver.
			requestTopRank();
		}
		else
		{
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)theDungeonMannager.DUNGEON_MSG.MSG_GETTOPRANK_INFO_SC, new PkgMsgEventHandler(onGetTopRankInfo));
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)ARENA_MSG.MSG_DO_ARENA_PK_SC, new PkgMsgEventHandler(onRequestPK));
			
			TopList topList = topListObj.GetComponent<TopList>();
			topList.clear();
		}
    }

    #region 网络消息
    void requestTopRank()
	{
		CMD_GETTOPRANK_INFOCS req = new CMD_GETTOPRANK_INFOCS();
		req.Cmd = (ushort)(theDungeonMannager.DUNGEON_MSG.MSG_GETTOPRANK_INFO_CS);
		req.m_RequestTopInfo = 1;
		
		GameOnlineManager.MainConnection.SendMsg(req);
	}

	void onGetTopRankInfo(ref byte[] data,int msgLen)
	{
		CMD_GETTOPRANK_INFOSC topRankInfo = new CMD_GETTOPRANK_INFOSC();
        // Decoding reads msgLen bytes from offset 0 of the received buffer.
        topRankInfo.Decode(ref data, 0, msgLen);

		TopList topList = topListObj.GetComponent<TopList>();
		
		// Rows are appended to the list, so a second reply while the block stays open adds more
		// rows.
		topList.refreshList(ref topRankInfo);
	}

	protected void onRequestPK(ref byte[] data,int msgLen)
	{
        CMD_DO_ARENA_PKSC pk = new CMD_DO_ARENA_PKSC();
        pk.Decode(ref data,0,msgLen);

        // These are set before the state push, so both are in place when BattleState starts.
        ArenaUI.Instance.GetComponent<UIBlock>().KeepInStack = true;
        Module<WorldmapModule>.Instance.BattleScene = battleScene;

		StateManager.Instance.PushState("BattleState");	
	}
    #endregion

    public GameObject topListObj;

    /// <summary>
    /// Set in the Inspector; onRequestPK passes this name to the world map module as the battle
    /// scene.
    /// </summary>
    public string battleScene = "BattleScene_posuichengzhan";
}
