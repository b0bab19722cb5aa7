/*
 * Teaching prompt targets, separate from the battle PromptType of the same name, with _none at
 * zero.
 */
namespace Assets.GameLogic.GameModules.TeachingModule
{
    public enum PromptType
    {
        _none,
        _bag,
        _forge,
        _tactics,
        _barrack,
        _gift,
        _activity,
        _arena,
        _tattoo,
        _formation,
        _trainning,
        _assemble,
        _role,
        _signIn,
        _friends,
        _elite,
        _weixin,
        _exam,
        _rank,
        _salary,
        _welfare,
        _miracle,
        _babel,
        _inlay,
        _lottery,
        _interactive,
        _EnterTheArena,
        _guild_antiaircraft,
        _buddyAdvance,
        /// <summary>
        /// Has value 29, one past _buddyAdvance; new prompts must go above it for it to stay the
        /// count.
        /// </summary>
        _PromptCount
    }
}
