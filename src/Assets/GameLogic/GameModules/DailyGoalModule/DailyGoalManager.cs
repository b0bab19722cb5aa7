/*
 * Keeps the client's copy of the daily activity quests, the award tiers and the current activity
 * value. It loads two data tables and keeps them in sync through three server messages. The
 * constructor loads the tables, registers the message handlers and sends a query. The query reply
 * replaces all three values, sorts quests by the table's required level and raises
 * RefreshViewEventHandler. Quest-complete replies update one quest in place, and award replies
 * mark an award accepted and raise RefreshGetAwardCellEventHandler with an item ID. Callers name
 * awards by item ID, which EnlivenGetAward maps back to a table key before sending.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.DataManager;
using Assets.Core.Network;

namespace Assets.GameLogic.GameModules.DailyGoalModule
{
    public class DailyGoalManager : IDisposable
    {
        /// <summary>
        /// Quest table rows, looked up by short quest ID; GetQuestData, the level check in
        /// OnEnlivenQuestComplete and DailyQuestComparer all read from it.
        /// </summary>
        private DataManager<DailyEnlivenQuestData> _questData = new DataManager<DailyEnlivenQuestData>();
        /// <summary>
        /// Award table keyed by award ID; each row's itemID is the ID that the refresh event and
        /// the server award entries use, so lookups pass through it in both directions.
        /// </summary>
        private DataManager<DailyEnlivenAwardData> _awardData = new DataManager<DailyEnlivenAwardData>();

        public delegate void RefreshViewHandler();
        /// <summary>
        /// Raised after a query reply replaces all state and after a quest-complete reply is
        /// accepted; handlers should re-read Quests, Awards and EnlivenValue.
        /// </summary>
        public event RefreshViewHandler RefreshViewEventHandler;
        public delegate void RefreshGetAwardCellHandler(uint rewardID);
        /// <summary>
        /// Raised when an award is marked accepted, carrying the award's item ID rather than its
        /// table key.
        /// </summary>
        public event RefreshGetAwardCellHandler RefreshGetAwardCellEventHandler;

        private uint _enlivenValue;
        private CProto.SDailyQuest[] _quests;
        private CProto.SDailyAward[] _awards;
        /// <summary>
        /// Master player's level, read once in the constructor; nothing in this class updates it
        /// afterwards.
        /// </summary>
        private uint _oldLevel;

        public uint OldLevel
        {
            get { return _oldLevel; }
        }

        public uint EnlivenValue
        {
            get { return _enlivenValue; }
        }

        public CProto.SDailyQuest[] Quests
        {
            get { return _quests; }
        }

        public CProto.SDailyAward[] Awards
        {
            get { return _awards; }
        }

        public DailyGoalManager()
        {
            _questData.Load("Data/DailyEnlivenQuestData");
            _awardData.Load("Data/DailyEnlivenAwardData");
            // These three registrations must match the three removals in Dispose, or a disposed
            // manager keeps receiving these messages.
            GameOnlineManager.MainConnection.RegisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYSC, OnEnlivenQuestQuery);
            GameOnlineManager.MainConnection.RegisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_COMPLETESC, OnEnlivenQuestComplete);
            GameOnlineManager.MainConnection.RegisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_GET_AWARDSC, OnEnlivenGetAward);
            // The query goes out only after the handlers are registered, so the reply has a
            // handler waiting for it.
            EnlivenQuestQuery();
            _oldLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
            ////Tester
            _enlivenValue = 50;
            _quests = new CProto.SDailyQuest[10];
            _awards = new CProto.SDailyAward[4];
            for (int i = 0; i < 10; ++i)
            {
                CProto.SDailyQuest q = new CProto.SDailyQuest();
                q.m_uiAvailable = 1;
                q.m_uiCompNums = 5;
                q.m_uiHasCompNums = 3;
                q.m_uiID = (uint)(i + 1);
                _quests[i] = q;
            }
            for (int i = 0; i < 4; ++i)
            {
                CProto.SDailyAward a = new CProto.SDailyAward();
                a.m_uiAcceptFlag = i < 2? 1u : 0u;
                a.m_uiAwardValue = 20;
                a.m_uiID = 250;
                _awards[i] = a;
            }
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYSC, OnEnlivenQuestQuery);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_COMPLETESC, OnEnlivenQuestComplete);
            GameOnlineManager.MainConnection.UnregisterMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_GET_AWARDSC, OnEnlivenGetAward);
        }

        /// <summary>
        /// True only when the quest is present and its m_uiAvailable is exactly 1; an unknown ID
        /// gives false.
        /// </summary>
        public bool IsItemAvailable(uint id)
        {
            CProto.SDailyQuest q = FindQuestByID(id);
            if (q != null && q.m_uiAvailable == 1)
            {
                return true;
            }
            return false;
        }

        public DailyEnlivenQuestData GetQuestData(short id)
        {
            return _questData.GetData(id) as DailyEnlivenQuestData;
        }

        void OnEnlivenQuestQuery(ref byte[] data, int msgLen)
        {
            CProto.CMD_ENLIVEN_QUEST_QUERYSC info = new CProto.CMD_ENLIVEN_QUEST_QUERYSC();
            info.Decode(ref data, 0, msgLen);
            {
                _enlivenValue = info.m_uiCurEnlivenValue;
                // The decoded arrays replace the old ones outright, so arrays that callers took
                // earlier from Quests or Awards do not see later updates.
                _quests = info.m_aDailyQuestList;
                _awards = info.m_aDailyAwardList;
                // Sorting happens before the refresh event so that views see the quests ordered by
                // required level.
                SortDailyQuest();
                if (RefreshViewEventHandler != null)
                {
                    RefreshViewEventHandler();
                }
            }
        }

        void OnEnlivenQuestComplete(ref byte[] data, int msgLen)
        {
            CProto.CMD_ENLIVEN_QUEST_COMPLETESC info = new CProto.CMD_ENLIVEN_QUEST_COMPLETESC();
            info.Decode(ref data, 0, msgLen);
            {
                DailyEnlivenQuestData questData = GetQuestData((short)info.m_uiQuestID);
                uint currentLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
                // A reply for a quest whose table level is above the player's current level is
                // ignored, and the quest and the activity value stay as they were.
                if (currentLevel >= questData.level)
                {
                    CProto.SDailyQuest q = FindQuestByID(info.m_uiQuestID);
                    // The completion count is capped at the quest's target: with m_uiCompNums 5, a
                    // reported m_uiNum of 7 stores 5, and a reported 3 stores 3.
                    q.m_uiHasCompNums = info.m_uiNum > q.m_uiCompNums ? q.m_uiCompNums : info.m_uiNum;
                    q.m_uiAvailable = 1;
                    // The activity value is taken from the server's total rather than added up
                    // locally.
                    _enlivenValue = info.m_uiCurToltalEnlivenVal;
                    if (RefreshViewEventHandler != null)
                    {
                        RefreshViewEventHandler();
                    }
                }
            }
        }

        void OnEnlivenGetAward(ref byte[] data, int msgLen)
        {
            CProto.CMD_ENLIVEN_GET_AWARDSC info = new CProto.CMD_ENLIVEN_GET_AWARDSC();
            info.Decode(ref data, 0, msgLen);
            uint awardid = info.m_uiAwardID;
            uint error = info.m_uiResult;
            // Results 0 and 10003 both mark the award accepted and refresh its cell, and differ
            // only in the notice shown. Result 10002 only shows the dailygoal_bag_full notice and
            // leaves the award unchanged. Any other result shows a warning.
            if (error == 0)
            {
                CProto.SDailyAward a = FindAwardByID(awardid);
                a.m_uiAcceptFlag = 1;
                DailyEnlivenAwardData awardData = _awardData.GetData((short)awardid) as DailyEnlivenAwardData;
                // The event carries the row's itemID, or the raw award ID when the table has no
                // row. For a row with key 3 and itemID 250, the event gets 250, and passing 250 to
                // EnlivenGetAward maps back to key 3.
                uint itemid = awardData != null? (uint)awardData.itemID : awardid;
                if (RefreshGetAwardCellEventHandler != null)
                {
                    RefreshGetAwardCellEventHandler(itemid);
                }
                UIMsgCenter.Notify(Localization.GetString("dailygoal_succ"), false);
            }
            else if (error == 10002)
            {
                UIMsgCenter.Notify(Localization.GetString("dailygoal_bag_full"), false);
            }
            else if (error == 10003)
            {
                CProto.SDailyAward a = FindAwardByID(awardid);
                a.m_uiAcceptFlag = 1;
                DailyEnlivenAwardData awardData = _awardData.GetData((short)awardid) as DailyEnlivenAwardData;
                uint itemid = awardData != null? (uint)awardData.itemID : awardid;
                if (RefreshGetAwardCellEventHandler != null)
                {
                    RefreshGetAwardCellEventHandler(itemid);
                }
                UIMsgCenter.Notify(Localization.GetString("dailygoal_repeat"), false);
            }
            else
            {
                UIMsgCenter.Warning(Localization.GetString("dailygoal_error"));
            }
        }

        /// <summary>
        /// Asks the server for the full daily state, which OnEnlivenQuestQuery handles.
        /// WaitForNetMsg is given the reply command to wait for.
        /// </summary>
        public void EnlivenQuestQuery()
        {
            CProto.CMD_ENLIVEN_QUEST_QUERYCS cs = new CProto.CMD_ENLIVEN_QUEST_QUERYCS();
            cs.m_uiUid = 0;
            cs.Cmd = (int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYCS;
            GameOnlineManager.MainConnection.SendMsg(cs);
            UIMsgCenter.WaitForNetMsg((int)CProto.CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYSC, 2f, 60f);
        }

        /// <summary>
        /// awardId is treated as an item ID: it is mapped to the first table key whose itemID
        /// matches, and 0 is sent when no key matches. The answer is handled by OnEnlivenGetAward.
        /// </summary>
        public void EnlivenGetAward(uint awardId)
        {
            CProto.CMD_ENLIVEN_GET_AWARDCS cs = new CProto.CMD_ENLIVEN_GET_AWARDCS();
            cs.m_uiAwardID = (uint)GetAwardIDByItemID(awardId);
            cs.Cmd = (int)CProto.CNET_CSCmd.CMD_ENLIVEN_GET_AWARDCS;
            GameOnlineManager.MainConnection.SendMsg(cs);
        }

        /// <summary>
        /// Scans every quest without stopping early, so if IDs repeat, the last match is returned;
        /// returns null when no quest matches.
        /// </summary>
        public CProto.SDailyQuest FindQuestByID(uint questID)
        {
            CProto.SDailyQuest ret = null;
            foreach (CProto.SDailyQuest q in _quests)
            {
                if (q.m_uiID == questID)
                {
                    ret = q;
                }
            }
            return ret;
        }

        /// <summary>
        /// Matches server award entries by item ID: awardID selects a table row, and an entry
        /// matches when its m_uiID equals that row's itemID. The last match wins, and null comes
        /// back when nothing matches.
        /// </summary>
        CProto.SDailyAward FindAwardByID(uint awardID)
        {
            CProto.SDailyAward ret = null;
            foreach (CProto.SDailyAward a in _awards)
            {
                DailyEnlivenAwardData availd = _awardData.GetData((short)awardID) as DailyEnlivenAwardData;
                if (a.m_uiID == availd.itemID)
                {
                    ret = a;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sorts in place with DailyQuestComparer; a null list is left as it is.
        /// </summary>
        void SortDailyQuest()
        {
            if (_quests != null)
            {
                Array.Sort(_quests, new DailyQuestComparer());
            }
        }

        short GetAwardIDByItemID(uint itemID)
        {
            short ret = 0;
            List<object> keyList = null;
            // Keys are walked in the order the table supplies them, the first row whose itemID
            // matches wins, and 0 is returned when no row matches.
            _awardData.GetKeyList(ref keyList);
            for (int i = 0; i < keyList.Count; ++i)
            {
                short key = Convert.ToInt16(keyList[i]);
                DailyEnlivenAwardData value = _awardData.GetData(key) as DailyEnlivenAwardData;
                if (value.itemID == itemID)
                {
                    ret = key;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Orders quests by ascending required level from the quest table. It resolves rows through
        /// Module&lt;DailyGoalManager&gt;.Instance rather than through the manager doing the sort,
        /// so it depends on that module instance existing.
        /// </summary>
        internal class DailyQuestComparer : IComparer<CProto.SDailyQuest>
        {
            #region IComparer<SDailyQuest> Members

            public int Compare(CProto.SDailyQuest a, CProto.SDailyQuest b)
            {
                DailyEnlivenQuestData A = Module<DailyGoalManager>.Instance.GetQuestData((short)a.m_uiID);
                DailyEnlivenQuestData B = Module<DailyGoalManager>.Instance.GetQuestData((short)b.m_uiID);
                if (A != null && B != null)
                {
                    return A.level.CompareTo(B.level);
                }
                // A quest with no table row compares equal to every other quest. Array.Sort is
                // unstable, so equal quests may come out in any order.
                return 0;
            }

            #endregion
        }
    }
}
