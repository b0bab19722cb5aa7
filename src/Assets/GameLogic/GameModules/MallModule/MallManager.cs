/*
 * Holds the mall's item lists and talks to the server about listings, per-role purchase limits and
 * purchases, with one reply handler per request message. List replies sort each item into category
 * lists and also add discounted items to HotItems. Limit replies build LimitItems and may prune
 * sold-out limited items, so pruning affects only items already listed when the limit reply
 * arrives. Buy replies show a result notice and update the matching limit entry. Subscribers to
 * refreshMallLimitHandler are called after every limit reply.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using System;
using System.Collections.Generic;
namespace Assets.GameLogic.GameModules.MallModule
{
	public class MallManager : IDisposable
	{
		/// <summary>
		/// Shared instance from Module&lt;MallManager&gt;; the constructor is private, so callers
		/// go through this.
		/// </summary>
		public static MallManager Instance { get { return Assets.Core.Module<MallManager>.Instance; } }
		public delegate void RefreshMallLimitHandler();
		private MallManager ()
		{
            // 14124 is for lists, 14125 for limits and 14126 for buys. Dispose unregisters the
            // same handlers.
            GameOnlineManager.MainConnection.RegisterMsg (14124, this.OnListWarp);
            GameOnlineManager.MainConnection.RegisterMsg(14125, this.OnLimitWarp);
            GameOnlineManager.MainConnection.RegisterMsg(14126, this.OnBuyWarp);
		}
		public event RefreshMallLimitHandler refreshMallLimitHandler;
		public List<MallItem> HotItems = new List<MallItem>();
		public List<MallItem> ItemItems = new List<MallItem>();
		public List<MallItem> GiftItems = new List<MallItem>();
		public List<MallItem> CashItems = new List<MallItem>();
		public List<MallLimitItem> LimitItems = new List<MallLimitItem>();
		public MallShowItem CurrentItem;
        public void Dispose()
		{
			this.HotItems.Clear ();
			this.ItemItems.Clear ();
			this.GiftItems.Clear ();
			this.CashItems.Clear ();
			this.LimitItems.Clear ();
            GameOnlineManager.MainConnection.UnregisterMsg(14124, this.OnListWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(14125, this.OnLimitWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(14126, this.OnBuyWarp);
		}
		/// <summary>
		/// Clears the four category lists at once, so they stay empty until the reply arrives.
		/// LimitItems is kept.
		/// </summary>
		public void RequestInfo (int type)
		{
			this.HotItems.Clear ();
			this.ItemItems.Clear ();
			this.GiftItems.Clear ();
			this.CashItems.Clear ();
			CMD_TRADE_MALL_LISTCS listRequest = new CMD_TRADE_MALL_LISTCS ();
			listRequest.m_nReqType = type;
			listRequest.Cmd = 14124;
            GameOnlineManager.MainConnection.SendMsg(listRequest);
		}
		private void OnListWarp (ref byte[] data, int msgLen)
		{
			CMD_TRADE_MALL_LISTSC listReply = new CMD_TRADE_MALL_LISTSC ();
			listReply.Decode (ref data, 0, msgLen);
			// Replies can arrive in several parts: part 0 starts a fresh listing, and later parts
			// append.
			if (listReply.m_nIndex == 0) {
				this.HotItems.Clear ();
				this.ItemItems.Clear ();
				this.GiftItems.Clear ();
				this.CashItems.Clear ();
			}
			for (int i = 0; i < listReply.m_arrItemList_arraylen; i++) {
				// Null entries and items rejected by CheckZero are skipped.
				if (listReply.m_arrItemList[i] != null && this.CheckZero (listReply.m_arrItemList [i])) {
					this.SortShop (listReply.m_arrItemList [i]);
				}
			}
		}
		private void SortShop (MallItem item)
		{
			// The discount check is independent of type, so a discounted type-3 item sits in both
			// HotItems and ItemItems.
			if (item.m_dwDiscountFlag != 0) {
				this.OnHot (item);
			}
			// Types other than 3, 4 and 5 are kept only when discounted, through HotItems.
			switch (item.m_dwType) {
			case 3:
				this.OnItem (item);
				break;
			case 4:
				this.OnGift (item);
				break;
			case 5:
				this.OnCash (item);
				break;
			}
		}
		private void OnHot (MallItem item)
		{
			this.HotItems.Add (item);
		}
		private void OnItem (MallItem item)
		{
			this.ItemItems.Add (item);
		}
		private void OnGift (MallItem item)
		{
			this.GiftItems.Add (item);
		}
		private void OnCash (MallItem item)
		{
			this.CashItems.Add (item);
		}
		public void RequestLimit ()
		{
			this.LimitItems.Clear ();
			CMD_TRADE_MALL_LIMITCS limitRequest = new CMD_TRADE_MALL_LIMITCS ();
			Player player = Module<CharacterManager>.Instance.MasterPlayer ();
			// The role's database ID is cast to int for the request.
			limitRequest.m_nRoleId = (int)player.GetRoleDBID ();
			limitRequest.Cmd = 14125;
			GameOnlineManager.MainConnection.SendMsg (limitRequest);
		}
		private void OnLimitWarp (ref byte[] data, int msgLen)
		{
			CMD_TRADE_MALL_LIMITSC limitReply = new CMD_TRADE_MALL_LIMITSC ();
			limitReply.Decode (ref data, 0, msgLen);
			for (int i = 0; i < limitReply.m_arrItemList_arraylen; i++) {
				if (limitReply.m_arrItemList[i] != null) {
					// A sold-out entry is dropped if CheckEmpty finds and removes a matching
					// limit-flag-2 item. The || stops at the first list with a match, so copies in
					// later lists remain.
					if (limitReply.m_arrItemList[i].m_dwLeftCnt == 0u) {
						if (!(this.CheckEmpty (limitReply.m_arrItemList [i], this.HotItems) || this.CheckEmpty (limitReply.m_arrItemList [i], this.ItemItems) || this.CheckEmpty (limitReply.m_arrItemList [i], this.GiftItems) || this.CheckEmpty (limitReply.m_arrItemList [i], this.CashItems))) {
							this.LimitItems.Add (limitReply.m_arrItemList [i]);
						}
					} else {
						// Entries with stock left are always kept.
						this.LimitItems.Add (limitReply.m_arrItemList [i]);
					}
				}
			}
			this.FireRefreshMallListEvent ();
		}
		public void BuyMall (MallItem item)
		{
			CMD_TRADE_MALL_BUYCS buyRequest = new CMD_TRADE_MALL_BUYCS ();
			buyRequest.m_nMallId = item.m_dwMallId;
			buyRequest.m_nItemId = item.m_dwItemId;
			// Each request buys exactly one unit.
			buyRequest.m_nCnt = 1;
			buyRequest.Cmd = 14126;
			GameOnlineManager.MainConnection.SendMsg (buyRequest);
		}
		private void OnBuyWarp (ref byte[] data, int msgLen)
		{
			CMD_TRADE_MALL_BUYSC buyReply = new CMD_TRADE_MALL_BUYSC ();
			buyReply.Decode (ref data, 0, msgLen);
			// 5 is handled as success. 2 offers a recharge, and 4, 1 and 3 show their own notices;
			// any other result shows nothing.
			if (buyReply.m_nResult == 5) {
				UIMsgCenter.Notify (Localization.GetString ("buy_success"), false);
				MallUIView.Instance.RefreshMoney ();
				// Updates the first limit entry with the same mall and item IDs. CurrentItem must
				// be set whenever such an entry exists, since it is refreshed.
				for (int i = 0; i < this.LimitItems.Count; i++) {
					if (this.LimitItems [i].m_dwMallId == buyReply.m_dwMallId && this.LimitItems [i].m_dwItemId == buyReply.m_dwItemId) {
						this.LimitItems [i].m_dwLeftCnt = buyReply.m_dwLeftCnt;
						this.LimitItems [i].m_dwPesonLimit = buyReply.m_dwPesonLimit;
						this.LimitItems [i].m_dwTotalLimit = buyReply.m_dwTotalLimit;
						this.CurrentItem.RefreshItem ();
						return;
					}
				}
			} else {
				if (buyReply.m_nResult == 2) {
					UIMsgCenter.MsgBox (Localization.GetString ("notify_nomoney"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult (this.EnsureCharge), null, null, null, null);
				} else {
					if (buyReply.m_nResult == 4) {
						UIMsgCenter.Notify (Localization.GetString ("inlay_assemblenoroom"), false);
					} else {
						if (buyReply.m_nResult == 1) {
							UIMsgCenter.Notify (Localization.GetString ("mall_noenough"), false);
						} else {
							if (buyReply.m_nResult == 3) {
								UIMsgCenter.Notify (Localization.GetString ("buy_false"), false);
							}
						}
					}
				}
			}
		}
		private void EnsureCharge (UIMsgBox.Result result)
		{
			// Only ResultID 0 opens the Recharge UI block.
			if ((int)result.ResultID == 0) {
				MainUI.Instance.ToggleUIBlock ("Recharge");
			}
		}
		public void FireRefreshMallListEvent ()
		{
			if (this.refreshMallLimitHandler != null) {
				this.refreshMallLimitHandler ();
			}
		}
		/// <summary>
		/// Rejects only items with limit flag 2 and zero left; everything else passes.
		/// </summary>
		private bool CheckZero (MallItem item)
		{
			bool result = true;
			if (item.m_dwLimitFlag == 2 && item.m_dwLeftCnt == 0u) {
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Removes the first matching limit-flag-2 item from the list and reports whether one was
		/// found.
		/// </summary>
		private bool CheckEmpty (MallLimitItem item, List<MallItem> list)
		{
			bool result = false;
			for (int i = 0; i < list.Count; i++) {
				if (list [i].m_dwMallId == item.m_dwMallId && list [i].m_dwItemId == item.m_dwItemId && list [i].m_dwLimitFlag == 2) {
					list.Remove (list [i]);
					result = true;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Clears the discount flag on the first matching discounted item and leaves it in its
		/// category list.
		/// </summary>
		private void CheckDisCount (MallItem item, List<MallItem> list)
		{
			for (int i = 0; i < list.Count; i++) {
				if (list [i].m_dwMallId == item.m_dwMallId && list [i].m_dwItemId == item.m_dwItemId && list [i].m_dwDiscountFlag != 0u) {
					list [i].m_dwDiscountFlag = 0;
					break;
				}
			}
		}
		/// <summary>
		/// Takes the item out of HotItems and clears its discount in the other three lists, undoing
		/// what SortShop did for a discounted item.
		/// </summary>
		public void CheckAllDisCount (MallItem item)
		{
			for (int i = 0; i < this.HotItems.Count; i++) {
				if (this.HotItems [i].m_dwMallId == item.m_dwMallId && this.HotItems [i].m_dwItemId == item.m_dwItemId && this.HotItems [i].m_dwDiscountFlag != 0u) {
					this.HotItems.Remove (this.HotItems [i]);
				}
			}
			this.CheckDisCount (item, this.ItemItems);
			this.CheckDisCount (item, this.GiftItems);
			this.CheckDisCount (item, this.CashItems);
		}
	}
}
