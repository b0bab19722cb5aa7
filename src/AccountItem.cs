/*
 * Shows one account slot in a login list and handles clicks on it. Setting Account fills the slot.
 * It shows the name, a bound or temporary state sprite, and a preview of the account's most recent
 * role; Start has AppearanceCamera render that preview into a RenderTexture that AppearanceUI
 * displays. A null account shows only the add-account sprite. Clicking an empty slot opens account
 * login. Clicking a filled slot makes its account current and moves LoginUI to its login state.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using Assets.Core.Helper;

public class AccountItem : MonoBehaviour {
	
	public UILabel			NameLabe;
	
	public UISprite			AddAccount;
	
	public UISprite			State;
	
	public UISprite			BG;
	
	public UITexture		AppearanceUI;
	
	public GameObject		AppearanceRoot;
	
	public Camera			AppearanceCamera;
	
	public GameObject		BindBtn;
	
	/// <summary>
	/// Null means the slot is empty; OnClick uses this to choose between adding an account and
	/// logging in.
	/// </summary>
	GameAccount				_account = null;
	GameObject				_appearence = null;
	RenderTexture			_appearanceTexture;
	
	void Start()
	{
		if(!_appearanceTexture)
		{
			// A 206x285 target with a 32-bit depth buffer, created only once per item and shared
			// by the camera and the UI texture.
			_appearanceTexture = new RenderTexture(206, 285, 32);
			_appearanceTexture.name = "appTexure";
			_appearanceTexture.Create();
			AppearanceCamera.targetTexture = _appearanceTexture;
			AppearanceUI.mainTexture = _appearanceTexture;
			AppearanceCamera.gameObject.active = false;
			AppearanceCamera.gameObject.active = true;
		}
	}
	
	/// <summary>
	/// Gets or sets the account.
	/// </summary>
	/// <value>
	/// The account.
	/// </value>
	public GameAccount Account
	{
		get{return _account;}
		set
		{
			_account = value;
			// The setter rebuilds every visible part of the slot from the account, so assigning
			// the same account again recreates the role preview.
			if(_account != null)
			{
				// show account info
				BindBtn.SetActiveRecursively(_account.Temp);
				AddAccount.enabled    = false;
				NameLabe.enabled     = true;
				
				// Temporary accounts show the localized guest label instead of their own name.
				NameLabe.text = _account.Temp?Localization.GetString("login_guest"):_account.AccountName;
								
				// Binded is tested before Temp, so an account with both flags shows the bound
				// sprite.
				if(_account.Binded)
				{
					State.enabled = true;
					State.spriteName = "login_bind";
				}
				else if(_account.Temp)
				{
					State.enabled = true;
					State.spriteName = "login_temp";
				}
				else 
				{
					State.enabled = false;
				}
				
				// character appearance
				if(_appearence)
				{
					// The old preview is destroyed first so reassigning the slot never leaves two
					// models under AppearanceRoot.
					Destroy(_appearence);
					_appearence = null;
				}
				
                if(_account.RecentRole > 0)
                {
					RoleBaseParam rd   =Module<CharacterManager>.Instance.GetPlayerData((short)_account.RecentRole);
					string appearance = rd.appearance;
                    
                    int rank =_account.rank    ;
                    if(rank > 0)
                    {
                       // Replaces the last character of the appearance string with the rank, e.g.
                       // "abc1" with rank 3 gives "abc3" and rank 12 gives "abc12"; the string
                       // must not be empty here.
                       appearance =appearance.Substring(0, appearance.Length-1);
                       appearance +=rank;
                    }
                    
					_appearence     =Module<CharacterManager>.Instance.CreateCharacterAppearance(AppearanceRoot.transform, appearance, false, 0);
					
					if(_appearence)
					{
						AppearanceUI.enabled = true;
                        // The model is moved onto AppearanceRoot's layer and switched to unlit
                        // materials.
                        WelnoRio.SetLayer(_appearence, AppearanceRoot.layer);
						
						WelnoRio.UnlitMaterial(_appearence);
						Transform target    =_appearence.transform.Find("Appearance");
                        // The idle loop only plays when a child named "Appearance" exists and
                        // carries an Animation component.
                        if(target != null && target.animation != null)
                        {
                            target.animation["stand"].wrapMode = WrapMode.Loop;
                            target.animation.Play("stand");
                        }   
					}
                }
				
				
                // The background stays visible when there is no preview, either because RecentRole
                // is not positive or because creation returned nothing.
                BG.enabled = _appearence == null;
			}
			else
			{
				AppearanceUI.enabled = false;
				AddAccount.enabled    = true;
				State.enabled   = false;
				NameLabe.enabled     = false;
				BindBtn.SetActiveRecursively(false);
			}
		}
	}
	
	// mouse click
	void OnClick()
	{
		if(_account == null)
		{
			LoginUI.Instance.SetUIState(LoginUI.LoginUIState.AccountLogin);	
		}
		else
		{
			// nType is reset to 0 before the account becomes the manager's current account.
			_account.nType = 0;
			Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount = _account;
			LoginUI.Instance.SetUIState(LoginUI.LoginUIState.Login);	
		}
	}
	
	
	void OnBind()
	{
		// Opens the account login view with ShowRegister(false) so a temporary account can be
		// bound.
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.AccountLogin);	
		LoginUI.Instance.AccountLogin.ShowRegister(false);
	}
}
