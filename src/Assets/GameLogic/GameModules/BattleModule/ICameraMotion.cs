/*
 * Internal camera contract: focus a GameObject with a left-side flag, set a target, start effects,
 * update, stop updating and reset.
 */
namespace Assets.GameLogic.GameModules.BattleModule
{
    using UnityEngine;

    internal interface ICameraMotion
    {
        void focus(GameObject go, bool inLeft);
        void reset();
        void setTarget(GameObject go);
        void startEffect();
        void stopUpdate();
        void update();
    }
}
