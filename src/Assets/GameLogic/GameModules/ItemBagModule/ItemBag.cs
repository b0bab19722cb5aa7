using System;
using System.Collections.Generic;
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Helper;
using Assets.Core.Network;

namespace Assets.GameLogic.GameModules.ItemBagModule
{
    /// <summary>
    /// Client-side view of the player's bag; requests go to the server and the container is only
    /// rewritten from server replies.
    /// </summary>
    public class ItemBag: IDisposable
    {
        public static ItemBag Instance { get { return Assets.Core.Module<ItemBag>.Instance; } }
        public static int InitBagCapacity = 20;
        public static int MaxBagCapacity = 60;

        public PackObjContainer Container { get; set; }

        private List<ItemObj> _drawings = new List<ItemObj>();

        /// <summary>
        /// Private, so instances come from elsewhere; every handler registered here must be
        /// unregistered in Dispose with the same delegate.
        /// </summary>
        private ItemBag()
        {
            Container = Module<PackObjManager>.Instance.GetContainer((int)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG, 0, true);

            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_ROLE_BAGSC, OnFullBagChange);
            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_ROLE_BAGEXTENDSC, OnPackEnlarge);
            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_PACKOBJ_DESTROYSC, OnItemDestroy);
          
#if ITEMBAG_SAMPLE_DATA
            // Reset must run before the sample objects below are placed, or SetObject may target
            // slots that do not exist yet.
            Container.Reset(InitBagCapacity);

            // Sample contents: an equip at slot 0 and items at slots 2 and 3; the next full-bag
            // message replaces them.
            PackObj weapon = new PackObj();
            weapon.m_bPos = 0;
            weapon.m_bObjectType = (Byte)Domain.E_PACK_OBJECT_TYPE.PACKOBJ_TYPE_EQUIP;
            weapon.m_stEquip = new Equip();
            weapon.m_stEquip.m_wBaseID = 1;
            PackObject testWeapon = Module<PackObjManager>.Instance.CreatePackObj(weapon);
            Container.SetObject(testWeapon);
            
            // Slot 1 is left empty; each item's base ID and count equal its slot, so slot 3 holds
            // 3 of ID 3.
            for (int pos = 2; pos < 4; ++pos)
            {
                PackObj item = new PackObj();
                item.m_bPos = (Byte)pos;
                item.m_bObjectType = (Byte)Domain.E_PACK_OBJECT_TYPE.PACKOBJ_TYPE_ITEM;
                item.m_stItem = new Item();
                item.m_stItem.m_wBaseID = (UInt16)pos;
                item.m_stItem.m_bCount = (Byte)pos;
                PackObject testItem = Module<PackObjManager>.Instance.CreatePackObj(item);
                Container.SetObject(testItem);
            }
