/*
 * Holds the scene-wide LoginUI instance and the login sub-panels, and it passes UI state requests
 * on to the platform layer.
 */
using Assets.Core.PAL;
using Assets.GameLogic.GameStates;
using UnityEngine;


public class LoginUI : MonoBehaviour
{
	public enum LoginUIState
	{
		Preload,
		Login,
		ServerList,
		AccountList,
		AccountLogin,
		ShowState,
	}

	public static LoginUI Instance;
    public LoginSub_Main MainLogin;
    public LoginSub_AccountLogin AccountLogin;
    public LoginSub_SvrList ServerList;
    public LoginSub_AccountList AccountList;
    public LoginSub_State LoginState;


	void Awake()
	{
	    // Instance is only valid between Awake and OnDestroy; callers reach it through
	    // LoginUI.Instance.
	    Instance = this;
	}

	void OnDestroy()
	{
	    Instance = null;
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if(!pauseStatus)
		{
		}
	}
	
	public void SetUIState(LoginUIState state)
	{
        // While LoginState.bShowAccountLogin is set, state requests are dropped rather than
        // forwarded.
        if (!Assets.GameLogic.GameStates.LoginState.bShowAccountLogin)
        {
            PlatformAbstractLayer.Instance.SetUIState(state);
        }
	}

}
