/*
 * Defines the two concrete bag entries built on PackObject: equipment and stackable items. Each
 * loads its table rows through Initialize, which must run after BaseID is set because the lookups
 * key on it. Equipment checks whether a job can wear it and builds an NGUI-colored tooltip whose
 * main stat grows with forge level. Items follow a use flow: Use gates through CanUse, RealUse
 * branches on item type and may ask for confirmation, and UseItem sends the use command and then
 * shows local effect hints. The server's reply is handled in PackObjManager.
 */
using UnityEngine;
using System;

using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core.DataManager;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.InlayModule;
namespace Assets.GameLogic.GameModules.PackModule
{
    public class EquipObj : PackObject
    {
        /// <summary>
        /// Protocol length field paired with m_stMosaicItems; both are copied straight from the
        /// equipment record by PackObjManager.CreatePackObj.
        /// </summary>
        public short m_stMosaicItems_arraylen;
        public MosaicItemObj[] m_stMosaicItems;

        public EquipData EquipBaseData { get; set; }
        /// <summary>
        /// Forge level taken from the protocol's m_bCurForgeLv; GetEquipTips multiplies it by
        /// levelPlus to scale the main stat.
        /// </summary>
        public byte Level { get; set; }
        public EquipObj() : base()
        {
            
        }
		public override void Initialize()
		{
			base.Initialize();
			// Runs after base.Initialize so Data is loaded first; both lookups key on BaseID cast
			// to short, so BaseID must be set before this call.
			EquipBaseData = Module<PackObjManager>.Instance.GetEquipData((short)BaseID);
		}
		public override void Initialize(ItemData data)
		{
			base.Initialize(data);
			// Data is taken from the argument, while EquipBaseData is still looked up by BaseID,
			// so BaseID must already be set.
			EquipBaseData = Module<PackObjManager>.Instance.GetEquipData((short)BaseID);
		}
        /// <summary>
        /// 职业类型。0:通用；1：战士；2：魔法师;3:射手
        /// </summary>
        /// <param name="ocupation"></param>
        /// <returns></returns>
        public bool CanEquip(int ocupation, bool showReson = true)
        {
            // Any job may wear class 0 equipment. Otherwise each class accepts a fixed set of
            // player job codes: class 1 takes 1, 4 or 8; class 2 takes 3, 5 or 6; class 3 takes 2
            // or 7. Example: class 2 equipment with job 5 returns true, while job 4 falls through
            // to the warning and returns false.
            if (EquipBaseData.ocupation == 0)
                return true;
            if (EquipBaseData.ocupation == 1)
            {
                if (ocupation == 1 || ocupation == 4 || ocupation == 8)
                    return true;
            }
            if (EquipBaseData.ocupation == 2)
            {
                if (ocupation == 3 || ocupation == 5 || ocupation == 6)
                    return true;
            }
            if (EquipBaseData.ocupation == 3)
            {
                if (ocupation == 2 || ocupation == 7)
                    return true;
            }
            // Every rejection ends here, including equipment classes outside 0 to 3; GetEquipTips
            // passes showReson false so that coloring the tooltip does not pop a warning.
            if (showReson)
                UIMsgCenter.Warning(Localization.GetString("bag_ocuation_notfit"));
            return false;
        }
        /// <summary>
        /// ocupation == 0 包袱里查看，显示白色
        /// </summary>
        /// <param name="ocupation"></param>
        /// <returns></returns>
        public string GetEquipTips(int ocupation)
        {
            // The header is the name in its quality color, followed by the text
            // WelnoRio.GetEquipColor builds from "+" and Level; bracketed hex codes are NGUI color
            // tags.
            string szTips = string.Format("[{0}]{1}[FEF646]  {2}", NGUITools.EncodeColor(GameDefines.QualityTextColor(Data.quality)),
                this.Data.name, WelnoRio.GetEquipColor("+", Level));
            // Only one main stat line is shown: the first positive value in the order attack,
            // skill attack, physical defense, magic defense, skill defense, HP. Its value is base
            // plus levelPlus times Level, e.g. attack 50, levelPlus 5, Level 3 shows +65. If none
            // is positive, no stat line is added.
            if (EquipBaseData.attack > 0)//攻击类
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("tips_attack") + "  +" + (EquipBaseData.attack + EquipBaseData.levelPlus * Level);
            }
            else if (EquipBaseData.skillAttack > 0)
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("role_skillAttack") + "  +" +
                    (EquipBaseData.skillAttack + EquipBaseData.levelPlus * Level);
            }
            else if (EquipBaseData.physicalDef > 0)
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("role_physicDef") + "  +" +
                    (EquipBaseData.physicalDef + EquipBaseData.levelPlus * Level);
            }
            else if (EquipBaseData.magicDef > 0)
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("role_magicDef") + "  +" +
                    (EquipBaseData.magicDef + EquipBaseData.levelPlus * Level);
            }
            else if (EquipBaseData.skillDef > 0)
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("role_skillDef") + "  +" +
                    (EquipBaseData.skillDef + EquipBaseData.levelPlus * Level);
            }else if (EquipBaseData.HP > 0)
            {
                szTips += "\n\n[CC6600]" + Localization.GetString("role_life") + "  +" +
                    (EquipBaseData.HP + EquipBaseData.levelPlus * Level);
            }
            // The job line appears only for restricted equipment. Its names are white for plain
            // bag viewing (ocupation 0), green when the given job can wear the item and red
            // otherwise.
            if (EquipBaseData.ocupation > 0)
            {
                szTips += "\n\n[FFFFFF]" + Localization.GetString("tips_ocupation") + "  ";
                if (ocupation == 0)
                    szTips += "[FFFFFF]";
                else if (CanEquip(ocupation, false))
                    szTips += "[00FF00]";
                else
                    szTips += "[FF0000]";
                // Lists job names by equipment class: three localized names for classes 1 and 2,
                // two for class 3; any other class leaves only the label.
                if (EquipBaseData.ocupation == 1)
                {
                    szTips += Localization.GetString("ocupation_warrior") + 
                        " " + Localization.GetString("ocupation_guard") + 
                        " " + Localization.GetString("ocupation_valiant");
                }
                else if (EquipBaseData.ocupation == 2)
                {
                    szTips += Localization.GetString("ocupation_magician") +
                        " " + Localization.GetString("ocupation_flamen") +
                        " " + Localization.GetString("ocupation_wizard");
                }
                else if (EquipBaseData.ocupation == 3)
                {
                    szTips += Localization.GetString("ocupation_gunman") +
                        " " + Localization.GetString("ocupation_assassin");
                }
            }
            // The sell price is appended last for every equipment tooltip and is not scaled by
            // forge level.
            szTips += "\n\n[FFCC00]" + Localization.GetString("price") + "  " + this.Data.sellPrice;
            return szTips;
        }
        public override string GetTipText()
        {
            // Passing 0 selects the neutral white job coloring used when viewing from the bag.
            return GetEquipTips(0);
        }
    }

    public class ItemObj : PackObject
    {
        /// <summary>
        /// Stack size; GetTipText multiplies the sell price by it, and PackObjContainer sums it
        /// when counting same items.
        /// </summary>
        public byte Count { get; set; }
        /// <summary>
        /// A nonzero value marks a time-limited item; StartTime plus AllTime gives the expiry time
        /// shown in the tooltip.
        /// </summary>
        public int TimeFlag { get; set; }
		public int StartTime { get; set; }
		public int AllTime { get; set; }
        public ItemObj() : base()
        {
           
        }
        #region 物品使用
        /// <summary>
        /// 检查能否使用
        /// </summary>
        /// <returns></returns>
        private bool CanUse()
        {
            // Only types 2, 3, 6 and 8 can be used from the bag; in DetailType these are
            // UseableItem, Package, Drawing and Blood.
            bool isCanUse = ((Data.type == 2) || (Data.type == 3) || (Data.type == 6) || (Data.type == 8));
            // useEffectType 17 is checked before the type result. It records this item ID for
            // ItemUseView, opens ItemUseUI and returns false, so Use does not go on to RealUse
            // here; UseItem later reads the role picked in that view.
            if (Data.useEffectType == 17)
            {
                ItemUseView.defaultItemID = Data.ID;
				MainUI.Instance.ShowUIBlock("ItemUseUI",true);
                isCanUse = false;
            }
            else if (isCanUse)
            {
                // Checks run in the order bag space, VIP limit, level limit. The level limit is
                // tested only when vipLimit is 0 or less, so a VIP-gated item skips the level
                // check.
                if (!CheckEmptyCount())
                {
                    UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
                    isCanUse = false;
                }
                else if (Data.vipLimit > 0)
                {
                    int vip = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_VIP);
                    if (vip < Data.vipLimit)	
                    {
                        isCanUse = false;

                        VIPInfo vipInfo = Module<VIPManager>.Instance.NextVipInfo;
                        // The prompt shows how much more recharge reaches the next VIP level, e.g.
                        // levelRequest 500 with CurrentRecharge 320 shows 180. Agreeing opens the
                        // recharge panel through EnsureCharge.
                        int need = vipInfo.BasData.levelRequest - Module<VIPManager>.Instance.CurrentRecharge;
                        UIMsgCenter.MsgBox(string.Format(Localization.GetString("notify_novipcharge"),need),
							UIMsgBox.ButtonType.YESNO, EnsureCharge);
                    }
                }
                else
                {
                    int level = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
                    if (level < Data.levelLimit)
                    {
                        UIMsgCenter.Notify(string.Format(Localization.GetString("notify_nolevel"), this.Data.name), false);
                        isCanUse = false;
                    }
                }
            }
            return isCanUse;
        }
        private void EnsureCharge(UIMsgBox.Result result)
        {
            // ResultID 0 is the confirming button of the message box; any other answer does
            // nothing.
            if (result.ResultID == 0)
            {
				MainUI.Instance.ToggleUIBlock("Recharge");
            }
        }
        private void EnsureOpenGift(UIMsgBox.Result result)
        {
            if (result.ResultID == 0)
            {
                GiftItemData giftData = Module<PackObjManager>.Instance.GetGiftItemData(Data.ID);
                // For crystal-cost gifts, a ticked checkbox saves the hint as off for that cost,
                // so RealUse skips this confirmation next time.
                if (giftData != null && giftData.cost == 1)
                {
                    Module<Assets.GameLogic.GameModules.GameSettingModule.GameSettingModule>.Instance.SetGiftItemHint(giftData.costCystalCount, !result.Checked);
                }
                UseItem();
            }
        }
        private bool CheckEmptyCount()
        {
            return true;
        }
        private int CheckItem(int id, int count)
        {
            if (id > 0 && count > 0)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// 使用物品
        /// </summary>
        public void Use()
        {
            // Refusal messages come from CanUse, so nothing is shown here when it returns false.
            if (CanUse())
            {
                RealUse();
            }
        }

        public void RealUse()
        {
            // Branches on the item type. Consumable kinds may need a crystal-cost confirmation
            // before sending, drawings open the equipment assembly view, and other types do
            // nothing.
            switch (Data.type)
            {
                case (byte)PackObject.DetailType.Package://礼包
                case (byte)PackObject.DetailType.UseableItem://消耗品
                case (byte)PackObject.DetailType.Blood:
                    {
                        GiftItemData giftData = Module<PackObjManager>.Instance.GetGiftItemData(Data.ID);
                        // When the gift costs crystals and the saved hint is on, a YES/NO box with
                        // a checkbox asks first and EnsureOpenGift continues to UseItem; otherwise
                        // the item is used at once.
                        if (giftData != null && giftData.cost == 1)
                        {
                            bool hint = Module<Assets.GameLogic.GameModules.GameSettingModule.GameSettingModule>.Instance.GetGiftItemHint(giftData.costCystalCount);
                            if (hint)
                            {
                                UIMsgCenter.MsgBox(string.Format(Localization.GetString("notify_giftitemcost"), giftData.costCystalCount),
                                    UIMsgBox.ButtonType.YESNO_CHECK, EnsureOpenGift);
                            }
                            else
                            {
                                UseItem();
                            }
                        }
                        else
                            UseItem();
                    }
                    break;
                case (byte)PackObject.DetailType.Drawing://装备制作资料
                    {
                        // The manager's entrance, open type and current drawing are set before
                        // toggling EquipAssemble, so that state is in place when the block opens.
                        bool enough = Module<EquipManager>.Instance.CheckLevel(this);
                        if (enough)
                        {
                            EquipManager equipManager = Module<EquipManager>.Instance;
                            equipManager.Entrance = EquipManager.EntranceType.Bag;
                            equipManager.CurrentOpenType = EquipAssembleView.OpenType.bag;
                            equipManager.CurrentDrawing = this;
                            MainUI.Instance.ToggleUIBlock("EquipAssemble");
                        }
                        else
                            UIMsgCenter.Notify(Localization.GetString("tactics_level"), false);
                    }
                    break;
                default:
                    break;
            }            
        }
        private void UseItem()
        {
            int gold = (int)Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_GOLD);
            GiftItemData giftData = Module<PackObjManager>.Instance.GetGiftItemData(Data.ID);
            // Crystal-cost gifts stop here when the player's LIFEATT_GOLD attribute is below
            // costCystalCount, and the recharge panel is offered instead of sending.
            if (giftData!=null && giftData.cost == 1 && gold < giftData.costCystalCount)
            {
                UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"),
                    UIMsgBox.ButtonType.YESNO, EnsureCharge);
                return;
            }
            // The request names the bag slot and uses one unit per call.
            CMD_PACKOBJ_USECS msg = new CMD_PACKOBJ_USECS();
            msg.Cmd = (int)Cmd.CMD_PACKOBJ_USEC;
            msg.m_bPos = Pos;
            msg.m_bNum = 1;     //数量
            if (ItemUseView.Instance != null)
            {
                // A target role ID is attached only for effect 17 while ItemUseView is open;
                // otherwise m_dwObjectID keeps its default.
                if(Data.useEffectType == 17)
                {
                    Player role = ItemUseView.Instance.roleList.GetSelectPlayer();
                    if (role != null)
                        msg.m_dwObjectID = role.GetRoleID();
                }
            }
            GameOnlineManager.MainConnection.SendMsg(msg);
            // Effect hints are shown right after sending, without waiting for the server's reply,
            // which PackObjManager.OnUseItem handles.
            HintEffect();	//属性变化
            HintGift();
        }
        private void HintEffect()
        {
			// Each known effect type formats useEffect into its own localized notice. Types with
			// no case leave str empty and nothing is shown, as does case 17 without a view, drug
			// row or selected role.
			if (Data.useEffectType != 0)
			{
				string str = "";
				switch (Data.useEffectType)
				{
					case 1:
						str = string.Format(Localization.GetString("notify_getsp"), Data.useEffect);
						break;
					case 2:
						str = string.Format(Localization.GetString("notify_getfour"), Data.useEffect);
						break;
					case 3:
						str = string.Format(Localization.GetString("notify_gettiket"), Data.useEffect);
						break;
					case 4:
						str = string.Format(Localization.GetString("notify_getgold"), Data.useEffect);
						break;
					case 5:
						str = string.Format(Localization.GetString("notify_getcoin"), Data.useEffect);
						break;
					case 6:
						str = string.Format(Localization.GetString("notify_getrisk"), Data.useEffect);
						break;
					case 7:
						str = string.Format(Localization.GetString("notify_getexp"), Data.useEffect);
						break;
					case 8:
						str = string.Format(Localization.GetString("notify_getsoul"), Data.useEffect);
						break;
                    case 10:
                        str = string.Format(Localization.GetString("notify_getsoulcoin"), Data.useEffect);
                        break;
                    case 11:
                        str = string.Format(Localization.GetString("notify_getjulong"), Data.useEffect);
                        break;
                    case 12:
                        str = string.Format(Localization.GetString("notify_getdadi"), Data.useEffect);
                        break;
                    case 13:
                        str = string.Format(Localization.GetString("notify_getfeat"), Data.useEffect);
                        break;
					case 17://加3D
						if (ItemUseView.Instance != null)
						{
                            Player role = ItemUseView.Instance.roleList.GetSelectPlayer();
							drugData drug = Module<PackObjManager>.Instance.GetDrugData(Data.ID);
                            if (drug != null && role != null)
							{
								// The notice shows the gain each stat can still take: the drug's
								// bonus clipped to max minus current. Example: StrengthAdd 10,
								// strength max 100, current 95 shows 5.
								int str_add = drug.StrengthAdd;
								int int_add = drug.IntelAdd;
								int ski_add = drug.SkillAdd;

								uint str_max = (uint)role.GetAttribute(CONSTANT.LIFEATT_STRENGTH_MAX) - (uint)role.GetAttribute(CONSTANT.LIFEATT_STRENGTH);
								if (str_add > str_max)	str_add = (int)str_max;
								uint int_max = (uint)role.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE_MAX) - (uint)role.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE);
								if (int_add > int_max)	int_add = (int)int_max;
								uint ski_max = (uint)role.GetAttribute(CONSTANT.LIFEATT_SKILL_MAX) - (uint)role.GetAttribute(CONSTANT.LIFEATT_SKILL);
								if (ski_add > ski_max)	ski_add = (int)ski_max;
								str = string.Format(Localization.GetString("notify_add3d"), str_add, int_add, ski_add);
							}
						}
						break;
					default:
						break;
				}
				if (str != "")
					UIMsgCenter.Notify(str,false);
			}
        }
        /// <summary>
		/// 获取指定礼包中指定物品的物品ID和数量
        /// </summary>
        /// <param name="id"></param>
        /// <param name="itemIdx"></param>
        /// <param name="itemId"></param>
        /// <param name="count"></param>
        public static void GetGiftItemIdAndCount(short id, int itemIdx, ref int itemId, ref int count)
        {
            // Indexes 1 to 15 select the gift's itemN and itemNCount fields. A missing gift or any
            // other index leaves both ref values unchanged, so callers preset them, as OnUseItem
            // does with 0.
            GiftItemData giftData = Module<PackObjManager>.Instance.GetGiftItemData(id);
            if(giftData != null)
            {
                switch(itemIdx)
                {
                    case 1:
                        itemId = giftData.item1;
                        count = giftData.item1Count;
                        break;
                    case 2:
                        itemId = giftData.item2;
                        count = giftData.item2Count;
                        break;
                    case 3:
                        itemId = giftData.item3;
                        count = giftData.item3Count;
                        break;
                    case 4:
                        itemId = giftData.item4;
                        count = giftData.item4Count;
                        break;
                    case 5:
                        itemId = giftData.item5;
                        count = giftData.item5Count;
                        break;
                    case 6:
                        itemId = giftData.item6;
                        count = giftData.item6Count;
                        break;
                    case 7:
                        itemId = giftData.item7;
                        count = giftData.item7Count;
                        break;
                    case 8:
                        itemId = giftData.item8;
                        count = giftData.item8Count;
                        break;
                    case 9:
                        itemId = giftData.item9;
                        count = giftData.item9Count;
                        break;
                    case 10:
                        itemId = giftData.item10;
                        count = giftData.item10Count;
                        break;
                    case 11:
                        itemId = giftData.item11;
                        count = giftData.item11Count;
                        break;
                    case 12:
                        itemId = giftData.item12;
                        count = giftData.item12Count;
                        break;
                    case 13:
                        itemId = giftData.item13;
                        count = giftData.item13Count;
                        break;
                    case 14:
                        itemId = giftData.item14;
                        count = giftData.item14Count;
                        break;
                    case 15:
                        itemId = giftData.item15;
                        count = giftData.item15Count;
                        break;
                    default:
                        break;
                }
            }
        }
        private void HintGift()
        {
        }

		
		public static void GetString(int id, int count)
		{
            // Shows a got-gift-item hint with the count and item name in the bag view. This
            // happens only when id and count are positive and the bag view exists.
            if (id > 0 && count > 0)
            {
                ItemData itemData =
                    Module<PackObjManager>.Instance.GetItemData((short)id);
                string szGift = itemData.name;
                string str = string.Format(Localization.GetString("notify_getgift"), count, szGift);
                if(ItemBagView.Instance != null)
                {
                    ItemBagView.Instance.HintTips(str);
                }
            }
		}
        #endregion

        public bool IsDrawing()
        {
            return Data.type == (byte)PackObject.DetailType.Drawing;
        }
        public override string GetTipText()
        {
            // The tooltip shows the quality-colored name, the description and the stack's total
            // sell value, e.g. sellPrice 20 with Count 5 shows 100.
            string szTips = string.Format("[{0}]{1}\n\n[CC6600]{2}\n\n[FFCC00]{3} {4}", 
                NGUITools.EncodeColor(GameDefines.QualityTextColor(Data.quality)),
                Data.name, Data.description, Localization.GetString("price"), Data.sellPrice*Count);
            string szEndTag = string.Empty;
            // For time-limited items, ItemBag.CheckItemTime returning true selects the expired
            // label; otherwise WelnoRio.GetNormalTime formats StartTime + AllTime as the expiry.
            if (TimeFlag != 0)		//物品限时后过期
			{
				if (Module<ItemBag>.Instance.CheckItemTime(this))
					szEndTag = Localization.GetString("item_overtime_false");	//过期
				else
					szEndTag = WelnoRio.GetNormalTime((StartTime + AllTime).ToString());

				szTips = szTips + "\n" + string.Format(Localization.GetString("item_overtime"), szEndTag);
			}
            return szTips;
        }
    }
}
