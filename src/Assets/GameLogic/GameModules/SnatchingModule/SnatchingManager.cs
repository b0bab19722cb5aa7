/*
 * Keeps the client-side state of the snatching feature. It sends fight and competitor-list
 * requests, decodes the four matching server replies, and caches what they carry for the UI. The
 * handlers are registered in the constructor and removed in Dispose. The info reply fills attempt
 * counts, the recovery time and per-colour combine counts. The list reply replaces the competitor
 * list, and the fight reply pushes the battle state. A fight result is kept for one read through
 * FightResult and is also appended to a short record history, and views learn of changes through
 * the two refresh events.
 */
using CProto;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.Worldmap;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.GameLogic.GameModules.SnatchingModule
{
    public class SnatchingManager: System.IDisposable
    {

        public delegate void RefreshCompetitorListDelegate();
        public event RefreshCompetitorListDelegate OnRefreshCompetitorListEvent;

        public delegate void RefreshSnatchingInfoDelegate();
        public event RefreshSnatchingInfoDelegate OnRefreshSnatchingInfoEvent;

        /// <summary>
        /// Selects which piece icon GetCurrentDiamondPieceIcon returns; RequestCompetitorList does
        /// not read it and takes its type as a parameter instead.
        /// </summary>
        public DiamondType CurDiamType = DiamondType.GreenDiamond;
        /// <summary>
        /// Copied into the Name of the record built by OnFightResult, so it has to hold the
        /// opponent's name before that reply arrives.
        /// </summary>
        public string TmpEnemyName;
        /// <summary>
        /// Scene name handed to WorldmapModule just before the battle state is pushed.
        /// </summary>
        public string battleScene = "BattleScene_posuichengzhan";

        private uint _maxSnatchingTimes;
        private uint _snatchedTimes;
        private uint _recoverTime;
        /// <summary>
        /// Set by the FightResult setter and cleared by its getter, so it reads true only between a
        /// new result arriving and its first read.
        /// </summary>
        private bool _showFightResult;
        private CMD_ROB_FIGHT_RESULTSC _fightResult;
        private List<SnatchingCompetitorInfo> _competitorInfoList = new List<SnatchingCompetitorInfo>();
        private List<SnatchingRecordInfo> _recordInfoList = new List<SnatchingRecordInfo>();
        /// <summary>
        /// Six combine counts in a fixed colour order, refilled on every info reply.
        /// </summary>
        private List<uint> _pieceComCntList = new List<uint>();

        #region Getter
        public List<SnatchingCompetitorInfo> CompetitorInfoList
        {
            get { return _competitorInfoList; }
        }

        public List<SnatchingRecordInfo> RecordInfoList
        {
            get { return _recordInfoList; }
        }

        public uint MaxSnatchingTimes
        {
            get { return _maxSnatchingTimes; }
        }

        public uint SnatchedTimes
        {
            get { return _snatchedTimes; }
        }

        public uint RecoverTime
        {
            get { return _recoverTime; }
        }

        public List<uint> PieceComCntList
        {
            get { return _pieceComCntList; }
        }

        public bool ShowFightResult
        {
            get { return _showFightResult; }
        }

        public CMD_ROB_FIGHT_RESULTSC FightResult
        {
            get
            {
                // Reading consumes the result: ShowFightResult drops back to false, so a second
                // read returns the same object but no longer signals a fresh one.
                _showFightResult = false;
                return _fightResult;
            }
            set 
            {
                _showFightResult = true;
                _fightResult = value;
            }
        }
        #endregion

        private SnatchingManager()
        {
            // Each command code is bound to its reply handler; Dispose must remove exactly these
            // four pairs.
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_ROB_REFRESH_LIST, OnRequestCompetitorList);
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_ROB_FIGHT, OnRequestFighting);
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_ROB_FIGHT_RESULT, OnFightResult);
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_ROB_INFO, OnSnatchingInfo);

            // Seeds five identical competitor entries so the list is not empty before the first
            // list reply, which clears them.
            for (int i = 0; i < 5; i++)
            {
                //添加假数据
                SnatchingCompetitorInfo info = new SnatchingCompetitorInfo();
                info.IsFakePlayer = false;
                info.Name = "流弊";
                info.Level = 100;
                info.CombatAbility = 12000;
                info.SuRate = 20;
                info.ArmyRank = 6;
                info.BaseID = 4;
                info.RoleID = 100;

                _competitorInfoList.Add(info);
            }
        }

        /// <summary>
        /// Removes the four handlers registered in the constructor, pairing each command with the
        /// same method.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_ROB_REFRESH_LIST, OnRequestCompetitorList);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_ROB_FIGHT, OnRequestFighting);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_ROB_FIGHT_RESULT, OnFightResult);
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_ROB_INFO, OnSnatchingInfo);
        }
        #region Send
        /// <summary>
        /// 发送挑战请求
        /// </summary>
        /// <param name="isFakePlayer">玩家类型是假人吗</param>
        /// <param name="roleID">玩家的role id</param>
        public void RequestFighting(bool isFakePlayer, int roleID)
        {
            CMD_ROB_FIGHTCS request = new CMD_ROB_FIGHTCS();
            request.m_dwRoleID = roleID;
            // The wire field is a 0/1 flag rather than a bool, matching how the list reply marks
            // fake players.
            request.m_dwFakeRole = isFakePlayer ? 1 : 0;
            request.Cmd = (ushort)COMMAND.CMD_ROB_FIGHT;

            GameOnlineManager.MainConnection.SendMsg(request);
        }

        /// <summary>
        /// 发送刷新挑战者列表请求
        /// </summary>
        /// <param name="diamType">刷新类型：碎片类型</param>
        public void RequestCompetitorList(DiamondType diamType)
        {
            CMD_ROB_REFRESH_LISTCS request = new CMD_ROB_REFRESH_LISTCS();
            // The server's gem type is the enum value minus one; for example, an enum value of 3
            // is sent as 2.
            request.m_dwGemType = (uint)diamType - 1;
            request.Cmd = (ushort)COMMAND.CMD_ROB_REFRESH_LIST;

            GameOnlineManager.MainConnection.SendMsg(request);
        }
        #endregion

        #region Receive
        private void OnSnatchingInfo(ref byte[] data, int msgLen)
        {
            CMD_ROB_INFOSC rsp = new CMD_ROB_INFOSC();
            rsp.Decode(ref data, 0, msgLen);

            _snatchedTimes = (uint)rsp.m_dwRobCnt;
            _maxSnatchingTimes = (uint)rsp.m_dwRobMaxCnt;
            _recoverTime = (uint)rsp.m_dwAddMinite;

            // Cleared and refilled in the order green, blue, purple, gold, orange, red, so callers
            // index it by that order and it holds six entries after every info reply.
            _pieceComCntList.Clear();
            _pieceComCntList.Add((uint)rsp.m_dwGemGreenCombine);
            _pieceComCntList.Add((uint)rsp.m_dwGemBlueCombine);
            _pieceComCntList.Add((uint)rsp.m_dwGemPurpleCombine);
            _pieceComCntList.Add((uint)rsp.m_dwGemGoldCombine);
            _pieceComCntList.Add((uint)rsp.m_dwGemOrangeCombine);
            _pieceComCntList.Add((uint)rsp.m_dwGemRedCombine);
            // Raised only after all fields are updated, so listeners read consistent values.
            FireSnatchingInfoEvent();
        }
        
        /// <summary>
        /// 挑战结果
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        private void OnFightResult(ref byte[] data, int msgLen)
        {
            CMD_ROB_FIGHT_RESULTSC req = new CMD_ROB_FIGHT_RESULTSC();
            req.Decode(ref data, 0, msgLen);
            // Assigned through the setter so ShowFightResult becomes true for the UI.
            FightResult = req;

            SnatchingRecordInfo info = new SnatchingRecordInfo();
            // Only the value 1 counts as a win; any other value is recorded as a loss.
            info.Win = req.m_dwWin == 1;
            info.Name = TmpEnemyName;
            info.PieceType = (int)req.m_dwGemType;
            info.PieceCnt = req.m_dwRobCnt;

            // The record is named from TmpEnemyName, not from the reply.
            FIFORecordList(info);
        }

        private void OnRequestFighting(ref byte[] data, int msgLen)
        {
            CMD_ROB_FIGHTSC rsp = new CMD_ROB_FIGHTSC();
            rsp.Decode(ref data, 0, msgLen);

            // The snatching window is flagged KeepInStack when it exists, and the battle scene is
            // set before PushState so it is already in place when the state is entered.
            UIBlock ui = MainUI.Instance.GetUIBlock("SnatchingUI");
            if (ui != null)
            {
                ui.KeepInStack = true;
            }
            Module<WorldmapModule>.Instance.BattleScene = battleScene;
            StateManager.Instance.PushState("BattleState");
        }

        private void OnRequestCompetitorList(ref byte[] data, int msgLen)
        {
            CMD_ROB_REFRESH_LISTSC rsp = new CMD_ROB_REFRESH_LISTSC();
            rsp.Decode(ref data, 0, msgLen);

            // The whole list is replaced, which also drops the seeded entries; the loop runs to
            // the decoded array length, not the array's size.
            _competitorInfoList.Clear();
            for (int i = 0; i < rsp.m_arrList_arraylen; i++)
            {
                RobRole player = rsp.m_arrList[i];
                SnatchingCompetitorInfo competitor = new SnatchingCompetitorInfo();
                competitor.Name = WelnoRio.ConvertToString(player.m_szName);
                competitor.RoleID = player.m_RoleID;
                competitor.Level = player.m_bLevel;
                competitor.BaseID = player.m_baseID;
                competitor.CombatAbility = player.m_dwCombat;
                competitor.ArmyRank = player.m_dwArmyRank;
                competitor.SuRate = player.m_nSuRate;

                // Only the value 1 marks a fake player; this flag is what RequestFighting later
                // sends back.
                competitor.IsFakePlayer = player.m_bFakePlayer == 1;
                
                _competitorInfoList.Add(competitor);
            }

            FireCompetitorListEvent();
        }
        #endregion
        
        #region Firing
        private void FireCompetitorListEvent()
        {
            // Raised only when a subscriber exists, since invoking a null event would throw.
            if (OnRefreshCompetitorListEvent != null)
            {
                OnRefreshCompetitorListEvent();
            }
        }

        private void FireSnatchingInfoEvent()
        {
            if (OnRefreshSnatchingInfoEvent != null)
            {
                OnRefreshSnatchingInfoEvent();
            }
        }
        #endregion

        /// <summary>
        /// 将挑战记录压入队列
        /// </summary>
        /// <param name="info"></param>
        private void FIFORecordList(SnatchingRecordInfo info)
        {
            // Keeps the five most recent records, oldest first: adding a sixth makes the count 6,
            // so index 0 is removed and five remain.
            _recordInfoList.Add(info);
            if (_recordInfoList.Count > 5)
            {
                _recordInfoList.RemoveAt(0);
            }
        }

        public bool CanSnatch()
        {
            // Before the first info reply both counts are 0, so this returns false; it stays false
            // once used attempts reach the maximum.
            if (_snatchedTimes >= _maxSnatchingTimes)
            {
                return false;
            }
            return true;
        }

        public string GetCurrentDiamondPieceIcon()
        {
            string icon = null;
            switch (CurDiamType)
            {
                case DiamondType.GreenDiamond:
                    icon = "greenpiece";
                    break;
                case DiamondType.BlueDiamond:
                    icon = "bluepiece";
                    break;
                case DiamondType.PurpleDiamond:
                    icon = "purplepiece";
                    break;
                case DiamondType.GoldDiamond:
                    icon = "goldpiece";
                    break;
                case DiamondType.OrangeDiamond:
                    icon = "orangepiece";
                    break;
                case DiamondType.RedDiamond:
                    icon = "redpiece";
                    break;
                // Any type outside the six listed leaves icon null, and null is returned.
                default:
                    break;
            }
            return icon;
        }
    }
}
