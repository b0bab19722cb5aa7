/*
 * Holds the offline gift packages the server syncs to the client and lets the player claim them.
 * An OFFLINE_BAG_SYN message rebuilds the list, and an OFFLINE_BAG_GET reply with result 0 removes
 * the claimed entry. Both then raise refreshGiftBagEventHandler with the module's own list.
 * GetGift sends the claim request and marks the UI as waiting for its reply.
 */
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Assets.GameLogic.GameModules.GiftBagModule
{
	public class GiftBagItemInfo
	{
		public string GiftDescribe;
		public string ActivitySprite;
		public int GiftID;
		public OfflineBag[] BagItems;
		public GiftBagItemInfo(int giftID,string giftDescribe,string activitySprite,OfflineBag[] items)
		{
			GiftID = giftID;
			GiftDescribe = giftDescribe;
			ActivitySprite = activitySprite;
			// Copies the array so later changes to the message's array do not resize this one. The
			// OfflineBag elements themselves are shared.
			this.BagItems = new OfflineBag[items.Length];
			items.CopyTo(this.BagItems, 0);
		}
	}
	public class GiftBagModule : IDisposable
	{
		public static GiftBagModule Instance { get { return Assets.Core.Module<GiftBagModule>.Instance; } }
		#region 全局数据
		private DataManager<BenefitData> _benefitData = new DataManager<BenefitData>();
		private DataManager<TreasureCostData> _treasureCostData = new DataManager<TreasureCostData>();
		private DataManager<ItemData> _itemData = new DataManager<ItemData>();
		private List<GiftBagItemInfo> _giftList = new List<GiftBagItemInfo>();
		#endregion

		#region 构造函数
		public GiftBagModule()
		{
			GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.OFFLINE_BAG_SYN, OnServerGift);
			GameOnlineManager.MainConnection.RegisterMsg((ushort)SERVER_CMD.OFFLINE_BAG_GET, OnGetGift);
		}
		#endregion

		#region 成员
		public List<GiftBagItemInfo> GiftList
		{
			get
			{
				return _giftList;
			}
		}
		#endregion

		#region 方法

		#region 接口
		public void Dispose()
		{
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.OFFLINE_BAG_SYN, OnServerGift);
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)SERVER_CMD.OFFLINE_BAG_GET, OnGetGift);
			_giftList.Clear();
			// After Dispose the list is null, so handlers or readers of GiftList must not run
			// afterwards.
			_giftList = null;
		}
		#endregion

		#region 请求
		/// <summary>
		/// Replaces the existing list with the synced packages, so a repeated sync does not add
		/// duplicate entries for the same ids. Null packages are skipped.
		/// </summary>
		public void OnServerGift(ref byte[] data, int msgLen)
		{
			CMD_OFFLINE_BAG_SYNSC msg = new CMD_OFFLINE_BAG_SYNSC();
			msg.Decode(ref data, 0, msgLen);
			_giftList.Clear();
			foreach(OfflineBagPkg offlineBagPkg in msg.m_OfflineBagList)
			{
				if (offlineBagPkg != null)
				{
					string giftDescribe = ConvertToString(offlineBagPkg.m_dwDesc);
					int giftID = offlineBagPkg.m_dwMessageID;
					// Every synced package gets the same sprite name.
					string activitySprite = "signin_giftbag";
					GiftBagItemInfo item = new GiftBagItemInfo(giftID, giftDescribe, activitySprite, offlineBagPkg.m_OfflineBag);
					_giftList.Add(item);
				}
			}
			FireRefreshGiftBagEvent();
		}

		/// <summary>
		/// Returns null for null input rather than an empty string.
		/// </summary>
		public string ConvertToString(byte[] bytes)
		{
			string str = null;
			if (bytes != null)
			{
				str = Encoding.UTF8.GetString(bytes);
			}
			return str;
		}
		public void OnGetGift(ref byte[] data, int msgLen)
		{
			CMD_OFFLINE_BAG_GETSC msg = new CMD_OFFLINE_BAG_GETSC();
			msg.Decode(ref data, 0, msgLen);
			// Only result 0 removes the gift and refreshes; other results change nothing.
			if (msg.m_dwResult == 0)
			{				
				DelGift(msg.m_dwMessageID);
				FireRefreshGiftBagEvent();
			}

		}
		/// <summary>
		/// Removes the first entry with this id. Returning right after Remove is what keeps the
		/// foreach from continuing over a modified list, which would throw.
		/// </summary>
		private void DelGift(int id)
		{
			foreach (GiftBagItemInfo item in _giftList)
			{
				if (item.GiftID == id)
				{
					_giftList.Remove(item);
					return;
				}
			}
		}
		public void GetGift(int id)
		{
			CMD_OFFLINE_BAG_GETCS msg = new CMD_OFFLINE_BAG_GETCS();
			msg.m_dwMessageID = id;
			msg.Cmd = (ushort)SERVER_CMD.OFFLINE_BAG_GET;
			GameOnlineManager.MainConnection.SendMsg(msg);
			UIMsgCenter.WaitForNetMsg((ushort)SERVER_CMD.OFFLINE_BAG_GET);
		}
		#endregion

		#region 响应
		public delegate void RefreshGiftBagEventHandler(List<GiftBagItemInfo> list);
		public event RefreshGiftBagEventHandler refreshGiftBagEventHandler;
		public void FireRefreshGiftBagEvent()
		{
			if (refreshGiftBagEventHandler != null)
			{
				// Listeners receive the live list, not a copy, so changes they make affect the
				// module's state.
				refreshGiftBagEventHandler(_giftList); 
			}
		}
		#endregion

		#endregion

	}
}
