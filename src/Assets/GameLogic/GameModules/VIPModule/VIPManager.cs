/*
 * Tracks the master player's VIP level, which per-level VIP gifts can be claimed and the daily
 * salary, and relays recharge orders between the game server and per-channel payment calls. The
 * private constructor registers fifteen network handlers and loads three data tables, and Dispose
 * unregisters the same fifteen. InitialInfoData builds one VIPInfo per level from the tables.
 * RefreshVipLevel then reads the player's attributes, decodes the gift bitmask and asks the server
 * for salary status. Products arrive through OnProductInfo into _productList, and most order reply
 * handlers match the returned product id against that list before handing price and info strings
 * to a Buy method.
 */
using UnityEngine;
using System;
using Assets.Core;
using System.Collections.Generic;
using Assets.Core.Network;
using Assets.Core.ResMgr;
using Assets.GameLogic.Data;
using Assets.Core.DataManager;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;

namespace Assets.GameLogic.GameModules.VIPModule
{
    /// <summary>
    /// Used as a module singleton: Instance returns Assets.Core.Module&lt;VIPManager&gt;.Instance,
    /// and the constructor is private, so callers never build one directly.
    /// </summary>
    public class VIPManager : IDisposable
    {
        public static VIPManager Instance { get { return Assets.Core.Module<VIPManager>.Instance; } }
        private VIPManager()
        {
            // The handlers registered here must match the UnregisterMsg list in Dispose one for
            // one. A message added here but not removed there stays attached to the shared main
            // connection after disposal.
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_IAPCS, OnWarp);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_IAP_INFOCS, OnProductInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.BENEFIT_GIFTCS, OnGetGift);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.BENEFIT_VIP_DAILYCS, OnGetSalary);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.BENEFIT_SALARY_INFOCS, OnSalaryInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_91_ORDERCS, On91ProductOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_PP_ORDERCS, OnPPProductOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_IPAY_ORDERCS, OnIAppPayProductOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_MELVERO_ORDERCS, OnMelveRoProductOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_COMMON_ORDERCS, OnCommonOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_GPLAY_ORDERCS, OnGPlayOrder);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.TRADE_GPLAY_CONFIRMCS, OnGPlayConfirm);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.CONSUMESTAT_CONSUMECS, OnConsumeStat);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.CONSUMESTAT_REWARDCS, OnConsumeReward);
            GameOnlineManager.MainConnection.RegisterMsg((int)MSG.CONSUMESTAT_CHARGEOKCS, OnChargeOK);


            // The tables are loaded before any handler can use them. InitialInfoData reads the
            // first two by level key, and CreateRechargeData reads the third by row key.
            _vipDataMgr.Load("Data/VipData");
            _vipSalaryDataMgr.Load("Data/VipSalaryData");
            _rechargeInfoDataMgr.Load("Data/RechargeInfoData");


        }

        #region //枚举定义
         
        public enum VipFunction
        {
			welfareTimes,			//Welfare board times per day        
			endBattleTime,			//End battle times per day
			resetEliteTimes,		//Elite copy refresh times
			buySPTimes,				//Buy pit founction time
			arenaTimes,				//Arena reset times
			forgeTimes,				//The manaufacture time for per day
			openPracticsMode,		//Open continue battle
			discountFeatShop,		//Limit sale discount
			disableTacticsCD,		//Banner free
			refreshActivity,		//Open continue refresh
			openTattooOnekey,		//Open Tattoo replace Onekey
			refreshBlackShop,		//Black shop frefresh
            disableAutoBattleCD,    //Disable auto battle cooldown 
			openActivityOnekey,     //Onkey process the activities
        }

        #endregion

        /// <summary>
        /// The highest VIP level. InitialInfoData fills levels 0 through this value inclusive, so
        /// 11 gives 12 VIPInfo entries. Gift bits and salary flags cover only levels 1 through 11.
        /// </summary>
        public static int VipLevelCount = 11;
        /// <summary>
        /// Raw LIFEATT_VIP_GIFT value, where bit n stands for level n + 1 (see CheckGiftState).
        /// </summary>
        private uint _giftState;
        /// <summary>
        /// The level of the latest GetGift request. OnGetGift reads it to know which entry the
        /// reply belongs to, so a second request sent before the first reply overwrites it.
        /// </summary>
        private int _giftLevel;
        /// <summary>
        /// Salary flag from the last salary info reply. CheckSalaryState applies it only to the
        /// entry for CurrentVipLevel.
        /// </summary>
        private bool _getSalary;
        private DataManager<VipData> _vipDataMgr = new DataManager<VipData>();
        private DataManager<VipSalaryData> _vipSalaryDataMgr = new DataManager<VipSalaryData>();
        private DataManager<RechargeInfoData> _rechargeInfoDataMgr = new DataManager<RechargeInfoData>();
        /// <summary>
        /// Keyed by VIP level and filled by InitialInfoData. Other members index it without
        /// checking that the key exists.
        /// </summary>
        private Dictionary<short, VIPInfo> _vipInfos = new Dictionary<short, VIPInfo>();
        /// <summary>
        /// Rebuilt on each OnProductInfo. Order reply handlers search it by ProductID, so while it
        /// is empty no purchase call is made.
        /// </summary>
        private List<RechargeShopProduct> _productList = new List<RechargeShopProduct>();
        public int CurrentVipLevel{ get; set; }  
        public VIPInfo CurrentVipInfo{ get; set; }
        public VIPInfo NextVipInfo{ get; set; }
        public int CurrentRecharge{ get; set; }
        public string DesStr { get; set; }
        public List<RechargeShopProduct> ProductList { get{ return _productList; } }
        /// <summary>
        /// Declared but not raised by any member of this class except FireRefreshGiftStateEvent,
        /// which checks for subscribers first.
        /// </summary>
        public event RefreshGiftState refreshGiftStatetHandler;
        /// <summary>
        /// Raised by RefreshVipLevel only when the VIP level rises.
        /// </summary>
        public event RefreshVipLevelHandler refreshVipLevelHandler;

        public delegate void RefreshGiftState();
        public delegate void RefreshVipLevelHandler(int level);

        /// <summary>
        /// Must run before any member that indexes _vipInfos (GetVipInfo, RefreshVipLevel, the gift
        /// and salary handlers); otherwise those lookups throw KeyNotFoundException. Both claim
        /// flags start false, and the final RefreshVipLevel call sets the gift flags from the
        /// player's bitmask.
        /// </summary>
        public void InitialInfoData()
        {
            VipData vipData = null;
            VipSalaryData vipSalaryData = null;
            VIPInfo info = null;
            bool getGift = false;
            bool getSalary = false;
          
            for (int i = 0; i <= VipLevelCount; i++)
            {
                // Because of the as cast, a result of another type or a null result leaves a null
                // data object inside the VIPInfo instead of throwing here.
                vipData = _vipDataMgr.GetData((short)i) as VipData;
                vipSalaryData = _vipSalaryDataMgr.GetData((short)i) as VipSalaryData;                              
                getGift = false;
                getSalary = false;
 
                info = new VIPInfo(getGift, getSalary, vipData, vipSalaryData);
                AddDict((short)i, info);             

            }

            // The player fetched here is passed on, but RefreshVipLevel looks the master player up
            // again itself.
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            RefreshVipLevel(player);
                
        }
        private void AddDict(short level, VIPInfo info)
        {
            // The indexer assignment overwrites existing keys, so calling InitialInfoData a second
            // time replaces entries instead of throwing on duplicates.
            _vipInfos[level] = info;
        }

        public VIPInfo GetVipInfo(short index)
        {
            // Throws KeyNotFoundException for a level outside 0..VipLevelCount, or when called
            // before InitialInfoData.
            return _vipInfos[index];
        }

        /// <summary>
        /// The player parameter is not read. When there is no master player, only
        /// GetCurrentAndNextInfo runs, using the previous CurrentVipLevel.
        /// </summary>
        public void RefreshVipLevel(Player player)
        {
            Player masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
            if (masterPlayer != null)
            {
                int vipLevel = (int)masterPlayer.GetAttribute(CONSTANT.LIFEATT_VIP);
                // The check runs before CurrentVipLevel is overwritten so that listeners hear only
                // increases. For example, a stored 2 and an attribute of 3 fires with 3, while an
                // attribute of 2 or 1 fires nothing. The first refresh from the default 0 fires
                // for any level above 0.
                if (vipLevel > CurrentVipLevel)
                {
                    FireRefreshVipLevelEvent(vipLevel);
                }
                CurrentVipLevel = vipLevel;
                CurrentRecharge = (int)masterPlayer.GetAttribute(CONSTANT.LIFEATT_CHARGE_GOLD);
           
                // The whole bitmask is stored and then unpacked into the per-level GetVipGift
                // flags.
                _giftState = masterPlayer.GetAttribute(CONSTANT.LIFEATT_VIP_GIFT);
               
                CheckGiftState(_giftState);
                // Sent after CurrentVipLevel is updated so the request carries the new level. The
                // answer arrives later at OnSalaryInfo, so salary flags lag behind this call.
                GetSalaryInfo();
               
            }
            // Runs whether or not a master player exists, so CurrentVipInfo and NextVipInfo are
            // always reassigned from _vipInfos.
            GetCurrentAndNextInfo();
                
        }

        /// <summary>
        /// Returns true only when the current server's BingAccount is 1; any other value, including
        /// 0, gives false. Reading BingAccount throws if CurrentServer is null.
        /// </summary>
        public bool CheckAccountState()
        {
            bool isSDKAccount = false;
            GameServer currentServer = Module<GameOnlineManager>.Instance.ServerManager.CurrentServer;
            int isSDKAccountType = currentServer.BingAccount;
            if (isSDKAccountType == 1)
            {
                isSDKAccount = true;
            }
            return isSDKAccount;
        }
        public bool CheckRegState()
        {                     
            bool booleanState = false;
            // PlayerPrefs.GetInt returns 0 when the key is absent, so an unset state maps to
            // false.
            int state = PlayerPrefs.GetInt("setting_account_state");
            // Values 1, 3 and 5 give true. Values 0 and 2, and any value with no case such as 4,
            // leave the initial false.
            switch (state)
            {
                case 3:
                    booleanState = true;
                    break;
                case 2:
                    booleanState = false;
                    break;
                case 1:
                    booleanState = true;
                    break;
                case 0:
                    booleanState = false;
                    break;
                case 5:
                    booleanState = true;
                    break;
                    
            }
            return booleanState;
        }
               
        /// <summary>
        /// Bit i of count sets the gift flag of level i + 1 for i = 0..VipLevelCount-1. For
        /// example, count 5 (binary 101) marks level 1 true, level 2 false, level 3 true and levels
        /// 4 to 11 false. Bits above bit 10 are ignored, and level 0 is never touched.
        /// </summary>
        private void CheckGiftState(uint count)
        {
            for (int i = 0; i < VipLevelCount; i++)
            {
                uint gift = (count >> i) & 1;
                if (gift == 1)
                {
                    _vipInfos[(short)(i + 1)].GetVipGift = true;
                }
                else
                {
                    _vipInfos[(short)(i + 1)].GetVipGift = false;
                }
            }
        }

        /// <summary>
        /// Clears the salary flag on every level from 1 to VipLevelCount except CurrentVipLevel,
        /// which receives _getSalary. Level 0 keeps its flag, so at VIP 0 no entry is updated.
        /// </summary>
        private void CheckSalaryState()
        {
            for (int i = 1; i <= VipLevelCount; i++)
            {
                // Only the player's own level can have a claimable salary. Every other level is
                // forced to false, even if it was true before a level change.
                if (i != CurrentVipLevel)
                {
                    _vipInfos[(short)i].GetVipSalary = false;
                }
                else
                {
                    _vipInfos[(short)i].GetVipSalary = _getSalary;
                }
            }
        }

        /// <summary>
        /// Shows the vip_guest notice whenever CheckRegState is false, including when the
        /// preference was never set.
        /// </summary>
        public void CheckVipGuest()
        {
            if (CheckRegState()==false)
            {
                UIMsgCenter.Notify(Localization.GetString("vip_guest"), false);
            }
        }

        /// <summary>
        /// Both lookups throw if CurrentVipLevel has no entry, either before InitialInfoData or
        /// when the attribute exceeds VipLevelCount.
        /// </summary>
        public void GetCurrentAndNextInfo()
        {
            CurrentVipInfo = _vipInfos[(short)CurrentVipLevel];
            // The next level is the current level plus one, clamped. At level 5 the next is 6; at
            // level 11 the index would be 12 and is clamped to 11, so both properties then point
            // to the same entry.
            int index = CurrentVipLevel + 1;
            if (index > VipLevelCount)
            {
                index = VipLevelCount;//2013-09-24城堡页面要求vip满级时仍显示。
            }
            NextVipInfo = _vipInfos[(short)index];
        }

        //IOS，发送appleid,并没有向服务器发RMB，而是发appleid
        public void SendReceipt(string str, short id)
        {
            // The short id is widened to uint for m_dwItemId. The receipt is UTF-8 encoded, and
            // the length field is taken from the byte count rather than the character count.
            CMD_TRADE_IAPCS cmd = new CMD_TRADE_IAPCS();
            cmd.m_dwItemId = (uint)id;
            cmd.m_szReceipt = ConvertToLongBytes(str);
            cmd.m_szReceipt_arraylen = (short)cmd.m_szReceipt.Length;
            cmd.Cmd = (int)MSG.TRADE_IAPCS;
            GameOnlineManager.MainConnection.SendMsg(cmd);
            Debug.Log("Send Receipt");
        }

        /// <summary>
        /// Returns null for null or empty input and UTF-8 bytes otherwise. The byte count can
        /// exceed str.Length for non-ASCII text: "é" is one character but two bytes. This is why
        /// every sender sizes its _arraylen field from the array.
        /// </summary>
        public byte[] ConvertToLongBytes(string str)
        {
            byte[] bytes = null;
            if (!string.IsNullOrEmpty(str))
            {
                bytes = new byte[str.Length];
                bytes = System.Text.UTF8Encoding.UTF8.GetBytes(str);
            }
            return bytes;
        }

        /// <summary>
        /// Reverses ConvertToLongBytes: null in gives null out, and an empty array gives an empty
        /// string. All product and order id comparisons in this class rely on this decoding.
        /// </summary>
        public string ConvertToString(byte[] bytes)
        {
            string str = null;
            if (bytes != null)
            {
                str = System.Text.UTF8Encoding.UTF8.GetString(bytes);
            }
            return str;
        }


		/// <summary>
		/// Same null handling as ConvertToString, but decodes with the GB2312 code page obtained
		/// from Encoding.GetEncoding.
		/// </summary>
		public string ConvertToGBKString(byte[] bytes)
		{
			string str = null;
			if(bytes != null)
			{
				str = System.Text.Encoding.GetEncoding("GB2312").GetString(bytes);
			}
			return str;

		}

        /// <summary>
        /// Handles the server's reply to SendReceipt. The decoded fields are not read here; the
        /// arrival of the reply triggers a full RefreshVipLevel, which reads the recharge total and
        /// level again from player attributes.
        /// </summary>
        public void OnWarp(ref byte[] data, int msgLen)
        {			
			CMD_TRADE_IAPSC cmd = new CMD_TRADE_IAPSC();
			cmd.Decode(ref data,0,msgLen);
            Player masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
            RefreshVipLevel(masterPlayer);
            if (IAP.Instance != null)
            {

            }
        }


        

        //**************************91平台***************************

        public void SendOrder(string appleId)
        {			
			// Sends only the product id. The reply, carrying the order id, comes back through
			// On91ProductOrder.
			Debug.Log("request order");
			CMD_TRADE_91_ORDERCS cmd = new CMD_TRADE_91_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(appleId);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_91_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
        }

        /// <summary>
        /// Calls the purchase method once for each product whose ProductID equals the returned id.
        /// A duplicate id in _productList means two calls, and an empty list means none.
        /// </summary>
        public void On91ProductOrder(ref byte[] data, int msgLen) 
        {
			Debug.Log("order feedback");
			CMD_TRADE_91_ORDERSC info = new CMD_TRADE_91_ORDERSC();
			info.Decode(ref data,0,msgLen);
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			foreach (RechargeShopProduct product in _productList) 
            {
				if (product.ProductID == appleID) 
                {
					Buy91Product(cooOrderSerial, appleID, product.BaseData);
				}
			}
		}

        private void Buy91Product(string cooOrderSerial, string productId, RechargeInfoData data)
        {
            Debug.Log("call 91 sdk");
            
        }
		//***********************************************************

		//***********************************************************


		public void SendPPOrder(string appleId)
		{			
			// Same request shape as SendOrder but with the PP message id; the reply arrives at
			// OnPPProductOrder.
			Debug.Log("request order");
			CMD_TRADE_PP_ORDERCS cmd = new CMD_TRADE_PP_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(appleId);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_PP_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		public void OnPPProductOrder(ref byte[] data, int msgLen) 
		{
			Debug.Log("order feedback");
			CMD_TRADE_PP_ORDERSC info = new CMD_TRADE_PP_ORDERSC();
			info.Decode(ref data,0,msgLen);
			string appleID = ConvertToString(info.m_szProductId);
			// Unlike the 91 reply, this reply carries the order id as an int, along with the role
			// and zone ids that are forwarded to the purchase call.
			int cooOrderSerial = info.m_dwOrderId;
			int roleId = info.m_dwRoleId;
			int zoneId = info.m_dwZoneId;
			foreach (RechargeShopProduct product in _productList) 
			{
				if (product.ProductID == appleID) 
				{
					BuyPPProduct(cooOrderSerial, appleID, product.BaseData, roleId, zoneId);
				}
			}
		}
		
		private void BuyPPProduct(int cooOrderSerial, string productId, RechargeInfoData data, int roleId, int zoneId)
		{
			Debug.Log("call PP sdk");
			
		}

		//***********************************************************

		//********360*********

		private void HandleQH360Order(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called from OnCommonOrder for SDK code 7.
			Debug.Log("order feedback 360");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			// Builds a pipe-separated key:value string. For zone 3, role 42, guid 7, order "A1",
			// third id "T" and product "p1", it gives
			// "zoneid:3|roleid:42|guid:7|orderid:A1|thirdid:T|productid:p1".
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			string payUrl = string.Empty;
			// The pay URL stays empty unless UrlMgr provides a non-empty strPayUrl.
			if (!string.IsNullOrEmpty(UrlMgr.Instance.strPayUrl))
			{
				payUrl = UrlMgr.Instance.strPayUrl;
			}
			// The amount is multiplied by 100 in int arithmetic and then turned into text; an
			// amount of 6 becomes "600".
			string price = (info.m_dwAmount * 100).ToString();
			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" price "+price);
			foreach (RechargeShopProduct product in _productList)
			{
				if (product.ProductID == appleID)
				{
					// The product name comes from the matched row's BaseData, which
					// CreateRechargeData filled from the server's item name.
					BuyQH360Product(cooOrderSerial, price, appleID, product.BaseData.Name, strInfo, payUrl);
				}
			}
		}

		private void BuyQH360Product(string order, string price, string id, string name, string info, string url)
		{
			Debug.Log("call 360 sdk");
			QH360Interface.QH360Pay(order, price, id, name, info, url);
		}
		//***********************************************************

		//***********OPPO**********

		private void HandleOPPOOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called from OnCommonOrder for SDK code 11.
			Debug.Log("order feedback oppo");
			string appleID = ConvertToString(info.m_szProductId);//应用计费点
			string cooOrderSerial = ConvertToString(info.m_szOrderId);//订单号32位不可重复
			string serverID = info.m_dwZoneId.ToString();//最大16位
			// Shorter info string with only zone and role; for zone 3 and role 42 it is
			// "zoneid:3|roleid:42".
			string cusInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId ;//自定义信息
			string payUrl = "http://203.0.113.10:9980/new/interface/oppo/lp_oppo.php";
			// A non-empty UrlMgr.strPayUrl replaces the built-in pay URL above.
			if (!string.IsNullOrEmpty(UrlMgr.Instance.strPayUrl))
			{
				payUrl = UrlMgr.Instance.strPayUrl;
			}
			//合作方服务器充值回调接口URL
			string chargeCallbackUrl = string.Empty;
			// Same scaling as the 360 path: amount 6 becomes "600".
			string price = (info.m_dwAmount * 100).ToString ();
			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" price "+price);
			foreach (RechargeShopProduct product in _productList)
			{
				if (product.ProductID == appleID)
				{
					// The callback URL passed is always empty here. The description and name come
					// from the matched product's row data, and both count and type are "1".
					BuyOPPOProduct(price, payUrl, chargeCallbackUrl, cusInfo, product.BaseData.saledescribe, product.BaseData.Name, "1","1");
				}
			}
		}
		
		private void BuyOPPOProduct(string price, string payUrl, string chargeCallbackUrl, string cpInfo, string saledescribe, string Name, string count, string type)
		{
			Debug.Log("call oppo sdk");
			OPPOSDKInterface.OPPOPay(price, payUrl, chargeCallbackUrl, cpInfo, saledescribe, Name, type, count);
		}

		//***********************************************************

		//*********** Google Play **********
		public void SendGooglePlayOrder(string pID,string signData,string signature)
		{			
			// Each of the three strings is UTF-8 encoded and paired with its own length field
			// taken from the byte array.
			Debug.Log("SendGooglePlayOrder order");
			CMD_TRADE_GPLAY_ORDERCS cmd = new CMD_TRADE_GPLAY_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(pID);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.m_szSignedData = ConvertToLongBytes(signData);
			cmd.m_szSignedData_arraylen = (short)cmd.m_szSignedData.Length;
			cmd.m_szSignature = ConvertToLongBytes(signature);
			cmd.m_szSignature_arraylen = (short)cmd.m_szSignature.Length;

			cmd.Cmd = (int)MSG.TRADE_GPLAY_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		public void OnGPlayOrder(ref byte[] data, int msgLen) 
		{
			Debug.Log("OnGPlayOrder");
		}

		public void SendGooglePlayConsume()
		{
		}


		public void OnGPlayConfirm(ref byte[] data, int msgLen) 
		{
			Debug.Log("OnGPlayConfirm");
		}
		//***********************************************************
		
		//********** iApppay ***********
		public void SendIAppPayOrder(string appleId)
		{			
			// Same request shape as SendOrder, but with the IPAY message id, so the reply lands in
			// OnIAppPayProductOrder.
			Debug.Log("request order");
			CMD_TRADE_IPAY_ORDERCS cmd = new CMD_TRADE_IPAY_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(appleId);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_IPAY_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		public void OnIAppPayProductOrder(ref byte[] data, int msgLen) 
		{
			Debug.Log("order feedback");
			CMD_TRADE_IPAY_ORDERSC info = new CMD_TRADE_IPAY_ORDERSC();
			info.Decode(ref data,0,msgLen);
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string cpPrivateInfo = ConvertToString(info.m_szInfo);
			// The amount is forwarded unscaled and widened to the float parameter of the purchase
			// method.
			int price = info.m_dwAmount;
			foreach (RechargeShopProduct product in _productList) 
			{
				if (product.ProductID == appleID) 
				{
					BuyIAppPayProduct(cooOrderSerial, price, product.BaseData, cpPrivateInfo);
				}
			}
		}
		
		private void BuyIAppPayProduct(string orderID,float price,RechargeInfoData data, string cpPrivateInfo)
		{
			Debug.Log("call IAppPay sdk");
			
		}
		//***********************************************************

		//************* 1wan *************

		public void SendMelveRoOrder(string appleId)
		{			
			// The reply arrives at OnMelveRoProductOrder.
			Debug.Log("request order appleID " + appleId);
			CMD_TRADE_MELVERO_ORDERCS cmd = new CMD_TRADE_MELVERO_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(appleId);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_MELVERO_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		private void OnMelveRoProductOrder(ref byte[] data, int msgLen) 
		{
			Debug.Log("order feedback");
			CMD_TRADE_MELVERO_ORDERSC info = new CMD_TRADE_MELVERO_ORDERSC();
			info.Decode(ref data,0,msgLen);
			string appleID = ConvertToString(info.m_szProductId);
			string orderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			// The amount is passed unscaled, and the private info argument of the purchase call is
			// always null.
			int price = info.m_dwAmount;
			Debug.Log("appleID "+appleID+" order "+orderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList) 
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID) 
				{
					BuyMelveRoProduct(price, product.BaseData, serverID, null);
				}
			}
		}
		
        private void BuyMelveRoProduct(float price,RechargeInfoData data, string serverID, string cpPrivateInfo)
		{
			Debug.Log("call melvero sdk");
			// The pay call is skipped entirely when IAP.Instance is null, so no purchase starts on
			// builds without that component.
			if (IAP.Instance != null)
			{
                Debug.Log("MelveRo IAP");
				IAP.DRAVEVAN_MelveRo_Pay(serverID, price, data.Name, cpPrivateInfo);
			}
			
		}
		//***********************************************************

		//******************* 公共订单 *****************************
		
		public void SendCommonOrder(string appleID, CProto.CONSTANT accType)
		{			
			// The numeric value of accType travels as m_dwSDK. OnCommonOrder later routes the
			// reply by the m_dwSDK it carries.
			Debug.Log("request order appleID " + appleID);
			CMD_TRADE_COMMON_ORDERCS cmd = new CMD_TRADE_COMMON_ORDERCS ();
			cmd.m_dwSDK  = (int)accType;
			cmd.m_szProductId = ConvertToLongBytes(appleID);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_COMMON_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		//公共包，按渠道加载参数
		private void OnCommonOrder(ref byte[] data, int msgLen) 
		{
			CMD_TRADE_COMMON_ORDERSC info = new CMD_TRADE_COMMON_ORDERSC(); 
			info.Decode(ref data,0,msgLen);
			// Routes each reply by its SDK code. Codes 12 and 18 both go to HandleAnzhiOrder, and
			// a code with no case, such as 15, is dropped without any message.
			switch (info.m_dwSDK)
			{
			//***********小米***********	
			case 10:
				HandleXiaoMiOrder(info);
				break;
			//***********多酷***********
			case 8:
				HandleDuoKuOrder(info);
				break;
			//*********当乐***********	
			case 9:
				HandleDownjoyOrder(info);
				break;
			//*******360*******
			case 7:
				HandleQH360Order(info);
				break;
				//***********OPPO***********	
			case 11:
				HandleOPPOOrder(info);
				break;
				
			//***********豌豆荚***********	
			case 14:
				HandleWandoujiaOrder(info);
				break;
			//**********同步推**********	
			case 16:
				HandleTBProductOrder(info);
				break;
			//************UC**********	
			case 13:
				HandleUCProductOrder(info);
				break;
			//***********安智**********	
			case 12:
				HandleAnzhiOrder(info);
				break;
			//***********安智**********	
			case 18:
				HandleAnzhiOrder(info);
				break;
			//**********新浪**********	
			case 17:
				HandleSINAOrder(info);
				break;

			case 6:
				HandleDianjinMelveRoOrder(info);
				break;
            case 23:
                HandleDianjinOrder(info);
                break;
            //**********长微********** 
            case 24:
                HandleCWOrder(info);
                break;
            //**********百度**********
            case 25:
                HandleBaiduOrder(info);
                break;
            //**********快用**********
            case 26:
                HandleKuaiYongProductOrder(info);
                break;


            default:
				break;
			}
		}

		//********************** 新浪 **********************
		private void HandleSINAOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 17; the log text is shared with the downjoy handler, so logs
			// alone cannot tell the two apart.
			Debug.Log("order feedback downjoy");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			// The multiplication is done in int before widening to long; an amount of 6 becomes
			// 600.
			long price = info.m_dwAmount * 100; //sina单位是分,所以需要*100

			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					BuySINAProduct(price, appleID, strInfo);
				}
			}
		}
		private void BuySINAProduct(long money, string productName, string extInfo)
		{
			Debug.Log("call SINA sdk");
		}

		//***********************************************************
		//********* DianjinMelveRo 电金－共用联运双SDK **********
		private void HandleDianjinMelveRoOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 6. Only the zone id reaches the purchase call; the order id and
			// product id are used just for matching and logging.
			Debug.Log("order feedback DianjinMelveRo");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			
			Debug.Log("appleID " + appleID + " order " + cooOrderSerial + " serverId " + serverID + " roleID " + info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					BuyDianjinMelveRoProduct( info.m_dwZoneId);
				}
			}
		}
		private void BuyDianjinMelveRoProduct(int sid)
		{
			Debug.Log("call DIANJIN MelveRo sdk");
		}

        //********************** 电金salu **********************
        private void HandleDianjinOrder(CMD_TRADE_COMMON_ORDERSC info)
        {
            // Called for SDK code 23.
            Debug.Log("order feedback Dianjin");
            string appleID = ConvertToString(info.m_szProductId);
            string cooOrderSerial = ConvertToString(info.m_szOrderId);
            string serverID = info.m_dwZoneId.ToString();
            // Scales by 10, not by 100 as the 360, OPPO and SINA paths do; an amount of 6 becomes
            // 60.
            int price = info.m_dwAmount * 10;
            //加长的info
            string thirdid = ConvertToString(info.m_szThirdId);
            string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

            Debug.Log("appleID " + appleID + " order " + cooOrderSerial + " serverId " + serverID + " roleID " + info.m_dwRoleId);
            foreach (RechargeShopProduct product in _productList)
            {
                Debug.Log("productID " + product.ProductID);
                if (product.ProductID == appleID)
                {
                    BuyDianjinProduct(cooOrderSerial, strInfo, price);
                }
            }
        }
        private void BuyDianjinProduct(string uRechargeId,string extra,int amount)
        {
            Debug.Log("call DIANJIN sdk");
        }

        //********************** 长微 **********************
        private void HandleCWOrder(CMD_TRADE_COMMON_ORDERSC info)
        {
            // Called for SDK code 24.
            Debug.Log("order feedback CW");
            string appleID = ConvertToString(info.m_szProductId);
            string cooOrderSerial = ConvertToString(info.m_szOrderId);
            string serverID = info.m_dwZoneId.ToString();
            int price = info.m_dwAmount;
            //加长的info
            string thirdid = ConvertToString(info.m_szThirdId);
            string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

            Debug.Log("appleID " + appleID + " order " + cooOrderSerial + " serverId " + serverID + " roleID " + info.m_dwRoleId);
            foreach (RechargeShopProduct product in _productList)
            {
                Debug.Log("productID " + product.ProductID);
                if (product.ProductID == appleID)
                {
                    // The title is the crystal gain followed by the localized tips_crystal text. A
                    // Gain of 60 yields "60" plus that text, with no separator.
                    BuyCWProduct(info.m_dwZoneId, strInfo, price, product.BaseData.Gain.ToString() + Localization.GetString("tips_crystal"));
                }
            }
        }
        private void BuyCWProduct(int serverId, string customInfo, int charge, string productTitle)
        {
            Debug.Log("call CW sdk");
        }

        //********************** 百度 **********************
        private void HandleBaiduOrder(CMD_TRADE_COMMON_ORDERSC info)
        {
            // Called for SDK code 25.
            Debug.Log("order feedback Baidu");
            string appleID = ConvertToString(info.m_szProductId);
            string cooOrderSerial = ConvertToString(info.m_szOrderId);
            string serverID = info.m_dwZoneId.ToString();
            int price = info.m_dwAmount;                    //RMB元
            //长度不能超过249个字符
            string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId;
            Debug.Log("appleID " + appleID + " order " + cooOrderSerial + " serverId " + serverID + " roleID " + info.m_dwRoleId);
            foreach (RechargeShopProduct product in _productList)
            {
                Debug.Log("productID " + product.ProductID);
                if (product.ProductID == appleID)
                {
                    // The ware id is fixed at 1, and the price is scaled by 100 at the call, so an
                    // amount of 6 is sent as 600.
                    BuyBaiduProduct(1, price * 100, cooOrderSerial, strInfo, true);
                }
            }
        }
        private void BuyBaiduProduct(int waresid, int price, string orderInfo, string cpInfo, bool misAysn)
        {
            Debug.Log("call Baidu sdk");
        }

        //***********************************************************
		//********************** 小米 **********************
		private void HandleXiaoMiOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 10.
			Debug.Log("order feedback xiaomi");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			int price = info.m_dwAmount;
			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					// The player details are read only when a product matches. MasterPlayer must
					// be non-null at that point, or the attribute reads throw.
					Player masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
					string balance = masterPlayer.GetAttribute(CONSTANT.LIFEATT_GOLD).ToString();
					string vip = masterPlayer.GetAttribute(CONSTANT.LIFEATT_VIP).ToString();
					string lv = masterPlayer.GetAttribute(CONSTANT.LIFEATT_LEVEL).ToString();
					string roleID = masterPlayer.GetRoleDBID().ToString();
					string roleName = masterPlayer.Name;
					string serverName = Module<GameOnlineManager>.Instance.ServerManager.CurrentServer.Name;

					ArmyGroupModule.ArmyGroupInfo agInfo = Module<ArmyGroupModule.ArmyGroupManager>.Instance.CurrentAGInfo;
					// The group name is empty when the player has no current army group.
					string party = agInfo!=null?agInfo.AGName:string.Empty;

					BuyXiaoMiProduct(price, cooOrderSerial, strInfo, balance, vip, lv, party, roleName, roleID, serverName);
				}
			}
		}
		private void BuyXiaoMiProduct(int money, string orderID,string cpInfo, string balance,string vip, 
            string lv, string party, string roleName, string roleID, string serverName)
		{
			Debug.Log("call xiaomi sdk");
		}

		//********************** 多酷 **********************
		private void HandleDuoKuOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 8.
			Debug.Log("order feedback duoku");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			int price = info.m_dwAmount;
			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					// Passes a fixed ratio of 10 together with the unscaled amount and the
					// product's display name.
					BuyDuoKuProduct(10, product.BaseData.Name, cooOrderSerial, price, strInfo);
				}
			}
		}
		private void BuyDuoKuProduct(int ratio, string productName, string orderID,int amount,string cpInfo)
		{
			Debug.Log("call duoku sdk");
		}

		//********************** 当乐 **********************
		private void HandleDownjoyOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 9.
			Debug.Log("order feedback downjoy");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			float price = info.m_dwAmount;

			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					// The order serial fills the second argument and the long info string fills
					// the third.
					BuyDownjoyProduct(price, cooOrderSerial, strInfo);
				}
			}
		}
		private void BuyDownjoyProduct(float money, string productName,string extInfo)
		{
			Debug.Log("call downjoy sdk");
		}

		//********************** 豌豆荚 **********************
		private void HandleWandoujiaOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Called for SDK code 14.
			Debug.Log("order feedback wandoujia");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			// The amount is widened to long without scaling, and the game zone argument is the
			// fixed string "B2Game".
			long price = Convert.ToInt64(info.m_dwAmount);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId;
			
			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					BuyWandoujiaProduct("B2Game", cooOrderSerial, price, strInfo);
				}
			}
		}
		private void BuyWandoujiaProduct(string gameZone, string gameOrder, long money,string cpInfo)
		{
			Debug.Log("call wandoujia sdk");
		}

		//********************** 安智 **********************
		private void HandleAnzhiOrder(CMD_TRADE_COMMON_ORDERSC info)
		{
			// Reached for both SDK code 12 and SDK code 18.
			Debug.Log("order feedback anzhi");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			float price = info.m_dwAmount;
			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			Debug.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				Debug.Log("productID " + product.ProductID);
				if (product.ProductID == appleID)
				{
					// The pay id is fixed at 0, and the order serial is passed as the description
					// argument.
					BuyAnzhiProduct(0, price, cooOrderSerial, strInfo);
				}
			}
		}
		private void BuyAnzhiProduct(int payId, float price, string describeInfo, string extInfo)
		{
			Debug.Log("call Anzhi sdk");
		}

		//************* 同步推 *************

		public void SendTBOrder(string appleId)
		{			
			Debug.Log("request order appleID " + appleId);
			// This uses the MelveRo order message, so the reply arrives at OnMelveRoProductOrder, not
			// at HandleTBProductOrder.
			CMD_TRADE_MELVERO_ORDERCS cmd = new CMD_TRADE_MELVERO_ORDERCS ();
			cmd.m_szProductId = ConvertToLongBytes(appleId);
			cmd.m_szProductId_arraylen = (short)cmd.m_szProductId.Length;
			cmd.Cmd = (int)MSG.TRADE_MELVERO_ORDERCS;
			GameOnlineManager.MainConnection.SendMsg(cmd);            
		}
		
		private void HandleTBProductOrder(CMD_TRADE_COMMON_ORDERSC info) 
		{
			// Called for SDK code 16. Logs go through UnityNSLogger instead of Debug.
			UnityNSLogger.Log("order feedback tongbu");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			string serverID = info.m_dwZoneId.ToString();
			int price = info.m_dwAmount;
			// Short info form with zone and role only, for example "zoneid:3|roleid:42".
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId ;

			UnityNSLogger.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				if (product.ProductID == appleID) 
				{
					BuyTBProduct(cooOrderSerial, price, strInfo);
				}
			}
		}
		
		private void BuyTBProduct(string orderID,int money, string extInfo)
		{
			UnityEngine.Debug.Log("call tongbu sdk");
			
		}
		
		//父包处理***********************************************************
		
		//*************UC父包*************
		private void HandleUCProductOrder(CMD_TRADE_COMMON_ORDERSC info) 
		{
			// Called for SDK code 13. The zone id is kept as an int and is interpolated into the
			// info string.
			UnityNSLogger.Log("order feedback uc");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			int serverID = info.m_dwZoneId;
			int price = info.m_dwAmount;
			//加长的info
			string thirdid = ConvertToString(info.m_szThirdId);
			string strInfo = "zoneid:" + serverID + "|roleid:" + info.m_dwRoleId + "|guid:" + info.m_dwGuid + "|orderid:" + cooOrderSerial + "|thirdid:" + thirdid + "|productid:" + appleID;

			UnityNSLogger.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				if (product.ProductID == appleID) 
				{
					Player masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
					string lv = masterPlayer.GetAttribute(CONSTANT.LIFEATT_LEVEL).ToString();
					string roleID = masterPlayer.GetRoleDBID().ToString();
					string roleName = masterPlayer.Name;
					
					// The last int argument receives info.m_dwGuid, and the player's level, role
					// id and name are read from the master player at match time.
					BuyUCProduct(price,roleID,roleName,lv,info.m_dwGuid, strInfo);
				}
			}
		}
		
		private void BuyUCProduct(float price,string roleId, string roleName,string lv,int serverID, string cpPrivateInfo)
		{
			UnityEngine.Debug.Log("call uc sdk");
			
		}

		//*************机锋父包*************
		private void HandleGfanProductOrder(CMD_TRADE_COMMON_ORDERSC info) 
		{
			UnityNSLogger.Log("order feedback gfan");
			string appleID = ConvertToString(info.m_szProductId);
			string cooOrderSerial = ConvertToString(info.m_szOrderId);
			int serverID = info.m_dwZoneId;
			int price = info.m_dwAmount;
			
			UnityNSLogger.Log("appleID "+appleID+" order "+cooOrderSerial+" serverId "+serverID+" roleID "+info.m_dwRoleId);
			foreach (RechargeShopProduct product in _productList)
			{
				if (product.ProductID == appleID) 
				{
					// The product name is used for both name and description, and the amount is
					// scaled by 10 (6 becomes 60).
					BuyGfanProduct(product.BaseData.Name, product.BaseData.Name, price*10, cooOrderSerial);
				}
			}
		}
		
		private void BuyGfanProduct(string payName, string payDesc, int money,string orderId)
		{
			UnityEngine.Debug.Log("call gfan sdk");
			
		}

        //*************快用父包*************
        private void HandleKuaiYongProductOrder(CMD_TRADE_COMMON_ORDERSC info)
        {
            // Called for SDK code 26.
            UnityNSLogger.Log("order feedback kuaiyong");
            int roleID = info.m_dwRoleId;
            string appleID = ConvertToString(info.m_szProductId);
            string cooOrderSerial = ConvertToString(info.m_szOrderId);
            int serverID = info.m_dwZoneId;
            int price = info.m_dwAmount;
            // Positional pipe-separated form with no keys. Order "A1", zone 3 and role 42 give
            // "A1|3|42".
            string strInfo = cooOrderSerial + "|" + serverID + "|" + roleID;

            UnityNSLogger.Log("appleID " + appleID + " order " + cooOrderSerial + " serverId " + serverID + " roleID " + info.m_dwRoleId);
            foreach (RechargeShopProduct product in _productList)
            {
                if (product.ProductID == appleID)
                {
                    // The first argument is the current account's name, read only when a product
                    // matches.
                    string guid = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount.AccountName;
                    BuyKuaiYongProduct(guid, serverID, product.BaseData.Name, price, strInfo);
                }
            }
        }

        private void BuyKuaiYongProduct(string guid, int zoneID, string productName, float money, string orderId)
        {
            Debug.Log("call kuaiyong sdk");
        }

		public void OnProductInfo(ref byte[] data, int msgLen) 
        {
            // Clears before decoding, so each reply replaces the previous list rather than
            // appending. If decoding throws, the list stays empty.
            _productList.Clear();
            CMD_TRADE_IAP_INFOSC info = new CMD_TRADE_IAP_INFOSC();
			info.Decode(ref data,0,msgLen);
            CreateRechargeData(info.m_oItems);
        }

        public void OnSalaryInfo(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_SALARY_INFOSC info = new CMD_BENEFIT_SALARY_INFOSC();
            info.Decode(ref data, 0, msgLen);
            // Only a status of 1 means the salary can be claimed; any other value is treated as
            // false.
            _getSalary = info.m_bVIPSalaryStatus == 1 ? true : false;
            CheckSalaryState();
        }

        public void OnGetGift(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_GIFTSC info = new CMD_BENEFIT_GIFTSC();
            info.Decode(ref data, 0, msgLen);
            // A result of 0 means the gift was granted, so that level's flag is cleared and a
            // notice shows the level. A result of 1 shows the bag-full notice. Any other result
            // changes nothing but still refreshes the panel.
            if (info.m_bResult == 0)
            {
                _vipInfos[(short)_giftLevel].GetVipGift = false;
                UIMsgCenter.Notify(string.Format(Localization.GetString("vip_getgift"), _giftLevel), false);
            }
            else if (info.m_bResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
            }
            // Uses the level stored by GetGift, not a level from the reply.
            RefreshPanel((short)_giftLevel);
        }

        public void OnGetSalary(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_VIP_DAILYSC info = new CMD_BENEFIT_VIP_DAILYSC();
            info.Decode(ref data, 0, msgLen);
            // Only a result of 0 clears both the per-level flag and _getSalary. Other results
            // leave the flags as they were and only refresh the panel.
            if (info.m_bResult == 0)
            {
                _vipInfos[(short)CurrentVipLevel].GetVipSalary = false;
                _getSalary = false;
                UIMsgCenter.Notify(string.Format(Localization.GetString("vip_getsalary"), CurrentVipLevel), false);
            }
            RefreshPanel((short)CurrentVipLevel);
        }

        public void GetGift(int vipLevel)
        {
            // Stored before sending so that OnGetGift can map the reply to this level.
            _giftLevel = vipLevel;
            CMD_BENEFIT_GIFTCS info = new CMD_BENEFIT_GIFTCS();
            info.m_dwVipLvl = vipLevel;
            info.Cmd = (int)MSG.BENEFIT_GIFTCS;
            GameOnlineManager.MainConnection.SendMsg(info);

        }

        /// <summary>
        /// The reply is handled by OnSalaryInfo, which applies the status to whatever
        /// CurrentVipLevel is when the reply arrives.
        /// </summary>
        public void GetSalaryInfo()
        {
            CMD_BENEFIT_SALARY_INFOCS info = new CMD_BENEFIT_SALARY_INFOCS();
            info.m_dwVipLvl = CurrentVipLevel;
            info.Cmd = (int)MSG.BENEFIT_SALARY_INFOCS;
            GameOnlineManager.MainConnection.SendMsg(info);
        }

        public void GetSalary()
        {
            // Claims the salary for CurrentVipLevel; the result comes back through OnGetSalary.
            CMD_BENEFIT_VIP_DAILYCS info = new CMD_BENEFIT_VIP_DAILYCS();
            info.m_dwVipLvl = CurrentVipLevel;
            info.Cmd = (int)MSG.BENEFIT_VIP_DAILYCS;
            GameOnlineManager.MainConnection.SendMsg(info);
        }

        /// <summary>
        /// Pairs server item i with table row i + 1, so three items use rows 1, 2 and 3. If there
        /// are more items than rows, the null row makes the field assignments throw.
        /// </summary>
        public void CreateRechargeData(IAPItem[] items)
        {
            RechargeShopProduct product = null;
            int _count = items.Length;
            for (int i = 0; i < _count; i++)
            {
                RechargeInfoData data = _rechargeInfoDataMgr.GetData((short)(i + 1)) as RechargeInfoData;
                if (i == 0)
                {
                    // DesStr comes from the first row only. With zero items, the loop does not run
                    // and DesStr keeps its old value.
                    DesStr = data.saledescribe;
                }
                string str = ConvertToString(items[i].m_szIAPId);
                // Server values overwrite price, gold gain, discount, name and icon on the row
                // object before it is wrapped as a product.
                data.Price = items[i].m_dwPrice;
                data.Gain = items[i].m_dwGold;
                data.Discount = ConvertToString(items[i].m_szDiscount);
                data.Name = ConvertToString(items[i].m_szItemName);
                data.SpriteName = ConvertToString(items[i].m_szIcon);
                product = new RechargeShopProduct(str, data);
                _productList.Add(product);
            }
        }

        public void Dispose()
        {
            // The message ids and delegates mirror the constructor's registrations exactly.
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_IAPCS, OnWarp);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_IAP_INFOCS, OnProductInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.BENEFIT_GIFTCS, OnGetGift);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.BENEFIT_VIP_DAILYCS, OnGetSalary);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.BENEFIT_SALARY_INFOCS, OnSalaryInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_91_ORDERCS, On91ProductOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_PP_ORDERCS, OnPPProductOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_IPAY_ORDERCS, OnIAppPayProductOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_MELVERO_ORDERCS, OnMelveRoProductOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_COMMON_ORDERCS, OnCommonOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_GPLAY_ORDERCS, OnGPlayOrder);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.TRADE_GPLAY_CONFIRMCS, OnGPlayConfirm);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.CONSUMESTAT_CONSUMECS, OnConsumeStat);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.CONSUMESTAT_REWARDCS, OnConsumeReward);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MSG.CONSUMESTAT_CHARGEOKCS, OnChargeOK);


		
            _vipInfos.Clear();
            _productList.Clear();
            // After disposal, any member that touches _vipInfos or _productList throws
            // NullReferenceException, so the instance must not be reused.
            _vipInfos = null;
            _productList = null;
        }

        public void FireRefreshGiftStateEvent()
        {
            if (refreshGiftStatetHandler != null)
            {
                refreshGiftStatetHandler.Invoke();
            }
        }
        public void FireRefreshVipLevelEvent(int level)
        {
            if (refreshVipLevelHandler != null)
            {
                refreshVipLevelHandler.Invoke(level);
            }
        }

        /// <summary>
        /// Does nothing while no VIP view exists. Otherwise the current panel is reset from the
        /// level's entry, which must exist in _vipInfos.
        /// </summary>
        public void RefreshPanel(short vipLevel)
        {
            if (VIPShowView.Instance != null)
            {
                VipPanel panel = VIPShowView.Instance.GetCurrentPanel();
                panel.ResetPanel(_vipInfos[vipLevel]);
            }
        }
        /// <summary>
        /// Decodes the consume-point name with WelnoRio.ConvertToString and forwards it with count
        /// and price to TalkingDataFacade.Inst.OnPurchase.
        /// </summary>
        public void OnConsumeStat(ref byte[] data, int msgLen)
        {
            CMD_CONSUMESTAT_CONSUMESC info = new CMD_CONSUMESTAT_CONSUMESC();
            info.Decode(ref data, 0, msgLen);
            string strName = WelnoRio.ConvertToString(info.m_szConsumePoint);
            TalkingDataFacade.Inst.OnPurchase(strName, info.m_nCount, info.m_nPrice);
        }

        /// <summary>
        /// Forwards the consume-point name and amount to TalkingDataFacade.Inst.OnReward.
        /// </summary>
        public void OnConsumeReward(ref byte[] data, int msgLen)
        {
            CMD_CONSUMESTAT_REWARDSC info = new CMD_CONSUMESTAT_REWARDSC();
            info.Decode(ref data, 0, msgLen);
            string strName = WelnoRio.ConvertToString(info.m_szConsumePoint);
            TalkingDataFacade.Inst.OnReward( strName, info.m_nAmount);
        }
        /// <summary>
        /// Each string field is decoded with WelnoRio.ConvertToString before it is forwarded.
        /// </summary>
        public void OnChargeOK(ref byte[] data, int msgLen)
        {
            CMD_CONSUMESTAT_CHARGEOKSC info = new CMD_CONSUMESTAT_CHARGEOKSC();
            info.Decode(ref data, 0, msgLen);
            string orderId = WelnoRio.ConvertToString(info.m_szOrderId);
            string itemName = WelnoRio.ConvertToString(info.m_szItemName);
            string payType = WelnoRio.ConvertToString(info.m_szPayType);
            // The charge request is recorded before its success, both under the same order id,
            // with the currency type fixed as "RMB".
            TalkingDataFacade.Inst.OnChargeRequest(orderId, itemName, info.m_nCurrency, "RMB", info.m_nVCurrency, payType);
            TalkingDataFacade.Inst.OnChargeSuccess(orderId);
        }
	
	}
}
