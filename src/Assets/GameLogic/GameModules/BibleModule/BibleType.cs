/*
 * Sixteen feature categories followed by All, so All has value 16 and comes after every single
 * category.
 */
namespace Assets.GameLogic.GameModules.BibleModule
{
    public enum BibleType
    {
        forge,
        Assemble,
        tactics,
        Miracle,
        Arena,
        Lottery,
        GoldBattle,
        Trainning,
        AGBattle,
        Babel,
        Inlay,
        Snatch,
        WorldBossIce,
        Tattoo,
        WorldBossFire,
        Treasury,
        All
    }
}
