/*
 * Platform login contract: initialise with a debug flag, log in and out, check login status, then
 * read or set member info and get the uin, user name and session strings.
 */
namespace Assets.Core.PAL
{
    public interface MelveRoFunction
    {
        void InitSDK(bool bDebug);
        void Login();
        void Logout();
        bool IsLogin();
        void ReadMemberInfo();
        void SetMemberInfo(MelveRoMemberInfo memberInfo);
        string GetUin();
        string GetUserName();
        string GetSession();
    }
}