#endif
         }

        public void Dispose()
        {
            // The connection may already be gone at shutdown, so unregistering is skipped rather
            // than throwing.
            if (GameOnlineManager.MainConnection != null)
            {
                GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_ROLE_BAGSC, OnFullBagChange);
                GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_ROLE_BAGEXTENDSC, OnPackEnlarge);
                GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_PACKOBJ_DESTROYSC, OnItemDestroy);
            }

            // After Dispose, GetDrawingDict would fail on the null list.
            _drawings = null;
        }

        /// <summary>
        /// Full snapshot from the server: size is reset first so SetObjects fills a container of
        /// the server's capacity.
        /// </summary>
        public void OnFullBagChange(ref byte[] data, int msgLen)
        {
            Debug.Log("OnFullBagChange");
            CMD_ROLE_BAGSC msg = new CMD_ROLE_BAGSC();
            msg.Decode(ref data, 0, msgLen);
            Container.Reset(msg.m_stData.m_bBagSize);
            Container.SetObjects(msg.m_stData.m_Bag, msg.m_stData.m_Bag_arraylen);

            // The character view is optional; refresh only when it exists.
            if (CharactorView.Instance != null)
                CharactorView.Instance.RefreshView();
        }

        public void SortOutBag()
        {
            CMD_ROLE_BAGCS msg = new CMD_ROLE_BAGCS();
            // Flag 1 on the bag request asks for sorting; the new layout arrives via
            // OnFullBagChange.
            msg.m_bFlag = 1;
            msg.Cmd = (UInt16)CMDID.CMD_ROLE_BAGCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void MoveItem(byte srcPos, byte desPos)
        {
			// Bag-to-bag move uses the BAG_WEAR container type and the master player's role ID.
			AudioManager.Instance.PlayEffect("E2");
            CMD_PACKOBJ_MOVECS msg = new CMD_PACKOBJ_MOVECS();
            msg.m_bContainerType = (byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG_WEAR;
            msg.m_dwWearRoleID = Module<CharacterManager>.Instance.MasterPlayer().RoleDynamicInfo.m_dwRoleID;
            msg.m_bSrcPos = srcPos;
            msg.m_bDesPos = desPos;
            msg.Cmd = (UInt16)CMDID.CMD_PACKOBJ_MOVECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// Capacity is cast to a byte, so values above 255 wrap; the bag maximum is 60.
        /// </summary>
        public void EnlargePack(int capacity)
        {
            CMD_ROLE_BAGEXTENDCS msg = new CMD_ROLE_BAGEXTENDCS();
            msg.Cmd = (UInt16)CMDID.CMD_ROLE_BAGEXTENDCS;
            msg.m_bPackNum = (Byte)capacity;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void OnPackEnlarge(ref byte[] data, int msgLen)
        {
            CMD_ROLE_BAGEXTENDSC msg = new CMD_ROLE_BAGEXTENDSC();
            msg.Decode(ref data, 0, msgLen);
            // Enlarge uses the server's pack number, not the value that was requested.
            Container.Enlarge(msg.m_bPackNum);
            UIMsgCenter.Notify(string.Format(Localization.GetString("bag_enlarged"), msg.m_bPackNum));
        }

        /// <summary>
        /// Wear and unwear share the move command; the container type sets direction and whether
        /// positions mean bag or wear slots.
        /// </summary>
        public void EquipOn(int bagPos, int wearPos, uint roleID)
        {
			AudioManager.Instance.PlayEffect("E3");
            CMD_PACKOBJ_MOVECS msg = new CMD_PACKOBJ_MOVECS();
            msg.m_bContainerType = (Byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_WEAR;
            msg.m_dwWearRoleID = roleID;
            msg.m_bSrcPos = (byte)bagPos;
            msg.m_bDesPos = (byte)wearPos;
            msg.Cmd = (UInt16)CMDID.CMD_PACKOBJ_MOVECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void EquipOff(int bagPos, int wearPos, uint roleID)
        {
            // A negative bag position means "any free slot"; when none is free the request is not
            // sent.
            if (bagPos < 0)
            {
                bagPos = Container.GetEmptyPos();
                if (bagPos < 0)
                {
                    UIMsgCenter.Warning(Localization.GetString("bag_full"));
                    return;
                }
            }

			AudioManager.Instance.PlayEffect("E3");
            CMD_PACKOBJ_MOVECS msg = new CMD_PACKOBJ_MOVECS();
            msg.m_bContainerType = (Byte)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_UNWEAR;
            msg.m_dwWearRoleID = roleID;
            // For unwearing, the source is the wear slot and the destination is the bag slot.
            msg.m_bSrcPos = (byte)wearPos;
            msg.m_bDesPos = (byte)bagPos;
            msg.Cmd = (UInt16)CMDID.CMD_PACKOBJ_MOVECS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// Returns the same list instance each call, cleared and refilled, so earlier results
        /// change on the next call.
        /// </summary>
        public List<ItemObj> GetDrawingDict()
        {
            this._drawings.Clear();

            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                if (obj is ItemObj)
                {
                    ItemObj item = obj as ItemObj;
                    if (item.IsDrawing())
                        this._drawings.Add(item);
                }
            }

            return this._drawings;
        }

        // check if have the skip item
        public bool HaveSkipItem()
        {
            bool result = false;
            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                if (obj is ItemObj)
                {
                    ItemObj item = obj as ItemObj;
                    // Only stacks with a positive count count as present; empty stacks may still
                    // sit in slots.
                    if (item.Data.ID == 92)
                    {
                        if (item.Count > 0)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        // check if time is out
        public bool CheckItemTime(PackObject obj)
        {
            bool result = false;
            if (obj is ItemObj)
            {
                ItemObj item = obj as ItemObj;
                //if time item
                if (item.TimeFlag == 1)
                {
                    // Start time and duration are in the same integer units as the converted
                    // current time; e.g. start 1000 + 600 ends at 1600, expired once now is 1601.
                    int endtime = item.StartTime + item.AllTime;
                    int nowTime = WelnoRio.ConvertDateTimeInt(System.DateTime.Now);
                    if (endtime < nowTime)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first matching non-empty stack, not a total; use GetItemCountByID for
        /// totals.
        /// </summary>
        public ItemObj GetItemByID(int id)
        {
            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                ItemObj item = obj as ItemObj;
                if (item != null && item.Data.ID == id && item.Count > 0)
                {
                    return item;
                }
            }
            return null;
        }
		
		public ItemObj GetItemByType(short type)
        {
            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                ItemObj item = obj as ItemObj;
                if (item != null && item.Data.type == type && item.Count > 0)
                {
                    return item;
                }
            }
            return null;
        }

        public int GetItemCountByID(int id)
        {
            int count = 0;
            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                ItemObj item = obj as ItemObj;
                if (item != null && item.Data.ID == id && item.Count > 0)
                {
                    count += item.Count;
                }
            }
            return count;
        }

        /// <summary>
        /// Unlike the item lookups, this matches any object type and ignores count.
        /// </summary>
        public PackObject GetPackObjectByID(int id)
        {
            for (int i = 0; i < Container.Objects.Length; ++i)
            {
                PackObject obj = Container.GetObject(i);
                if (obj != null && obj.Data.ID == id)
                    return obj;
            }

            return null;
        }
        

        public void DestroyItem(uint id, uint pos)
        {
            CMD_PACKOBJ_DESTROYCS msg = new CMD_PACKOBJ_DESTROYCS();
            // Container type 1 is sent fixed; the reply only notifies on result 0 and updates no
            // slots here.
            msg.m_iConType = 1;
            msg.m_iItemId = id;
            msg.m_iItemPos = pos;
            msg.Cmd = (UInt16)CMDID.CMD_PACKOBJ_DESTROYCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void OnItemDestroy(ref byte[] data, int msgLen)
        {
            CMD_PACKOBJ_DESTROYSC msg = new CMD_PACKOBJ_DESTROYSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_bResult == 0)
                UIMsgCenter.Notify(Localization.GetString("item_destroy_success"));
        }
    }



}
