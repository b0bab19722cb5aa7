/*
 * Loads map NPC rows from Data/MapNpcData at construction and returns them by short ID through
 * GetNpcData; the as cast yields null for an entry of another type.
 */
using System;

using Assets.GameLogic.Data;
using Assets.Core.DataManager;

namespace Assets.GameLogic.GameModules.DataModule
{
    public class MapNpcDataManager : IDisposable
    {
        DataManager<MapNpcData> _dataMgr = new DataManager<MapNpcData>();

        #region Module

        private MapNpcDataManager()
        {
            _dataMgr.Load("Data/MapNpcData");
        }

        #endregion

        public void Dispose()
        {
        }

        public MapNpcData GetNpcData(short id)
        {
            return _dataMgr.GetData(id) as MapNpcData;
        }
    }
}
