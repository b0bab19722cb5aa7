/*
 * Kinds of notification: text, sprite, drama, show or hide UI, system, callback.
 */
namespace Assets.GameLogic.GameModules.MessageModule
{
    public enum NotifyType
    {
        _string,
        _sprite,
        _drama,
        _showUI,
        _hideUI,
        _system,
        _notifyCb
    }
}
