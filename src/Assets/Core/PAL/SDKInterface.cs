/*
 * Generic platform SDK contract: initialisation, pre-login UI and login report their outcome
 * through callbacks that carry a success flag and error text, while account data moves through a
 * GameAccount passed by reference.
 */
namespace Assets.Core.PAL
{
    //SDK初始化之后的回调
    public delegate void SDKInitCallBack(bool bInitSuccess, string strErr);
    //SDK登陆之后的回调
    public delegate void SDKLoginBack(bool bInitSuccess, string strErr);
    /// <summary>
    /// Reports the result of PreLoginUI with the same flag-and-message shape.
    /// </summary>
    public delegate void SDKPreLoginUICallBack(bool bSuccess, string strErr);
    public interface SDKInterface
    {
        void Init(SDKInitCallBack initcallback); //初始化
        void PreLoginUI(SDKPreLoginUICallBack callback);
        void SetUIState(LoginUI.LoginUIState state);
        string GetSDKName();  //获取SDK名称
        void GetGameAccount(ref GameAccount account); //获取游戏账号
        string GetUIN(); // 返回玩家的平台UIN
        void LoginGameAccount(ref GameAccount account); //登陆游戏账号
        void ShowSDKLogin(); //显示SDk 登陆的界面
        void LoginSDKAccount(SDKLoginBack loginCallBack); //SDK的登陆账号，无UI
    }
}
