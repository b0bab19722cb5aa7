/*
 * Fills the server list panel each time it becomes visible, with one grid item per known server
 * plus the recommended and recent slots.
 */
using Assets.Core;
using Assets.Core.PAL;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;


public class LoginSub_SvrList : MonoBehaviour
{
	public UIItemGrid Grid;
	public ServerItem RecentServer;
	public ServerItem RecommendServer;
	
	public void ShowUI(bool show)
	{
		if(gameObject.active == show)
		{
			return;
		}
		// Nothing is rebuilt when the panel is hidden or already in the requested state.
		gameObject.SetActiveRecursively(show);
		if(!show)
		{
			return;
		}
        GameServerManager mgr = Module<GameOnlineManager>.Instance.ServerManager;
        // Items are assigned in GameServers enumeration order, so grid index n holds the n-th
        // server.
        Grid.SetCount(mgr.GameServers.Count);
		int idx = 0;
        foreach (GameServer srv in mgr.GameServers)
		{
			GameObject go = Grid.GetItem(idx++);
			go.GetComponent<ServerItem>().Server=srv;
		}
        RecommendServer.Server=mgr.GetRecommend();
        GameAccount acc = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount;
        GameServer svrRecent= null;
        // A recent server is looked up only for an existing account that is not New; if none is
        // found, the recent slot is hidden.
        if(null!=acc && !acc.New)
        {
            svrRecent = mgr.GetServer(acc.RecentServer);
        }

        if (null != svrRecent)
        {
            RecentServer.gameObject.SetActiveRecursively(true);
            RecentServer.Server = svrRecent;
        }
        else
        {
            RecentServer.gameObject.SetActiveRecursively(false);
        }
	}
	public void OnClose()
	{
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
	}
}
