/*
 * Loads fail prompt records from "Data/FailPromptData" when constructed and looks one up by 16-bit
 * id; the "as" cast yields null for entries of another type.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.BattleModule
{
    class FailPromptDataManager : IDisposable
    {
        DataManager<FailPromptData> _data = new DataManager<FailPromptData>();

        FailPromptDataManager()
        {
            _data.Load("Data/FailPromptData");
        }

        public void Dispose()
        {
            
        }

        public FailPromptData GetData(Int16 id)
        {
            return _data.GetData(id) as FailPromptData;
        }
    }
}
