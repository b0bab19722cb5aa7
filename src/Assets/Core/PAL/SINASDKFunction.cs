/*
 * Login contract whose ReadMemberInfo returns a SINASDKMemberInfo, the same type SetMemberInfo
 * takes, plus uin, nickname and session string getters.
 */
namespace Assets.Core.PAL
{
    public interface SINASDKFunction
    {
        void InitSDK(bool bDebug);
        void Login();
        void Logout();
        bool IsLogin();
        SINASDKMemberInfo ReadMemberInfo();
        void SetMemberInfo(SINASDKMemberInfo memberInfo);
        string GetUin();
        string GetNickName();
        string GetSession();
        
    }
}
