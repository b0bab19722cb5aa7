/*
 * Routes game analytics calls to the TalkingData SDK through one shared instance. Init starts the
 * SDK with a channel id and creates the account object, which the level and server setters need.
 * Charge, mission, item and custom-event calls go straight to the static SDK classes. Every public
 * method first checks bEnabled, so turning it off makes all of them return without calling the
 * SDK.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Core.PAL;

public class TalkingDataFacade
{
    public static string FRESH_START_APP = "FRESH_START_APP";//启动游戏
    public static string FRESH_91_LOGIN = "FRESH_91_LOGIN";//91登陆成功
    public static string FRESH_ACC_LOGIN = "FRESH_ACC_LOGIN";//服务器验证成功
    public static string FRESH_ROLE_CREATE = "FRESH_ROLE_CREATE";//角色创建成功
    public static string FRESH_FIRST_BATTLE = "FRESH_FIRST_BATTLE";//战斗成功一次
    public static string FRESH_FIRST_MAINCITY = "FRESH_FIRST_MAINCITY";//主城建筑成功点一次
    public static string FRESH_FIRST_CHARGE = "FRESH_FIRST_CHARGE";//充值成功
    public static string GUIDE_FIRST_BATTLE = "GUIDE_FIRST_BATTLE";//结束第一次战斗
    public static string GUIDE_FIRST_MAINCITY = "GUIDE_FIRST_MAINCITY";//结束英雄强化界面的引导
    /// <summary>
    /// Created when the type is first used, so callers share this one instance instead of
    /// constructing their own.
    /// </summary>
    public static TalkingDataFacade Inst = new TalkingDataFacade();
    public void Init(string strAccountName)
    {
		if (!bEnabled)
			return;

        // Default to Vendor_Channel Id "Appstore"

        string channelId = "appstore";
        string androidKey = "YOUR_TALKINGDATA_APP_ID";

        // The channel id stays "appstore" unless the platform layer exposes an SDK, in which case
        // that SDK's name is used.
        var sdk = PlatformAbstractLayer.Instance.SDK;
        if(sdk != null)
        {
            channelId = sdk.GetSDKName();
        }

        UnityNSLogger.Log("Talking Data ChannelID:" + channelId);

        TalkingDataGA.OnStart(androidKey, channelId);
        
        // Only Init sets the account. SetPlayerLevel and SetServer drop their values until Init
        // has run and returned a non-null account.
        account = TDGAAccount.SetAccount(strAccountName);
        if (account != null)
        {	
	        account.SetAccountType(AccountType.ND91);
	        account.SetAccountName(strAccountName);
	        account.SetAge(18);
	        account.SetGender(Gender.MALE);
        }

    }
    public void Uninit()
    {
        if (!bEnabled)
            return;

        TalkingDataGA.OnEnd();
    }
    public void SetAccount(string accountName, int nAccountType)
    {
        if (!bEnabled)
            return;

        if (account!=null)
        {

        }
    }
    public void SetPlayerLevel(int nLevel)
    {
        if (!bEnabled)
            return;

        if (account != null)
        {
            // A level of 100 is reported as 0, while 99 is sent as 99.
            if (nLevel == 100)  //满级
                nLevel = 0;

            account.SetLevel(nLevel);  
        } 
    }
    public void SetServer(string strServer)
    {
        if (!bEnabled)
            return;

        if (account != null)
        {
            // The match is case-sensitive, so "s1test" becomes "TEST" but "Test1" is sent
            // unchanged.
            if (strServer.Contains("test"))     //服名带test会被talkingdata过略,会导致缺少内存过少的设备后台找不到充值记录
                strServer = "TEST";

            account.SetGameServer(strServer);
        } 
    }
    public void OnChargeRequest(string  orderId, string iapId, double currencyAmount,  string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        if (!bEnabled)
            return;

        Debug.Log("talkingData OnChargeRequest:" + orderId + "," + iapId + "," + currencyAmount + "," + currencyType + "," + virtualCurrencyAmount + "," + paymentType);
        TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }
    public void OnChargeSuccess(string orderId)
    {
        if (!bEnabled)
            return;

        Debug.Log("talkingData OnChargeRequest:" + orderId);
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }
    public void OnMissionBegin(int nMissionId)
    {
        if (!bEnabled)
            return;

        // Both mission methods build the same id from the number, for example 12 becomes
        // "ATTAMISSION_12", so a begin and an end with equal numbers pair up.
        string strMissionID = "ATTAMISSION_" + nMissionId;
        TDGAMission.OnBegin(strMissionID);
    }
    public void OnMissionEnd(int nMissionId)
    {
        if (!bEnabled)
            return;

        string strMissionID = "ATTAMISSION_" + nMissionId;
        TDGAMission.OnCompleted(strMissionID);
    }
    public void OnCustomEvent(string strEvent, Dictionary<string, object> parameters)
    {
        if (!bEnabled)
            return;

        TalkingDataGA.OnEvent(strEvent, parameters);
    }
    public void OnEventFlowBegin(string strEvent)
    {
        if (!bEnabled)
            return;

        // Uses the mission API with the raw event name, without the prefix that OnMissionBegin
        // adds.
        TDGAMission.OnBegin(strEvent);
    }
    public void OnEventFlowEnd(string strEvent)
    {
        if (!bEnabled)
            return;

        TDGAMission.OnCompleted(strEvent);
    }
    public void OnPurchase(string itemName, int nCount, double dPrice)
    {
        if (!bEnabled)
            return;

        Debug.Log("talkingData OnPurchase:" + itemName + "," + nCount + "," + dPrice);
        TDGAItem.OnPurchase( itemName , nCount , dPrice );
    }
    public void OnReward(string itemName, double dPrice)
    {
        if (!bEnabled)
            return;

        Debug.Log("talkingData OnReward:" + itemName + "," + dPrice);
        // The SDK call takes the amount before the item name, the reverse of this method's
        // parameter order.
        TDGAVirtualCurrency.OnReward(dPrice,itemName);
    }
    protected TDGAAccount account;
	/// <summary>
	/// Defaults to true, and it can be set false at any time to silence later calls.
	/// </summary>
	public bool bEnabled = true;
}
