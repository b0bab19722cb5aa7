/*
 * Stores the member info from the last login response and forwards init, login and quit to
 * SINASDKInterface. GetUin, GetNickName and GetSession read the stored id, name and Token, and
 * they throw NullReferenceException until SetMemberInfo has run.
 */
using Assets.Core.ResMgr;
using UnityEngine;

namespace Assets.Core.PAL
{
    class SINASDKAndroid : SINASDKFunction 
    {
        private SINASDKMemberInfo _memberInfo;

        public SINASDKAndroid()
        {
        }

        public SINASDKMemberInfo MemberInfo
        {
            get { return _memberInfo; }
        }

        public void InitSDK(bool bDebug)
        {
            Debug.Log("InitSDK-login");
            SINASDKInterface.SINAInit(true);
        }

        public void Login()
        {
            SINASDKInterface.SINALogin();
        }

        public void Logout()
        {
            SINASDKInterface.SINAQuit();
        }

        /// <summary>
        /// Reports true whatever the login state.
        /// </summary>
        public bool IsLogin()
        {
            return true;
        }

        public SINASDKMemberInfo ReadMemberInfo()
        {
            return _memberInfo;
        }

        public void SetMemberInfo(SINASDKMemberInfo memberInfo)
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
            return _memberInfo.Token;
        }
    }
}
