/*
 * Handles the login and registration form; both modes share the same fields, and _isRegister
 * tracks which mode is active. OnLogin checks the e-mail-style name and the password, fills a
 * GameAccount, then either asks for confirmation before registering or starts a login. Update then
 * polls that account each frame until it reports Done. On success the account becomes current, is
 * stored if remember-password is checked, and the screen returns to the Login state. On failure a
 * warning is shown and _account is kept for the next attempt.
 */
using System.Text;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic;
using CProto;
using UnityEngine;


public class LoginSub_AccountLogin : MonoBehaviour 
{
	public UIInput	NameInput;
	public UIInput  PasswordInput;
	public UIInput  Password2Input;
	public UILabel  Password2Label;
	public UILabel	Title;
	public SwitchButton SwichLabel;
	public UICheckbox	RemenberPW;
	public UILabel	   ButtonLabel;
	private bool	_isRegister;
	/// <summary>
	/// Kept between attempts: it is created only when null and cleared only after a successful
	/// result, which also stops Update's polling.
	/// </summary>
	private GameAccount _account;
	
	public void ShowUI(bool show)
	{
		if (gameObject.active  == show)
			return;
		
		gameObject.SetActiveRecursively(show);
		if (!show)
			return;
		
		ShowLogin();
	}
	
	public void ShowRegister(bool swichLogin = true)
	{
		_isRegister = true;
		Password2Input.gameObject.SetActiveRecursively(true);
		Password2Label.enabled = true;
		
		NameInput.label.text = Localization.GetString("login_account_intro");
		NameInput.text = Localization.GetString("login_account_intro");
		PasswordInput.text = Localization.GetString("login_pw_intro");
		
		Password2Input.text = string.Empty;
		
		PasswordInput.label.password = false;
		Password2Input.label.password = false;
		
		Title.text = Localization.GetString("login_register");
		
		if (swichLogin)
		{
			SwichLabel.text = Localization.GetString("login_oldaccount");
			SwichLabel.gameObject.SetActiveRecursively(true);
		}
		else
		{
			SwichLabel.gameObject.SetActiveRecursively(false);
		}
		ButtonLabel.text = Localization.GetString("login_btn_register");
	}
	
	public void ShowLogin()
	{
		_isRegister = false;
		Password2Input.gameObject.SetActiveRecursively(false);
		Password2Label.enabled = false;

		NameInput.label.text = Localization.GetString("login_account_intro");
		NameInput.text = Localization.GetString("login_account_intro");
		PasswordInput.text = Localization.GetString("login_pw_intro");
		
		Password2Input.text = string.Empty;
		
		PasswordInput.label.password = false;
		Password2Input.label.password = false;
		
		Title.text = Localization.GetString("login_login");

		SwichLabel.text = Localization.GetString("login_newaccount");
		ButtonLabel.text = Localization.GetString("login_btn_login");
		SwichLabel.gameObject.SetActiveRecursively(true);
	}
	
