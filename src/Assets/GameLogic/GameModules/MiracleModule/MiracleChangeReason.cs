/*
 * Reasons a miracle change can carry, including separate pre and actual wing steps.
 */
namespace Assets.GameLogic.GameModules.MiracleModule
{
    public enum MiracleChangeReason
    {
        Info,
        WingPreStrengthen,
        WingStrengthen,
        WingPreUpgrade,
        WingUpgrade,
        WingData,
        Change,
        DressState
    }
}
