/*
 * Reasons a formation can change, and the callback signature that receives one.
 */
namespace Assets.GameLogic.GameModules.BattleFormation
{
    public enum ChangeReason
    {
        Init,
        Open,
        Upgrade,
        Apply,
        Modify,
        Unknown
    }

    public delegate void FormationChange(ChangeReason reason);
}
