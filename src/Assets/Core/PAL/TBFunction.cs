namespace Assets.Core.PAL
{
	#region 应用宝SDK Unity3D 接口
    /// <summary>
    /// Login contract extending the update, pause and account-list calls with login status and
    /// signature restore.
    /// </summary>
    public interface TBFunction
    {
        /// <summary>
        /// 初始化SDK，设定SDK工作模式，public void InitSDK(bool bDebug) bDebug true为测试，false为运营
        /// </summary>
        void InitSDK(bool bDebug);
        /// <summary>
        /// 检测游戏更新，public void CheckUpdate()
        /// </summary>
        void CheckUpdate();
        /// <summary>
        /// 游戏登陆,调用后SDK会弹出登陆页面对玩家进行登陆，登录结果会收到消息
        /// public void Login()
        /// </summary>
        void Login();
        /// <summary>
        /// 调出账号列表继续登陆
        /// </summary>
        void EnterAccountList();
        /// <summary>
        /// 调出第三方登陆的接口
        /// </summary>
        void CustomRegist();
        /// <summary>
        /// 游戏登出,调用后SDK会弹出登陆页面对玩家进行登陆
        /// public void Logout()
        /// </summary>
        void Logout();
        /// <summary>
        /// 弹出暂停界面
        /// public void ShowPause()
        /// </summary>
        void ShowPause();
        /// <summary>
        /// 获取玩家的qq账号
        /// </summary>
        /// <param name="UinInfo">Uin info.</param>
        void U3dNdGetUin(ref StringInfo UinInfo);
        /// <summary>
        /// 获取用户的昵称
        /// </summary>
        /// <param name="NickInfo">Nick info.</param>
        void U3dNdGetNickname(ref StringInfo NickInfo);
        /// <summary>
        /// 获取用户的sessionid
        /// </summary>
        /// <param name="sessionInfo">Session info.</param>
        void U3dNdGetSession(ref StringInfo sessionInfo);

        /// <summary>
        /// 获取玩家的登陆状态
        /// </summary>
        int GetLoginStatus();

        /// <summary>
        /// 恢复玩家的签名
        /// </summary>
        void RestoreSIG();
    }
    #endregion
}
