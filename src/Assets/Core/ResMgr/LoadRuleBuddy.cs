/*
 * Load rule that marks a bundle for download when it is in BuddyData's buddy bundle set and not
 * yet OK, and returns true when it marked it.
 */
using System.Collections.Generic;
using Assets.GameLogic.Data;

namespace Assets.Core.ResMgr
{
    public class LoadRuleBuddy : LoadRuleBase
    {
        public LoadRuleBuddy()
        {
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;
            if (BuddyData.Instance._buddyBundle.ContainsKey(inGameBundle) && !inGameBundle.OK)
            {
                prepareDownList[inGameBundle] = true;
                bKeep = true;
            }
            return bKeep;
        }
    }
}
