/*
 * Diamond colours numbered 1 to 6, so zero matches no named member.
 */
namespace Assets.GameLogic.GameModules.InlayModule
{
    public enum DiamondType
    {
        GreenDiamond = 1,
        BlueDiamond = 2,
        PurpleDiamond = 3,
        GoldDiamond = 4,
        OrangeDiamond = 5,
        RedDiamond = 6
    }
}
