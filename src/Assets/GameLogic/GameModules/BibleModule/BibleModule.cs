/*
 * Loads two data tables and indexes the first sixteen rows of the BibleData table by BibleType,
 * where table row i+1 becomes enum value i, so later lookups by type do not touch the table. Level
 * data is read from its table on each call. The master player's level is read once, at
 * construction.
 */
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using System;
using System.Collections.Generic;

namespace Assets.GameLogic.GameModules.BibleModule
{
    public class BibleModule : IDisposable
    {
        private readonly DataManager<BibleData> _bibleData = new DataManager<BibleData>();
        private readonly DataManager<BibleLevelData> _bibleLevelData = new DataManager<BibleLevelData>();
        private Player _master; 
        private int _level;
        private readonly Dictionary<BibleType, BibleData> _dataDict = new Dictionary<BibleType,BibleData>();
        public Dictionary<BibleType, BibleData> DataDict { get { return _dataDict; } }
        
        private BibleModule()
        {
            _dataDict.Clear();
            _bibleData.Load(@"Data/BibleData");
            _bibleLevelData.Load(@"Data/BibleLevelData");
            _master = CharacterManager.Instance.MasterPlayer();
            _level = (int)_master.GetAttribute(CONSTANT.LIFEATT_LEVEL);
            // Rows that are missing or not BibleData are skipped, so they never get an entry in
            // the dictionary.
            for (int i = 0; i < 16; i++)
            {
                BibleData data = _bibleData.GetData((short)(i+1)) as BibleData;
                if (data != null)
                {
                    _dataDict[(BibleType)i] = data;
                }
            }
        }

        public void Dispose()
        {
            _dataDict.Clear();
        }

        public BibleData GetData(BibleType type)
        {
            // Throws KeyNotFoundException for any type whose row was skipped at construction.
            return _dataDict[type];
        }

        public BibleLevelData GetLevelData(int level)
        {
            // The level is cast to short, and the as cast yields null if the row is not
            // BibleLevelData.
            var data = _bibleLevelData.GetData((short)level) as BibleLevelData;
            return data;
        }
    }
}
