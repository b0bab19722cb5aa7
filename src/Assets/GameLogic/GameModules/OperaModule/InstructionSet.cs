/*
 * Opera script enums: execution states run from auto-continue through the wait states to end, with
 * parameter target kinds and commands such as show, move and warp.
 */
namespace Assets.GameLogic.GameModules.OperaModule
{
    public enum ExeState
    {
        _autoContinue,
        _waitInput,
        _waitUpdate,
        _waitWarp,
        _end
    }

    public enum paramType
    {
        _UI,
        _npc,
        _master,
        _Text,
        _sprite,
        _city,
        _dungeon
    }

    public enum enCmd
    {
        _Show,
        _add,
        _move,
        _Call,
        _remove,
        _warp
    }
}
