/*
 * Minimal platform contract: init with no debug flag, login, logout and GetSid.
 */
namespace Assets.Core.PAL
{
    #region UC Unity3D SDK 接口
    public interface UCFunction
    {
        void InitSDK();
        void Login();
        void Logout();
        string GetSid();
    }
    #endregion
}
