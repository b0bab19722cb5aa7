/*
 * Loads ArmyRankBuffData records from "Data/ArmyRankBuffData" at construction and returns them by
 * short id; the "as" cast gives null for an entry of any other type.
 */
using System;
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.BattleModule
{
    class ArmyRankBuffDataManager:IDisposable
    {
        public void Dispose()
        {

        }

        public ArmyRankBuffData GetData(short id)
        {
            return _data.GetData(id) as ArmyRankBuffData;
        }

        DataManager<ArmyRankBuffData> _data = new DataManager<ArmyRankBuffData>();

        ArmyRankBuffDataManager()
        {
            _data.Load ("Data/ArmyRankBuffData");
        }
    }
}
