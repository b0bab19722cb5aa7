/*
 * Queues the appearance bundles of team buddies for download, but only while the player is on a
 * city map. The constructor checks the current map once and sets bMainCity. It then gathers into
 * _buddyBundle the bundles of each buddy whose appearance is not yet OK. DoFilter later marks any
 * of those bundles that is not loaded in prepareDownList.
 */
using System;
using System.Collections.Generic;

namespace Assets.Core.ResMgr
{
    public class LoadRuleTeam : LoadRuleBase
    {
        /// <summary>
        /// Used as a set: the int value is always 1 and only the key matters, so a bundle shared by
        /// several buddies is stored once.
        /// </summary>
        public Dictionary<ResBundle, int> _buddyBundle = new Dictionary<ResBundle, int>();
        bool bMainCity;
        public LoadRuleTeam()
        {
            if (Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance == null)
            {
                return;
            }
            Assets.GameLogic.GameModules.Worldmap.SceneMap map = Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.CurrentMap;
            if (map == null)
                return;

            if (map.Type != (int)Assets.GameLogic.GameModules.Worldmap.MapType.City)
            {
                return;
            }

            bMainCity = true;
            // bMainCity is already true here, so a missing buddy manager leaves the set empty and
            // DoFilter still matches nothing.
            if (Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance == null)
            {
                return;
            }

            List<Player> buddies = Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance.BuddyTeam.GetBuddys();
            for (int i = buddies.Count, j = 0; j < i; j++)
            {
                Player buddy = buddies[j];
                if (buddy == null)
                {
                    continue;
                }

                if (buddy.AppearanceOK)
                    continue;

                CPrefab2BundleMap prefabBundles = ResourceMgr.Instance.GetPrefabBundles(buddy.strAppearance);
                if (prefabBundles != null)
                {
                    foreach (ResBundle iter in prefabBundles.bundles)
                    {
                        _buddyBundle[iter] = 1;
                    }
                }
            }
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bResult = false;

            if (bMainCity && _buddyBundle.ContainsKey(inGameBundle) && !inGameBundle.OK)
            {
                prepareDownList[inGameBundle] = true;
                bResult = true;
            }

            return bResult;
        }
    }
}
