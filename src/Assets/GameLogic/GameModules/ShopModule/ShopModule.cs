/*
 * Keeps the client side of trading: the current shop type, the sale list keyed by commodity id,
 * the repurchase list in arrival order, and the shop's open state and time. Callers set
 * CurrentShopType and then call RequestList. The reply fills either the sale dictionary (14101)
 * or, for shop type 6, the repurchase list (14102), and listeners receive the new array and a shop
 * id through events. BuyOperation and SellOperation record the price, the sale flag and the
 * commodity before sending. OnResultHandle reads that state when the 14106 result arrives, and
 * since each call overwrites it, only one pending trade is tracked.
 */
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Network;
using CProto;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.GameLogic.GameModules.ShopModule
{
    /// <summary>
    /// 商店
    /// </summary>
    public class ShopModule: System.IDisposable
    {
        /// <summary>
        /// Same object as Module&lt;ShopModule&gt;.Instance, which RequestList and Commodity also
        /// read.
        /// </summary>
        public static ShopModule Instance { get { return Assets.Core.Module<ShopModule>.Instance; } }
        /// <summary>
        /// Gold needed for a refresh, compared in CheckRefreshGold and CheckGold.
        /// </summary>
        public const int GoldRefreshCost = 50;

        public delegate void RefreshShopSaleListEventHandler(Commodity[] objects);
        public delegate void RefreshShopStatusEventHandler(int shopId);
        public delegate void RefreshRoleEventHandler();
        /// <summary>
        /// Raised with the new sale or repurchase array; for an empty sale list the argument is
        /// null rather than an empty array.
        /// </summary>
        public event RefreshShopSaleListEventHandler refreshShopSaleListEventHandler;
        public event RefreshShopStatusEventHandler refreshShopStatusEventHandler;
        public event RefreshRoleEventHandler refreshRoleEvent;

        /// <summary>
        /// Keyed by commId, so a later entry with the same id overwrites the earlier one.
        /// </summary>
        private Dictionary<int, Commodity> _commodityDict = new Dictionary<int, Commodity>();
        /// <summary>
        /// Order matters: a commodity's index here is sent as its repurchase position.
        /// </summary>
        private List<Commodity> _repoList = new List<Commodity>();
        /// <summary>
        /// Serves as the shop type: 6 selects the repurchase paths, 2 the tattoo result path in
        /// ShowTips, and 1 a status refresh after buying.
        /// </summary>
        private int _currentShopId;
        private int _state;
        private int _openTime;
        private bool _isSale;
        /// <summary>
        /// Total price of the pending trade, saved so the result notice can show it.
        /// </summary>
        private int _currentPrice;
        /// <summary>
        /// Set only by BuyOperation after CanBuy passes; SellOperation leaves it unchanged.
        /// </summary>
        private Commodity _comm;
        private string _unitName;

        private ShopModule()
        {
            // Registers the four reply handlers on the main connection; Dispose removes them by
            // the same ids.
            GameOnlineManager.MainConnection.RegisterMsg(14101, new PkgMsgEventHandler(OnRefreshSaleList));
            GameOnlineManager.MainConnection.RegisterMsg(14102, new PkgMsgEventHandler(OnRefreshRepurchaseList));
            GameOnlineManager.MainConnection.RegisterMsg(14107, new PkgMsgEventHandler(OnRefreshShopState));
            GameOnlineManager.MainConnection.RegisterMsg(14106, new PkgMsgEventHandler(OnResultHandle));
        }

        public void Dispose()
        {
            // Runs only when MainConnection evaluates true. The fresh delegate instances still
            // match the registered ones, because delegate equality compares target and method.
            if (GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg(14101, new PkgMsgEventHandler(OnRefreshSaleList));
                GameOnlineManager.MainConnection.UnregisterMsg(14102, new PkgMsgEventHandler(OnRefreshRepurchaseList));
                GameOnlineManager.MainConnection.UnregisterMsg(14107, new PkgMsgEventHandler(OnRefreshShopState));
                GameOnlineManager.MainConnection.UnregisterMsg(14106, new PkgMsgEventHandler(OnResultHandle));
				_commodityDict = null;
            }
        }

        /// <summary>
        /// Compares gold with the 50-gold refresh cost (49 gives false, 50 true) and shows no
        /// warning.
        /// </summary>
        public bool CheckRefreshGold()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint gold = player.GetAttribute(CONSTANT.LIFEATT_GOLD);
            if (gold >= GoldRefreshCost)
            {
                IsEnough = true;
            }
            return IsEnough;
        }

        public int CurrentShopType
        {
            get { return this._currentShopId; }
            set { this._currentShopId = value; }
        }

        /// <summary>
        /// Finds a listed commodity by item reference and count: an ItemObj matches on its Count,
        /// any other object on count 1. Searches the repurchase list in shop type 6 and the sale
        /// dictionary otherwise, returning null when nothing matches.
        /// </summary>
        public Commodity GetCommodity(PackObject obj)
        {
            if (_currentShopId == 6)
            {
                foreach (var com in _repoList)
                {
                    int cnt = (obj is ItemObj) ? ((ItemObj)obj).Count : 1;
                    if (com.item == obj && com.count == cnt)
                    {
                        return com;
                    }
                }
            }
            else
            {
                foreach (var kvp in _commodityDict)
                {
                    int cnt = (obj is ItemObj) ? ((ItemObj)obj).Count : 1;
                    if (kvp.Value.item == obj && kvp.Value.count == cnt)
                    {
                        return kvp.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends the current shop id narrowed to a byte, then waits for the matching reply: 14102
        /// for repurchase (type 6), 14101 otherwise.
        /// </summary>
        public void RequestList()
        {
            CMD_TRADE_REQ_SALELISTCS msg = new CMD_TRADE_REQ_SALELISTCS();
            msg.Cmd = 14100;
            msg.m_bShopID = (byte)_currentShopId;
            GameOnlineManager.MainConnection.SendMsg(msg);
            if (Module<ShopModule>.Instance.CurrentShopType != 6)
            {
                UIMsgCenter.WaitForNetMsg(14101, 2, 60);
            }
            else
            {
                UIMsgCenter.WaitForNetMsg(14102, 2, 60);
            }
        }

        /// <summary>
        /// Can request status for any shop id, not only the current one; the reply is handled by
        /// OnRefreshShopState.
        /// </summary>
        public void RequestStatus(int nShopId)
        {
            CMD_TRADE_SHOP_STATUSCS msg = new CMD_TRADE_SHOP_STATUSCS();
            msg.Cmd = 14107;
            msg.m_bShopID = (byte)nShopId;
            GameOnlineManager.MainConnection.SendMsg(msg);

            UIMsgCenter.WaitForNetMsg(14107, 2, 60);
        }

        /// <summary>
        /// 根据购买类型信息进行购买
        /// </summary>
        public void BuyOperation(Commodity comm)
        {
			// Nothing is sent when CanBuy fails, and its checks have already shown the warning.
			if (comm.CanBuy())
			{
				AudioManager.Instance.PlayEffect("E3", false);
				if (_currentShopId == 6)
                {
                    CMD_TRADE_REPURCHASECS msg = new CMD_TRADE_REPURCHASECS();
                    msg.Cmd = 14105;
                    // Repurchase identifies the entry by its position in _repoList, plus item id
                    // and count.
                    msg.m_bPos = (byte)_repoList.IndexOf(comm);
                    msg.m_wItemID = (ushort)comm.item.BaseID;
                    msg.m_dwCount = (uint)comm.count;
                    GameOnlineManager.MainConnection.SendMsg(msg);
                    _currentPrice = comm.item.Data.sellPrice * comm.count;
                }
                else
                {
                    CMD_TRADE_BUYCS msg = new CMD_TRADE_BUYCS();
                    msg.Cmd = 14103;
                    // A normal purchase sends only the commodity id, narrowed to a byte.
                    msg.m_bCommID = (byte)comm.commId;
                    GameOnlineManager.MainConnection.SendMsg(msg);
                    // For example, a buy price of 20 with count 3 records 60 for the notice.
                    _currentPrice = comm.item.Data.buyPrice * comm.count;
                }
                // Saved before the reply so OnResultHandle and ShowTips can refer to this trade.
                _comm = comm;
                _isSale = false;
                UIMsgCenter.WaitForNetMsg(14106, 2, 60);
            }
        }
		
        private string GetUnit(Commodity comm, bool isSale)
        {
            string unit = string.Empty;
            // Sales and shop type 6 name the sell currency, other buys the buy currency; codes
            // outside 1 to 6 give an empty string.
            if (isSale || _currentShopId == 6)
            {
                switch (comm.item.Data.sellCurrency)
                {
                    case 1: unit = Localization.GetString("shop_money"); break;
                    case 3: unit = Localization.GetString("shop_gold"); break;
                    case 2: unit = Localization.GetString("shop_feats"); break;
                    case 4: unit = Localization.GetString("tips_soulcoin"); break;
                    case 5: unit = Localization.GetString("shop_crystal"); break;
                    case 6: unit = Localization.GetString("armygroup_dadi"); break;
                }
            }
            else
            {
                switch (comm.item.Data.buyCurrency)
                {
                    case 1: unit = Localization.GetString("shop_money"); break;
                    case 3: unit = Localization.GetString("shop_gold"); break;
                    case 2: unit = Localization.GetString("shop_feats"); break;
                    case 4: unit = Localization.GetString("tips_soulcoin"); break;
                    case 5: unit = Localization.GetString("shop_crystal"); break;
                    case 6: unit = Localization.GetString("armygroup_dadi"); break;
                }
            }
            return unit;
        }

        public void SellOperation(PackObject item)
        {
            // Items without a sell currency are not sold and are dropped silently.
            if (item == null || item.Data.sellCurrency == 0)
                return;

			AudioManager.Instance.PlayEffect("E21", false);
            CMD_TRADE_SELLCS msg = new CMD_TRADE_SELLCS();
            msg.Cmd = 14104;
            msg.m_bPos = item.Pos;
            msg.m_wItemID = (ushort)item.BaseID;
            msg.m_dwCount = 1;
            // A non-stack item counts as 1, while an ItemObj sells its whole stack.
            if (item is ItemObj)
            {
                msg.m_dwCount = ((ItemObj)item).Count;
            }
            GameOnlineManager.MainConnection.SendMsg(msg);

            // For example, sellPrice 5 with a stack of 4 records 20.
            _currentPrice = (int)(item.Data.sellPrice * msg.m_dwCount);
            _isSale = true;
            UIMsgCenter.WaitForNetMsg(14106, 2, 60);
        }
		
        public int GetOpenState()
        {
            return _state;
        }
        public int GetOpenTime()
        {
            return _openTime;
        }

        public void ShowTips(int price, bool isSale)
        {
            // Shop 2 refreshes the tattoo view instead of showing a notice. Other shops get a
            // notice only when _comm is set.
            if (_currentShopId == 2)//符文商店特殊处理
            {
                TattooShopView.Instance.ShowResult();
                TattooShopView.Instance.RefreshInfo();
            }
            else
            {
                if (_comm != null)
                {
                    _unitName = GetUnit(_comm, isSale);
                    if (isSale)
                    {
                        // Formats the price and currency name into the localized sell or buy hint.
                        UIMsgCenter.Notify(string.Format(Localization.instance.Get("shop_sellunitHint"), price, _unitName), false);
                    }
                    else
                    {
                        UIMsgCenter.Notify(string.Format(Localization.instance.Get("shop_buyunitHint"), price, _unitName), false);
                    }
                }
            }
        }
		
        public bool CheckGold()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint gold = player.GetAttribute(CONSTANT.LIFEATT_GOLD);
            // Same comparison as CheckRefreshGold against the 50-gold refresh cost.
            if (gold >= GoldRefreshCost)
                IsEnough = true;
            return IsEnough;
        }

        private void OnRefreshSaleList(ref byte[] data, int listLen)
        {
            CMD_TRADE_SALELISTSC msg = new CMD_TRADE_SALELISTSC();
            msg.Decode(ref data, 0, listLen);
            // Cleared even when the reply names another shop, so a mismatched reply leaves
            // listeners with an empty list.
            _commodityDict.Clear();
            if (msg.m_bShopID == _currentShopId)
            {
                foreach (var item in msg.m_saleList)
                {
                    Commodity comm = new Commodity();
                    comm.commId = item.m_wBaseID;
                    comm.count = (int)item.m_dwCount;
                    // The count is narrowed to a byte for the created item, while comm.count keeps
                    // the full value.
                    comm.item = Module<PackObjManager>.Instance.CreatePackObj((short)item.m_wItemID, (byte)item.m_dwCount);

                    _commodityDict[comm.commId] = comm;
                }
            }
            if (refreshShopSaleListEventHandler != null)
            {
            	Commodity[] items = null;
            	// Listeners receive null, not an empty array, when no commodities arrived.
            	if (_commodityDict.Values.Count > 0) {
            		items = new Commodity[_commodityDict.Values.Count];
            		_commodityDict.Values.CopyTo(items, 0);
            	}
                refreshShopSaleListEventHandler(items);
            }
            // Status listeners get the current shop id, not the id in the message.
            if (refreshShopStatusEventHandler != null)
            {
                refreshShopStatusEventHandler(_currentShopId);
            }
        }

        private void OnRefreshRepurchaseList(ref byte[] data, int listLen)
        {
            CMD_TRADE_REPURCHASELISTSC msg = new CMD_TRADE_REPURCHASELISTSC();
            msg.Decode(ref data, 0, listLen);

            // Rebuilt from scratch on each reply; entries get commId 0 and are later identified by
            // their index.
            _repoList.Clear();
            foreach (var item in msg.m_repurchaseList)
            {
                Commodity comm = new Commodity();
                comm.commId = 0;
                comm.count = (int)item.m_dwCount;
                comm.item = Module<PackObjManager>.Instance.CreatePackObj((short)item.m_wItemID, (byte)item.m_dwCount);

                _repoList.Add(comm);
            }
            if (refreshShopSaleListEventHandler != null)
            {
                refreshShopSaleListEventHandler(_repoList.ToArray());
            }
            if (refreshShopStatusEventHandler != null)
            {
                refreshShopStatusEventHandler(_currentShopId);
            }
        }

        private void OnRefreshShopState(ref byte[] data, int msgLen)
        {
            CMD_TRADE_SHOP_STATUSSC msg = new CMD_TRADE_SHOP_STATUSSC();
            msg.Decode(ref data, 0, msgLen);
            // Stored for GetOpenState and GetOpenTime, whichever shop the reply names.
            _state = msg.m_bState;
            _openTime = msg.m_dwOpenTime;

            if (refreshShopStatusEventHandler != null)
            {
                refreshShopStatusEventHandler(msg.m_bShopID);
            }
        }
		
        private void OnResultHandle(ref byte[] data, int msgLen)
        {
            CMD_TRADE_RESULTSC msg = new CMD_TRADE_RESULTSC();
            msg.Decode(ref data, 0, msgLen);
            // Result 0 is success: refresh the affected list or status, notify, raise
            // refreshRoleEvent, and after a sale switch an open shop view to repurchase.
            if (msg.m_bResult == 0)
            {
                if (_currentShopId == 6)
                {
                    // Repurchase contents change after each trade, so the list is requested again.
                    RequestList();
                }
                else if (_currentShopId == 1 && !_isSale)
                {
                    // Buying in shop 1 requests that shop's status again.
                    RequestStatus(1);
                }
                ShowTips(_currentPrice, _isSale);
                if (refreshRoleEvent != null)
                {
                    refreshRoleEvent();
                }
                if (_isSale)
                {
                    // Only the first view found among ShopView, CrystalShopView and AGShopView is
                    // switched.
                    if (ShopView.Instance != null)
                    {
                        ShopView.Instance.SwitchRepurchase();
                    }
                    else if(CrystalShopView.Instance != null)
                    {
                        CrystalShopView.Instance.SwitchRepurchase();
                    }
                    else if (AGShopView.Instance != null)
                    {
                        AGShopView.Instance.SwitchRepurchase();
                    }
                }
            }
            else if (msg.m_bResult == 7)
            {
                // Result 7 shows a bag-full notice; other nonzero results are ignored.
                UIMsgCenter.Notify(Localization.GetString("bag_itemfull"), false);
            }
        }

        #region Manual Refresh Shop
        /// <summary>
        /// Sends a manual refresh for the given shop id without waiting, and no handler for a reply
        /// to it is registered here.
        /// </summary>
        public void RequestManualRefresh(byte id)
        {
            CMD_TRADE_MANUAL_REFRESHCS msg = new CMD_TRADE_MANUAL_REFRESHCS();
            msg.m_bShopID = id;
            msg.Cmd = 14108;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        #endregion
    }
}
