/*
 * Login contract whose ReadMemberInfo returns a QH360MemberInfo, the same type SetMemberInfo
 * takes, plus uin, nickname and session string getters.
 */
namespace Assets.Core.PAL
{
    public interface QH360SDKFunction
    {
        void InitSDK(bool bDebug);
        void Login();
        void Logout();
        bool IsLogin();
        QH360MemberInfo ReadMemberInfo();
        void SetMemberInfo(QH360MemberInfo memberInfo);
        string GetUin();
        string GetNickName();
        string GetSession();
    }
}
