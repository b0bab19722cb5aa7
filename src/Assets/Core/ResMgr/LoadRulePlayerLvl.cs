/*
 * Load rule that marks bundles whose level requirement the master player has already reached. The
 * level is read once, at construction, and stays 0 when there is no player.
 */
using System.Collections.Generic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;

namespace Assets.Core.ResMgr
{
    public class LoadRulePlayerLvl : LoadRuleBase
    {
        private uint nLevel = 0;
        private bool _bStopWhenDownFail = true;
        public LoadRulePlayerLvl(bool bStopWhenDownFail=true)
        {
            _bStopWhenDownFail = bStopWhenDownFail;
            if (null == Module<CharacterManager>.Instance || null == Module<CharacterManager>.Instance.MasterPlayer())
            {
                return;
            }
            nLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
        }

        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bKeep = false;
            // A LevelDep of 0 or below means no level requirement. For example, at level 5,
            // bundles with LevelDep 1 to 5 that are not OK are marked, while one with 6 is not.
            if (inGameBundle.LevelDep >= 1 && inGameBundle.LevelDep <= nLevel && !inGameBundle.OK)
            {
                // The stored value is the constructor's flag rather than a fixed true as in the
                // other rules.
                prepareDownList[inGameBundle] = _bStopWhenDownFail;
                bKeep = true;
            }
            return bKeep;
        }
    }
}
