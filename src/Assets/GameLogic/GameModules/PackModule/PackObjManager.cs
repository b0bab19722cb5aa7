/*
 * Owns the item, equipment, tattoo, gift and drug tables and every PackObjContainer, and turns
 * protocol records into PackObject instances. Construction loads the tables and registers handlers
 * for container-change and item-use messages; Dispose unregisters them. A container change builds
 * objects, plays fly-in icons for new or grown items while the bag panel is closed, writes the
 * slots silently and fires one change event per message. A use reply raises useItemEvt, then shows
 * result notices and hints each received gift item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.Core.Network;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.InlayModule;
namespace Assets.GameLogic.GameModules.PackModule
{
    class PackObjManager : IDisposable
    {
        /// <summary>
        /// Shortcut to the shared instance held by Assets.Core.Module.
        /// </summary>
        public static PackObjManager Instance { get { return Assets.Core.Module<PackObjManager>.Instance; } }
        /// <summary>Container type of a role's gear: its worn equipment (HERO) or the bag (PLAYER).</summary>
        public static class PackType { public const byte PLAYER = (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG, HERO = (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BUDDY; }
        public DataManager<ItemData> _itemData = new DataManager<ItemData>();
        public DataManager<EquipData> _equipData = new DataManager<EquipData>();
        public DataManager<TattooData> _tattooData = new DataManager<TattooData>();
        public DataManager<GiftItemData> _giftItemData = new DataManager<GiftItemData>();
        public DataManager<drugData> _drugData = new DataManager<drugData>();
        private List<PackObjContainer> _containers = new List<PackObjContainer>();
       
        private PackObjManager()
        {
            // Tables are loaded before the handlers are registered, so incoming container messages
            // can already look up item data.
            _drugData.Load("Data/drugData");
            _itemData.Load("Data/ItemData");
            _equipData.Load("Data/EquipData");
            _tattooData.Load("Data/TattooData");
            _giftItemData.Load("Data/GiftItemData");
            GameOnlineManager.MainConnection.RegisterMsg((int)Cmd.CMD_CHANGE_CONTAINERS, OnContainerChange);
            GameOnlineManager.MainConnection.RegisterMsg((int)Cmd.CMD_PACKOBJ_USES, OnUseItem);
        }
        public void OnContainerChange(ref byte[] data, int msgLen)
        {
            UnityEngine.Debug.Log("OnContainerChange");
            CMD_CHANGE_CONTAINERSC msg = new CMD_CHANGE_CONTAINERSC();
            msg.Decode(ref data, 0, msgLen);

            // suck is set only for bag updates while the ItemBagUI block is missing or closed;
            // only then do new items fly an icon toward the bag.
            bool suck = false;
            if (msg.m_stChgContainer.m_bType == (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG && MainUI.Instance != null)
            {
                UIBlock ui = MainUI.Instance.GetUIBlock("ItemBagUI");
                if (ui == null || !ui.Opened)
                {
                    suck = true;
                }
            }

            // autoCreate is false, so updates for a container that has not been created yet are
            // dropped.
            PackObjContainer container = GetContainer(msg.m_stChgContainer.m_bType, (uint)msg.m_dwRoleID, false);
            if (container != null)
            {
                for (int i = 0; i < msg.m_stChgContainer.m_Container_arraylen; ++i)
                {
                    PackObject packObj = CreatePackObj(msg.m_stChgContainer.m_Container[i]);
                    if(packObj != null && suck == true)
                    {
                        PackObject oldObject = container.GetObject(packObj.Pos);
                        // A new slot or a different base item flies an icon; the same base item
                        // flies one only when its stack count grew.
                        if(oldObject == null || oldObject.BaseID != packObj.BaseID)//add or change object
                        {
                            IconFlyin.Instance.AddIcon(GetItemIcon(packObj.Data.iconID), IconFlyin.FlyTarget.Bag);
                        }
                        else //元素数量变化
                        {
                            ItemObj oldItem = oldObject as ItemObj;
                            ItemObj item = packObj as ItemObj;
                            if(oldItem != null && item != null &&item.Count > oldItem.Count)
                            {
                                IconFlyin.Instance.AddIcon(GetItemIcon(packObj.Data.iconID), IconFlyin.FlyTarget.Bag);
                            }
                        }
                    }
                    // Written without an event at the protocol's slot position; when CreatePackObj
                    // returns null for an unknown object type, the slot is cleared.
                    container.SetObject((int)msg.m_stChgContainer.m_Container[i].m_bPos, packObj, false);
                    
                    //提示打造
                    Module<EquipManager>.Instance.HintAssembleEquip(packObj);
                    // Each placed object is also offered to the inlay manager's new-gem hint.
                    Module<InlayManager>.Instance.HintNewDiamond(packObj);
                }
                // One change event covers the whole message and fires after every slot is written.
                container.FireChangeEvent();
            }
        }
        public ItemData GetItemData(short id)
        {
            return _itemData.GetData(id) as ItemData;
        }
        public GiftItemData GetGiftItemData(short id)
        {
            return _giftItemData.GetData(id) as GiftItemData;
        }
        public EquipData GetEquipData(short id)
        {
            return _equipData.GetData(id) as EquipData;			
		}
        public TattooData GetTattooData(short id)
        {
            return _tattooData.GetData(id) as TattooData;
        }
        public drugData GetDrugData(short id)
        {
            return _drugData.GetData(id) as drugData;
        }
        /// <summary>
        /// 跟据类型和对象id获得背包
        /// </summary>
        /// <param name="type"></param>
        /// <param name="autoCreate"></param>
        /// <returns></returns>
        public PackObjContainer GetContainer(byte type, uint objectId, bool autoCreate = true)
        {
            // Returns the first container of the given type. For BUDDY and HORSE containers the
            // object ID must also match, because each of those belongs to one object; other types
            // ignore objectId.
            foreach (PackObjContainer container in _containers)
            {
                if (container.ContainerType == type)
                {
                    if (container.ObjectID != objectId 
                        && (type == (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BUDDY 
                        || type == (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_HORSE))//特殊情况，指定对象
                        continue;
                    return container;
                }
            }
            // With autoCreate, a missing container is created empty; its slot array exists only
            // after the caller calls Reset.
            if (autoCreate)
            {
                PackObjContainer container = new PackObjContainer(type, objectId);
                _containers.Add(container);
                return container;
            }
            return null;
        }
        public void RemoveContainer(PackObjContainer container)
        {
            // Removing an unknown container only logs a warning.
            if (_containers.Contains(container))
                _containers.Remove(container);
            else
                UnityEngine.Debug.LogWarning("remove container not existed.");
        }
        /// <summary>
        /// 根据id和count创建背包物品,单机
        /// </summary>
        /// <param name="id"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public PackObject CreatePackObj(short id, byte count)
        {
            // Offline creation: the table type picks equipment, tattoo or stackable item, and
            // count applies only to items. Unknown IDs return null.
            ItemData itemData = GetItemData(id);
            if (itemData != null)
            {
                if (itemData.type == (byte)PackObject.DetailType.Equip)
                {
                    EquipObj obj = new EquipObj();
                    obj.BaseID = (uint)id;
                    obj.Initialize();
                    return obj;
                }
                else if(itemData.type == (byte)PackObject.DetailType.Tattoo)
                {
                    TattooObj obj = new TattooObj();
                    obj.BaseID = (uint)id;
                    obj.Initialize();
                    return obj;
                }
                else
                {
                    ItemObj obj = new ItemObj();
                    obj.BaseID = (uint)id;
                    obj.Count = count;
                    obj.Initialize();
                    return obj;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据包裹协议创建背包物品，联网
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public PackObject CreatePackObj(PackObj objData)
        {
            // Fields are copied before Initialize because Initialize looks up table rows by
            // BaseID. Unknown object types return null.
            if (objData.m_bObjectType == (byte)Domain.E_PACK_OBJECT_TYPE.PACKOBJ_TYPE_ITEM)
            {
                ItemObj obj = new ItemObj();
                obj.Pos = objData.m_bPos;
                obj.ObjectID = objData.m_dwObjectID;
                obj.BaseID = objData.m_stItem.m_wBaseID;
                obj.Mask = objData.m_stItem.m_bMask;
                obj.Count = objData.m_stItem.m_bCount;
                obj.TimeFlag = (int)objData.m_stItem.m_iLTimeFlag;
				obj.StartTime = (int)objData.m_stItem.m_iStartTime;
				obj.AllTime = (int)objData.m_stItem.m_iLastTime;
                obj.Initialize();
                return obj;
            }
            else if (objData.m_bObjectType == (byte)Domain.E_PACK_OBJECT_TYPE.PACKOBJ_TYPE_EQUIP)
            {
                EquipObj obj = new EquipObj();
                obj.Pos = objData.m_bPos;
                obj.ObjectID = objData.m_dwObjectID;
                obj.BaseID = objData.m_stEquip.m_wBaseID;
                obj.Mask = objData.m_stEquip.m_bMask;
                obj.Level = objData.m_stEquip.m_bCurForgeLv;
                obj.m_stMosaicItems_arraylen = objData.m_stEquip.m_stMosaicItems_arraylen;
                // The mosaic array is assigned by reference from the protocol record.
                obj.m_stMosaicItems = objData.m_stEquip.m_stMosaicItems;
                obj.Initialize();
                return obj;
            }
            else if(objData.m_bObjectType == (byte)Domain.E_PACK_OBJECT_TYPE.PACKOBJ_TYPE_TATTOO)
            {
                TattooObj obj = new TattooObj();
                obj.Pos = objData.m_bPos;
                obj.ObjectID = objData.m_dwObjectID;
                obj.BaseID = objData.m_stTattoo.m_wBaseID;
                obj.Mask = objData.m_stTattoo.m_bMask;
                obj.Level = objData.m_stTattoo.m_bLevel;
                obj.SoulForce = objData.m_stTattoo.m_dwSoulforce;
                obj.Capacity = objData.m_stTattoo.m_dwCapacity;
                obj.UpgradeNeeded = objData.m_stTattoo.m_dwUpgradeNeeded;
                obj.Initialize();
                return obj;
            }
            return null;
        }
        public void Dispose()
        {
			// Unregistering happens only while MainConnection tests true.
			if (GameOnlineManager.MainConnection)
			{
				GameOnlineManager.MainConnection.UnregisterMsg((int)Cmd.CMD_CHANGE_CONTAINERS, OnContainerChange);
				GameOnlineManager.MainConnection.UnregisterMsg((int)Cmd.CMD_PACKOBJ_USES, OnUseItem);
			}
        }
        public static string GetItemIcon(int iconID)
        {
            // Icon names are "item" plus the ID padded to at least four digits: 37 gives item0037,
            // and 12345 gives item12345.
            return "item" + iconID.ToString("D4");
        }
        /// <summary>
        /// 物品使用结果
        /// </summary>
        public delegate void UseItemEvent(CMD_PACKOBJ_USESC message);
        public event UseItemEvent useItemEvt;
        private void OnUseItem(ref byte[] data, int msgLen)
        {
            CMD_PACKOBJ_USESC msg = new CMD_PACKOBJ_USESC();
            msg.Decode(ref data, 0, msgLen);
            // Subscribers get the decoded reply before any notice is shown, whatever the result
            // code.
            if (useItemEvt != null)
                useItemEvt(msg);
            // Three error codes have their own notices; other failures show nothing here.
            if (msg.m_bResult == (byte)ErrorID.ERR_DRUGGROUD)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_blood_success"), false);
            }
            else if (msg.m_bResult == (byte)ErrorID.ERR_PLASMA)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_blood_false"), false);
            }
            else if (msg.m_bResult == (byte)ErrorID.ERR_OPENBOX_OVER)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
            }
            else if (msg.m_bResult == (byte)ErrorID.ERR_OK)
            {
                // For each received item ID, all 15 gift slots of the used item are scanned and
                // every matching slot shows a hint, so an ID listed in two slots is hinted twice.
                for(int i = 0; i < msg.m_GetItem_arraylen; ++i){
                    uint itemId = msg.m_GetItem[i];
                    for(int j = 1; j <= 15; ++j)
                    {
                        int id = 0;
                        int count = 0;
                        ItemObj.GetGiftItemIdAndCount((short)msg.m_nUsedItemId, j, ref id, ref count);
                        if(id == itemId)
                        {
                            ItemObj.GetString(id, count);
                        }
                    }                   
                }
                // The bag plays its effect at the used item's slot only when the server sets
                // m_bPlayEffect to 1 and the bag view exists.
                if (msg.m_bPlayEffect == 1 && ItemBagView.Instance != null)
                {
                    ItemBagView.Instance.PlayEffect((int)msg.m_nUsedItemPos);
                }
            }
        }
    }
}
