/*
 * Loads fight parameters from Data/FightParam in the private constructor and returns FightParam
 * rows by short ID, null when the entry is not a FightParam; Dispose has nothing to release.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    class FightParamMgr : IDisposable
    {
        private DataManager<FightParam> _Data = new DataManager<FightParam>();

        #region Module
        private FightParamMgr()
        {
            _Data.Load("Data/FightParam");
        }
        #endregion

        public void Dispose()
        {
        }

        public FightParam GetFightParam(short id)
        {
            return _Data.GetData(id) as FightParam;
        }
    }
}
