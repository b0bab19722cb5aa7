/*
 * Callbacks for a virtual pad: direction changes plus begin and end notifications.
 */
namespace Assets.Core.Helper
{
    using static Assets.GameLogic.GameDefines;

    public interface IVirtualPadReceiver
    {
        void OnDirectionChange(Dir dir);
        void OnPlayBegin();
        void OnPlayEnd();
    }
}
