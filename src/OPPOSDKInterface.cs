/*
 * Bridges Unity C# to the running Android activity: every static method looks up UnityPlayer's
 * static currentActivity and invokes one named instance method on it through JNI, returning
 * nothing. No state is kept between calls, since each call builds fresh Java handles. Arguments
 * cross as Java types, so the activity must declare methods whose names and parameter types match
 * exactly.
 */
using UnityEngine;

public class OPPOSDKInterface 
{
	public OPPOSDKInterface()
	{
	}

	/// <summary>
	/// Invokes the activity's SDK_init with no arguments, and any Java return value is discarded
	/// because this is the void form of Call.
	/// </summary>
	public static void OPPOInit()
	{
		Debug.Log("OPPOInit");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_init");
	}

	public static void OPPOLogin()
	{
		Debug.Log("OPPOsdklogin");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");

		Java.Call("SDK_doLogin");
	}

	public static void OPPOSwitchAccount()
	{
		Debug.Log("OPPOsdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doReLogin");
	}

	public static void OPPOQuit()
	{
		Debug.Log("OPPOsdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doLogin");
	}

	/// <summary>
	/// All eight arguments are sent as java.lang.String in this order, so the activity's
	/// SDK_doPayment must take eight String parameters, and numeric values such as price and count
	/// must already be text.
	/// </summary>
	public static void OPPOPay(string price, string payUrl, string chargeCallbackUrl, string cpInfo, string saledescribe, string Name, string type,string count)
	{
		Debug.Log("OPPOsdkpay");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		Java.Call("SDK_doPayment", price, payUrl, chargeCallbackUrl, cpInfo, saledescribe, Name, type, count);
	}

	public static void OPPOReLogin()
	{
		Debug.Log("OPPOReLogin");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");

		Java.Call("SDK_doLogin");
	}

	public static void OPPOShowGameCenter()
	{
		Debug.Log("OPPOShowGameCenter");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doShowGameCenter");
	}

	public static void OPPOShowSprite()
	{
		Debug.Log("OPPOShowGameCenter");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doShowSprite");
	}

	/// <summary>
	/// The method is found by name, so SDK_doDissmissSprite must match the activity's spelling
	/// exactly and cannot be renamed on this side alone.
	/// </summary>
	public static void OPPODisableSprite()
	{
		Debug.Log("OPPOShowGameCenter");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("SDK_doDissmissSprite");
	}
}
