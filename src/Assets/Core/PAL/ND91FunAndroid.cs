/*
 * Bridges Unity calls to the Android side of the platform login service. Each action method looks
 * up the current activity through UnityPlayer, asks it for the object returned by "getSDK", and
 * calls a named Java method on that object. The three getters instead call the activity directly
 * and copy the returned string into the caller's StringInfo. CheckUpdate and CustomRegist have
 * empty bodies here.
 */
using System;
using UnityEngine;

namespace Assets.Core.PAL
{
	public class ND91FunAndroid : ND91Function
	{
		public ND91FunAndroid ()
		{
		}

		/// <summary>
		/// The debug flag crosses to Java as the int 1 or 0, not as a bool.
		/// </summary>
		public void InitSDK (bool bDebug)
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jo = activity.Call<AndroidJavaObject> ("getSDK");
			jo.Call ("initSDK", (bDebug ? 1 : 0));
		}

		public void Login ()
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jo = activity.Call<AndroidJavaObject> ("getSDK");
			// This calls the same Java method name as InitSDK, but with no argument.
			jo.Call ("initSDK");
		}

		public void CheckUpdate ()
		{
		}

		public void EnterAccountList ()
		{

			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jo = activity.Call<AndroidJavaObject> ("getSDK");
			jo.Call ("NdEnterAccList");
		}

		public void CustomRegist ()
		{
		}

		public void Logout ()
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jo = activity.Call<AndroidJavaObject> ("getSDK");
			// NdLogout always receives the fixed argument 1.
			jo.Call ("NdLogout", 1);
		}

		public void ShowPause ()
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject jo = activity.Call<AndroidJavaObject> ("getSDK");
			jo.Call ("NdPause");
		}

		public void U3dNdGetUin (ref StringInfo UinInfo)
		{
			// Unlike the action methods, the getters call the activity itself and not the "getSDK"
			// object; the string goes back through the ref parameter.
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			String strUin = activity.Call<string> ("GetUIN");
			UinInfo.stringValue = strUin;
			// Logs the UIN each time it is read.
			Debug.Log ("Nd91SDK GetUin" + strUin);
		}

		public void U3dNdGetNickname (ref StringInfo NickInfo)
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			String strNick = activity.Call<string> ("GetNickname");
			NickInfo.stringValue = strNick;
		}

		public void U3dNdGetSession (ref StringInfo sessionInfo)
		{
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			String strSession = activity.Call<string> ("GetSession");
			sessionInfo.stringValue = strSession;
		}

	}
}
