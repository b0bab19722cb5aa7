/*
 * Represents one entry in a shop list, holding its shop-side id, a quantity and the item to show,
 * and decides whether the local player can buy it. CanBuy checks currency first and bag space
 * second. Because of the short-circuit, the bag is not checked and no bag-full warning appears
 * when money is short. Normal shops use the item's buy currency and price. Shop type 6, which
 * ShopModule treats as the repurchase list, uses the sell fields instead. Each failing check shows
 * its own warning or hint before returning false.
 */
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;

namespace Assets.GameLogic.GameModules.ShopModule
{
    public class Commodity
    {
        /// <summary>
        /// Shop-side id sent with normal buy requests; repurchase entries use 0.
        /// </summary>
        public int commId;
        /// <summary>
        /// Quantity traded at once; every price check multiplies the unit price by it, except the
        /// soul-coin check.
        /// </summary>
        public int count;
        public int shopId;
        /// <summary>
        /// Item built from the list message; its Data supplies prices, currencies and type.
        /// </summary>
        public PackObject item;

        public Commodity()
        {
        }
        public bool CanBuy()
        {
            return (CheckMoney()) && (CheckEmptyCell());
            
        }

        private bool CheckMoney()
        {
            bool IsEnough = false;
            // Shop type 6 charges the item's sell currency instead of its buy currency.
            if (Module<ShopModule>.Instance.CurrentShopType != 6)
            {
                // Currency codes 1 to 6 each map to one check; any other code leaves IsEnough
                // false and shows no warning.
                switch (item.Data.buyCurrency)
                {
                    case 1: IsEnough = CheckCoin(); break;
                    case 3: IsEnough = CheckGold(); break;
                    case 2: IsEnough = CheckMerit(); break;
                    case 4: IsEnough = CheckSoul(); break;
                    case 5: IsEnough = CheckMineCoin(); break;
                    case 6: IsEnough = CheckDadi(); break;
                }
            }
            else
            {
                switch (item.Data.sellCurrency)
                {
                    case 1: IsEnough = CheckCoin(); break;
                    case 3: IsEnough = CheckGold(); break;
                    case 2: IsEnough = CheckMerit(); break;
                    case 4: IsEnough = CheckSoul(); break;
                    case 5: IsEnough = CheckMineCoin(); break;
                    case 6: IsEnough = CheckDadi(); break;
                }
            }
            return IsEnough;
        }


        private bool CheckSoul()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            int SoulCoin = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_SOULCOIN);
            // Compares soul coins with the buy price of the item selected in TattooShopView, not
            // this commodity, and does not multiply by count.
            if (SoulCoin >= TattooShopView.SelectedItem.objt.item.Data.buyPrice)
            {
                IsEnough = true;
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("tattoo_nocoin"));
                IsEnough = false;
            }

            return IsEnough;
        }

        private bool CheckMineCoin()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            int minecoin = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_MINECOIN);
            // Needs buyPrice × count: a price of 20 with count 3 needs at least 60 mine coins.
            if (minecoin >= item.Data.buyPrice * count)
            {
                IsEnough = true;
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("shop_notifynminicoin"));
                IsEnough = false;
            }

            return IsEnough;
        }

        private bool CheckDadi()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            int dadi = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_DADI);
            // Same rule as the other checks: for example buyPrice 15 with count 2 needs at least
            // 30.
            if (dadi >= item.Data.buyPrice * count)
            {
                IsEnough = true;
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("shop_notifydadi"));
                IsEnough = false;
            }

            return IsEnough;
        }

        private bool CheckMerit()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            int feats = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_FEATS);
            // Merit is read from the feats attribute and must cover buyPrice × count.
            if (feats >= item.Data.buyPrice * count)
            {
                IsEnough = true;
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("shop_notifynomerit"));
                IsEnough = false;
            }

            return IsEnough;
        }

        private bool CheckCoin()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint money = player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER);
            // In shop type 6 copper is compared with sellPrice × count, elsewhere with buyPrice ×
            // count.
            if (Module<ShopModule>.Instance.CurrentShopType != 6)
            {
                if (money >= item.Data.buyPrice * count)
                    IsEnough = true;
                else
                {
                    IsEnough = false;
                    UIMsgCenter.Warning(Localization.GetString("equip_nocoin"));
                }
            }
            else
            {
                if (money >= item.Data.sellPrice * count)
                    IsEnough = true;
                else
                {
                    IsEnough = false;
                    UIMsgCenter.Warning(Localization.GetString("equip_nocoin"));
                }
            }
            return IsEnough;
        }

        /// <summary>
        /// Public, and unlike the other checks it reports a shortfall through ShopView's gold hint.
        /// When no ShopView exists, it returns false without any message.
        /// </summary>
        public bool CheckGold()
        {
            bool IsEnough = false;
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint gold = player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
            if (Module<ShopModule>.Instance.CurrentShopType != 6)
            {
                if (gold >= item.Data.buyPrice * count)
                    IsEnough = true;
                else
                {
                    IsEnough = false;
                    if (ShopView.Instance != null)
                    {
                        ShopView.Instance.SwitchHint(ShopView.HintType.GoldNotEnough, null);
                    }
                }
            }
            else if (gold >= item.Data.sellPrice * count)
                IsEnough = true;
            else
            {
                IsEnough = false;
                if (ShopView.Instance != null)
                {
                    ShopView.Instance.SwitchHint(ShopView.HintType.GoldNotEnough, null);
                }
            }
            return IsEnough;
            
        }

        /// <summary>
        /// Only one free slot is checked, whatever the count, in the bag; potions have no bag of
        /// their own (CONSTANT lists only bag, wear, tattoo and tattoo bag).
        /// </summary>
        private bool CheckEmptyCell()
        {
            PackObjContainer container = null;
            // Both branches fetch the same bag container at index 0, so potions and other items
            // are checked alike.
            if (item.Data.type == (int)ItemType.DESC_ALCHEMY_JS)//药水类特殊处理
            {
                container = Module<PackObjManager>.Instance.GetContainer((byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG, 0, true);
            }
            else
            {
                container = Module<PackObjManager>.Instance.GetContainer((byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG, 0, true);
            }
            // A negative position means no free cell, which triggers the bag-full warning and a
            // false result.
            int pos = container.GetEmptyPos();
            if (pos < 0)
            {
                UIMsgCenter.Warning(Localization.GetString("bag_full"));
                return false;
            }
            return true;
        }

    }
}
