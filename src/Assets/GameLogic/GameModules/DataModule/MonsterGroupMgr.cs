/*
 * Loads monster group rows from Data/MonsterGroupData once, in the private constructor, and
 * returns a MonsterGroupData by short ID, or null when the stored entry is of another type;
 * Dispose releases nothing.
 */
using System;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    /// <summary>
    /// 怪物分组数据管理
    /// </summary>
    class MonsterGroupMgr : IDisposable
    {
        private DataManager<MonsterGroupData> _monsterGroupData = new DataManager<MonsterGroupData>();

        #region Module
        private MonsterGroupMgr()
        {
            _monsterGroupData.Load("Data/MonsterGroupData");
        }
        #endregion

        public void Dispose()
        {
        }

        public MonsterGroupData GetMonsterGroupData(short id)
        {
            return _monsterGroupData.GetData(id) as MonsterGroupData;
        }
    }
}
