/*
 * Load rule that marks bundles from ResourceMgr's download-later set that are not yet OK.
 */
using System.Collections.Generic;
using Assets.GameLogic.Data;

namespace Assets.Core.ResMgr
{
    public class LoadRuleLater : LoadRuleBase
    {
        /// <summary>
        /// Static flag that any construction of this rule sets to true; nothing in this class
        /// clears it.
        /// </summary>
        public static bool bHasDownload = false;
        public LoadRuleLater()
        {
            bHasDownload = true;
        }
        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;
            if (ResourceMgr.Instance._bundleDownLater.Contains(inGameBundle)  && !inGameBundle.OK)
            {
                prepareDownList[inGameBundle] = true;
                bKeep = true;
            }
            return bKeep;
        }
    }
}
