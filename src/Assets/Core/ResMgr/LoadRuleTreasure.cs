/*
 * Queues treasure bundles for download when the current map is a treasure dungeon. The constructor
 * resolves the map id to world map data, then the data's serverID to a dungeon record. It sets
 * bTreasure only when that record's type is Treasure. DoFilter then marks each not-yet-loaded
 * bundle that is listed in ResourceMgr's _bundleTreasure.
 */
using System.Collections.Generic;

namespace Assets.Core.ResMgr
{
    public class LoadRuleTreasure : LoadRuleBase
    {
        bool bTreasure;
        public LoadRuleTreasure()
        {
            bTreasure = false;
            if (Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance == null)
            {
                return;
            }
            Assets.GameLogic.GameModules.Worldmap.SceneMap map = Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.CurrentMap;
            if (map == null)
                return;

            // City maps are never treated as treasure maps, and a missing module, map or map data
            // also leaves bTreasure false.
            if (map.Type != (int)Assets.GameLogic.GameModules.Worldmap.MapType.City)
            {
                Assets.GameLogic.Data.WorldMapData mapData = Assets.GameLogic.GameModules.Worldmap.WorldMapDataMgr.Instance._mapDataMgr.GetData((short)map.Id) as Assets.GameLogic.Data.WorldMapData;
                if (mapData != null)
                {
                    Assets.GameLogic.Data.DungeonData dungeonData = Assets.GameLogic.GameModules.Worldmap.DungeonDataMgr.Instance._dungeonDataMgr.GetData(mapData.serverID) as Assets.GameLogic.Data.DungeonData;
                    // A missing dungeon record leaves the map flagged as non-treasure.
                    if (dungeonData != null && Assets.GameLogic.Data.DungeonType.Treasure == dungeonData.dungeonType)
                        bTreasure = true;
                }
            }
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bResult = false;

            // Both conditions must hold: a treasure bundle on a non-treasure map is not marked,
            // and neither is a bundle on a treasure map that is not in _bundleTreasure.
            if (bTreasure && ResourceMgr.Instance._bundleTreasure.Contains(inGameBundle) && !inGameBundle.OK)
            {

                prepareDownList[inGameBundle] = true;
                bResult = true;
            }

            return bResult;
        }
    }
}
