/*
 * Handles parts of the purchase flow. The static pay entry forwards to a native interface only on
 * Android. KYPay starts a coroutine that queries a web endpoint with the zone id and reports
 * request errors or a non-zero ret through a message box. SendMsg hands a receipt string and the
 * stored ID to VIPManager, EnabelModal toggles the recharge view's colliders while it is open, and
 * WriteXML appends a timestamped receipt record to a local file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Core = Assets.Core;
using GameModules = Assets.GameLogic.GameModules;
public class IAP : MonoBehaviour {
	public static IAP Instance;
	/// <summary>
	/// SendMsg sends this ID along with every receipt.
	/// </summary>
	public short ID;
	void Awake ()
	{
		Instance = this;
	}

	void Start () {
		Debug.Log("init");
	}
	
	public static void DRAVEVAN_MelveRo_Pay(string serverID,float price,string productName,string cpPrivateInfo)
	{
		Debug.Log("DRAVEVAN_MelveRo_Pay");
		// On other platforms the call only logs, and no payment starts.
		if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("MelveRo Android Pay");
			MelveRoInterface.MelveRoPayAndr(serverID);
		}
	}

    void KYPay(string guid, int zoneID, string productName, float price, string cpOrder)
	{
        UnityNSLogger.Log("KYPay");
		StartCoroutine(RequestKuaiYongGameSvr(guid, zoneID, productName, price, cpOrder));
	}
	
	IEnumerator RequestKuaiYongGameSvr(string guid, int zoneID, string productName, float price, string cpOrder)
	{
        UnityNSLogger.Log("RequestKuaiYongGameSvr");
		string url = "http://interface.gameserver.example/kuaiyong/lp_kuaiyong.php?dravevan_svrid=" + zoneID;
		WWW www = new WWW(url);
        UnityNSLogger.Log("new WWW " + url);
		// Yielding the WWW suspends the coroutine until the request finishes, so isDone holds
		// below.
		yield return www;
		if(www.isDone)
		{
			if(www.error != null)
			{
                UnityNSLogger.Log("RequestKuaiYongGameSvr www.error " + www.error);
				UIMsgCenter.MsgBox(Localization.GetString("order_servererror"),UIMsgBox.ButtonType.OK,(GameObject)null,null,null,null,null);
				
			}
			else
			{
                UnityNSLogger.Log("RequestKuaiYongGameSvr www.isDone " + www.text);
                JSONObject jo = new JSONObject(www.text);
                // The response is parsed as JSON; ret 0 leads to reading and logging the kySvrId
                // field, and any other value shows the same server-error box as a failed request.
                int ret = (int)jo.GetField("ret").n;
                if(ret == 0)
                {
                    int kySvrID = (int)jo.GetField("kySvrId").n;
                    UnityNSLogger.Log("ret " + ret + " kySvrId " + kySvrID);

                }
                else
                {
                    Debug.Log("ret != 0");
                    UIMsgCenter.MsgBox(Localization.GetString("order_servererror"),UIMsgBox.ButtonType.OK,(GameObject)null,null,null,null,null);
                }
			}
		}
	}

	

	public void SendMsg(string str)
	{
		UIMsgCenter.Notify(Localization.GetString("check receipt"), false);
		Core.Module<GameModules.VIPModule.VIPManager>.Instance.SendReceipt(str, ID);
	}

	public static void EnabelModal(bool enable)
	{
		if(RechargeView.Instance != null && RechargeView.Instance.Opened())
		{
			RechargeView.Instance.EnableCollider(enable);
		}
	}

	public void DisabelRechargeModal(string str)
	{
		Debug.Log("this is oc send");
		EnabelModal(false);
	}

	public void WriteXML(string str)
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		// The file must already exist with a root element, since the record is appended under
		// DocumentElement and the whole document is saved back to the same path.
		doc.Load("receiptdata");

		XmlElement timeElement = doc.CreateElement("Time");
		XmlText timeText = doc.CreateTextNode(System.DateTime.Now.ToString());
		XmlElement receiptElement = doc.CreateElement("Receipt");
		XmlText receiptText = doc.CreateTextNode(str);

		XmlNode recordNode = doc.CreateNode("element", "Recoder", string.Empty);
		recordNode.AppendChild(timeElement);
		recordNode.LastChild.AppendChild(timeText);
		recordNode.AppendChild(receiptElement);
		recordNode.LastChild.AppendChild(receiptText);

		XmlElement root = doc.DocumentElement;
		root.AppendChild(recordNode);
		doc.Save("receiptdata");
	}

	public void FeedBack()
	{
		MainUI.Instance.ShowUIBlock("FeedBack", true);
	}
}
