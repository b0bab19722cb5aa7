/*
 * Loads treasure rows from Data/TreasureData in the private constructor and returns them by short
 * ID. Instance forwards to Module<TreasureDataManager>.Instance, and the as cast yields null for
 * entries of another type.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    public class TreasureDataManager : IDisposable
    {
        public static TreasureDataManager Instance { get { return Assets.Core.Module<TreasureDataManager>.Instance; } }
        DataManager<TreasureData> _dataMgr = new DataManager<TreasureData>();

        #region Module

        private TreasureDataManager()
        {
            _dataMgr.Load("Data/TreasureData");
        }

        #endregion

        public void Dispose()
        {
        }

        public TreasureData GetTreasureData(short id)
        {
            return _dataMgr.GetData(id) as TreasureData;
        }
    }
}
