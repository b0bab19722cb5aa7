// Stand-in for the game's servers: shop, mall, recharge and VIP state — each role's buy-back list (the goods go to
// the items' bag, Role.Bag), the stock each shop sells (drawn from the client's own ItemData table), orders waiting for the pay platform.
using System;
using System.Collections.Generic;
using System.IO;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public partial class Role
    {
        /// <summary>Every role has the welfare features open (LIFEATT_TURNON_FEATURE bits 18 salary, 19 welfare) and training
        /// (bit 9: the character screen's train button), and its first new-player reward to come (LIFEATT_NEW_REWARD_STEP,
        /// 0 once all are taken).</summary>
        public Role()
        {
            Attr[(int)CONSTANT.LIFEATT_TURNON_FEATURE] = (1u << 18) | (1u << 19) | (1u << 9);
            Attr[(int)CONSTANT.LIFEATT_NEW_REWARD_STEP] = 1;
        }

        /// <summary>What the role sold, newest last; the index is the slot CMD_TRADE_REPURCHASECS names.</summary>
        public readonly List<PackItem> BuyBack = new List<PackItem>();
        /// <summary>Mall purchases per mall id (the per-person limit counts them).</summary>
        public readonly Dictionary<uint, uint> MallBought = new Dictionary<uint, uint>();
        /// <summary>Orders made and not yet paid: order id → crystals it gives.</summary>
        public readonly Dictionary<string, uint> Orders = new Dictionary<string, uint>();
    }

    public partial class World
    {
        /// <summary>The first-charge gift: items (item id, count) and a hero (RoleBaseParam id) with its line.</summary>
        public readonly List<int[]> FirstChargeGift = new List<int[]> { new[] { 3001, 5 }, new[] { 3004, 2 } };
        public uint FirstChargeBuddy = 8;
        public string FirstChargeDesc = "Selene joins the first charge";
        /// <summary>The treasure hunt's prizes (item ids, at least five: the wheel shows five) and the crystals a hunt costs
        /// at the hero, dragon and god places.</summary>
        public readonly List<int> Treasures = new List<int> { 3003, 3001, 3004, 3002, 10 };
        public readonly int[] TreasureCost = { 10, 20, 30 };
        /// <summary>The recharge promotions shown: description, icon, tips, quality.</summary>
        public readonly List<string[]> ChargePromotions = new List<string[]> { new[] { "Charge 300 crystals: a Mystic Gem", "item_3003", "A gem of the mystical shop.", "3" } };

        public const int BuyBackMax = 12;
        /// <summary>Shop ids the client names: 0 NPC shop, 1 mystical, 2 rune, 4 gang goods, 5 stall upgrades; 6 is buy-back.</summary>
        public const int ShopBuyBack = 6;

        private Dictionary<short, ItemData> _items;
        private int _nextOrder = 1;

        private readonly Dictionary<string, object> _tables = new Dictionary<string, object>();

        /// <summary>The features this server opens (CMD_GAME_INITSC → GameSettingModule.OpenFunction, by index): gift codes,
        /// the first-charge gift, invite codes and the seven-day gift (FeatureSevenDays, which pops up on entering the city)
        /// on; WeChat and the QQ group off.</summary>
        public World() { InitData.AddRange(new[] { 1, 0, 1, 1, 1, 0 }); }
        public const int FeatureSevenDays = 4;

        /// <summary>A table of the client's (Resources/Data/&lt;name&gt;.bytes beside this program) read with its own Decode,
        /// rows in id order; empty when the file is not there.</summary>
        public List<T> Table<T>(string name) where T : Assets.Core.DataManager.DataBase, new()
        {
            object rows;
            if (!_tables.TryGetValue(name, out rows))
            {
                var list = new List<T>();
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", name + ".bytes");
                if (File.Exists(path))
                {
                    var stream = new MemoryStream(File.ReadAllBytes(path));
                    while (stream.Position < stream.Length)
                    {
                        var row = new T();
                        row.Decode(stream);
                        list.Add(row);
                    }
                }
                list.Sort((x, y) => x.Key().CompareTo(y.Key()));
                _tables[name] = rows = list;
            }
            return (List<T>)rows;
        }

        public Dictionary<short, ItemData> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new Dictionary<short, ItemData>();
                    foreach (ItemData row in Table<ItemData>("ItemData")) _items[row.ID] = row;
                }
                return _items;
            }
        }

        public ItemData Item(int id)
        {
            ItemData row;
            return Items.TryGetValue((short)id, out row) ? row : null;
        }

        /// <summary>What a shop sells: every item of the table bought with that shop's currency (rune shop: tattoos);
        /// the commodity id is the position in that list. A manual refresh turns the list by one.</summary>
        public List<ItemData> Stock(int shopId, int turn)
        {
            var list = new List<ItemData>();
            foreach (ItemData row in Items.Values)
            {
                if (row.buyPrice <= 0) continue;
                bool sells = shopId == 2 ? row.type == 7
                    : row.type != 7 && row.buyCurrency == (shopId == 0 ? 1 : shopId == 1 ? 3 : shopId == 4 ? 6 : shopId == 5 ? 2 : -1);
                if (sells) list.Add(row);
            }
            list.Sort((a, b) => a.ID.CompareTo(b.ID));
            if (list.Count > 0)
            {
                int k = turn % list.Count;
                list.AddRange(list.GetRange(0, k));
                list.RemoveRange(0, k);
            }
            return list;
        }

        /// <summary>Shop currencies (ItemData.buyCurrency/sellCurrency) → the role attribute that holds them.</summary>
        public static int CurrencyAttr(int currency)
        {
            switch (currency)
            {
                case 1: return (int)CONSTANT.LIFEATT_COPPER;
                case 2: return (int)CONSTANT.LIFEATT_FEATS;
                case 3: return (int)CONSTANT.LIFEATT_GOLD;
                case 4: return (int)CONSTANT.LIFEATT_SOULCOIN;
                case 5: return (int)CONSTANT.LIFEATT_MINECOIN;
                case 6: return (int)CONSTANT.LIFEATT_DADI;
            }
            return -1;
        }

        public List<RechargeInfoData> RechargeRows() { return Table<RechargeInfoData>("RechargeInfoData"); }

        /// <summary>The pay platform's word that an order was paid (a test's own call; the client's pay stand-in
        /// always ends unpaid): the role gets the order's crystals (gold) and its charge total, and is told so.</summary>
        public bool PayOrder(string orderId)
        {
            foreach (Account account in Accounts.Values)
                foreach (Role role in account.Roles.Values)
                {
                    uint crystals;
                    if (!role.Orders.TryGetValue(orderId, out crystals)) continue;
                    role.Orders.Remove(orderId);
                    role.Gold += crystals;
                    role.Attr[(int)CONSTANT.LIFEATT_CHARGE_GOLD] += crystals;
                    if (!role.FirstChargeTaken) role.Attr[(int)CONSTANT.LIFEATT_FIRST_CHARGE] = 1;
                    SetVip(role);
                    if (role.Online != null)
                    {
                        Handlers.PushAttrs(role.Online, AttrGold, (int)CONSTANT.LIFEATT_CHARGE_GOLD, (int)CONSTANT.LIFEATT_VIP, (int)CONSTANT.LIFEATT_VIP_GIFT, (int)CONSTANT.LIFEATT_FIRST_CHARGE);
                        byte[] order = System.Text.Encoding.UTF8.GetBytes(orderId);
                        role.Online.Send((ushort)MSG.CONSUMESTAT_CHARGEOKCS, new CMD_CONSUMESTAT_CHARGEOKSC
                        {
                            m_szOrderId = order, m_szOrderId_arraylen = (short)order.Length, m_nVCurrency = (int)crystals,
                            m_szItemName = new byte[0], m_szPayType = new byte[0],
                        });
                    }
                    return true;
                }
            return false;
        }

        /// <summary>The VIP level of the crystals charged (the highest VipData row whose levelRequest is reached), and the
        /// gift mask: bit i while the gift of level i + 1 is reached and not taken.</summary>
        public void SetVip(Role role)
        {
            uint charged = role.Attr[(int)CONSTANT.LIFEATT_CHARGE_GOLD], level = 0, mask = 0;
            foreach (VipData row in Table<VipData>("VipData"))
                if (row.ID > level && row.levelRequest <= charged) level = (uint)row.ID;
            for (int i = 1; i <= level; i++)
                if (!role.VipGiftsTaken.Contains(i)) mask |= 1u << (i - 1);
            role.Attr[(int)CONSTANT.LIFEATT_VIP] = level;
            role.Attr[(int)CONSTANT.LIFEATT_VIP_GIFT] = mask;
        }

        public string NewOrder(Role role, uint crystals)
        {
            string id = "SO" + role.RoleId + "-" + _nextOrder++;
            role.Orders[id] = crystals;
            return id;
        }
    }
}
