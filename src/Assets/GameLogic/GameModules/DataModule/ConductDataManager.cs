/*
 * Loads Data/ConductData in its private constructor and returns ConductData rows by short ID.
 * ConductEvent uses it to fetch an event's model path and description, and an entry of another
 * type comes back null.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    public class ConductDataManager : IDisposable
    {
        private DataManager<ConductData> _conductDataMgr = new DataManager<ConductData>();

        #region Singleton
        private ConductDataManager()
        {
            _conductDataMgr.Load("Data/ConductData");
        }
        #endregion

        public void Dispose()
        {
        }

        public ConductData GetConductData(short id)
        {
            return _conductDataMgr.GetData(id) as ConductData;
        }
    }
}
