/*
 * Loads the dungeon table from the "Data/DungeonData" resource once, into a shared static instance
 * that other classes read through its public manager field.
 */
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.Worldmap
{
    public class DungeonDataMgr
    {
        public static DungeonDataMgr Instance = new DungeonDataMgr();

        public DataManager<DungeonData> _dungeonDataMgr = new DataManager<DungeonData>();

        public DungeonDataMgr()
        {
            _dungeonDataMgr.Load("Data/DungeonData");
        }
    }
}
