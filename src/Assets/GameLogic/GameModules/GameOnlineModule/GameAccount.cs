// The game's account (missing from the project, written anew): name, password and ticket of one player account,
// logged in or registered over HTTP at the account service GameDefines.DRAVEVANAcountURL names, kept in PlayerPrefs.
// It lies in the global namespace because the platform adapters (SDKInterface, MelveRoSDK, DefaultSDK,
// PlatformAbstractLayer) name it without importing GameOnlineModule.
//
// Account service: GET <DRAVEVANAcountURL>?action=login|register&name=<name>&pwd=<password> (both URL-escaped)
// answers a JSON object {"result":R,"ticket":"T"}: R 0 = done (T is the ticket CMD_ALOGINCS carries),
// 1 = wrong name or password, 2 = name already registered.
using System;
using System.Collections.Generic;
using Assets.GameLogic;
using UnityEngine;

public class GameAccount
{
    /// <summary>Values of nType that are not a platform's number.</summary>
    public class Type
    {
        public const int New = -1;      // nobody signed in yet
        public const int Normal = 0;    // the game's own account (this service)
    }

    /// <summary>Account kinds of the platform adapters that name theirs here (nType values).</summary>
    public enum GameAccountType
    {
        PP = 12,
        qh360 = 13,
        sina = 14,
        tb = 15,
    }

    public enum NetState
    {
        Done,
        Registering,
        Logining,
    }

    /// <summary>The number is the suffix of the warning key "login_error" + n.</summary>
    public enum NetResult
    {
        OK = 0,
        Success = 0,
        AuthFailed = 1,
        RegisteDuplicated = 2,
        NetError = 3,
    }

    private const float TimeOut = 20f;

    public string AccountName = string.Empty;
    public string Password = string.Empty;
    public string Ticket = string.Empty;
    public bool Temp;
    public bool New = true;
    public int nType = Type.New;
    public int RecentServer;
    public int RecentRole;
    public int rank;
    public bool RememberPW;
    public bool BindToTemp;
    public bool Binded;
    public NetState State = NetState.Done;
    public NetResult LastResult = NetResult.OK;

    private string _displayName;
    private WWW _www;
    private float _timeOut;

    /// <summary>The platform's nickname when it gave one, else the account name.</summary>
    public string DisplayName
    {
        get { return string.IsNullOrEmpty(_displayName) ? AccountName : _displayName; }
        set { _displayName = value; }
    }

    public void LoginAccount()
    {
        Request("login", NetState.Logining);
    }

    public void RegisterAccount()
    {
        Request("register", NetState.Registering);
    }

    private void Request(string action, NetState state)
    {
        State = state;
        _timeOut = TimeOut;
        string url = GameDefines.DRAVEVANAcountURL + "?action=" + action + "&name=" + Uri.EscapeDataString(AccountName ?? string.Empty)
            + "&pwd=" + Uri.EscapeDataString(Password ?? string.Empty);
        Debug.Log("account " + action + ": " + AccountName);
        _www = new WWW(url);
    }

    /// <summary>Polled every frame while State is Registering or Logining; sets LastResult and State Done.</summary>
    public void Update()
    {
        if (_www == null)
        {
            return;
        }
        if (!_www.isDone)
        {
            _timeOut -= Time.deltaTime;
            if (_timeOut < 0)
            {
                _www = null;
                Finish(NetResult.NetError);
            }
            return;
        }
        WWW www = _www;
        _www = null;
        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text) || www.text[0] != '{')
        {
            Debug.LogError("account service error: " + www.error);
            Finish(NetResult.NetError);
            return;
        }
        JSONObject json = new JSONObject(www.text);
        int result = json.HasField("result") ? (int)json["result"].n : -1;
        if (result == 0)
        {
            Ticket = json.HasField("ticket") ? json["ticket"].str : string.Empty;
            Finish(NetResult.OK);
        }
        else
        {
            Finish(result == 1 ? NetResult.AuthFailed : result == 2 ? NetResult.RegisteDuplicated : NetResult.NetError);
        }
    }

    private void Finish(NetResult result)
    {
        Debug.Log("account " + AccountName + ": " + result);
        LastResult = result;
        State = NetState.Done;
    }

    public void SaveToPrefs()
    {
        if (string.IsNullOrEmpty(AccountName))
        {
            return;
        }
        PlayerPrefs.SetString(PrefsKey(AccountName), string.Join("&", new[]
        {
            "pwd=" + Uri.EscapeDataString(RememberPW ? Password ?? string.Empty : string.Empty),
            "ticket=" + Uri.EscapeDataString(Ticket ?? string.Empty),
            "display=" + Uri.EscapeDataString(_displayName ?? string.Empty),
            "type=" + nType, "temp=" + (Temp ? 1 : 0), "new=" + (New ? 1 : 0), "server=" + RecentServer,
            "role=" + RecentRole, "rank=" + rank, "remember=" + (RememberPW ? 1 : 0), "binded=" + (Binded ? 1 : 0),
        }));
        PlayerPrefs.Save();
    }

    internal static string PrefsKey(string name)
    {
        return "GameAccount." + name;
    }

    /// <summary>The account SaveToPrefs kept under this name, or null.</summary>
    internal static GameAccount LoadFromPrefs(string name)
    {
        string saved = PlayerPrefs.GetString(PrefsKey(name), string.Empty);
        if (saved.Length == 0)
        {
            return null;
        }
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (string pair in saved.Split('&'))
        {
            int eq = pair.IndexOf('=');
            if (eq > 0)
            {
                values[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
        }
        Func<string, int> number = key => { int n; return values.ContainsKey(key) && int.TryParse(values[key], out n) ? n : 0; };
        Func<string, string> text = key => values.ContainsKey(key) ? values[key] : string.Empty;
        GameAccount account = new GameAccount();
        account.AccountName = name;
        account.Password = text("pwd");
        account.Ticket = text("ticket");
        account._displayName = text("display");
        account.nType = number("type");
        account.Temp = number("temp") != 0;
        account.New = number("new") != 0;
        account.RecentServer = number("server");
        account.RecentRole = number("role");
        account.rank = number("rank");
        account.RememberPW = number("remember") != 0;
        account.Binded = number("binded") != 0;
        return account;
    }
}
