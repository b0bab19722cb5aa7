/*
 * Load rule built for one level that finds that level's music bundle and marks it while it is not
 * OK. Only level names containing "heckerMap" are considered. For those, the rule finds the
 * level's Main Camera, reads the DungeonController's music or PVP music name, appends ".mp3" and
 * looks up a bundle by that name.
 */
using Assets.GameLogic.GameModules.Worldmap;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Core.ResMgr
{
    public class LoadRuleMusic : LoadRuleBase
    {
        public Dictionary<ResBundle, int> _MusicBundle = new Dictionary<ResBundle, int>();

        public LoadRuleMusic(string strLevelName)
        {
            if (strLevelName.Contains("heckerMap"))
            {
                // The path starts at a top-level object named after the level; for example, level
                // "heckerMap01" gives "/heckerMap01/Main Camera".
                GameObject mainCamera = GameObject.Find("/" + strLevelName + "/Main Camera");
                if (null == mainCamera)
                {
                    return;
                }
                DungeonController dc = mainCamera.GetComponent<DungeonController>();

                if (null == dc)
                {
                    return;
                }
                string musicName = string.Empty;
                // PVP scenes use pvpMusic and all others use music; for example, music "battle"
                // looks up the bundle "battle.mp3".
                if (Module<WorldmapModule>.Instance.CurrentMap.PvpScene)
                {
                    musicName = dc.pvpMusic + ".mp3";
                }
                else
                {
                    musicName = dc.music + ".mp3";
                }

                ResBundle bnd = ResourceMgr.Instance.LookupBundleByBundleName(musicName);

                // If no bundle is found the set stays empty, and DoFilter keeps nothing.
                if (null != bnd)
                {
                    _MusicBundle[bnd] = 1;
                }
            }
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;
            if (_MusicBundle.ContainsKey(inGameBundle) && !inGameBundle.OK)
            {
                prepareDownList[inGameBundle] = true;
                bKeep = true;
            }
            return bKeep;
        }
    }
}
