/*
 * Battle prompt categories, separate from the TeachingModule enum of the same name.
 */
namespace Assets.GameLogic.GameModules.BattleModule
{
    public enum PromptType
    {
        _none,
        _rank,
        _training,
        _equipQuality,
        _forge,
        _formation,
        _tatoo,
        _embed,
        _bossAdvice,
        _starburn
    }
}
