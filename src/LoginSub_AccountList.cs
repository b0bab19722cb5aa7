/*
 * Shows the saved-account list. When activated, it sizes the grid to the stored accounts plus one,
 * gives each item its account, and leaves the last item with a null Account.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class LoginSub_AccountList : MonoBehaviour 
{
	public UIItemGrid Grid;
	public void ShowUI(bool show)
	{
		// Returns early when already in the requested state, so the grid is rebuilt only on
		// activation.
		if (gameObject.active  == show)
			return;
		
		gameObject.SetActiveRecursively(show);
		if (!show)
			return;
		
		GameAccountManager GAMgr = Module<GameOnlineManager>.Instance.AccountManager;
		Grid.SetCount(GAMgr.GameAccounts.Count + 1);
		int i = 0;
		foreach (GameAccount account in GAMgr.GameAccounts)
		{
			GameObject go = Grid.GetItem(i++);
			go.GetComponent<AccountItem>().Account = account;
		}
		GameObject last = Grid.GetItem(i);
		last.GetComponent<AccountItem>().Account = null;
	}
	
	public void OnClose()
	{
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
	}
}
