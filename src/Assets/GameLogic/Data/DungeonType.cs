namespace Assets.GameLogic.Data
{
    /// <summary>
    /// Map and dungeon kinds: world-map tile types (1 city, 2 normal, 3 PVP) and the kinds a dungeon
    /// row or gameplay names.
    /// </summary>
    public static class DungeonType
    {
        public const int MainCity = 1;
        public const int Normal = 2;
        public const int Pvp = 3;
        public const int Elite = 4;
        public const int Treasure = 5;
        public const int TerrainDungeon = 6;
        public const int ArmyRankDungeon = 7;
    }
}
