/*
 * Loads quest rows from Data/QuestData at construction and returns them by short ID. getKeyList
 * fills the caller's list reference with the table's keys, so callers can walk every quest by key.
 */
using System;
using System.Collections.Generic;

using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    class QuestDataManager : IDisposable
    {
        private DataManager<QuestData> _Data = new DataManager<QuestData>();

        #region Module
        private QuestDataManager()
        {
            _Data.Load("Data/QuestData");
        }
        #endregion

        public void Dispose()
        {
        }

        public QuestData GetQuestData(short id)
        {
            return _Data.GetData(id) as QuestData;
        }

        public void getKeyList(ref List<Object> keyList)
        {
            _Data.GetKeyList(ref keyList);
        }
    }
}
