/*
 * Holds one bag or gear container as a fixed array of slots indexed by position, with a running
 * count of filled slots. Reset allocates the array and must come before lookups; Enlarge grows it
 * while keeping positions. Writes go through SetObject or SetObjects, which keep the count in step
 * and can defer the change event, so a batch of updates fires ContainerChangeEvent once.
 */
using System;
using System.Collections.Generic;
using Assets.Core;

namespace Assets.GameLogic.GameModules.PackModule
{
    /// <summary>
    /// 背包
    /// </summary>
    public class PackObjContainer
    {
        public delegate void ContainerChangeEventHandler();
        public event ContainerChangeEventHandler ContainerChangeEvent;

        public byte ContainerType { get; set; }
        public uint ObjectID { get; set; }
        public int Capacity { get; set; }
        
        private PackObject[] _packObjs;
        /// <summary>
        /// Number of non-null slots; GetEmptyCount relies on it, so slots should change only
        /// through SetObject.
        /// </summary>
        private int _objectCount;
        public PackObjContainer(byte type, uint objectID)
        {
            ContainerType = type;
            ObjectID = objectID;
        }
        /// <summary>
        /// 初始化大小，会清除内部元素信息
        /// </summary>
        /// <param name="capacity"></param>
        public void Reset(int capacity)
        {
            Capacity = capacity;
            // Replaces the array, dropping all items without firing the change event.
            _packObjs = new PackObject[capacity];
            _objectCount = 0;
        }
        /// <summary>
        /// 在原有大小上扩展，原有数据不变
        /// </summary>
        /// <param name="capacity"></param>
        public void Enlarge(int capacity)
        {
            // Requests no larger than the current capacity are ignored. Example: growing from 20
            // to 30 keeps slots 0 to 19, adds ten empty ones and then fires the change event.
            if (capacity > this.Capacity)
            {
                this.Capacity = capacity;
                PackObject[] newPackObjs = new PackObject[capacity];
                _packObjs.CopyTo(newPackObjs, 0);
                _packObjs = newPackObjs;
                FireChangeEvent();
            }
        }
        /// <summary>
        /// 获取现有物品数量
        /// </summary>
        /// <returns></returns>
        public int GetObjectCount()
        {
            return _objectCount;
        }
        /// <summary>
        /// 获得指定ID物品数量
        /// </summary>
        /// <param name="nID"></param>
        /// <returns></returns>
        public int GetSameItemCount(short nID)
        {
            int count = 0;
            // Sums the stack sizes of ItemObj entries with the given ID; equipment and other types
            // with that ID add nothing.
            if (_packObjs.Length > 0)
            {
                for (int i = 0; i < _packObjs.Length; ++i)
                {
                    if (_packObjs[i] != null && _packObjs[i].Data.ID == nID)
                    {
                        if (_packObjs[i] is ItemObj)
                        {
                            ItemObj item = _packObjs[i] as ItemObj;
                            count += item.Count;
                        }
                    }
                }
            }         
            return count;
        }
        /// <summary>
        /// 得到相同物品数量
        /// </summary>
        /// <param name="objt"></param>
        /// <returns></returns>
        public int GetSameObjectCount(PackObject objt)
        {
            int count = 0;
            if (_packObjs.Length > 0)
            {
                for (int i = 0; i < _packObjs.Length; ++i)
                {
                    if (_packObjs[i] != null && _packObjs[i].Data.ID == objt.Data.ID)
                    {
                        // The kind of the passed object decides the counting: equipment counts one
                        // per slot, while items add each slot's stack size.
                        if (objt is EquipObj)
                        {
                            ++count;
                        }
                        else if (objt is ItemObj)
                        {
                            ItemObj item = _packObjs[i] as ItemObj;
                            count += item.Count;
                        }
                    }
                }
            }         
            return count;
        }
        /// <summary>
        /// 获取指定位置的pack obj
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public PackObject GetObject(int pos)
        {
            if (pos >= 0 && pos < Capacity)
                return _packObjs[pos];
            return null;
        }
        /// <summary>
        /// 填充指定位置的pack obj
        /// </summary>
        public void SetObject(int pos, PackObject obj, bool fireEvent)
        {
            // Out-of-range positions change nothing, yet the event still fires when requested.
            // Passing null clears the slot; a non-null object gets its Pos stamped to match the
            // slot.
            if (pos >= 0 && pos < Capacity)
            {
                if (_packObjs[pos] != null)
                    _objectCount--;
                _packObjs[pos] = obj;
                if (obj != null)
                {
                    _objectCount++;
                    obj.Pos = (byte)pos;
                }
            }
            if (fireEvent)
                FireChangeEvent();
        }
        /// <summary>
        /// 填充指定位置的pack obj
        /// </summary>
        public void SetObject(PackObject obj, bool fireEvent = true)
        {
            // Places obj at its own Pos. The count rises only when the slot was empty, so
            // replacing an item keeps the count, and a null obj cannot clear a slot.
            if (obj != null && obj.Pos >= 0 && obj.Pos < Capacity)
            {
                if (_packObjs[obj.Pos] == null)
                    _objectCount++;
                _packObjs[obj.Pos] = obj;
            }
            if (fireEvent)
                FireChangeEvent();
        }
        /// <summary>
        /// 触发改变事件
        /// </summary>
        public void FireChangeEvent()
        {
            if (ContainerChangeEvent != null)
                ContainerChangeEvent.Invoke();
        }
        /// <summary>
        /// 获得容器中的所有物品
        /// </summary>
        public PackObject[] Objects
        {
            // Returns the live slot array rather than a copy, so changes made through it bypass
            // both the count and the event.
            get { return _packObjs; }
        }
        /// <summary>
        /// 设置容器内对象
        /// </summary>
        /// <param name="objs"></param>
        /// <param name="count"></param>
        public void SetObjects(CProto.PackObj[] objs, short count)
        {
            // Each object is placed without its own event, and one event fires after the batch;
            // count gives how many leading entries of objs are used.
            for (int i = 0; i < count; ++i)
            {
                PackObject pack = Module<PackObjManager>.Instance.CreatePackObj(objs[i]);
                SetObject(pack, false);
            }
            FireChangeEvent();
        }
        /// <summary>
        /// 获得第一个空格
        /// </summary>
        /// <returns></returns>
        public int GetEmptyPos()
        {
            // Returns the lowest empty slot index, or -1 when all Capacity slots are filled.
            for (int i = 0; i < Capacity; ++i)
            {
                if (_packObjs[i] == null)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 获得容器中空格数
        /// </summary>
        /// <returns></returns>
        public int GetEmptyCount()
        {
            // Example: capacity 30 with 12 filled slots gives 18.
            return Capacity - _objectCount;
        }
    }
}
