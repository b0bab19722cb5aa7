/*
 * Drives the main login panel: it shows the current account and server, and it routes the start
 * button either to the platform SDK login or to a server login. Start subscribes to the account
 * manager's current-account event and OnDestroy removes that handler, so an account change while
 * the panel exists re-runs Refresh. Refresh reads the current account and server from the shared
 * GameOnlineManager module. The change-server and change-account handlers only switch LoginUI's
 * state.
 */
using Assets.Core;
using Assets.Core.PAL;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameStates;
using UnityEngine;

public class LoginSub_Main : MonoBehaviour
{
	public GameObject StartButton;
	public UILabel ServerInfo;
	public UILabel WelcomeInfo;
	public UILabel VersionInfo;
	public GameObject Logomain;
	public GameObject Logooversea;

    void OnCurrentAccChange(GameAccount acc)
    {
        Debug.Log("LoginSub_Main OnCurrentAccChange " + acc.nType);
        Refresh();
    }
	private void Start()
	{
	    VersionInfo.text = Assets.Core.ResMgr.LocalVerList._ver.GetVersion();
        if (Module<GameOnlineManager>.Instance != null)
        {
            Debug.Log("LoginSub_Main Start");
            Module<GameOnlineManager>.Instance.AccountManager.curAccChange += OnCurrentAccChange;
        }
	}

    /// <summary>
    /// Unsubscribing here stops the account manager from invoking OnCurrentAccChange on this
    /// component after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (Module<GameOnlineManager>.Instance != null)
        {
            Debug.Log("LoginSub_Main OnDestroy");
            Module<GameOnlineManager>.Instance.AccountManager.curAccChange -= OnCurrentAccChange;
        }
    }

	public void ShowUI(bool show)
	{
		// Refresh runs only on a hidden-to-shown transition; hiding, or showing an already visible
		// panel, returns before it.
		if(gameObject.active == show)
		{
			return;
		}
		gameObject.SetActiveRecursively(show);
		if(!show)
		{
			return;
		}
		Refresh();
	}
	void Refresh()
	{
		GameAccount acc = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount;
        GameServer srv = Module<GameOnlineManager>.Instance.ServerManager.CurrentServer;
		// Until both an account and a server are chosen, the labels keep whatever text they had
		// before.
		if(null == acc || null == srv)
		{
			return;
		}

			Logomain.SetActiveRecursively(true);
			Logooversea.SetActiveRecursively(false);

		// A New account has not logged in yet, so the welcome label and its collider are switched
		// on and show the not-logged-in prompt instead of a name.
		if(acc.nType == GameAccount.Type.New)
		{
			WelcomeInfo.enabled = true;
			WelcomeInfo.GetComponent<BoxCollider>().enabled = true;
			WelcomeInfo.text = Localization.GetString("preload_unlogin");
		}
		else
		{
			// Temporary accounts are greeted with the localized guest word rather than their
			// display name.
			WelcomeInfo.text = string.Format(Localization.GetString("login_welcome"), acc.Temp ? Localization.GetString("login_guest"):acc.DisplayName);
		}

        string tmp = null;
        switch (Module<GameOnlineManager>.Instance.ServerManager.CurrentType)
        {
            case GameServerManager.ServerType.Recent: tmp = Localization.GetString("login_recent"); break;
            case GameServerManager.ServerType.Recommend: tmp = Localization.GetString("login_recommend"); break;
            default: tmp = Localization.GetString("login_selected"); break;
        }
        // The prefix depends on how the current server was picked (recent, recommended, or
        // anything else counts as selected), and the server ID and name are then formatted after
        // it.
        ServerInfo.text = tmp + string.Format(Localization.GetString("login_serverinfo"), srv.ID, srv.Name);
	}

	public void OnStartClick()
	{
	    // The checks run in order: no server shows a message box, a missing or New account opens
	    // the SDK login, and a server refusing CanLogin(true) stops silently; only then does the
	    // server login start.
	    if(Module<GameOnlineManager>.Instance.ServerManager.CurrentServer == null)
		{
			UIMsgCenter.MsgBox(Localization.GetString("login_noserver"), UIMsgBox.ButtonType.OK);
			return;
		}
        if(Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount == null || Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.nType == GameAccount.Type.New)
		{
            PlatformAbstractLayer.Instance.ShowSDKLogin();
			return;
		}

        if(!Module<GameOnlineManager>.Instance.ServerManager.CurrentServer.CanLogin(true))
		{
			return;
		}
        Module<GameOnlineManager>.Instance.LoginServer();
		// After the server login call, the state panel is shown with the logging-in text.
		LoginUI.Instance.LoginState.ShowState(Localization.GetString("login_logining"));
	}

	void OnChangeServer()
	{
	    LoginUI.Instance.SetUIState(LoginUI.LoginUIState.ServerList);
	}
	void OnChangeAccount()
	{
	    LoginUI.Instance.SetUIState(LoginUI.LoginUIState.AccountList);
	}
}
