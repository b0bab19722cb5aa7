/*
 * Six categories, with _none as the zero default value.
 */
namespace Assets.GameLogic.GameModules.BattleModule
{
    public enum lostInfo
    {
        _none,
        _equipShop,
        _equipForge,
        _shopForge,
        _25to45,
        _up45
    }
}
