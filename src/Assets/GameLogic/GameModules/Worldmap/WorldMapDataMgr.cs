/*
 * Loads the world map table from the "Data/WorldMapData" resource once, into a shared static
 * instance that other classes read through its public manager field.
 */
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.Worldmap
{
    public class WorldMapDataMgr
    {
        public static WorldMapDataMgr Instance = new WorldMapDataMgr();

        public DataManager<WorldMapData> _mapDataMgr = new DataManager<WorldMapData>();

        public WorldMapDataMgr()
        {
            _mapDataMgr.Load("Data/WorldMapData");
        }
    }
}
