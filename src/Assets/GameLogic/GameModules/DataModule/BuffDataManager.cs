/*
 * Loads the buff table from Data/BuffData once, in the private constructor, and hands rows out by
 * short ID; the as cast returns null for any entry that is not a BuffData.
 */
using System;

using Assets.GameLogic.Data;
using Assets.Core.DataManager;

namespace Assets.GameLogic.GameModules.DataModule
{
    public class BuffDataManager : IDisposable
    {
        private DataManager<BuffData> _buffData = new DataManager<BuffData>();

        private BuffDataManager()
        {
            _buffData.Load("Data/BuffData");
        }

        public void Dispose()
        {
        }

        public BuffData GetBuffData(short id)
        {
            return _buffData.GetData(id) as BuffData;
        }
    }
}
