/*
 * Relays SINA-prefixed SDK commands from Unity to the current Android activity by calling named
 * Java methods on UnityPlayer.currentActivity, holding no state between calls.
 */
using UnityEngine;

public class SINASDKInterface 
{
	public SINASDKInterface()
	{
	}

	public static void SINAInit(bool debug)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Debug.Log("unityCallSdkLogin");
		Java.Call("SDK_init");
	}

	public static void SINALogin()
	{
		Debug.Log("sinasdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doLogin");
	}
	
	public static void SINASwitchAccount()
	{
		Debug.Log("sinasdkSwitchAccount");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		// Account switching maps to the activity's SDK_doSwitch, which is a separate entry point
		// from SDK_doLogin.
		Java.Call("SDK_doSwitch");
	}
	
	public static void SINAQuit()
	{
		Debug.Log("sinasdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doLogout");
	}
	
	/// <summary>
	/// price is a C# long and is marshaled as a Java primitive long, so DoPayment must take (long,
	/// String, String). Changing the C# type to int would change the signature that is looked up.
	/// </summary>
	public static void SINAPay(long price, string name, string info)
	{
		Debug.Log("sinasdkpay");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("DoPayment", price, name, info);
	}
}
