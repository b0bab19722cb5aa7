/*
 * Passes a single boolean decision for purchase verification or consumption back to the Android
 * activity, and exposes public static fields that hold one value each for the whole process.
 */
using UnityEngine;

public class TaiwanInterface 
{
	/// <summary>
	/// Because these fields are static, only one set of values exists at a time, and each new
	/// assignment overwrites the previous one.
	/// </summary>
	public static int amount;
	public static string orderID;
	public static string sig;
	public static string productID;
	public TaiwanInterface()
	{
	}

	public static void GooglePlayVerifyResult(bool isOK)
	{
		Debug.Log("GooglePlayVerifyResult");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");

		Java.Call("OnPurchaseVerifyFinished", isOK);
	}

	public static void GooglePlayConfirm(bool isOK)
	{
		Debug.Log("GooglePlayVerifyResult");
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject Java = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		Java.Call("JustDoConsume", isOK);
	}
}
