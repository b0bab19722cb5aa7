// Stand-in for the game's servers: NPC/mystical/rune/gang shops with buy-back (14100–14108), the mall (14124–14126)
// and recharge orders (MSG.TRADE_*): prices from the client's ItemData table, money in the role's attributes, goods
// in the items' bag (Role.Bag); every change is pushed as the real server does (CMD_ATT_CHANGESC, CMD_CHANGE_CONTAINERSC).
using System;
using System.Collections.Generic;
using System.Text;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        const byte TradeOk = 0, TradeNoMoney = 1, TradeFailed = 3, TradeBagFull = 7;

        static partial void RegisterShops(Server s)
        {
            s.MainHandlers[14100] = OnShopList;
            s.MainHandlers[14103] = OnShopBuy;
            s.MainHandlers[14104] = OnShopSell;
            s.MainHandlers[14105] = OnShopBuyBack;
            s.MainHandlers[14107] = OnShopStatus;
            s.MainHandlers[14108] = OnShopRefresh;
            s.MainHandlers[14124] = (s2, msg, len) => SendMallList(s2);
            s.MainHandlers[14125] = OnMallLimit;
            s.MainHandlers[14126] = OnMallBuy;
            s.MainHandlers[(ushort)MSG.TRADE_MELVERO_ORDERCS] = OnMelveRoOrder;
            s.MainHandlers[(ushort)MSG.BENEFIT_SALARY_INFOCS] = OnVipSalaryInfo;
            s.MainHandlers[(ushort)MSG.BENEFIT_VIP_DAILYCS] = OnVipSalary;
            s.MainHandlers[(ushort)MSG.BENEFIT_GIFTCS] = OnVipGift;
            s.MainHandlers[12307] = OnFirstChargeGift;
            s.MainHandlers[19017] = OnChargePromotions;
            s.MainHandlers[(ushort)CMDID.CMD_TREASURE_HUNTCS] = OnTreasureHunt;
        }

        /// <summary>Sends the role's attributes that changed.</summary>
        public static void PushAttrs(Session s, params int[] attrs)
        {
            var sc = new CMD_ATT_CHANGESC { m_dwObjectID = s.Role.RoleId, m_byObjectType = 1, m_stAttr = new PROPERTY[attrs.Length] };
            for (int i = 0; i < attrs.Length; i++)
                sc.m_stAttr[i] = new PROPERTY { m_bPropType = (byte)attrs[i], m_dwPropValue = s.Role.Attr[attrs[i]] };
            sc.m_stAttr_arraylen = (short)attrs.Length;
            s.Send(AttChange, sc);
        }

        /// <summary>Sends the bag slots that changed (an empty slot clears it on the client).</summary>
        public static void PushBag(Session s, IEnumerable<int> slots)
        {
            SendChange(s, World.ContainerBag, s.Role.RoleId, s.Role.Bag, slots);
        }

        static int ShopTurn(Session s, int shopId)
        {
            int turn;
            return s.Role.ShopTurns.TryGetValue(shopId, out turn) ? turn : 0;
        }

        static void SendShopList(Session s, int shopId)
        {
            if (shopId == World.ShopBuyBack)
            {
                var list = new RepurchaseItem[s.Role.BuyBack.Count];
                for (int i = 0; i < list.Length; i++)
                    list[i] = new RepurchaseItem { m_wItemID = s.Role.BuyBack[i].BaseId, m_dwCount = s.Role.BuyBack[i].Count };
                s.Send(14102, new CMD_TRADE_REPURCHASELISTSC { m_repurchaseList = list, m_repurchaseList_arraylen = (short)list.Length });
                return;
            }
            List<ItemData> stock = s.World.Stock(shopId, ShopTurn(s, shopId));
            var sale = new SaleItem[stock.Count];
            for (int i = 0; i < sale.Length; i++)
                sale[i] = new SaleItem { m_wBaseID = (ushort)i, m_wItemID = (ushort)stock[i].ID, m_dwCount = 1 };
            s.Send(14101, new CMD_TRADE_SALELISTSC { m_bShopID = (byte)shopId, m_saleList = sale, m_saleList_arraylen = (short)sale.Length });
        }

        static void OnShopList(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_REQ_SALELISTCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            s.Role.CurrentShop = cs.m_bShopID;
            SendShopList(s, cs.m_bShopID);
        }

        static void TradeResult(Session s, byte result)
        {
            s.Send(14106, new CMD_TRADE_RESULTSC { m_bResult = result });
        }

        /// <summary>The attribute holding a currency when the role has price of it, else -1.</summary>
        static int Affords(Session s, int currency, long price)
        {
            int attr = World.CurrencyAttr(currency);
            return attr < 0 || s.Role.Attr[attr] < price ? -1 : attr;
        }

        /// <summary>Pays price and puts the goods in the bag (tattoos in the tattoo bag): TradeOk, TradeNoMoney, or
        /// TradeBagFull (nothing paid).</summary>
        static byte PayInto(Session s, int currency, long price, int itemId, int count)
        {
            int attr = Affords(s, currency, price);
            if (attr < 0) return TradeNoMoney;
            bool tattoo = World.ItemType(itemId) == 7;
            PackItem[] bag = tattoo ? s.Role.TattooBag : s.Role.Bag;
            List<int> slots = s.World.Place(bag, tattoo ? s.Role.TattooBagSize : s.Role.BagSize, itemId, count);
            if (slots == null) return TradeBagFull;
            s.Role.Attr[attr] -= (uint)price;
            PushAttrs(s, attr);
            SendChange(s, tattoo ? World.ContainerTattooBag : World.ContainerBag, s.Role.RoleId, bag, slots);
            return TradeOk;
        }

        static void OnShopBuy(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_BUYCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            List<ItemData> stock = s.World.Stock(s.Role.CurrentShop, ShopTurn(s, s.Role.CurrentShop));
            if (cs.m_bCommID >= stock.Count) { TradeResult(s, TradeFailed); return; }
            ItemData item = stock[cs.m_bCommID];
            TradeResult(s, PayInto(s, item.buyCurrency, item.buyPrice, item.ID, 1));
        }

        static void OnShopSell(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_SELLCS();
            cs.Decode(ref msg, 0, len);
            PackItem it = s.Role == null || cs.m_bPos >= s.Role.BagSize ? null : s.Role.Bag[cs.m_bPos];
            if (it == null || it.BaseId != cs.m_wItemID || cs.m_dwCount == 0 || cs.m_dwCount > it.Count) { TradeResult(s, TradeFailed); return; }
            ItemData data = s.World.Item(it.BaseId);
            int attr = data == null ? -1 : World.CurrencyAttr(data.sellCurrency);
            if (attr < 0) { TradeResult(s, TradeFailed); return; }
            it.Count -= (byte)cs.m_dwCount;
            if (it.Count == 0) s.Role.Bag[cs.m_bPos] = null;
            s.Role.Attr[attr] += (uint)(data.sellPrice * cs.m_dwCount);
            s.Role.BuyBack.Add(new PackItem { BaseId = it.BaseId, Count = (byte)cs.m_dwCount });
            if (s.Role.BuyBack.Count > World.BuyBackMax) s.Role.BuyBack.RemoveAt(0);
            PushAttrs(s, attr);
            PushBag(s, new int[] { cs.m_bPos });
            TradeResult(s, TradeOk);
        }

        static void OnShopBuyBack(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_REPURCHASECS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null || cs.m_bPos >= s.Role.BuyBack.Count || s.Role.BuyBack[cs.m_bPos].BaseId != cs.m_wItemID)
            { TradeResult(s, TradeFailed); return; }
            PackItem back = s.Role.BuyBack[cs.m_bPos];
            ItemData data = s.World.Item(back.BaseId);
            byte result = data == null ? TradeFailed : PayInto(s, data.sellCurrency, (long)data.sellPrice * back.Count, back.BaseId, back.Count);
            if (result == TradeOk) s.Role.BuyBack.RemoveAt(cs.m_bPos);
            TradeResult(s, result);
        }

        /// <summary>14107: every shop is open (state 0) but the gang shop to a role without a guild (1); the mystical shop's
        /// stock turns over every hour.</summary>
        static void OnShopStatus(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_SHOP_STATUSCS();
            cs.Decode(ref msg, 0, len);
            byte state = cs.m_bShopID == 4 && s.World.GangOf(s.Role) == null ? (byte)1 : (byte)0;
            s.Send(14107, new CMD_TRADE_SHOP_STATUSSC { m_bShopID = cs.m_bShopID, m_bState = state, m_dwOpenTime = 3600 - (int)(DateTime.Now.TimeOfDay.TotalSeconds % 3600) });
        }

        /// <summary>14108: a manual refresh costs ShopModule.GoldRefreshCost gold and turns the stock.</summary>
        static void OnShopRefresh(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_MANUAL_REFRESHCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null || s.Role.Gold < 50) return;
            s.Role.Gold -= 50;
            s.Role.ShopTurns[cs.m_bShopID] = ShopTurn(s, cs.m_bShopID) + 1;
            PushAttrs(s, World.AttrGold);
            SendShopList(s, cs.m_bShopID);
        }


        /// <summary>The mall sells, for gold (money type 1), every table item that has a gold price: gift boxes (ItemData
        /// type 3) under gifts (4), the others under items (3); the first four are also hot, at 80% of the price (discount 8 tenths).</summary>
        static List<MallItem> MallGoods(Session s)
        {
            var goods = new List<MallItem>();
            foreach (ItemData row in s.World.Items.Values)
            {
                if (row.goldReplace <= 0 && row.buyCurrency != 3) continue;
                int price = row.buyCurrency == 3 ? row.buyPrice : row.goldReplace;
                if (price <= 0) continue;
                byte[] name = Utf8(row.name), desc = Utf8(row.description);
                goods.Add(new MallItem
                {
                    m_dwMallId = 1000 + row.ID, m_dwDiscountFlag = goods.Count < 4 ? 1 : 0, m_dwDiscount = 8, m_dwType = row.type == 3 ? 4 : 3, m_dwItemId = row.ID,
                    m_szItemName = name, m_szItemName_arraylen = (short)name.Length, m_szItemDesc = desc, m_szItemDesc_arraylen = (short)desc.Length,
                    m_dwMoneyType = 1, m_dwBasicValue = price,
                });
            }
            return goods;
        }

        static void SendMallList(Session s)
        {
            List<MallItem> goods = MallGoods(s);
            s.Send(14124, new CMD_TRADE_MALL_LISTSC { m_nTotal = goods.Count, m_nIndex = 0, m_arrItemList = goods.ToArray(), m_arrItemList_arraylen = (short)goods.Count });
        }

        /// <summary>14125: the goods list (14124) comes first, then the limits — none here.</summary>
        static void OnMallLimit(Session s, byte[] msg, int len)
        {
            SendMallList(s);
            s.Send(14125, new CMD_TRADE_MALL_LIMITSC { m_arrItemList = new MallLimitItem[0] });
        }

        /// <summary>14126: 5 bought, 2 too little gold, 4 no room in the bag, 3 no such goods.</summary>
        static void OnMallBuy(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_MALL_BUYCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_TRADE_MALL_BUYSC { m_dwMallId = cs.m_nMallId, m_dwItemId = cs.m_nItemId, m_nResult = 3 };
            MallItem goods = MallGoods(s).Find(g => g.m_dwMallId == cs.m_nMallId && g.m_dwItemId == cs.m_nItemId);
            int count = Math.Max(1, cs.m_nCnt);
            if (s.Role != null && goods != null)
            {
                long price = goods.m_dwDiscountFlag != 0 ? goods.m_dwBasicValue * goods.m_dwDiscount / 10 : goods.m_dwBasicValue;
                byte result = PayInto(s, 3, price * count, goods.m_dwItemId, count);
                sc.m_nResult = result == TradeOk ? 5 : result == TradeNoMoney ? 2 : 4;
            }
            s.Send(14126, sc);
        }

        /// <summary>At enter-game: the recharge products, the seven-day gift, the waiting gift bags, the invite-code offer, the notices.</summary>
        public static void EnterShops(Session s)
        {
            PushRechargeProducts(s);
            SendSevenDays(s);
            SendGiftBags(s);
            OfferInviteCode(s);
            SendMessages(s);
            SendFirstChargeInfo(s);
            SendTreasureList(s);
        }

        /// <summary>The recharge products, one per RechargeInfoData row in row order (VIPManager pairs them by position):
        /// the IAP id is "crystal" + the crystals it gives.</summary>
        public static void PushRechargeProducts(Session s)
        {
            var items = new List<IAPItem>();
            foreach (RechargeInfoData row in s.World.RechargeRows())
            {
                byte[] name = Utf8(row.Name), iap = Utf8("crystal" + row.Gain), icon = Utf8(row.SpriteName), discount = Utf8(row.Discount);
                items.Add(new IAPItem
                {
                    m_wItemID = row.ID, m_dwPrice = row.Price, m_dwGold = row.Gain, m_szDiscount = discount, m_szDiscount_arraylen = (short)discount.Length,
                    m_szItemName = name, m_szItemName_arraylen = (short)name.Length, m_szIAPId = iap, m_szIAPId_arraylen = (short)iap.Length,
                    m_szIcon = icon, m_szIcon_arraylen = (short)icon.Length,
                });
            }
            s.Send((ushort)MSG.TRADE_IAP_INFOCS, new CMD_TRADE_IAP_INFOSC { m_oItems = items.ToArray(), m_oItems_arraylen = (short)items.Count });
        }

        /// <summary>MSG.TRADE_MELVERO_ORDERCS: an order for a recharge product. It is paid only when the pay platform says
        /// so (World.PayOrder, which only a test calls here), never on the client's word.</summary>
        static void OnMelveRoOrder(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRADE_MELVERO_ORDERCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            string productId = Encoding.UTF8.GetString(cs.m_szProductId ?? new byte[0]);
            RechargeInfoData row = s.World.RechargeRows().Find(r => "crystal" + r.Gain == productId);
            if (row == null) return;
            s.Role.Online = s;
            byte[] order = Utf8(s.World.NewOrder(s.Role, (uint)row.Gain)), id = Utf8(productId);
            s.Send((ushort)MSG.TRADE_MELVERO_ORDERCS, new CMD_TRADE_MELVERO_ORDERSC
            {
                m_szOrderId = order, m_szOrderId_arraylen = (short)order.Length, m_dwZoneId = s.World.ServerId, m_dwRoleId = (int)s.Role.RoleId,
                m_dwAmount = row.Price, m_szProductId = id, m_szProductId_arraylen = (short)id.Length,
            });
        }
    }

    public static partial class Handlers
    {
        /// <summary>BENEFIT_SALARY_INFOCS: the VIP salary is 1 to take, 2 taken today, 0 below VIP 1.</summary>
        static void OnVipSalaryInfo(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            byte status = s.Role.Attr[(int)CONSTANT.LIFEATT_VIP] == 0 ? (byte)0 : s.Role.VipSalaryDay == Today() ? (byte)2 : (byte)1;
            s.Send((ushort)MSG.BENEFIT_SALARY_INFOCS, new CMD_BENEFIT_SALARY_INFOSC { m_bVIPSalaryStatus = status });
        }

        /// <summary>BENEFIT_VIP_DAILYCS: the day's VIP salary (VipSalaryData of the level: coins, stamina) once a day (0);
        /// 1 taken today, 2 below VIP 1.</summary>
        static void OnVipSalary(Session s, byte[] msg, int len)
        {
            Role r = s.Role;
            if (r == null) return;
            int level = (int)r.Attr[(int)CONSTANT.LIFEATT_VIP];
            var sc = new CMD_BENEFIT_VIP_DAILYSC { m_bResult = level == 0 ? (byte)2 : r.VipSalaryDay == Today() ? (byte)1 : (byte)0 };
            VipSalaryData row = s.World.Table<VipSalaryData>("VipSalaryData").Find(v => v.ID == level);
            if (sc.m_bResult == 0 && row != null)
            {
                r.VipSalaryDay = Today();
                r.Copper += (uint)row.coinReward;
                r.Attr[World.AttrSp] += (uint)row.spReward;
                PushAttrs(s, World.AttrCopper, World.AttrSp);
            }
            s.Send((ushort)MSG.BENEFIT_VIP_DAILYCS, sc);
        }

        /// <summary>BENEFIT_GIFTCS: the gift of a VIP level reached (VipData.giftID into the bag) once (0); 1 bag full,
        /// 2 taken already, 3 level not reached.</summary>
        static void OnVipGift(Session s, byte[] msg, int len)
        {
            var cs = new CMD_BENEFIT_GIFTCS();
            cs.Decode(ref msg, 0, len);
            Role r = s.Role;
            if (r == null) return;
            var sc = new CMD_BENEFIT_GIFTSC { m_bResult = 3 };
            if (cs.m_dwVipLvl >= 1 && cs.m_dwVipLvl <= r.Attr[(int)CONSTANT.LIFEATT_VIP])
            {
                sc.m_bResult = 2;
                if (!r.VipGiftsTaken.Contains(cs.m_dwVipLvl))
                {
                    VipData row = s.World.Table<VipData>("VipData").Find(v => v.ID == cs.m_dwVipLvl);
                    List<int> slots = row == null || row.giftID == 0 ? new List<int>() : s.World.Place(r.Bag, r.BagSize, row.giftID, 1);
                    sc.m_bResult = 1;
                    if (slots != null)
                    {
                        r.VipGiftsTaken.Add(cs.m_dwVipLvl);
                        PushBag(s, slots);
                        s.World.SetVip(r);
                        PushAttrs(s, (int)CONSTANT.LIFEATT_VIP_GIFT);
                        sc.m_bResult = 0;
                    }
                }
            }
            s.Send((ushort)MSG.BENEFIT_GIFTCS, sc);
        }
    }

    public static partial class Handlers
    {
        /// <summary>12308: the first-charge gift (World.FirstChargeGift, World.FirstChargeBuddy); 0 still to take, 1 taken.</summary>
        static void SendFirstChargeInfo(Session s)
        {
            var items = s.World.FirstChargeGift.ConvertAll(g => new FirstChargeGiftItem { m_dwItemID = g[0], m_dwNum = g[1] });
            byte[] desc = Utf8(s.World.FirstChargeDesc);
            s.Send(12308, new CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC
            {
                m_cResult = s.Role.FirstChargeTaken ? (byte)1 : (byte)0, m_aszBuddyDesc = desc, m_aszBuddyDesc_arraylen = (short)desc.Length,
                m_astItem = items.ToArray(), m_astItem_arraylen = (short)items.Count, m_dwBuddyBaseID = s.World.FirstChargeBuddy,
            });
        }

        /// <summary>12307: the first-charge gift, once the role has charged (LIFEATT_FIRST_CHARGE): its items into the bag
        /// and its hero into the barrack (2); 1 taken already, 3 bag full, 0 nothing charged yet.</summary>
        static void OnFirstChargeGift(Session s, byte[] msg, int len)
        {
            Role r = s.Role;
            if (r == null) return;
            int attr = (int)CONSTANT.LIFEATT_FIRST_CHARGE;
            var sc = new CMD_BENEFIT_GETFIRST_CHARGE_ITEMSC();
            if (r.FirstChargeTaken) sc.m_bResult = 1;
            else if (r.Attr[attr] != 0)
            {
                var slots = new List<int>();
                var before = (PackItem[])r.Bag.Clone();
                sc.m_bResult = 2;
                foreach (int[] g in s.World.FirstChargeGift)
                {
                    List<int> at = s.World.Place(r.Bag, r.BagSize, g[0], g[1]);
                    if (at == null) { before.CopyTo(r.Bag, 0); sc.m_bResult = 3; break; }
                    slots.AddRange(at);
                }
                if (sc.m_bResult == 2)
                {
                    r.FirstChargeTaken = true;
                    r.Attr[attr] = 0;
                    if (!r.Buddies.Exists(b => b.BaseId == s.World.FirstChargeBuddy))
                        r.Buddies.Add(new Buddy { RoleId = s.World.NextBuddyId(), BaseId = s.World.FirstChargeBuddy });
                    PushAttrs(s, attr);
                    PushBag(s, slots);
                }
            }
            s.Send(12307, sc);
        }

        /// <summary>19017: the recharge promotions running (World.ChargePromotions).</summary>
        static void OnChargePromotions(Session s, byte[] msg, int len)
        {
            var list = s.World.ChargePromotions.ConvertAll(p =>
            {
                byte[] dec = Utf8(p[0]), icon = Utf8(p[1]), tips = Utf8(p[2]);
                return new ChargeGiftItem
                {
                    m_szDec = dec, m_szDec_arraylen = (short)dec.Length, m_szIconName = icon, m_szIconName_arraylen = (short)icon.Length,
                    m_szTips = tips, m_szTips_arraylen = (short)tips.Length, m_dwQuality = int.Parse(p[3]),
                };
            });
            s.Send(19017, new CMD_CHARGEACTIVITYBOARD_LISTSC { m_activityInfo = list.ToArray(), m_activityInfo_arraylen = (short)list.Count });
        }
    }

    public static partial class Handlers
    {
        /// <summary>CMD_TREASURE_LISTSC: the treasure hunt's prizes (World.Treasures) and the crystals a hunt costs at each place.</summary>
        static void SendTreasureList(Session s)
        {
            var list = s.World.Treasures.ConvertAll(id => new TreasureItem { m_dwItemId = (uint)id, m_dwShow = 1 });
            int[] cost = s.World.TreasureCost;
            s.Send((ushort)CMDID.CMD_TREASURE_LISTSC, new CMD_TREASURE_LISTSC
            {
                m_dwGoldPerTime1 = cost[0], m_dwGoldPerTime2 = cost[1], m_dwGoldPerTime3 = cost[2],
                m_dwGoldPerTenTime1 = cost[0] * 10, m_dwGoldPerTenTime2 = cost[1] * 10, m_dwGoldPerTenTime3 = cost[2] * 10,
                m_dwList = list.ToArray(), m_dwList_arraylen = (short)list.Count,
            });
        }

        /// <summary>CMD_TREASURE_HUNTCS: a hunt at a place (1 hero, 2 dragon, 3 god) takes its crystals and gives the next
        /// prize of the list into the bag (0); 1 too few crystals, 2 bag full.</summary>
        static void OnTreasureHunt(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TREASURE_HUNTCS();
            cs.Decode(ref msg, 0, len);
            Role r = s.Role;
            if (r == null || cs.m_dwHuntType < 1 || cs.m_dwHuntType > 3) return;
            var sc = new CMD_TREASURE_HUNTSC { m_dwResult = 1, m_arrItemList = new int[0] };
            uint cost = (uint)s.World.TreasureCost[cs.m_dwHuntType - 1];
            if (r.Gold >= cost)
            {
                int prize = s.World.Treasures[r.Hunts % s.World.Treasures.Count];
                List<int> slots = s.World.Place(r.Bag, r.BagSize, prize, 1);
                sc.m_dwResult = 2;
                if (slots != null)
                {
                    r.Gold -= cost;
                    r.Hunts++;
                    PushAttrs(s, World.AttrGold);
                    PushBag(s, slots);
                    sc.m_dwResult = 0;
                    sc.m_arrItemList = new[] { prize };
                }
            }
            sc.m_arrItemList_arraylen = (short)sc.m_arrItemList.Length;
            s.Send((ushort)CMDID.CMD_TREASURE_HUNTSC, sc);
        }
    }

    public partial class Role
    {
        public int CurrentShop;
        /// <summary>The connection the role's last order came from, for the pay platform's answer.</summary>
        public Session Online;
        /// <summary>Manual refreshes per shop id.</summary>
        public readonly Dictionary<int, int> ShopTurns = new Dictionary<int, int>();
        /// <summary>The day the VIP salary was last taken, and the VIP levels whose gift was taken.</summary>
        public int VipSalaryDay = -1;
        public readonly HashSet<int> VipGiftsTaken = new HashSet<int>();
        public bool FirstChargeTaken;
        /// <summary>Treasure hunts made (the next prize is the list's next row).</summary>
        public int Hunts;
    }
}
