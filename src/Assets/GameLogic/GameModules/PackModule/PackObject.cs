/*
 * Base type for every bag entry. It holds the slot position, the server object ID and BaseID,
 * which keys the item table row that Initialize loads into Data. DetailType values match
 * ItemData.type and pick the subclass.
 */
using Assets.Core;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.PackModule
{
    public abstract class PackObject
    {
        public byte Pos{ get; set; }
        public uint ObjectID { get; set; }
        public uint BaseID { get; set; }
        public byte Mask { get; set; }
        public ItemData Data { get; set; }
        public enum DetailType
        {
            Equip = 1,          //装备
            UseableItem = 2,    //消耗品
            Package = 3,        //礼包
            Gem = 4,            //宝石
            Material = 5,       //材料
            Drawing = 6,         //图纸
            Tattoo = 7,         //纹身
            Blood = 8,          //补血
        };
        public virtual void Initialize()
        {
            // BaseID is cast to short for the lookup.
            this.Data = Module<PackObjManager>.Instance.GetItemData((short)this.BaseID);  
        }
        public virtual void Initialize(ItemData data)
        {
            this.Data = data; 
        }
        public abstract string GetTipText();
        protected PackObject()
        {

        }
    }
}
