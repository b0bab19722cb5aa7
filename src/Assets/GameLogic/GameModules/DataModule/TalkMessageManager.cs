/*
 * Loads talk message rows from Data/TalkMessageData once at construction and returns a
 * TalkMessageData by short ID, null when the entry is of another type; Dispose releases nothing.
 */
using System;

using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    class TalkMessageManager : IDisposable
    {
        private DataManager<TalkMessageData> _Data = new DataManager<TalkMessageData>();

        #region Module
        private TalkMessageManager()
        {
            _Data.Load("Data/TalkMessageData");
        }
        #endregion

        public void Dispose()
        {
        }

        public TalkMessageData GetTalkMessageData(short id)
        {
            return _Data.GetData(id) as TalkMessageData;
        }
    }
}
