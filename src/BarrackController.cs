/*
 * Overrides OnUIPoped with an empty body, so neither call shows nor closes a prompt.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;


public class BarrackController : TeachController 
{
    public override void OnUIPoped(bool poped)
    {
    }
}
