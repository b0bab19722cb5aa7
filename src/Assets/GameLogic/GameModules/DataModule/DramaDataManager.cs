/*
 * Loads Data/DramaData once at construction and returns DramaData rows by short ID through
 * GetData, with null for entries that are not DramaData.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    class DramaDataManager : IDisposable
    {
        private DataManager<DramaData> _Data = new DataManager<DramaData>();

        private DramaDataManager()
        {
            _Data.Load("Data/DramaData");
        }

        public void Dispose()
        {
        }

        public DramaData GetData(short id)
        {
            return _Data.GetData(id) as DramaData;
        }
    }
}
