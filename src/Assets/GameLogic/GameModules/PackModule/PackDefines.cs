namespace Assets.GameLogic.GameModules.PackModule
{
    /// <summary>
    /// Protocol values of the bag: container types and pack-object types, as CProto.CONSTANT and PackObj carry them.
    /// </summary>
    public static class Domain
    {
        public enum E_CONTAINER_TYPE
        {
            CONTAINER_TYPE_BAG = 1,          // CONSTANT.BAG: the role's bag
            CONTAINER_TYPE_BUDDY = 2,        // CONSTANT.WEAR: worn equipment, one container per role
            CONTAINER_TYPE_HORSE = 3,        // CONSTANT.TATTOO: worn tattoos, one container per role
            // Move kinds of CMD_PACKOBJ_MOVECS: source container in the high nibble, target in the low one, as
            // TattooBagModule writes 68 (tattoo bag to tattoo bag), 67 (bag to wearer) and 52 (wearer to bag).
            CONTAINER_TYPE_BAG_WEAR = 0x11,  // bag to bag
            CONTAINER_TYPE_WEAR = 0x12,      // bag to worn equipment
            CONTAINER_TYPE_UNWEAR = 0x21,    // worn equipment to bag
        }

        public enum E_PACK_OBJECT_TYPE
        {
            PACKOBJ_TYPE_ITEM = 6,           // CONSTANT.OBJITEM
            PACKOBJ_TYPE_EQUIP = 7,          // CONSTANT.OBJEQUIP
            PACKOBJ_TYPE_TATTOO = 8,         // CONSTANT.OBJTATTOO
        }
    }

    /// <summary>
    /// Results of CMD_PACKOBJ_USESC (CONSTANT.SC_USE_SUCCESS, SC_BLOOD_USE_SUCCESS, SC_BLOOD_USE_FAIL, SC_USE_BAGFULL).
    /// </summary>
    public enum ErrorID
    {
        ERR_OK = 0,
        ERR_DRUGGROUD = 2,
        ERR_PLASMA = 3,
        ERR_OPENBOX_OVER = 4,
    }

    /// <summary>
    /// ItemData.type values (the same numbers as PackObject.DetailType).
    /// </summary>
    public enum ItemType
    {
        Property = 2,           // DetailType.UseableItem
        EQUIP_CONSUME = 5,      // DetailType.Material
        EQUIP_DRAWING = 6,      // DetailType.Drawing
        DESC_ALCHEMY_JS = 8,    // DetailType.Blood: potions
    }

    /// <summary>
    /// What an assembly is paid with: the materials, or gold instead (CMD_EQUIP_ASSEMBLECS.m_bIsConsumeGold).
    /// </summary>
    public enum CurrencyType
    {
        Diamond = 0,
        Gold = 1,
    }

    /// <summary>
    /// ItemData.useEffectType of an item that shows a message to all (the trumpet).
    /// </summary>
    public enum ItemEffectType
    {
        SHOW_MSG = 18,
    }

    /// <summary>
    /// Bag position kinds; PPT_NONE is no position.
    /// </summary>
    public enum PackPosType
    {
        PPT_NONE = 0,
    }
}

namespace Assets.GameLogic.GameModules.EquipModule
{
    /// <summary>
    /// Client-side message ids (DisplayerMessageData rows) that the equipment module raises.
    /// </summary>
    public static class SystemMessage
    {
        public const short EQUIP_ADVANCE = 7;
    }
}

namespace Assets.GameLogic.GameModules.InlayModule
{
    /// <summary>
    /// ItemData.type of a socket gem (PackObject.DetailType.Gem).
    /// </summary>
    public enum Type
    {
        SOC = 4,
    }

    /// <summary>
    /// Client-side message ids (DisplayerMessageData rows) that the inlay module raises.
    /// </summary>
    public enum RegisterType
    {
        NEWDIAMOND = 8,
    }
}

namespace Assets.GameLogic.GameModules.MiracleModule
{
    /// <summary>
    /// Results of the wing strengthen and upgrade replies (CONSTANT.MIRACLE_OP_RESULT_* and MIRACLE_OP_WING_RESULT_*).
    /// </summary>
    public enum MessageId
    {
        MessageMiracleCrystalNotEnough = 1,     // LACKGOLD
        MessageMiracleMaterialNotEnough = 2,    // LACKITEM
        MessageMiracleGoldNotEnough = 3,        // LACKCOPPER
        MessageMiracleWingStrengthenSucc = 4,
        MessageMiracleWingStrengthenLucky = 5,
        MessageMiracleWingUpgradeSucc = 6,
    }
}

namespace CProto
{
    /// <summary>
    /// Sizes of the tattoo containers.
    /// </summary>
    public enum PACK_CAPACITY
    {
        TATTOO_COUNT = 36,      // CONSTANT.MAX_TATTOO_CATCH_SOULS: the soul-catch pool
    }

    /// <summary>
    /// Which line of the soul works a pack object comes from.
    /// </summary>
    public enum PACK_LINE
    {
        ASSISTANT = 1,
    }
}
