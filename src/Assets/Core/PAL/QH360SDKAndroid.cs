/*
 * Holds the member info from the last login response and forwards init, login and quit to
 * QH360Interface. Init and login pass the login URL from UrlMgr, or an empty string when none is
 * set. GetUin, GetNickName and GetSession read fields of the stored info, so they throw
 * NullReferenceException until SetMemberInfo has been called.
 */
using Assets.Core.ResMgr;
using UnityEngine;

namespace Assets.Core.PAL
{
    internal class QH360SDKAndroid : QH360SDKFunction 
    {
        private QH360MemberInfo _memberInfo;

        public QH360SDKAndroid()
        {
        }

        public QH360MemberInfo MemberInfo
        {
            get { return _memberInfo; }
        }

        public void InitSDK(bool bDebug)
        {
            Debug.Log("InitSDK-login");
            string url = string.Empty;
            //SET LOGIN URL
            if (!string.IsNullOrEmpty(UrlMgr.Instance.strLoginUrl))
                url = UrlMgr.Instance.strLoginUrl;
            Debug.Log("loginUrl=" + url);
            // Orientation is set before QH360Init runs.
            QH360Interface.QHSetOrientation(true);
            QH360Interface.QH360Init(url);
        }

        public void Login()
        {
            string url = string.Empty;
            //SET LOGIN URL
            if (!string.IsNullOrEmpty(UrlMgr.Instance.strLoginUrl))
                url = UrlMgr.Instance.strLoginUrl;
            Debug.Log("loginUrl=" + url);
            QH360Interface.QH360Login(url);
        }

        public void Logout()
        {
            QH360Interface.QH360Quit();
        }

        /// <summary>
        /// Reports true whatever the login state.
        /// </summary>
        public bool IsLogin()
        {
            return true;
        }

        public QH360MemberInfo ReadMemberInfo()
        {
            return _memberInfo;
        }

        public void SetMemberInfo(QH360MemberInfo memberInfo)
        {
            _memberInfo = memberInfo;
        }

        public string GetUin()
        {
            return _memberInfo.id;
        }

        public string GetNickName()
        {
            return _memberInfo.name;
        }

        public string GetSession()
        {
            return _memberInfo.ticket;
        }
    }
}
