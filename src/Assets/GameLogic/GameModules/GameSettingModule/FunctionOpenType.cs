/*
 * Six switchable features; the trailing openTypeCount has value 6, which is their count.
 */
namespace Assets.GameLogic.GameModules.GameSettingModule
{
    public enum FunctionOpenType
    {
        GiftCode,
        WeChat,
        RechargeGift,
        InviteCode,
        SevenDaysGift,
        QQ,
        openTypeCount
    }
}
