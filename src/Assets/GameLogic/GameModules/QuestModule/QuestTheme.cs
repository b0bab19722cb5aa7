/*
 * Quest themes: branch, trunk, challenge, _nonNavi and random.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    public enum QuestTheme
    {
        _branch,
        _trunk,
        _challenge,
        _nonNavi,
        _random
    }
}
