/*
 * Declares update status codes and a platform interface covering initialisation, update checks,
 * login, account list, custom registration, logout, a pause screen and fetching uin, nickname and
 * session.
 */
namespace Assets.Core.PAL
{
    /// <summary>
    /// Values run from 0 to 6, and zero is both the unknown status and the enum's default value.
    /// </summary>
    public enum NdCommplatform
    {
        /// <summary>
        /// 未知状态
        /// </summary>
        UPDATESTATUS_NONE = 0,

        /// <summary>
        /// 未插入SD卡
        /// </summary>
        UPDATESTATUS_UNMOUNTED_SDCARD = 1,

        /// <summary>
        /// 用户取消强制更新
        /// </summary>
        UPDATESTATUS_CANCEL_ENFORCE_UPDATE = 2,

        /// <summary>
        /// 用户取消更新
        /// </summary>
        UPDATESTATUS_CANCEL_UPDATE = 3,

        /// <summary>
        /// 检查失败
        /// </summary>
        UPDATESTATUS_CHECK_FAILURE = 4,

        /// <summary>
        /// 强制更新并下载
        /// </summary>
        UPDATESTATUS_FORCES_LOADING = 5,

        /// <summary>
        /// 普通更新并下载
        /// </summary>
        UPDATESTATUS_RECOMMEND_LOADING = 6,
    }

    public interface ND91Function
    {
        void InitSDK(bool bDebug);

        void CheckUpdate();

        void Login();

        void EnterAccountList();

        void CustomRegist();

        void Logout();

        void ShowPause();

        /// <summary>
        /// These three getters fill a StringInfo the caller passes by reference instead of
        /// returning a value.
        /// </summary>
        void U3dNdGetUin(ref StringInfo UinInfo);

        void U3dNdGetNickname(ref StringInfo NickInfo);

		void U3dNdGetSession(ref StringInfo sessionInfo);
    }
}
