/*
 * Client side of the tower mode. It sends requests for tower info, fights, rewards, auto-fight,
 * revival, reset and rankings, and handles the replies to 15101, 15103, 15106 and 15107. Info
 * replies rebuild a BabelInfo snapshot and raise refreshBabelEvent. Fight replies only store the
 * result and evaluation for later polling. A successful reward reply requests fresh info, so the
 * refresh arrives through the info path. Rank replies store the top list and the player's own
 * entry and raise refreshBabelRankEvent. The role and monster tables load in the private
 * constructor, which also captures the master player whose role id goes into several requests.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.DataManager;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.Data;
using CProto;

namespace Assets.GameLogic.GameModules.BabelModule
{
    /// <summary>
    /// Plain snapshot of one tower-info reply; OnInfoWarp sets isDead, ResetTimes and
    /// ItemResetTimes after construction because the constructor does not take them.
    /// </summary>
    public class BabelInfo
    {
        public int TowerIndex;
        public int MonsterIndex;
        public int ReviveTimes;
        public int BestRecord;
        public int Reward;   //The index
        public int GemReward;
        public int PassReward;

        public bool isDead;
        public int ResetTimes;
        public int ItemResetTimes;

        public BabelInfo(int towerIndex, int monsterIndex, int reviveTimes, int bestRecord, int reward, int gemReward, int passReward)
        {
            TowerIndex = towerIndex;
            MonsterIndex = monsterIndex;
            ReviveTimes = reviveTimes;
            BestRecord = bestRecord;
            Reward = reward;
            GemReward = gemReward;
            PassReward = passReward;
        }
    }

    public class BabelManager : IDisposable
    {
        /// <summary>BabelState: the last fight result (m_dwResult) or the plain view.</summary>
        public const int BABEL_WIN = 0, BABEL_LOSE = 1, BABEL_NORMAL = 2, BABEL_OVER = 3;

        public DataManager<RoleBaseParam> _roleData = new DataManager<RoleBaseParam>();
        DataManager<MonsterGroupData> _monsterData = new DataManager<MonsterGroupData>();

        //Player's log data
        Player _master = null;
        BabelInfo _currentBabelInfo = null;
        int _babelState = 2;
        int _babelEstimate;
        BabelInfo _oldInfo = null;
        public int SelfRank;
        TowerRank[] _ranks = null;
        TowerRank _selfInfo = null;

        /// <summary>
        /// Private, so the instance comes only through Module&lt;BabelManager&gt;; the handler
        /// registrations here are undone in Dispose.
        /// </summary>
        private BabelManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg(15101, OnInfoWarp);
            GameOnlineManager.MainConnection.RegisterMsg(15103, OnFightWarp);
            GameOnlineManager.MainConnection.RegisterMsg(15106, OnRewardWarp);
            GameOnlineManager.MainConnection.RegisterMsg(15107, OnRankWarp);

            _roleData.Load("Data/RoleBaseParam");
            _monsterData.Load("Data/MonsterGroupData");

            // Init player's data
            _master = Module<CharacterManager>.Instance.MasterPlayer();
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(15101, OnInfoWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(15103, OnFightWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(15106, OnRewardWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(15107, OnRankWarp);
        }

        #region Log Info
        //Request new info from the server
        public void RequestInfo()
        {
            CMD_TOWER_INFOCS msg = new CMD_TOWER_INFOCS();
            msg.m_dwRoleID = _master.GetRoleDBID();
            msg.Cmd = 15101;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        //Record Babel Info
        public BabelInfo CurrentBabelInfo { get { return _currentBabelInfo; } }
        private void OnInfoWarp(ref byte[] data, int msgLen)
        {
            Debug.Log("order feedback");
            CMD_TOWER_INFOSC msg = new CMD_TOWER_INFOSC();
            msg.Decode(ref data, 0, msgLen);
            // A new BabelInfo is built on every reply, so holders of the old reference keep stale
            // values unless they copy OldInfo themselves.
            _currentBabelInfo = new BabelInfo(
                (int)msg.m_dwCurrentTower,
                (int)msg.m_dwMonsterGroupId,
                (int)msg.m_dwRevivalLeft,
                (int)msg.m_dwMyRecord,
                (int)msg.m_dwReword,
                (int)msg.m_dwGemAward,
                (int)msg.m_dwPassAward);
            // Any non-zero role state counts as dead.
            _currentBabelInfo.isDead = (msg.m_dwRoleStat!=0)?true:false;
            _currentBabelInfo.ResetTimes = (int)msg.m_dwResetCnt;
            _currentBabelInfo.ItemResetTimes = (int)msg.m_dwItemResetCnt;
            // A monster group id of -1 skips the regular refresh event; instead the open view
            // shows the top of the tower and the "babel_winall" message.
            if (msg.m_dwMonsterGroupId != -1)
            {
                FireRefreshBabelEvent();
            }  
            else if (BabelUIView.Instance != null && BabelUIView.Instance.Opened())
            {
                BabelUIView.Instance.RefreshTopBabel(_currentBabelInfo);
                UIMsgCenter.Notify(Localization.GetString("babel_winall"), false);
            }
        }

        /// <summary>
        /// Log the fight's info before enter the fight.
        /// </summary>
        /// <param name="tower"></param>
        /// <param name="monster"></param>
        public void RequestFightInfo(int tower, int monster)
        {
            CMD_TOWER_FIGHTCS msg = new CMD_TOWER_FIGHTCS();
            msg.m_dwCurrentTower = tower;
            msg.m_dwMonsterGroupId = monster;
            msg.Cmd = 15103;
            // The fight request is sent first, then the view starts loading the fight if it
            // exists, without waiting for the 15103 reply.
            GameOnlineManager.MainConnection.SendMsg(msg);
            // HACK: UI触发的行为，如果UI也是广义的Gameplay，那么可以当做gameplay逻辑处理
            if(BabelUIView.Instance!=null)
                BabelUIView.Instance.LoadFight();
        }

        /// <summary>
        /// Get fight result.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        private void OnFightWarp(ref byte[] data, int msgLen)
        {
            CMD_TOWER_FIGHTSC msg = new CMD_TOWER_FIGHTSC();
            msg.Decode(ref data, 0, msgLen);
            // No event is raised here; callers read BabelState and BabelEstimate after the fight,
            // and the setter lets them put the state back to BABEL_NORMAL.
            _babelState = (int)msg.m_dwResult;
            _babelEstimate = (int)msg.m_dwEvaluate;
        }

        public int BabelState { get { return _babelState; } set { _babelState = value; } }
        public int BabelEstimate { get { return _babelEstimate; } }        
        public BabelInfo OldInfo{ get { return _oldInfo; } set { _oldInfo = value; } }
        #endregion

        #region Log reward info
        private void OnRewardWarp(ref byte[] data, int msgLen)
        {
            CMD_TOWER_AWARDSC msg = new CMD_TOWER_AWARDSC();
            msg.Decode(ref data, 0, msgLen);
            // Only result 0 counts as success; it triggers a new 15101 request so the reward flags
            // in CurrentBabelInfo come from the server. Other results are ignored silently.
            if ((int)msg.m_dwResult == 0)
            {
                RequestInfo();
                UIMsgCenter.Notify(Localization.GetString("babel_getreward"), false);
            }
        }
        /// <param name="type">1->gem-lv reward, 2->PC money-lv reward</param>
        /// <param name="tower">tower id</param>
        public void RequestRewardInfo(int type,int tower )
        {
            CMD_TOWER_AWARDCS msg = new CMD_TOWER_AWARDCS();
            msg.m_dwType = type;
            msg.m_dwTower = tower;
            msg.Cmd = 15106;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        #endregion

        #region Log Server Warp info
        //Auto
        public void RequestAutoInfo(int tower)
        {
            CMD_TOWER_AUTOCS msg = new CMD_TOWER_AUTOCS();
            msg.m_dwCurrentTower = tower;
            msg.Cmd = 15104;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        //Dead Revival
        public void RequestRevivalInfo()
        {
            CMD_TOWER_REVIVALCS msg = new CMD_TOWER_REVIVALCS();
            msg.m_dwRoleID = _master.GetRoleDBID();
            msg.Cmd = 15105;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        //Babel Reset
        public void RequestReSet()
        {

            CMD_TOWER_RESETCS msg = new CMD_TOWER_RESETCS();
            msg.m_dwRoleID = _master.GetRoleDBID();
            msg.Cmd = 15102;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        #endregion

        #region Log Babel's Rank Info
        public TowerRank[] Ranks { get { return _ranks; } }
        public TowerRank SelfInfo { get { return _selfInfo; } }
        private void OnRankWarp(ref byte[] data, int msgLen)
        {
            CMD_TOWER_RANKSC msg = new CMD_TOWER_RANKSC();
            msg.Decode(ref data, 0, msgLen);
            // When the reply has no top entries, the previous ranks, self info and SelfRank are
            // kept.
            if (msg.m_stTopRankInfo_arraylen > 0)
            {
                _ranks = new TowerRank[msg.m_stTopRankInfo.Length];
                // Copied into a new array so later replies don't change an array already handed to
                // subscribers.
                msg.m_stTopRankInfo.CopyTo(_ranks, 0);
                _selfInfo = msg.m_stSelfInfo;
                SelfRank = (int)(msg.m_stSelfRank);
            }
                // Raised for every rank reply, even an empty one, so subscribers may get the
                // previous array, or null before the first non-empty reply.
                FireRefreshBabelRankEvent();
        }

        public void RequestRank()
        {
            CMD_TOWER_RANKCS msg = new CMD_TOWER_RANKCS();
            msg.m_dwRoleID = _master.GetRoleDBID();
            msg.Cmd = 15107;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        #endregion

        // Load the monster data.
        public MonsterGroupData GetMonsterData(int id)
        {
            // The id is cast to short for the lookup; the result is null when no group has that
            // id.
            MonsterGroupData monsterData = _monsterData.GetData((short)id) as MonsterGroupData;
            return monsterData;
        }

        #region Fire Events
        //Refresh info event
        public delegate void RefreshBabelEventHandler(BabelInfo info);
        public event RefreshBabelEventHandler refreshBabelEvent;
        //Refresh rank event
        public delegate void RefreshBabelRankEventHandler(TowerRank[] ranks);
        public event RefreshBabelRankEventHandler refreshBabelRankEvent;
        public void FireRefreshBabelEvent()
        {
            if (refreshBabelEvent != null)
                refreshBabelEvent(_currentBabelInfo);
        }

        public void FireRefreshBabelRankEvent()
        {
            if (refreshBabelRankEvent != null)
                refreshBabelRankEvent(_ranks);
        }
        #endregion
    }
}
