/*
 * Completes KuaiYong logins by exchanging a token for a user ID over HTTP. The login and
 * quick-game notifications both extract a tokenKey from the message and start the GetUserID
 * coroutine. That coroutine queries a web endpoint and parses its JSON reply. On success it passes
 * guid and username to KuaiYongSDK.OnLoginRsp. On a network error or a nonzero ret it logs the SDK
 * out, and a nonzero ret also shows a localized token-error box. A logout notification calls
 * KuaiYongSDK.OnLogout directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Assets.Core.PAL;
using Assets.Core.Helper;


public class KuaiYongMessageReceiver: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Both login notifications share this path, so a quick-game start is treated as a normal login
    /// once its token resolves.
    /// </summary>
    private void kUSERLOGINNOTIFY(string noti)    
    {
        Debug.Log("kUSERLOGINNOTIFY:"+noti);
        string tokenKey = WelnoRio.ParseUrlParaByKey(noti, "tokenKey");
        StartCoroutine(GetUserID(tokenKey));
    }

    private void kQUICKGAMENOTIFY(string noti)
    {
        Debug.Log("kQUICKGAMENOTIFY:" + noti);
        string tokenKey = WelnoRio.ParseUrlParaByKey(noti, "tokenKey");
        StartCoroutine(GetUserID(tokenKey));
    }

    private void kUSERLOGOUTNOTIFY(string noti)
    {
        Debug.Log("kUSERLOGOUTNOTIFY:" + noti);
        KuaiYongSDK sdk = PlatformAbstractLayer.Instance.SDK as KuaiYongSDK;
        if (sdk != null)
        {
            sdk.OnLogout();
        }
    }

    private void kCLOSEWINDOWNOTIFY(string noti)
    {
        Debug.Log("kCLOSEWINDOWNOTIFY:" + noti);
    }

    /// <summary>
    /// The coroutine runs on this MonoBehaviour, so destroying its GameObject stops it before the
    /// login completes.
    /// </summary>
    IEnumerator GetUserID(string tokenKey)
    {
        string uri = "https://www.gameportal.example/new/api/access.php?method=KuaiYong&tokenKey="+tokenKey;
        WWW www = new WWW(uri);
        UnityNSLogger.Log("new WWW method=KuaiYong");
        // Suspends until the request finishes, so isDone is already true when execution resumes.
        yield return www;
        if (www.isDone)
        {
            // A transport failure logs the SDK out without a message box, unlike the ret != 0
            // branch below.
            if (www.error != null)
            {
                UnityNSLogger.Log("GetUserID www.error " + www.error);
                KuaiYongSDK uc = PlatformAbstractLayer.Instance.SDK as KuaiYongSDK;
                if (uc != null)
                {
                    uc.Logout();
                }
            }
            else
            {
                UnityNSLogger.Log("GetUserID www.isDone " + www.text);
                JSONObject obj = new JSONObject(www.text);
                // ret is read as a JSON number and truncated to int; only 0 counts as success.
                int ret = (int)obj.GetField("ret").n;
                if (ret == 0)
                {
                    JSONObject data = obj.GetField("data");
                    string guid = data.GetField("guid").str;
                    string username = data.GetField("username").str;
                    UnityNSLogger.Log("ret " + ret + " guid " + guid + " userName " + username);
                    KuaiYongSDK uc = PlatformAbstractLayer.Instance.SDK as KuaiYongSDK;
                    if (uc != null)
                    {
                        // For example, {"ret":0,"data":{"guid":"g1","username":"u1"}} leads to
                        // OnLoginRsp("g1", "u1", "") with an empty third argument.
                        uc.OnLoginRsp(guid, username, string.Empty);
                    }
                }
                else
                {
                    Debug.Log("ret != 0");
                    KuaiYongSDK uc = PlatformAbstractLayer.Instance.SDK as KuaiYongSDK;
                    if (uc != null)
                    {
                        uc.Logout();
                    }					 
					// Shown after the logout, with one OK button and no callback, so dismissing it
					// starts nothing further.
					UIMsgCenter.MsgBox(Localization.GetString("preload_tokenerror"),UIMsgBox.ButtonType.OK,(GameObject)null,null,null,null,null);
                }
            }
        }
    }
}
