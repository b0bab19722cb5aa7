/*
 * Forwards init, login and logout to OPPOSDKInterface and keeps the member info parsed from the
 * last login response. The UIN, nickname and session getters read that info, so SetMemberInfo must
 * have run first.
 */
using UnityEngine;

namespace Assets.Core.PAL
{
	internal class OPPOSDKAndroid : OPPOSDKFunction
	{
		OPPOSDKUserInfo _memberInfo;

		public OPPOSDKAndroid ()
		{
			
		}

		public OPPOSDKUserInfo MemberInfo {
			get {
				return _memberInfo;
			}
		}

		public void InitSDK (bool bDebug)
		{
			OPPOSDKInterface.OPPOInit ();
		}

		public void Login ()
		{
			OPPOSDKInterface.OPPOLogin ();
		}

		public void Logout ()
		{
			OPPOSDKInterface.OPPOQuit ();
		}

		public bool IsLogin ()
		{	
			// Returns true no matter what the login state is.
			return true;
		}

		public OPPOSDKUserInfo ReadMemberInfo ()
		{
			return _memberInfo;
		}

		public void SetMemberInfo (OPPOSDKUserInfo memberInfo)
		{
			_memberInfo = memberInfo;
		}

		public string GetUin ()
		{
			return _memberInfo.id;
		}

		public string GetNickName ()
		{
			// Returns the id, the same value as GetUin.
			return _memberInfo.id;
		}

		public string GetSession ()
		{
			return _memberInfo.tokenKey;
		}
	}
}
