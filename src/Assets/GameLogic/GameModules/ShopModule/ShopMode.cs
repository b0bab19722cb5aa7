namespace Assets.GameLogic.GameModules.ShopModule
{
    /// <summary>
    /// Shop ids the crystal shop sets as ShopModule.CurrentShopType: the mystical shop (1) and buy-back (6).
    /// </summary>
    public enum ShopMode
    {
        MystiacalShop = 1,
        Recollection = 6,
    }

    /// <summary>
    /// Shop ids of the army-group shop screen: the gang goods (4) and the stall upgrades.
    /// </summary>
    public enum ItemShop
    {
        ARMYGROUP_GOODS = 4,
        STALL_UPGRADE = 5,
    }
}
