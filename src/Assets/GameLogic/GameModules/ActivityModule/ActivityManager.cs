/*
 * Tracks the game activities the server reports and handles entering them. It also shows boss
 * settlement rankings and manages delayed-reward recovery. The constructor registers the network
 * handlers, loads the ActivityData and ActivityDelayedRewardData tables, and then sends the
 * activity query and the delayed-reward list request; the replies come back asynchronously through
 * the handlers. OnActivityInfo and OnActivityChange rebuild or patch the shared _actInfoData list,
 * fill in text from the table, run UniqueGangBattleAct and raise _activityStateChange.
 * RequestEnterActivity records the requested activity so that OnEnterActivity can explain a level
 * refusal. A warp-out notice only sets a flag, which OnMonsterEventDispose later consumes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CProto;
using Assets.GameLogic.Data;
using Assets.Core.DataManager;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.Core;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.DungeonModule;

namespace Assets.GameLogic.GameModules.ActivityModule
{
    public class ActivityManager : IDisposable
    {
        /// <summary>
        /// Raised with the live _actInfoData list itself, not a copy, after a full refresh, after a
        /// change notice, and when an enter reply with result 6 changes an entry's nStartState.
        /// </summary>
        public delegate void ActivityStateChange(List<STActivityInfo> actInfoData);
        /// <summary>
        /// the event fire when the activity data is fetched
        /// </summary>
        public event ActivityStateChange _activityStateChange;

        /// <summary>
        /// Raised only when an enter reply carries result 0 or 4, after _nActivityId has been set
        /// to the id in that reply.
        /// </summary>
        public delegate void enteredActivity();
        /// <summary>
        /// the event occurs when entered the activity
        /// </summary>
        public event enteredActivity _enteredActivity;
        /// <summary>
        /// Raised by RequestEnterActivity after the warp request is sent; the argument is null when
        /// the requested id is not in _actInfoData.
        /// </summary>
        public delegate void requestEnterActivity(STActivityInfo actInfo);
        /// <summary>
        /// the event occurs when sent request to play the activity
        /// </summary>
        public event requestEnterActivity _requestEnterActivity;

        //fields
        private CProto.ActivityRewardRecoveryInfo[] _delayedRewardActivities;
        
        /// <summary>
        /// Static activity table keyed by a short base id; OnActivityInfo, OnActivityChange and
        /// UniqueGangBattleAct read names, descriptions and level ranges from it.
        /// </summary>
        private DataManager<ActivityData> _actData = new DataManager<ActivityData>();
        /// <summary>
        /// Delayed-reward table; GetDelayedRewardDataByActivityID searches it by each row's
        /// activityID field, not by its key.
        /// </summary>
        private DataManager<ActivityDelayedRewardData> _delayedRewardData = new DataManager<ActivityDelayedRewardData>();
        /// <summary>
        /// Live activity list: OnActivityInfo clears and refills it, OnActivityChange patches or
        /// appends entries, and UniqueGangBattleAct removes and re-adds the gang battle display
        /// entry.
        /// </summary>
        private List<STActivityInfo> _actInfoData = new List<STActivityInfo>();
        /// <summary>
        /// Activity passed to the last RequestEnterActivity that actually sent a request, or null
        /// when the id was not found; OnEnterActivity reads it for result 5.
        /// </summary>
        private STActivityInfo _lastRequestEnterAct = null;
        /// <summary>
        /// Set when a request is sent, and overwritten with the server's id when an enter reply
        /// succeeds.
        /// </summary>
        public int _nActivityId = 0;
        /// <summary>
        /// Set by the warp-out message; OnMonsterEventDispose reads it and then clears it.
        /// </summary>
        public bool _NeedWarpOut = false;
        /// <summary>
        /// Backing value for openActivityType; it starts at 0, which is
        /// OpenActivityType.DefaultAll.
        /// </summary>
        private int _openActivityType = 0;
        /// <summary>Values of openActivityType (ActivityButton.activityType): 0 lists every activity.</summary>
        public static class OpenActivityType
        {
            public const int DefaultAll = 0;
        }
        
        //constructor
        public ActivityManager()
        {
            // Dispose unregisters each of these handlers with the same id and method; new delegate
            // instances compare equal by target and method, so removal matches.
            GameOnlineManager.MainConnection.RegisterMsg(14600, new PkgMsgEventHandler(OnActivityInfo));
            GameOnlineManager.MainConnection.RegisterMsg(14601, new PkgMsgEventHandler(OnEnterActivity));
            GameOnlineManager.MainConnection.RegisterMsg(14602, new PkgMsgEventHandler(OnActivityChange));
            GameOnlineManager.MainConnection.RegisterMsg(14603, new PkgMsgEventHandler(OnActivityWarpOut));

            GameOnlineManager.MainConnection.RegisterMsg(18016, new PkgMsgEventHandler(OnQueryGangBossSettle));
            GameOnlineManager.MainConnection.RegisterMsg(14604, new PkgMsgEventHandler(OnGangBossHitCount));
            GameOnlineManager.MainConnection.RegisterMsg(14605, new PkgMsgEventHandler(OnQueryWorldBossSettle));
            GameOnlineManager.MainConnection.RegisterMsg(14606, new PkgMsgEventHandler(OnDelayedActivitiesList));
            GameOnlineManager.MainConnection.RegisterMsg(14607, new PkgMsgEventHandler(OnGetDelayedReward));
            
            // Both tables are loaded before any query is sent, so the reply handlers can look up
            // rows.
            _actData.Load("Data/ActivityData");
            _delayedRewardData.Load("Data/ActivityDelayedRewardData");
            // The replies to these two requests arrive later through OnActivityInfo and
            // OnDelayedActivitiesList.
            QueryActInfo();

            RequestDelayedActivitiesList();

            //test data
            _delayedRewardActivities = new CProto.ActivityRewardRecoveryInfo[4];

            CProto.ActivityRewardRecoveryInfo info = new CProto.ActivityRewardRecoveryInfo();
            info.m_BaseID = 2;
            info.m_cHasGot = 0;
            info.m_cState = 2;
            info.m_dwStartTime = 1150;
            info.m_dwEndTime = 1200;
            _delayedRewardActivities[0] = info;

            info = new CProto.ActivityRewardRecoveryInfo();
            info.m_BaseID = 3;
            info.m_cHasGot = 1;
            info.m_cState = 2;
            info.m_dwStartTime = 1250;
            info.m_dwEndTime = 1300;
            _delayedRewardActivities[1] = info;

            info = new CProto.ActivityRewardRecoveryInfo();
            info.m_BaseID = 4;
            info.m_cHasGot = 1;
            info.m_cState = 0;
            info.m_dwStartTime = 1350;
            info.m_dwEndTime = 1400;
            _delayedRewardActivities[2] = info;

            info = new CProto.ActivityRewardRecoveryInfo();
            info.m_BaseID = 5;
            info.m_cHasGot = 0;
            info.m_cState = 1;
            info.m_dwStartTime = 1650;
            info.m_dwEndTime = 1700;
            _delayedRewardActivities[3] = info;
            _delayedRewardActivities = null;

        }

        public delegate void OnRequestDelayedRewardActivityListDelegate();
        public event OnRequestDelayedRewardActivityListDelegate OnRequestDelayedRewardActivityListEvent;

        public delegate void DelayedRewardActivityListChangeDelegate();
        public event DelayedRewardActivityListChangeDelegate DelayedRewardActivityListChangeEvent;
        

        /// <summary>
        /// Latest array received from OnDelayedActivitiesList or OnGetDelayedReward; it stays null
        /// until one of those replies arrives.
        /// </summary>
        public CProto.ActivityRewardRecoveryInfo[] DelayedRewardActivities
        {
            get 
            {
                return _delayedRewardActivities;
            }
        }

        /// <summary>
        /// Clears the list, so GetActInfo returns an empty list afterwards, and drops the
        /// subscribers of _activityStateChange.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(14600, new PkgMsgEventHandler(OnActivityInfo));
            GameOnlineManager.MainConnection.UnregisterMsg(14601, new PkgMsgEventHandler(OnEnterActivity));
            GameOnlineManager.MainConnection.UnregisterMsg(14602, new PkgMsgEventHandler(OnActivityChange));
            GameOnlineManager.MainConnection.UnregisterMsg(14603, new PkgMsgEventHandler(OnActivityWarpOut));
            GameOnlineManager.MainConnection.UnregisterMsg(18016, new PkgMsgEventHandler(OnQueryGangBossSettle));
            GameOnlineManager.MainConnection.UnregisterMsg(14604, new PkgMsgEventHandler(OnGangBossHitCount));
            GameOnlineManager.MainConnection.UnregisterMsg(14605, new PkgMsgEventHandler(OnQueryWorldBossSettle));
            GameOnlineManager.MainConnection.UnregisterMsg(14606, new PkgMsgEventHandler(OnDelayedActivitiesList));
            GameOnlineManager.MainConnection.UnregisterMsg(14607, new PkgMsgEventHandler(OnGetDelayedReward));
            _actInfoData.Clear();
            _activityStateChange = null;
        }

        /// <summary>
        /// fetch the the activity information from server
        /// </summary>
        /// <returns></returns>
        public List<STActivityInfo> GetActInfo()
        {
            // Returns the live list rather than a copy, so callers see later refreshes and
            // removals.
            return _actInfoData;
        }

        /// <summary>
        /// fetch the the activity whose referred by queryString
        /// </summary>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public List<STActivityInfo> GetActInfo(string queryString)
        {
            // Uses an exact, case-sensitive match. Entries with no table row keep the default
            // queryString. Returns an empty list when nothing matches.
            List<STActivityInfo> actInfos = new List<STActivityInfo>();
            foreach (STActivityInfo info in _actInfoData)
            {
                if (info.queryString == queryString)
                {
                    actInfos.Add(info);
                }
            }
            return actInfos;
        }

        /// <summary>
        /// fetch the actvity information by the activitiy ID
        /// </summary>
        /// <param name="nId"></param>
        /// <returns></returns>
        public STActivityInfo LookupActInfo(int nId)
        {
            // Linear scan that returns the first entry whose nBaseId equals the id, or null.
            STActivityInfo found = null;
            foreach (STActivityInfo info in _actInfoData)
            {
                if (info.nBaseId == (ulong)nId)
                {
                    found = info;
                    break;
                }
            }
            return found;
        }

        //sent the query activity info request to server
        public void QueryActInfo()
        {
            CMD_QUERY_ACTIVITYCS req = new CMD_QUERY_ACTIVITYCS();
            req.Cmd = 14600;
            // Sends an array length of 0; the one-byte buffer holds a single zero byte.
            req.m_queryKey_arraylen = 0;
            req.m_queryKey = new byte[1];
            req.m_queryKey[0] = 0;
            GameOnlineManager.MainConnection.SendMsg(req);
        }

        /// <summary>
        /// Handles the full list reply: it replaces every entry, using m_activityInfo_arraylen as
        /// the count rather than the array's length.
        /// </summary>
        void OnActivityInfo(ref byte[] data, int msgLen)
        {
            CMD_QUERY_ACTIVITYSC msgSc = new CMD_QUERY_ACTIVITYSC();
            msgSc.Decode(ref data, 0, msgLen);

            int nLen = msgSc.m_activityInfo_arraylen;
            
            //prepare the activity information data from message
            _actInfoData.Clear();
            for (int i = 0; i < nLen; i++)
            {
                ActivityInfo info = msgSc.m_activityInfo[i];
                STActivityInfo stActInfo = new STActivityInfo();
                stActInfo.nBaseId = msgSc.m_activityInfo[i].m_BaseID;
                stActInfo.nStartTime = msgSc.m_activityInfo[i].m_dwStartTime;
                stActInfo.nEndTime = msgSc.m_activityInfo[i].m_dwEndTime;
                // Only the byte value 1 maps to true; every other value gives false.
                stActInfo.bOpen = msgSc.m_activityInfo[i].m_cOpen == 1 ? true : false;
                stActInfo.bAllDay = msgSc.m_activityInfo[i].m_cAllDay == 1 ? true : false;
                stActInfo.nStartState = msgSc.m_activityInfo[i].m_cStart;
                stActInfo.nHPPercent = (int)msgSc.m_activityInfo[i].m_dwBlossHP;

                // The base id is narrowed to short to form the table key. An entry without a table
                // row keeps its default name, description, levels and queryString.
                ActivityData activityData = _actData.GetData((short)stActInfo.nBaseId) as ActivityData;
                if (activityData != null)
                {
                    stActInfo.strName = activityData.activityName;
                    stActInfo.strDesc = activityData.desc;
                    stActInfo.strIcon = activityData.activityIcon;
                    stActInfo.minLevel = activityData.minLevel;
                    stActInfo.maxLevel = activityData.maxLevel;
                    stActInfo.dontShowInMainUI = activityData.dontShowInMainUI;
                    stActInfo.queryString = activityData.queryString;
                }
                // Ids of 10000 or more override the table: queryString becomes "gangbattle" and
                // the entry is hidden from the main UI. For example, id 10005 gets "gangbattle"
                // with dontShowInMainUI set to 1.
                if (stActInfo.nBaseId >= 10000)
                {
                    stActInfo.queryString = "gangbattle";
                    stActInfo.dontShowInMainUI = 1;
                }
                _actInfoData.Add(stActInfo);
            }
            // Runs before the event is raised, so subscribers see the gang battle display entry.
            UniqueGangBattleAct();
            if (_activityStateChange != null)
            {
                _activityStateChange(_actInfoData);
            }
        }
        /// <summary>
        /// Removes every "gangbattleshow" entry, then appends one display copy of the first open
        /// entry whose id is 10000 or more. For example, with 10001 closed and 10002 open, the copy
        /// carries id 10002. Matches are gathered first and removed afterwards, so the list does
        /// not shift during the indexed scan.
        /// </summary>
        void UniqueGangBattleAct()
        {
            List<STActivityInfo> deleteInfo = new List<STActivityInfo>();
            for (int i = 0; i < _actInfoData.Count; i++)
            {
                STActivityInfo lookup = _actInfoData[i];
                if (lookup.queryString == "gangbattleshow")
                {
                    deleteInfo.Add(lookup);
                }
            }
            for (int i = 0; i < deleteInfo.Count; i++)
            {
                _actInfoData.Remove(deleteInfo[i]);
            }
            for (int i = 0; i < _actInfoData.Count; i++)
            {
                STActivityInfo lookup = _actInfoData[i];
                if (lookup != null && lookup.nBaseId >= 10000)//gangBattle
                {
                    if (lookup.bOpen == false)
                    {
                        continue;
                    }
                    // The display text comes from table row 100, not from the entry's own id. If
                    // row 100 is missing, the copy keeps its default name and queryString, and
                    // dontShowInMainUI is left at its default.
                    ActivityData gangBattleFit = _actData.GetData(100) as ActivityData;
                    STActivityInfo stActInfo = new STActivityInfo();
                    stActInfo.nBaseId = lookup.nBaseId;
                    stActInfo.nStartTime = lookup.nStartTime;
                    stActInfo.nEndTime = lookup.nEndTime;
                    stActInfo.bOpen = lookup.bOpen;
                    stActInfo.bAllDay = lookup.bAllDay;
                    stActInfo.nStartState = lookup.nStartState;
                    stActInfo.nHPPercent = lookup.nHPPercent;
                    if (gangBattleFit != null)
                    {
                        stActInfo.strName = gangBattleFit.activityName;
                        stActInfo.strDesc = gangBattleFit.desc;
                        stActInfo.strIcon = gangBattleFit.activityIcon;
                        stActInfo.minLevel = gangBattleFit.minLevel;
                        stActInfo.maxLevel = gangBattleFit.maxLevel;
                        stActInfo.dontShowInMainUI = 0;
                        stActInfo.queryString = "gangbattleshow";
                    }
                    _actInfoData.Add(stActInfo);
                    // Stops after the first open match; this also keeps the loop from reaching the
                    // copy it just appended.
                    break;
                }
            }
        }
        /// <summary>
        /// The body is decoded but only the flag is recorded; the actual warp happens in
        /// OnMonsterEventDispose.
        /// </summary>
        void OnActivityWarpOut(ref byte[] data, int msgLen)
        {
            CMD_NEEDWARPOUT_ACTIVITYSC msgSc = new CMD_NEEDWARPOUT_ACTIVITYSC();
            msgSc.Decode(ref data, 0, msgLen);
            _NeedWarpOut = true;
        }

        /// <summary>
        /// The reply is handled by OnQueryGangBossSettle.
        /// </summary>
        public void QueryGangBossSettle()
        {
            CMD_SSID_GANG_BOSS_SETTLE_QUERYCS req = new CMD_SSID_GANG_BOSS_SETTLE_QUERYCS();
            req.Cmd = 18016;
            req.m_dummy = 0;
            GameOnlineManager.MainConnection.SendMsg(req);
        }
        /// <summary>
        /// The reply is handled by OnQueryWorldBossSettle.
        /// </summary>
        public void QueryWorldBossSettle(int nActId)
        {
            CMD_ACTIVITY_QUERYSETTLECS req = new CMD_ACTIVITY_QUERYSETTLECS();
            req.Cmd = 14605;
            req.m_ActivityID= nActId;
            GameOnlineManager.MainConnection.SendMsg(req);
        }

        /// <summary>
        /// Notify the boss hit count
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        void OnGangBossHitCount(ref byte[] data, int msgLen)
        {
            CMD_ACTIVITY_BOSSHITCOUNTSC msgSc = new CMD_ACTIVITY_BOSSHITCOUNTSC();
            msgSc.Decode(ref data, 0, msgLen);

            // The notice shows 10 minus the server's hit count; for example, a count of 3 displays
            // 7.
            string msg = string.Format(Localization.GetString("activity_gangbossleftcount"), 10 - msgSc.m_BossHitCount);
            UIMsgCenter.SystemNotify(msg);
        }

        /// <summary>
        /// query the worldboss settle
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        void OnQueryWorldBossSettle(ref byte[] data, int msgLen)
        {
            // Acts only on result 1; any other result is ignored with no message.
            CMD_ACTIVITY_QUERYSETTLESC msgSc = new CMD_ACTIVITY_QUERYSETTLESC();
            msgSc.Decode(ref data, 0, msgLen);
            if (msgSc.m_cResult == 1)
            {
                string selfName = Module<CharacterManager>.Instance.MasterPlayer().name;
                
                // The player's rank defaults to the player count plus one, and both coin amounts
                // to 0. The search then matches the master player's name and takes the list
                // position as the rank. For example, with 8 players and no match, the rank shown
                // is 9.
                msgSc.m_stGangBossSettle.m_wMyRank = (ushort)(msgSc.m_stGangBossSettle.m_players_arraylen + 1);
                msgSc.m_stGangBossSettle.m_mySettlement.m_dwGoldCoin = 0;
                msgSc.m_stGangBossSettle.m_mySettlement.m_dwMineCoin = 0;
                for (int i = 0; i < msgSc.m_stGangBossSettle.m_players_arraylen; i++)
                {
                    if (WelnoRio.ConvertToString(msgSc.m_stGangBossSettle.m_players[i].m_szName) == selfName)
                    {
                        msgSc.m_stGangBossSettle.m_wMyRank = (ushort)(i + 1);
                        // m_settlement is read at the same index as m_players, so the two arrays
                        // are treated as parallel.
                        msgSc.m_stGangBossSettle.m_mySettlement.m_dwGoldCoin = msgSc.m_stGangBossSettle.m_settlement[i].m_dwGoldCoin;
                        msgSc.m_stGangBossSettle.m_mySettlement.m_dwMineCoin = msgSc.m_stGangBossSettle.m_settlement[i].m_dwMineCoin;
                        break;
                    }
                }
                // The edited settlement is handed to the view through a static field before the
                // rank UI is opened.
                KillBossRankUIView.SettleInfo = msgSc.m_stGangBossSettle;
                MainUI.Instance.ShowUIBlock("KillBossRankUI", true);
            }
        }
        /// <summary>
        /// Same flow as the world boss handler, except that the player's coins are not zeroed
        /// first. When the name is not found, the decoded values stay as they are.
        /// </summary>
        void OnQueryGangBossSettle(ref byte[] data, int msgLen)
        {
            CMD_SSID_GANG_BOSS_SETTLE_QUERYSC msgSc = new CMD_SSID_GANG_BOSS_SETTLE_QUERYSC();
            msgSc.Decode(ref data, 0, msgLen);
            if (msgSc.m_cResult == 1)
            {
                string selfName = Module<CharacterManager>.Instance.MasterPlayer().name;

                msgSc.m_stGangBossSettle.m_wMyRank = (ushort)(msgSc.m_stGangBossSettle.m_players_arraylen + 1);
                for (int i = 0; i < msgSc.m_stGangBossSettle.m_players_arraylen; i++)
                {
                    if (WelnoRio.ConvertToString(msgSc.m_stGangBossSettle.m_players[i].m_szName) == selfName)
                    {
                        msgSc.m_stGangBossSettle.m_wMyRank = (ushort)(i + 1);
                        msgSc.m_stGangBossSettle.m_mySettlement.m_dwGoldCoin = msgSc.m_stGangBossSettle.m_settlement[i].m_dwGoldCoin;
                        msgSc.m_stGangBossSettle.m_mySettlement.m_dwMineCoin = msgSc.m_stGangBossSettle.m_settlement[i].m_dwMineCoin;
                        break;
                    }
                }
                KillBossRankUIView.SettleInfo = msgSc.m_stGangBossSettle;
                MainUI.Instance.ShowUIBlock("KillBossRankUI", true);
            }
        }

        /// <summary>
        /// Starts the delayed warp only when the warp-out flag is set, and clears the flag in every
        /// case, so a warp that is skipped is not retried.
        /// </summary>
        public void OnMonsterEventDispose()
        {
            if (_NeedWarpOut)
            {
                ResourceMgr.Instance.RunTask(DelayLoadMainCity());
            }
            _NeedWarpOut = false;
        }

        /// <summary>
        /// Waits 0.5 seconds, then warps to the main city only if the world map module exists and
        /// is not warping, the scene is not loading, and the dungeon module exists. Otherwise it
        /// does nothing.
        /// </summary>
        public IEnumerator DelayLoadMainCity()
        {
            yield return new WaitForSeconds(0.5f);
            if (Module<WorldmapModule>.Instance != null && Module<WorldmapModule>.Instance.InWarping == false)
            {
                if (SceneLoading.Instance != null && SceneLoading.Instance.IsLoading() == false)
                {
                    if (Module<DungeonModule.DungeonModule>.Instance != null)
                    {
                        Module<WorldmapModule>.Instance.WarpMainCity();
                    }
                }
            }
        }
        /// <summary>
        /// notify client that a activity has changed its state (NOT start or end)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        void OnActivityChange(ref byte[] data, int msgLen)
        {
            CMD_CHANGE_ACTIVITYSC msgSc = new CMD_CHANGE_ACTIVITYSC();
            msgSc.Decode(ref data, 0, msgLen);

            STActivityInfo info = null;
            foreach (STActivityInfo n in _actInfoData)
            {
                if (n.nBaseId == msgSc.m_activityInfo.m_BaseID)
                {
                    info = n;
                    break;
                }
            }
            if (info == null)
            {
                info = new STActivityInfo();
                _actInfoData.Add(info);
            }
            info.nBaseId = msgSc.m_activityInfo.m_BaseID;
            info.nStartTime = msgSc.m_activityInfo.m_dwStartTime;
            info.nEndTime = msgSc.m_activityInfo.m_dwEndTime;
            info.bOpen = (msgSc.m_activityInfo.m_cOpen == 1 ? true : false);
            info.bAllDay = (msgSc.m_activityInfo.m_cAllDay == 1 ? true : false);
            info.nStartState = msgSc.m_activityInfo.m_cStart;
            // Only the name and description are copied from the table here.
            ActivityData data0 = _actData.GetData((short)info.nBaseId) as ActivityData;
            if (data0 != null)
            {
                info.strName = data0.activityName;
                info.strDesc = data0.desc;
            }
            UniqueGangBattleAct();
            if (_activityStateChange != null)
            {
                _activityStateChange(_actInfoData);
            }
        }
        /// <summary>
        /// request to enter a specific activity
        /// </summary>
        /// <param name="nActId"></param>
        public void RequestEnterActivity(uint nActId)
        {
            CMD_WORLDMAP_WARPCS req = new CMD_WORLDMAP_WARPCS();
            req.Cmd = 12902;
            // The id is narrowed to ushort; for example, 70000 becomes 4464.
            req.m_dwActivityID = (ushort)nActId;

            STActivityInfo info = LookupActInfo((int)nActId);
            if (info != null)
            {
                // Gang battle entries open TransitionAGUI instead of sending the request.
                // _lastRequestEnterAct and _nActivityId stay unchanged, and no event is raised.
                if (info.queryString == "gangbattle" || info.queryString == "gangbattleshow")
                {
                    MainUI.Instance.ShowUIBlock("TransitionAGUI", true);
                    return;
                }
            }


            // Stored even when null, so that a result 5 reply falls back to the generic level
            // message.
            _lastRequestEnterAct = info;

            GameOnlineManager.MainConnection.SendMsg(req);

            // Tells the UI to wait for message 14601, which OnEnterActivity handles.
            UIMsgCenter.WaitForNetMsg(14601, 1.5f, 20.0f);
            //waiting
            _nActivityId = (int)nActId;
            if (_requestEnterActivity != null)
            {
                _requestEnterActivity(_lastRequestEnterAct);
            }
        }

        public int GetActivityId()
        {
            return _nActivityId;
        }

        /// <summary>
        /// Branches on the result code, and codes without a branch show nothing. Results 0 and 4
        /// record the id and raise _enteredActivity. Result 6 marks the local entry with
        /// nStartState 2 and raises the change event only if the value changed. Activity 99 has its
        /// own close message for results 6 and 9, and for result 1 when the world map is not open.
        /// Result 9 for any other id shows nothing.
        /// </summary>
        void OnEnterActivity(ref byte[] data, int msgLen)
        {
            CMD_ENTER_ACTIVITYSC msgSc = new CMD_ENTER_ACTIVITYSC();
            msgSc.Decode(ref data, 0, msgLen);
            if (msgSc.m_Result == 7)
            {
                UIMsgCenter.Notify(Localization.GetString("activity_gangbosscount"));
            }
            else if (msgSc.m_Result == 1)
            {
                if (WorldMapView.Instance.Opened())
                {
                    UIMsgCenter.Notify(Localization.GetString("activity_gangclose"));
                }
                else
                {
                    if (msgSc.m_ActivityID == 99)
                    {
                        UIMsgCenter.Notify(Localization.GetString("activity_lordboss_close"));
                    }
                    else
                    {
                        UIMsgCenter.Notify(Localization.GetString("activity_warning_close"));
                    }

                }
            }
            else if (msgSc.m_Result == 8)
            {
                UIMsgCenter.Notify(Localization.GetString("activity_nogang"));
            }
            else if (msgSc.m_Result == 6)
            {
                if (msgSc.m_ActivityID == 99)
                {
                    UIMsgCenter.Notify(Localization.GetString("activity_lordboss_close"));
                }
                else
                {
                    UIMsgCenter.Notify(Localization.GetString("activity_warning_bosskilled"));
                }
                STActivityInfo info = LookupActInfo(msgSc.m_ActivityID);
                if (info != null)
                {
                    if (info.nStartState != 2)
                    {
                        info.nStartState = 2;
                        if (_activityStateChange != null)
                        {
                            _activityStateChange(_actInfoData);
                        }
                    }
                }
            }
            else if (msgSc.m_Result == 5)
            {
                if (_lastRequestEnterAct != null)
                {
                    // The level is compared against the table's min and max level.
                    uint uLevel = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
                    // Compares the level with the range of the last requested activity. For
                    // example, with minLevel 30 and level 25, the min message shows 30. A level
                    // inside the range gets the generic message.
                    if (uLevel < _lastRequestEnterAct.minLevel)
                    {
                        UIMsgCenter.Notify(string.Format(Localization.GetString("activity_warning_level_min"), 
                            _lastRequestEnterAct.minLevel));
                    }
                    else if (uLevel > _lastRequestEnterAct.maxLevel)
                    {
                        UIMsgCenter.Notify(string.Format(Localization.GetString("activity_warning_level_max"), 
                            _lastRequestEnterAct.maxLevel));
                    }
                    else
                    {
                        UIMsgCenter.Notify(Localization.GetString("activity_warning_level"));
                    }
                }
                else
                {
                    UIMsgCenter.Notify(Localization.GetString("activity_warning_level"));
                }
            }
            else if (msgSc.m_Result == 0 || msgSc.m_Result == 4)
            {
                _nActivityId = msgSc.m_ActivityID;
                if (_enteredActivity != null)
                {
                    _enteredActivity();
                }
            }
            else if (msgSc.m_Result == 9)
            {
                if( msgSc.m_ActivityID == 99 )
                {
                    UIMsgCenter.Notify(Localization.GetString("activity_lordboss_close"));
                }
            }
        }

        public int openActivityType { get { return _openActivityType; } set { _openActivityType = value; } }

        /// <summary>
        /// Replaces the array with the reply's array, then raises the list event and then the
        /// change event, in that order.
        /// </summary>
        void OnDelayedActivitiesList(ref byte[] data, int msgLen)
        {
            CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC msgsc = new CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC();
            msgsc.Decode(ref data, 0, msgLen);
            _delayedRewardActivities = msgsc.m_activityRewardRecoveryInfo;
            FireDelayedRewardActivityListEvent();
            FireDelayedRewardActivityListChangeEvent();
        }

        /// <summary>
        /// The reply is handled by OnDelayedActivitiesList.
        /// </summary>
        public void RequestDelayedActivitiesList()
        {
            CMD_QUERY_ACTIVITY_REWARD_RECOVERYCS msgcs = new CMD_QUERY_ACTIVITY_REWARD_RECOVERYCS();
            msgcs.m_dummy = 0;
            msgcs.Cmd = 14606;
            GameOnlineManager.MainConnection.SendMsg(msgcs);
        }

        /// <summary>
        /// Builds a notice line for each nonzero gold, exp and contribution amount and for each
        /// known item. If any lines exist, it puts a header first: the perfect header for type 1,
        /// the free header otherwise. For example, 500 gold, 0 exp and one item gives a header plus
        /// 2 lines. It then shows a warning for results 1 to 4, stores the reply's array and raises
        /// only the change event.
        /// </summary>
        void OnGetDelayedReward(ref byte[] data, int msgLen)
        {
            CMD_QUERY_GET_ACTIVITY_REWARDSC msgsc = new CMD_QUERY_GET_ACTIVITY_REWARDSC();
            msgsc.Decode(ref data, 0, msgLen);

            byte getResult = msgsc.m_cResult;
            int actId = msgsc.m_nActID;
            byte type = msgsc.m_cType;

            List<string> testmsgs = new List<string>();
            if (msgsc.m_nGold != 0)
            {
                testmsgs.Add(string.Format(Localization.GetString("activity_delayedreward_notify_congratulation"),
                    msgsc.m_nGold, Localization.GetString("activity_delayedreward_coin")));
            }
            if (msgsc.m_nExp != 0)
            {
                testmsgs.Add(string.Format(Localization.GetString("activity_delayedreward_notify_congratulation"),
                    msgsc.m_nExp, Localization.GetString("activity_delayedreward_exp")));
            }
            if (msgsc.m_nContribution != 0)
            {
                testmsgs.Add(string.Format(Localization.GetString("activity_delayedreward_notify_congratulation"),
                    msgsc.m_nContribution, Localization.GetString("activity_delayedreward_star")));
            }
            if (msgsc.m_nItemID_arraylen > 0 && msgsc.m_nItemID != null)
            {
                // The loop runs over m_nItemID.Length rather than the arraylen field. An item is
                // skipped when its id has no data or when no matching count exists.
                for (int i = 0; i < msgsc.m_nItemID.Length; i++)
                {
                    //这里还有一个id->name的过程
                    ItemData item = Module<PackObjManager>.Instance.GetItemData((short)msgsc.m_nItemID[i]);
                    if (item != null && msgsc.m_nItemCnt != null && msgsc.m_nItemCnt.Length > i)
                    {
                        testmsgs.Add(string.Format(Localization.GetString("activity_delayedreward_notify_congratulation"),
                            msgsc.m_nItemCnt[i], item.name));
                    }
                }
            }
            if (testmsgs.Count > 0)
            {
                string header = (type == 1) ? Localization.GetString("activity_delayedreward_notify_perfectreward") :
                    Localization.GetString("activity_delayedreward_notify_freereward");
                testmsgs.Insert(0, header);
                for (int i = 0; i < testmsgs.Count; i++)
                {
                    UIMsgCenter.Notify(testmsgs[i]);
                }
            }

            switch (getResult)
            {
                case 0:
                    break;
                case 1:
                {
                    UIMsgCenter.Warning(Localization.GetString("activity_delayedreward_notify_gotten"));
                    break;
                }
                case 2:
                {
                    UIMsgCenter.Warning(Localization.GetString("activity_delayedreward_notify_bagfull"));
                    break;
                }
                case 3:
                {
                    UIMsgCenter.Warning(Localization.GetString("activity_delayedreward_notify_lackcrystal"));
                    break;
                }
                case 4:
                {
                    UIMsgCenter.Warning(Localization.GetString("activity_delayedreward_notify_error"));
                    break;
                }
            }
            _delayedRewardActivities = msgsc.m_activityRewardRecoveryInfo;
            FireDelayedRewardActivityListChangeEvent();

        }

        /// <summary>
        /// isPerfect sends type 1, otherwise 0; the reply's type picks the notice header.
        /// </summary>
        public void RequestDelayedReward(int activityID, bool isPerfect)
        {
            CMD_QUERY_GET_ACTIVITY_REWARDCS msgcs = new CMD_QUERY_GET_ACTIVITY_REWARDCS();
            msgcs.m_nActID = activityID;
            msgcs.m_cType = (byte)((isPerfect ? 1 : 0));
            msgcs.Cmd = 14607;
            GameOnlineManager.MainConnection.SendMsg(msgcs);
        }

        /// <summary>
        /// Converts every key to short and scans the rows, returning the first row whose activityID
        /// matches, or null.
        /// </summary>
        public ActivityDelayedRewardData GetDelayedRewardDataByActivityID(int activityID)
        {
            ActivityDelayedRewardData data = null;
            List<object> keylists = null;
            _delayedRewardData.GetKeyList(ref keylists);
            for (int i = 0; i < keylists.Count; i++)
            {
                short key = Convert.ToInt16(keylists[i]);
                ActivityDelayedRewardData rewardData = _delayedRewardData.GetData(key) as ActivityDelayedRewardData;
                if (rewardData != null && rewardData.activityID == activityID)
                {
                    data = rewardData;
                    break;
                }
            }
            return data;
        }

        public  ActivityData GetActivityDataByID(short activityID)
        {
            // Returns the table row for the id, or null when the row is missing or is not
            // ActivityData.
            return _actData.GetData(activityID) as ActivityData;
        }
        public bool DelayedRewardActivityAvailable()
        {
            // An array of length zero from the server counts as unavailable, the same as null.
            return _delayedRewardActivities != null && _delayedRewardActivities.Length > 0;
        }


        void FireDelayedRewardActivityListEvent()
        {
            if (OnRequestDelayedRewardActivityListEvent != null)
            {
                OnRequestDelayedRewardActivityListEvent();
            }
        }
        void FireDelayedRewardActivityListChangeEvent()
        {
            if (DelayedRewardActivityListChangeEvent != null)
            {
                DelayedRewardActivityListChangeEvent();
            }
        }
    }

}//end namespace
