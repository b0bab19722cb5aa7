/*
 * Load rule that, on PVP maps, marks the buddy bundles from BuddyData that are not yet OK. The
 * constructor decides once whether the current map is PVP, using the pvpModel of its map data.
 * With no map, a type-1 map or no map data the flag stays false, and DoFilter then keeps nothing.
 */
using System.Collections.Generic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.Worldmap;

namespace Assets.Core.ResMgr
{
    public class LoadRulePVP : LoadRuleBase
    {
        private bool bPvpMap = false;
        public LoadRulePVP()
        {
            if (null != Module<WorldmapModule>.Instance)
            {
                SceneMap map = Module<WorldmapModule>.Instance.CurrentMap;
                // 主城不需要特殊资源
                if (null == map)
                {
                    return;
                }
                if (map.Type == 1)
                {
                    return;
                }
                WorldMapData mapData = WorldMapDataMgr.Instance._mapDataMgr.GetData((short)map.Id) as WorldMapData;
                if (null != mapData)
                {
                    // Only a pvpModel of 1 counts as PVP.
                    bPvpMap = mapData.pvpModel == 1;
                }
            }
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;

            if (bPvpMap && BuddyData.Instance._buddyBundle.ContainsKey(inGameBundle) )
            {
                if (!inGameBundle.OK)
                {
                    prepareDownList[inGameBundle] = true;
                    bKeep = true;
                }
            }
            return bKeep;
        }
    }
}
