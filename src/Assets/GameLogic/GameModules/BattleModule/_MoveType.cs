/*
 * Three move-range categories: long range, middle and near enemy.
 */
namespace Assets.GameLogic.GameModules.BattleModule
{
    public enum _MoveType
    {
        LongRange,
        Middle,
        NearEnemy
    }
}
