/*
 * Runs equipment forging (raising an equip's level) and assembling (turning a base equip into
 * another through a drawing item). The constructor loads three data tables and registers a reply
 * handler for each of two command IDs, and Dispose removes those same two handlers. ForgeEquip and
 * AssembelEquip send requests. OnEquipForge and OnEquipAssemble decode the replies, update the
 * affected equip and refresh the forge or assemble views. Cost lookups, drawing and material
 * checks and the EQUIP_ADVANCE hint scans all read the same tables, the item bag, the master
 * player and the buddy team. The warp handler opens the assemble UI on arrival in the main city
 * while NavingToMap is set.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.EquipModule
{
    /// <summary>
    /// Holds the loaded tables, the server handlers and the UI selection state shared by the forge
    /// and assemble views.
    /// </summary>
    public class EquipManager : IDisposable
    {
        /// <summary>
        /// The constructor is private, so other code reaches the manager through this property,
        /// which returns Module&lt;EquipManager&gt;.Instance.
        /// </summary>
        public static EquipManager Instance { get { return Assets.Core.Module<EquipManager>.Instance; } }
        public enum EntranceType
        {
            Forge = 0,
            CharactorView = 1,
            Bag = 2
        }

        /// <summary>
        /// Each ID is used for the outgoing request, for the registered reply handler and, for
        /// forging, for WaitForNetMsg, so a request and its reply share one ID.
        /// </summary>
        private const ushort EquipForgeCmd = 14011;
        private const ushort EquipAssembleCmd = 14012;

        /// <summary>
        /// BindWarpHandler clears Naving and NavingToMap, and WarpHandle reads NavingToMap to
        /// decide whether to open the assemble UI.
        /// </summary>
        public bool Naving;
        public bool NavingToMap;
        public bool PreBag;
        public Player PreSelectedPlayer;

        /// <summary>
        /// The forge table is looked up by equip level; the assemble and item tables are looked up
        /// by item data ID.
        /// </summary>
        public DataManager<EquipForgeData> _equipForgeData = new DataManager<EquipForgeData>();

        public DataManager<EquipAssembleData> _equipAssembleData = new DataManager<EquipAssembleData>();

        public DataManager<ItemData> _itemData = new DataManager<ItemData>();


        /// <summary>
        /// The tables load before the handlers are registered, so a reply that reads
        /// _equipForgeData finds it filled.
        /// </summary>
        private EquipManager()
        {
            _equipForgeData.Load("Data/EquipForgeData");
            _equipAssembleData.Load("Data/EquipAssembleData");
            _itemData.Load("Data/ItemData");

            GameOnlineManager.MainConnection.RegisterMsg(EquipForgeCmd, OnEquipForge);
            GameOnlineManager.MainConnection.RegisterMsg(EquipAssembleCmd, OnEquipAssemble);
        }

        public EntranceType Entrance { get; set; }

        public EquipAssembleView.OpenType CurrentOpenType { get; set; }

        public EquipObj Equip { get; set; }

        public ItemObj CurrentDrawing { get; set; }

        public uint CurrentMaterialMapID { get; set; }

        public string CurrentMaterialName { get; set; }

        /// <summary>
        /// 获取强化消耗的金钱
        /// </summary>
        /// <param name="level"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public int GetForeMoney(short level, byte rank)
        {
            // The row for the given level holds one cost column per rank, and rank 0 to 6 maps to
            // rank1 to rank7; for example, level 10 with rank 2 returns rank3 of row 10. A missing
            // row or a rank above 6 returns 0.
            EquipForgeData currentEquipData = _equipForgeData.GetData(level) as EquipForgeData;
            if (currentEquipData != null)
            {
                switch (rank)
                {
                    case 0:
                        return currentEquipData.rank1;
                    case 1:
                        return currentEquipData.rank2;
                    case 2:
                        return currentEquipData.rank3;
                    case 3:
                        return currentEquipData.rank4;
                    case 4:
                        return currentEquipData.rank5;
                    case 5:
                        return currentEquipData.rank6;
                    case 6:
                        return currentEquipData.rank7;
                    default:
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取强化消耗的水晶
        /// </summary>
        /// <param name="level"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public int GetForeCrystal(short level, byte rank)
        {
            // Uses the same level-row and rank-column mapping as GetForeMoney, but reads the
            // crystal columns, and returns 0 on a missing row or a rank above 6.
            EquipForgeData currentEquipData = _equipForgeData.GetData(level) as EquipForgeData;
            if (currentEquipData != null)
            {
                switch (rank)
                {
                    case 0:
                        return currentEquipData.rank1Crystal;
                    case 1:
                        return currentEquipData.rank2Crystal;
                    case 2:
                        return currentEquipData.rank3Crystal;
                    case 3:
                        return currentEquipData.rank4Crystal;
                    case 4:
                        return currentEquipData.rank5Crystal;
                    case 5:
                        return currentEquipData.rank6Crystal;
                    case 6:
                        return currentEquipData.rank7Crystal;
                    default:
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Unregisters exactly the pair registered in the constructor; the warp subscription is
        /// removed separately through UnbindWarpHandler.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(EquipForgeCmd, OnEquipForge);
            GameOnlineManager.MainConnection.UnregisterMsg(EquipAssembleCmd, OnEquipAssemble);
        }

        /// <summary>
        /// 武器强化
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="isRole"></param>
        /// <param name="pos"></param>
        /// <param name="useMoney"></param>
        public void ForgeEquip(uint roleID, bool isRole, byte pos, bool useMoney)
        {
            // m_bConType is 2 for a role's worn equip and 1 for a bag slot, matching how
            // OnEquipForge finds the equip; m_bMakeSucc is the inverse of useMoney, so useMoney
            // true sends 0.
            CMD_EQUIP_FORGECS msg = new CMD_EQUIP_FORGECS
            {
                m_dwObjectID = roleID,
                m_bConType = isRole ? (byte)2 : (byte)1,
                m_bConPos = pos,
                m_bMakeSucc = useMoney ? (byte)0 : (byte)1,
                Cmd = EquipForgeCmd
            };
            GameOnlineManager.MainConnection.SendMsg(msg);

            //普通的强化要等服务器返回的消息，一键强化不用等
            if (!EquipForge.Instance.ForgePanel.IsOneKey)
            {
                // Waits on the same command ID that OnEquipForge is registered for.
                UIMsgCenter.WaitForNetMsg(EquipForgeCmd, 2f, 60f);
            }
        }

        /// <summary>
        /// Finds the forged equip from the reply, not from the request. Container type 1 reads the
        /// bag slot. Any other type reads the worn slot of the master player when the role ID
        /// matches, otherwise the buddy with that role ID. An unknown role or an empty or non-equip
        /// slot logs an error and stops before any state changes.
        /// </summary>
        public void OnEquipForge(ref byte[] data, int msgLen)
        {
            CMD_EQUIP_FORGESC msg = new CMD_EQUIP_FORGESC();
            msg.Decode(ref data, 0, msgLen);
            EquipObj equip = null;
            if (msg.m_bConType == 1)
            {
                equip = Module<ItemBag>.Instance.Container.GetObject(msg.m_bConPos) as EquipObj;
            }
            else
            {
                Player player = Module<CharacterManager>.Instance.MasterPlayer();
                if (player.RoleDynamicInfo.m_dwRoleID != msg.m_dwObjectID)
                {
                    player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(msg.m_dwObjectID);
                    if (player == null)
                    {
                        Debug.LogError("Equip forge, receive data error.");
                        return;
                    }
                }
                if (player != null)
                {
                    equip = player.WearContainer.GetObject(msg.m_bConPos) as EquipObj;
                }
            }
            if (equip == null)
            {
                Debug.LogError("Equip forge, receive data error.");
                return;
            }
            // Result 0 is success. Any other value is treated as a failure, and the equip level
            // stays unchanged.
            if (msg.m_bResult == 0)
            {
                UIMsgCenter.Notify(equip.Data.name + Localization.GetString("equip_forgesuccess"), false);
                // The local level is raised here to mirror the server, before RefreshEquip, so the
                // view shows the new level.
                equip.Level++;
                if (EquipForge.Instance != null)
                {
                    EquipForge.Instance.ForgePanel.ShowEffect();
                    EquipForge.Instance.RefreshEquip(equip);
                    // In one-key mode, reaching the maximum forge level moves the selection to the
                    // next item before ForgeSuccess continues the chain.
                    if (EquipForge.Instance.ForgePanel.IsOneKey)
                    {
                        if (EquipForge.Instance.ForgePanel.IsMaxForgeLevel())
                        {
                            EquipForge.Instance.ForgePanel.SelectNextItem();
                        }
                        EquipForge.Instance.ForgePanel.ForgeSuccess();
                    }
                }
                AudioManager.Instance.PlayEffect("E4", false, 1f, 1f);
            }
            else
            {
                // As on the success path, the forge view is only touched when
                // EquipForge.Instance exists, so a failed reply may arrive while it is closed.
                if (EquipForge.Instance != null && EquipForge.Instance.ForgePanel.IsOneKey)
                {
                    EquipForge.Instance.ForgePanel.ForgeFalse();
                }
                // The warning shows 70% of the cost at the current level and rank, truncated to an
                // int; for a cost of 1000 it shows 700, passed through ShortenNumberString.
                int lostMoney = (int)(GetForeMoney(equip.Level, (byte)equip.EquipBaseData.rank) * 0.7f);
                UIMsgCenter.Warning(equip.Data.name + Localization.GetString("equip_forgefail") + WelnoRio.ShortenNumberString((uint)lostMoney));
                AudioManager.Instance.PlayEffect("E5", false, 1f, 1f);
                if (EquipForge.Instance != null)
                {
                    EquipForge.Instance.RefreshEquip(equip);
                }
            }
        }

        /// <summary>
        /// Sends the assemble request without waiting, unlike ForgeEquip; consumeType is passed
        /// unchanged as m_bIsConsumeGold, and the reply arrives in OnEquipAssemble.
        /// </summary>
        public void AssembelEquip(uint equipID, uint roleID, byte bagType, byte equipPos, byte consumeType, uint drawingID, uint drawingPos)
        {
            CMD_EQUIP_ASSEMBLECS msg = new CMD_EQUIP_ASSEMBLECS
            {
                m_dwBaseEquipID = equipID,
                m_dwRoleID = roleID,
                m_bConType = bagType,
                m_bConPos = equipPos,
                m_bIsConsumeGold = consumeType,
                m_dwAssembleID = drawingID,
                m_dwAssemblePos = drawingPos,
                Cmd = EquipAssembleCmd
            };
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// Result 0 refreshes the assemble view and its guide. Results 2, 3 and 4 each show their
        /// own notice (gold, material, time limit). Any other result, including 1, shows nothing.
        /// </summary>
        public void OnEquipAssemble(ref byte[] data, int msgLen)
        {
            CMD_EQUIP_ASSEMBLESC msg = new CMD_EQUIP_ASSEMBLESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_bResult == 0)
            {
                UIMsgCenter.Notify(Localization.GetString("assemble_notifysuccess"), false);
                EquipAssemble.Instance.RefreshView();
                EquipAssemble.Instance.RefeshTeach();
            }
            else if (msg.m_bResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("assemble_notifygold"), false);
            }
            else if (msg.m_bResult == 3)
            {
                UIMsgCenter.Notify(Localization.GetString("assemble_notifymaterial"), false);
            }
            else if (msg.m_bResult == 4)
            {
                UIMsgCenter.Notify(Localization.GetString("assemble_notifytimelimit"), false);
            }
        }

        /// <summary>
        /// Fires change events for the role shown in CharactorView, for that role's worn container
        /// and for the bag container, so listeners on all three redraw.
        /// </summary>
        private void RefreshCharactorInfo()
        {
            Player player = CharactorView.Instance.GetCurrentRole();
            player.FireChangeEvent();
            player.WearContainer.FireChangeEvent();
            Module<ItemBag>.Instance.Container.FireChangeEvent();
        }

        public bool CheckLevel(ItemObj objt)
        {
            Player masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
            // A drawing is usable only when the player level reaches the item's levelLimit.
            int playerLevel = (int)masterPlayer.GetAttribute(CONSTANT.LIFEATT_LEVEL);
            int itemLevel = objt.Data.levelLimit;
            // Equal levels count as usable: a level 20 player with a drawing limit of 20 gets
            // true.
            return playerLevel >= itemLevel ? true : false;
        }

        /// <summary>
        /// Returns null when the ID has no row in the assemble table, and callers check for that.
        /// </summary>
        public EquipAssembleData GetAssembleData(short ID)
        {
            return _equipAssembleData.GetData(ID) as EquipAssembleData;
        }

        /// <summary>
        /// para true builds the equip before assembly (preID) and false builds the result (postID).
        /// The result is null when the drawing has no assemble row.
        /// </summary>
        public PackObject GetAssembleEquipData(ItemObj item, bool para)
        {
            EquipAssembleData data = _equipAssembleData.GetData(item.Data.ID) as EquipAssembleData;
            PackObject obj = null;
            if (data != null)
            {
                if (para)
                {
                    obj = Module<PackObjManager>.Instance.CreatePackObj((short)data.preID, 0);
                }
                else
                {
                    obj = Module<PackObjManager>.Instance.CreatePackObj((short)data.postID, 0);
                }
            }
            return obj;
        }

        //最大数量时把材料数量全部转化为金钱
        public int GetGoldConsume(ItemObj obj, int shortNumber)
        {
            // The gold is goldReplace times shortNumber, so with goldReplace 5 and 3 missing it
            // comes to 15. A null item or a missing item row gives 0.
            int gold = 0;
            if (obj != null)
            {
                ItemData data = _itemData.GetData(obj.Data.ID) as ItemData;
                if (data != null)
                {
                    gold = data.goldReplace * shortNumber;
                }
            }
            return gold;
        }

        /// <summary>
        /// Non-equip objects are skipped, and every equip kept has at least one drawing that passes
        /// CheckAssembleEnable. Each equip scans the whole drawing list, so the cost grows with
        /// equips times drawings.
        /// </summary>
        public List<EquipObj> GetDrawingEquips(PackObjContainer container)
        {
            List<EquipObj> lists = new List<EquipObj>();
            foreach (PackObject item in container.Objects)
            {
                EquipObj equip = item as EquipObj;
                if (equip != null && CheckAssembleEnable(equip))
                {
                    lists.Add(equip);
                }
            }
            return lists;
        }

        /// <summary>
        /// Collects every drawing whose preID is this equip's ID and whose level limit the player
        /// meets. When any are found, the earlier true is replaced by the CheckTimeLimit result, so
        /// matching drawings that all fail the time check give false.
        /// </summary>
        private bool CheckAssembleEnable(EquipObj equip)
        {
            List<ItemObj> drawings = new List<ItemObj>();
            bool enable = false;
            if (equip != null)
            {
                List<ItemObj> drawingDataList = Module<ItemBag>.Instance.GetDrawingDict();
                foreach (ItemObj item in drawingDataList)
                {
                    bool isOk = Module<EquipManager>.Instance.CheckLevel(item);
                    EquipAssembleData drawing = Module<EquipManager>.Instance.GetAssembleData(item.Data.ID);
                    if (isOk && drawing != null && equip.Data.ID == drawing.preID)
                    {
                        enable = true;
                        drawings.Add(item);
                    }
                }
                if (drawings.Count > 0)
                {
                    enable = CheckTimeLimit(drawings);
                }
            }
            return enable;
        }

        /// <summary>
        /// A drawing with TimeFlag 1 qualifies when CheckItemTime returns false for it. If none
        /// does, any drawing whose TimeFlag is not 1 qualifies. For example, a timed drawing that
        /// CheckItemTime accepts plus one untimed drawing returns true through the second loop. An
        /// empty list returns false.
        /// </summary>
        private bool CheckTimeLimit(List<ItemObj> drawings)
        {
            ItemObj drawing = null;
            foreach (ItemObj item in drawings)
            {
                if (item.TimeFlag == 1 && !Module<ItemBag>.Instance.CheckItemTime(item))
                {
                    drawing = item;
                    return true;
                }
            }
            if (drawing == null)
            {
                foreach (ItemObj item in drawings)
                {
                    if (item.TimeFlag != 1)
                    {
                        drawing = item;
                        break;
                    }
                }
            }
            return drawing != null ? true : false;
        }

        /// <summary>
        /// Scans the master's worn equip, then each buddy's, then the bag, and raises one
        /// EQUIP_ADVANCE at the first equip that can still be forged and whose next-level cost fits
        /// the copper read once at the start.
        /// </summary>
        public void HintForgeEquip()
        {
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            List<Player> buddys = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys();
            List<PackObjContainer> equipmentContainers = new List<PackObjContainer>();
            equipmentContainers.Add(player.WearContainer);
            for (int i = 0; i < buddys.Count; i++)
            {
                equipmentContainers.Add(buddys[i].WearContainer);
            }
            equipmentContainers.Add(Module<ItemBag>.Instance.Container);
            uint coper = player.GetAttribute(CONSTANT.LIFEATT_COPPER);
            for (int i = 0; i < equipmentContainers.Count; i++)
            {
                PackObjContainer objContainer = equipmentContainers[i];
                for (int j = 0; j < objContainer.Capacity; j++)
                {
                    EquipObj equip = objContainer.GetObject(j) as EquipObj;
                    // The cost is taken for level + 1. For example, at level 4 with max 10 and a
                    // level 5 cost of 300, 500 copper triggers the hint. A missing table row costs
                    // 0, so it passes the money test.
                    if (equip != null && equip.Level < equip.EquipBaseData.maxForgeLevel && GetForeMoney((short)(equip.Level + 1), (byte)equip.EquipBaseData.rank) <= coper)
                    {
                        Module<MessageModule.MessageModule>.Instance.OnClient(SystemMessage.EQUIP_ADVANCE);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Raises at most one EQUIP_ADVANCE hint, and the branch depends on what obj is: a drawing
        /// item, an assemble material, or an equip. Each branch stops at the first drawing and
        /// equip pair that CheckAndHint accepts.
        /// </summary>
        public void HintAssembleEquip(PackObject obj)
        {
            ItemObj item = obj as ItemObj;
            if (item != null)
            {
                if (item.Data.type == (int)ItemType.EQUIP_DRAWING)
                {
                    ItemObj drawing = item;
                    Player player = Module<CharacterManager>.Instance.MasterPlayer();
                    List<Player> palyers = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys();
                    List<PackObjContainer> equipmentContainers = new List<PackObjContainer>();
                    equipmentContainers.Add(Module<ItemBag>.Instance.Container);
                    equipmentContainers.Add(player.WearContainer);
                    for (int i = 0; i < palyers.Count; i++)
                    {
                        equipmentContainers.Add(palyers[i].WearContainer);
                    }
                    for (int j = 0; j < equipmentContainers.Count; j++)
                    {
                        // GetDrawingEquips keeps equips that any usable drawing fits, and
                        // CheckAndHint then tests them against this particular drawing.
                        List<EquipObj> equips = GetDrawingEquips(equipmentContainers[j]);
                        for (int k = 0; k < equips.Count; k++)
                        {
                            if (CheckAndHint(drawing, equips[k]))
                            {
                                return;
                            }
                        }
                    }
                }
                else if (item.Data.type == (int)ItemType.EQUIP_CONSUME)
                {
                    ItemObj material = item;
                    List<ItemObj> drawings = Module<ItemBag>.Instance.GetDrawingDict();
                    for (int i = 0; i < drawings.Count; i++)
                    {
                        EquipAssembleData drawingData = Module<EquipManager>.Instance.GetAssembleData(drawings[i].Data.ID);
                        if (drawingData != null)
                        {
                            // A material matches a drawing when it fills any one of the six
                            // material slots.
                            if (drawingData.material1ID == material.Data.ID || drawingData.material2ID == material.Data.ID || drawingData.material3ID == material.Data.ID || drawingData.material4ID == material.Data.ID || drawingData.material5ID == material.Data.ID || drawingData.material6ID == material.Data.ID)
                            {
                                // Only the bag is searched for the base equip here, so a worn base
                                // equip does not produce a hint on this path.
                                EquipObj equip = Module<ItemBag>.Instance.GetPackObjectByID(drawingData.preID) as EquipObj;
                                if (equip != null && CheckAndHint(drawings[i], equip))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when obj is not an ItemObj; a null obj fails both casts and nothing
                // happens.
                EquipObj equip = obj as EquipObj;
                if (equip != null)
                {
                    List<ItemObj> drawings = Module<ItemBag>.Instance.GetDrawingDict();
                    for (int i = 0; i < drawings.Count; i++)
                    {
                        if (CheckAndHint(drawings[i], equip))
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires an assemble row for the drawing, the equip matching its preID, and enough of
        /// all six materials. It raises the hint and returns true on success. It does not check the
        /// drawing's level or time limits.
        /// </summary>
        private bool CheckAndHint(ItemObj drawing, EquipObj equip)
        {
            EquipAssembleData data = Module<EquipManager>.Instance.GetAssembleData(drawing.Data.ID);
            if (data != null && equip.Data.ID == data.preID && MaterialEnough(data.material1ID, data.material1Count) && MaterialEnough(data.material2ID, data.material2Count) && MaterialEnough(data.material3ID, data.material3Count) && MaterialEnough(data.material4ID, data.material4Count) && MaterialEnough(data.material5ID, data.material5Count) && MaterialEnough(data.material6ID, data.material6Count))
            {
                Module<MessageModule.MessageModule>.Instance.OnClient(SystemMessage.EQUIP_ADVANCE);
                return true;
            }
            return false;
        }

        private bool MaterialEnough(int id, int count)
        {
            // A material ID of 0 marks an empty slot, which always counts as enough. With ID 1001
            // and count 5, a bag holding 3 gives false, and so does a bag holding none.
            bool enough = true;
            if (id != 0)
            {
                ItemObj material = Module<ItemBag>.Instance.GetItemByID(id);
                if (material == null || material.Count < count)
                {
                    enough = false;
                }
            }
            return enough;
        }

        /// <summary>
        /// 打造UI是否显示入口
        /// </summary>
        /// <returns></returns>
        public bool CanAssembleUIOpen()
        {
            // Tries the master's worn equip first, then each buddy's, then the bag, and returns
            // true at the first container with an assemblable equip.
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            List<EquipObj> wearEquip = Module<EquipManager>.Instance.GetDrawingEquips(player.WearContainer);
            if (wearEquip.Count > 0)
            {
                return true;
            }
            else
            {
                List<Player> buddies = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys();
                List<EquipObj> buddyEquip = null;
                foreach (Player buddy in buddies)
                {
                    buddyEquip = Module<EquipManager>.Instance.GetDrawingEquips(buddy.WearContainer);
                    if (buddyEquip.Count > 0)
                    {
                        return true;
                    }
                }
            }
            PackObjContainer bag = Module<ItemBag>.Instance.Container;
            List<EquipObj> bagEquip = Module<EquipManager>.Instance.GetDrawingEquips(bag);
            if (bagEquip.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void BindWarpHandler()
        {
            // The handler is added with +=, so each bind must be paired with one UnbindWarpHandler
            // or WarpHandle runs once per extra bind. Both navigation flags start cleared.
            Module<WorldmapModule>.Instance.warpHandle += WarpHandle;
            NavingToMap = false;
            Naving = false;
        }

        public void UnbindWarpHandler()
        {
            Module<WorldmapModule>.Instance.warpHandle -= WarpHandle;
        }

        private void WarpHandle(uint result, uint mapId)
        {
            // Opens the assemble UI only after a warp with result 0 into the main city while
            // NavingToMap is set. The flags are not cleared here.
            if (result == 0 && mapId == Module<WorldmapModule>.Instance.MainCity.Id && Module<EquipManager>.Instance.NavingToMap)
            {
                MainUI.Instance.ShowUIBlock("EquipAssemble", true);
            }
        }
    }
}
