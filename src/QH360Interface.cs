/*
 * Forwards 360-prefixed SDK requests from Unity to the current Android activity: each method
 * resolves UnityPlayer.currentActivity and calls one named Java method on it. Nothing is cached or
 * returned here, so any outcome can only come from the Java side. The C# parameter types fix the
 * Java signature that is looked up.
 */
using UnityEngine;

public class QH360Interface 
{
	public QH360Interface()
	{
	}

	/**
	 * 设置是否是横屏模式
	 * @isLandscape bool	是否是横屏 true:横屏 false:竖屏
	 */
	public static void QHSetOrientation(bool isLandscape)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		// The bool is marshaled as a primitive Java boolean, so unityCallSetOrientation must take
		// a single boolean.
		Java.Call("unityCallSetOrientation", isLandscape);
	}
	
	/// <summary>
	/// Uses the same Java entry point and argument as QH360Login, and only the log text differs, so
	/// calling both sends unityCallSdkLogin twice.
	/// </summary>
	public static void QH360Init(string loginUrl)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Debug.Log("unityCallSdkLogin");
		Java.Call("unityCallSdkLogin", loginUrl);
	}

	public static void QH360Login(string loginUrl)
	{
		Debug.Log("360sdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkLogin", loginUrl);
	}

	public static void QH360SwitchAccount()
	{
		Debug.Log("360sdkSwitchAccount");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkSwitchAccount");
	}

	/// <summary>
	/// Only signals the activity through unityCallSdkQuit, and nothing in this method stops the
	/// Unity player itself.
	/// </summary>
	public static void QH360Quit()
	{
		Debug.Log("360sdklogin");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkQuit");
	}

	/// <summary>
	/// Sends six Strings to unityCallSdkFixedPay in the order order, price, id, name, info, url, so
	/// the Java method must declare six String parameters in that order.
	/// </summary>
	public static void QH360Pay(string order, string price, string id, string name, string info, string url)
	{
		Debug.Log("360sdkpay");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkFixedPay", order, price, id, name, info, url);
	}

	public static void QH360RealNameRegister()
	{
		Debug.Log("360sdkRealNameRegiste");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkRealNameRegister");
	}

	public static void QH360AntiAddictionQuery()
	{
		Debug.Log("360sdkAntiAddictionQuery");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkAntiAddictionQuery");
	}

	public static void QH360OpenBBS()
	{
		Debug.Log("360sdkOpenBBS");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("unityCallSdkBBS");
	}
}