	public void OnClose()
	{
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.AccountList);
	}
	
	void Update () 
	{
		if (_account == null)
			return;
		
		// Polls only while a request is in flight, and checks for Done right after Update in the
		// same frame.
		if (_account.State == GameAccount.NetState.Registering ||
			_account.State == GameAccount.NetState.Logining)
		{
			_account.Update();
			if (_account.State == GameAccount.NetState.Done)
			{
				UIMsgCenter.HideModuleState();
				if (_account.LastResult == GameAccount.NetResult.OK)
				{
					_account.nType = 0;
					
					GameAccountManager GAMgr = Module<GameOnlineManager>.Instance.AccountManager;
					GAMgr.CurrentAccount = _account;
					if (_account.RememberPW)
					{
						// With remember-password checked, the account either replaces the
						// temporary account through BindTempAccount or is added, and then the list
						// is saved. Without it, nothing is stored.
						if (_account.BindToTemp)
						{
							GAMgr.BindTempAccount(_account);
							UIMsgCenter.Notify(Localization.GetString("login_binded_temp"), false);
						}
						else
						{
							GAMgr.AddAccount(_account);
						}
						GAMgr.Save();
					}
					_account = null;
					LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);
					UIMsgCenter.Notify(Localization.GetString(_isRegister ? "login_register_success" : "login_login_success"), false);
					
				}
				else if (_account.LastResult == GameAccount.NetResult.RegisteDuplicated)
				{
					// A RegisteDuplicated result retries as a login with the same name and
					// password.
					_account.LoginAccount();
					UIMsgCenter.ShowModuleState(2f, 0);
				}
				else
				{
					// During registration, AuthFailed is reported as RegisteDuplicated. The
					// warning key is "login_error" followed by the result's integer value.
					if (_account.LastResult == GameAccount.NetResult.AuthFailed &&
						_isRegister)
						_account.LastResult = GameAccount.NetResult.RegisteDuplicated;
					
					UIMsgCenter.Warning(Localization.GetString("login_error" + (int)_account.LastResult));
				}
			}
		}
	}
	
	void OnSwichLogin()
	{
		if (_isRegister)
		{
			ShowLogin();
		}
		else
		{
			ShowRegister();
		}
	}
	
	public void OnLogin()
	{
		if (!CheckNameValid() || !CheckPassword())
			return;
		
		if (_account == null)
			_account = new GameAccount();
		_account.AccountName = NameInput.label.text;
		_account.Password = PasswordInput.label.text;
		_account.RememberPW = RemenberPW.isChecked;

		if (_isRegister)
		{
			UIMsgCenter.MsgBox(Localization.GetString("login_reg_warn"), UIMsgBox.ButtonType.YESNO, EnsureReg);
		}
		else
		{
			_account.LoginAccount();
			UIMsgCenter.ShowModuleState(2f, 0);
		}
	}
	
	void EnsureReg(UIMsgBox.Result result)
	{
		// Only button result 0 starts the registration. Any other answer leaves the form
		// unchanged.
		if (result.ResultID == 0)
		{
			_account.RegisterAccount();
			UIMsgCenter.ShowModuleState(2f, 0);
		}
	}
	
	bool CheckPassword()
	{
		ASCIIEncoding asen = new ASCIIEncoding( );
		byte[] bs = asen.GetBytes(PasswordInput.label.text);
		// Every byte must be in 33 to 126, which is printable ASCII without the space. The text
		// must also be 6 to 40 characters long, and in register mode the confirmation field must
		// match.
		for (int i = 0; i < bs.Length; ++i)
		{
			if  ((bs[i] >= 33) && (bs[i] <= 126))
			{
			}
			else
			{
				UIMsgCenter.Warning(Localization.GetString("login_pw_badword"));
				return false;
			}
		}
		if (PasswordInput.label.text.Length < 6 || PasswordInput.label.text.Length > 40)
		{
			UIMsgCenter.Warning(Localization.GetString("login_pwtooshort"));
			return false;
		}
		
		if (_isRegister && Password2Input.label.text != PasswordInput.label.text)
		{
			UIMsgCenter.Warning(Localization.GetString("login_pwnotsame"));
			return false;
		}
		return true;
	}
	
	bool CheckNameValid()
	{
		ASCIIEncoding asen = new ASCIIEncoding( );
		byte[] bs = asen.GetBytes(NameInput.label.text);
		bool hasAt = false;
		bool hasDot = false;
		bool atCrash = false;
		for (int i = 0; i < bs.Length; ++i)
		{
			if  ((bs[i] >= 33) && (bs[i] <= 126))
			{
				if  (bs[i] == 64)
				{
					if (hasAt)
					{
						atCrash = true;
					}
					hasAt = true;
				}
				if (bs[i] == 46)
				{
					hasDot = true;
				}
			}
			else
			{
				UIMsgCenter.Warning(Localization.GetString("login_name_badword"));
				return false;
			}
		}
		if (atCrash || !hasAt || !hasDot)
		{
			UIMsgCenter.Warning(Localization.GetString("login_name_notemail"));
			return false;
		}
		if (NameInput.label.text.Length < 6 || NameInput.label.text.Length > 40)
		{
			UIMsgCenter.Warning(Localization.GetString("login_namelen_error"));
			return false;
		}
		return true;
	}
}
