/*
 * Load rule that picks the bundles ResourceMgr lists for the current map's server ID. The
 * constructor reads the current map once; with no map, or a map of type 1, the ID stays -1, and
 * DoFilter then matches only what ResourceMgr keeps under -1.
 */
using System.Collections.Generic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.Worldmap;

namespace Assets.Core.ResMgr
{
    public class LoadRuleDungeon : LoadRuleBase
    {
        /// <summary>
        /// Stays -1 unless a map that is not type 1 and has map data is found.
        /// </summary>
        private int nServerId = -1;
        public LoadRuleDungeon()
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
                    nServerId = mapData.serverID;
                }
            }
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;
            List<ResBundle> reses = null;

            // A bundle is stored with true and kept only when it is in the list for this server ID
            // and not yet OK.
            if (ResourceMgr.Instance._dungeonBundles.TryGetValue(nServerId, out reses))
            {
                if (null != reses && reses.Contains(inGameBundle) )
                {
                    if(!inGameBundle.OK)
                    {
                        prepareDownList[inGameBundle] = true;
                        bKeep = true;                        
                    }
                }
            }
            return bKeep;
        }
    }
}
