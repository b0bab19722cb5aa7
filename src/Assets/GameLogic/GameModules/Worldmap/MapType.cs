namespace Assets.GameLogic.GameModules.Worldmap
{
    /// <summary>
    /// World-map tile type of a city, as SceneMap.Type holds it.
    /// </summary>
    public enum MapType
    {
        City = Assets.GameLogic.Data.DungeonType.MainCity,
    }
}
