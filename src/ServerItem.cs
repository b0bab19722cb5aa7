/*
 * Displays one server entry in the list and makes it the current server when clicked.
 */
using Assets.Core;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;


public class ServerItem : MonoBehaviour
{
	public UILabel NameLabe;
	public UISprite BG;
	
	private GameServer _server;
	public GameServer Server
	{
		get{return _server;}
		// The value must be non-null, since its name and login state are read at once; servers
		// refusing CanLogin(false) are drawn at half alpha.
		set{
			_server = value; 
			NameLabe.text=_server.Name;
			Color c = BG.color;
			c.a = _server.CanLogin(false)?1:0.5f;
			BG.color = c;
		}
	}

	void OnClick()
	{
	    // The server is selected and the panel returns to Login only when CanLogin(true) allows
	    // it.
	    if(_server.CanLogin(true))
		{
            Module<GameOnlineManager>.Instance.ServerManager.SetCurrentServer(_server);
			LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
		}
	}
}
