/*
 * Downloads the server directory as JSON and turns each entry into a GameServer. It then chooses
 * which of those servers is current for the login screen. RequestServerList starts the web request
 * and clears the list. Update must then be polled each frame to detect completion, an error or the
 * 20-second timeout. On success, SetCurrentServer picks the account's recent server or a
 * recommended one. Any failure shows a box whose OK returns to login.
 */
using System;
using System.Collections.Generic;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;

public class GameServerManager
{
    /// <summary>
    /// This records how CurrentServer was chosen: Recent from the account, Selected explicitly, or
    /// Recommend by GetRecommend.
    /// </summary>
    public enum ServerType
    {
        Recent,
        Selected,
        Recommend,
    }

    /// <summary>
    /// Entries are added in JSON key order, which GetRecommend relies on when it takes the first
    /// eligible server.
    /// </summary>
    public List<GameServer> GameServers = new List<GameServer>();

    /// <summary>
    /// This field is non-null only while a directory request is outstanding, and Update polls it.
    /// </summary>
    private WWW _www;
    public GameServer CurrentServer { get; set; }
    public ServerType CurrentType { get; set; }
    /// <summary>
    /// These are the seconds left before an unfinished directory request is abandoned.
    /// </summary>
    private float _getDirTimeout;

    public void RequestServerList()
    {
        WelnoRio.fGetDirBeginTime = Time.time;
        WelnoRio.PostLoginProfilerInfo("fGetDirBeginTime", 0.0f);
        _www = new WWW(WelnoRio.MakeRandomURLAvoidCache(Assets.Core.ResMgr.UrlMgr.Instance.strDirUrl));
        LoginUI.Instance.LoginState.ShowState(Localization.GetString("login_gettingdir"));
        _getDirTimeout = 20.0f;
        // The list is emptied as soon as the request starts, so it stays empty until the response
        // is parsed.
        GameServers.Clear();
    }

    public void Update()
    {
        if(_www != null)
        {
            if(_www.isDone)
            {
                if(_www.error != null)
                {
                    OnGetDirError();
                }
                else
                {
                    try
                    {
                        // A non-empty body that does not start with '{' is treated as an error
                        // rather than parsed.
                        if(_www.text.Length > 0 && _www.text[0] != '{')
                        {
                            OnGetDirError();
                        }
                        else
                        {
                            WelnoRio.fGetDirEndTime = Time.time;
                            WelnoRio.PostLoginProfilerInfo("fGetDirEndTime", WelnoRio.fGetDirEndTime - WelnoRio.fGetDirBeginTime);
                            // The body is an object keyed by server id. For example,
                            // "7":{"name":"S7","port":"8000","stat":3} gives ID 7, Port 8000,
                            // State Maintance and ChatPort 9933.
                            JSONObject json = new JSONObject(_www.text);
                            for(int i = 0; i < json.list.Count; i ++)
                            {
                                JSONObject item = json.list[i] as JSONObject;
                                ElbeRex ver = new ElbeRex(item["ver"].str);
                                GameServer gameServer = new GameServer();
                                // The JSON key, not a field inside the item, becomes the server
                                // ID, so int.Parse fails on a non-numeric key.
                                gameServer.ID = int.Parse(json.keys[i].ToString());
                                gameServer.Version = ver;
                                gameServer.Name = item["name"].str;
                                gameServer.IP = item["ip"].str;
                                // Port and the other optional numbers arrive as strings. A missing
                                // required field or a bad number throws, which the catch below
                                // reports as a directory error.
                                gameServer.Port = Convert.ToInt32(item["port"].str);
                                int state = (int)item["stat"].n;
                                gameServer.State = (GameServer.ServerState)state;
                                if (item.HasField("chat"))
                                {
                                    gameServer.ChatPort = Convert.ToInt32(item["chat"].str);
                                }
                                else
                                {
                                    // 9933 is the chat port used when an entry has no "chat"
                                    // field.
                                    gameServer.ChatPort = 9933;
                                }
                                if (item.HasField("buildmin"))
                                {
                                    gameServer.BuildNoMin = Convert.ToInt32(item["buildmin"].str);
                                }
                                else
                                {
                                    // 0 means no bound, and CanLogin skips the build check unless
                                    // both bounds are nonzero.
                                    gameServer.BuildNoMin = 0;
                                }
                                if (item.HasField("buildmax"))
                                {
                                    gameServer.BuildNoMax = Convert.ToInt32(item["buildmax"].str);
                                }
                                else
                                {
                                    gameServer.BuildNoMax = 0;
                                }
                                if (item.HasField("test"))
                                {
                                    gameServer.testServer = Convert.ToInt32(item["test"].str);
                                }
                                else
                                {
                                    gameServer.testServer = 0;
                                }
                                // Without "hint" the value stays null, and CanLogin then shows the
                                // localized server-stopped text.
                                if (item.HasField("hint"))
                                {
                                    gameServer.ServerMaintainaceHint = item["hint"].str;
                                }
                                GameServers.Add(gameServer);
                            }

                        }
                        SetCurrentServer(GameOnlineManager.Instance.AccountManager.CurrentAccount);
                        LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
                    
                    }
                    catch(Exception)
                    {
                        OnGetDirError();
                    }
                
                }
                // The request is cleared after any completed outcome, so Update stops polling
                // until RequestServerList runs again.
                _www = null;
            }
            else
            {
                _getDirTimeout -= Time.deltaTime;
                // The request is dropped before the error box is shown, so the timeout fires only
                // once.
                if(_getDirTimeout < Single.Epsilon)
                {
                    _www = null;
                    OnGetDirError();
                }
            }
        
        }
    }

