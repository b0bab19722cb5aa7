/*
 * Static bridge to an Android Java helper class for the save path, changing file permissions and
 * installing a package. Outside the macOS and Windows Unity editors, Init must run first: it
 * creates the Java class handles and passes the current Unity activity to the helper, and the
 * other calls use those handles. In the editors Init does nothing and GetSavePath returns
 * Application.persistentDataPath.
 */
using UnityEngine;
public class DeviceHelper
{
    static private string JAVA_CLASS = "cn.lordabex.fod.device.DeviceHelper";
    static private string UNTIFY_CLASS = "com.unity3d.player.UnityPlayer";
    /// <summary>
    /// Created by Init on first use and reused by the later calls.
    /// </summary>
    static AndroidJavaClass agent = null;
    static AndroidJavaClass unityClass = null;

    public static void Init()
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform !=RuntimePlatform.WindowsEditor)
        {
            if (null == agent)
            {
                agent = new AndroidJavaClass(JAVA_CLASS);
            }
            if (null == unityClass) 
            {
                unityClass = new AndroidJavaClass(UNTIFY_CLASS);
            }
            // The Java helper receives the activity that UnityPlayer exposes as its static
            // currentActivity field.
            AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
            agent.CallStatic("Init", activity);
        }
    }

	public static string GetSavePath()
	{
		string path = string.Empty;
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform !=RuntimePlatform.WindowsEditor)
		{
		    path = agent.CallStatic<string>("GetSavePath");
		}
		else
		{
		    path = Application.persistentDataPath;
		}
        return path;
	}

    public static void Chmod(string strPkgPath)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform !=RuntimePlatform.WindowsEditor)
        {
            agent.CallStatic("Chmod", strPkgPath);
        }
    }

    public static void Install(string strPkgPath)
    {
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform !=RuntimePlatform.WindowsEditor)
        {
            agent.CallStatic("Install", strPkgPath);
        }
    }
}
