/*
 * Login contract whose ReadMemberInfo returns an OPPOSDKUserInfo, the same type SetMemberInfo
 * takes, plus uin, nickname and session getters.
 */
namespace Assets.Core.PAL
{
    public interface OPPOSDKFunction
    {
        void InitSDK(bool bDebug);
        void Login();
        void Logout();
        bool IsLogin();
        OPPOSDKUserInfo ReadMemberInfo();
        void SetMemberInfo(OPPOSDKUserInfo memberInfo);
        string GetUin();
        string GetNickName();
        string GetSession();
    }
}
