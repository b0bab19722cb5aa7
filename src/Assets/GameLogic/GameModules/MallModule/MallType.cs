/*
 * Internal mall categories with explicit values 3, 4 and 5 only.
 */
namespace Assets.GameLogic.GameModules.MallModule
{
    internal enum MallType
    {
        Item = 3,
        Gift = 4,
        Cash = 5
    }
}