    private void OnGetDirError()
    {
        // Manual hiding keeps the box up until OK is pressed, and OK calls ReturnToLogin.
        UIMsgCenter.Instance.MessageBox.BoxHideType = UIMsgBox.HideType.Manual;
        UIMsgCenter.MsgBox(Localization.GetString("login_getdirerror"),
                     UIMsgBox.ButtonType.OK, OnEnsureRelogin);
    }

    private void OnEnsureRelogin(UIMsgBox.Result result)
    {
        GameOnlineManager.Instance.ReturnToLogin();
    }
    
    /// <summary>
    /// A new account always gets the recommended server. An existing one gets its RecentServer,
    /// falling back to the recommendation if that id is not in the list. Whenever the
    /// recommendation is used, its ID is written back to RecentServer.
    /// </summary>
    public void SetCurrentServer(GameAccount account)
    {
        if(account != null)
        {
            Debug.Log("SetCurrentServer account.New " + account.New);
            if(account.New)
            {
                CurrentServer = GetRecommend();
                if(CurrentServer != null)
                {
                    Debug.Log("289");
                    CurrentType = ServerType.Recommend;
                    account.RecentServer = CurrentServer.ID;
                }
            }
            else
            {
				
				
                CurrentServer = GetServer(account.RecentServer);
                Debug.Log("CurrentServer == null " + (CurrentServer == null));
                if(CurrentServer == null)
                {
                    CurrentServer = GetRecommend();
                    if(CurrentServer != null)
                    {  
                        Debug.Log("303");
                        CurrentType = ServerType.Recommend;
                        account.RecentServer = CurrentServer.ID;
                    }
                }
                else
                {
                    CurrentType = ServerType.Recent;
                }
            }
        }

        // A null account leaves CurrentServer unchanged. An empty list leaves it null, and only
        // this log reports it.
        if (CurrentServer == null)
        {
            Debug.LogError("Error to get a server.");
        }
    }

    /// <summary>
    /// An unknown id leaves CurrentServer null, but CurrentType is still set to Selected.
    /// </summary>
    public void SetCurrentServer(int ID)
    {
        CurrentServer = GetServer(ID);
        CurrentType = ServerType.Selected;
    }

    public void SetCurrentServer(GameServer server)
    {
        CurrentServer = server;
        CurrentType = ServerType.Selected;
    }

    /// <summary>
    /// This is a linear search, so with duplicate ids the first entry in list order wins.
    /// </summary>
    public GameServer GetServer(int ID)
    {
        foreach(GameServer server in GameServers)
        {
            if(server.ID == ID)
                return server;
        }
        return null;
    }

    /// <summary>
    /// Eligibility is CanLogin(false), checked without dialogs, and list order decides between
    /// eligible servers.
    /// </summary>
    public GameServer GetRecommend()
    {
        //找到热门的
        for(int i = 0; i < GameServers.Count; i ++)
        {
            GameServer server = GameServers[i];
            
            if(server.CanLogin(false))
                return server;
        }
        
        Debug.Log("GetRecommend GameServers.Count " + GameServers.Count);
        // If no server passes CanLogin, the first one is returned anyway. Null comes back only
        // when the list is empty.
        if(GameServers.Count > 0)
        {
            Debug.Log("if (GameServers.Count > 0) " + GameServers[0].Name);
            return GameServers[0];
        }
	
        return null;
    }
}
