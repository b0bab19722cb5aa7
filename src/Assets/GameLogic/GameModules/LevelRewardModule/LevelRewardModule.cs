/*
 * Tracks the quest lottery reward on the client. The server's lottery message replaces the quest
 * ID, selected award ID, award list and current QuestLotteryData entry, then raises a one-shot
 * reward flag. CheckReward uses up that flag by opening the congratulation UI block.
 * SendQuestLottery and SendQuestLotteryChange send the stored quest and selection back to the
 * server. Until the first lottery message arrives, table entry 1 and three locally built awards
 * are used.
 */
using Assets.Core;
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using System;
using UnityEngine;

namespace Assets.GameLogic.GameModules.LevelRewardModule
{
    public class LevelRewardModule : IDisposable
    {
        public static LevelRewardModule Instance { get { return Assets.Core.Module<LevelRewardModule>.Instance; } }

        private DataManager<QuestLotteryData> _data = new DataManager<QuestLotteryData>();

        private uint _curQuestID;
        private QuestLotteryData _curData;
        private uint _selID;
        private SQuestFinishAward _awardPitchOn;
        private SQuestFinishAward[] _awards;

        public bool RewardToGet { get { return _rewardToGet; } }
        private bool _rewardToGet;

        /// <summary>
        /// The handlers registered here are removed in Dispose, using the same methods.
        /// </summary>
        public LevelRewardModule()
        {
            _data.Load("Data/QuestLotteryData");

            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_QUEST_LOTTERYSC, OnQuestLottery);
            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_QUEST_LOTTERY_CHANGESC, OnQuestLotteryChange);
            // Entry 1 stays current until OnQuestLottery picks an entry by sequence ID.
            _curData = _data.GetData(1) as QuestLotteryData;
            //start - 静态测试数据
            _awards = new SQuestFinishAward[3];
            // Award i gets ID i and gold i * 1500, so IDs 0, 1 and 2 carry 0, 1500 and 3000 gold.
            // The pitched-on award is index 1, the 1500-gold one.
            for (int i = 0; i < 3; i++)
            {
                SQuestFinishAward temp = new SQuestFinishAward();
                temp.m_uiAwardID = (uint)i;
                temp.m_uiGlod = (uint)i * 1500;  
                _awards[i] = temp;
            }
            _awardPitchOn = _awards[1];
            //end - 静态测试数据
            _rewardToGet = false;
        }

        public string CurrentText { get { return _curData.description; } }
        public int CurrentCrystalAmount { get { return _curData.crystal; } }
        public SQuestFinishAward AwardPitchOn { get { return _awardPitchOn; } }
        public SQuestFinishAward[] Awards { get { return _awards; } }

        public void Dispose()
        {
			GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_QUEST_LOTTERYSC, OnQuestLottery);
			GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_QUEST_LOTTERY_CHANGESC, OnQuestLotteryChange);
        }

        /// <summary>
        /// Returns true at most once per lottery message: the flag is cleared when the UI block is
        /// shown, so a second call returns false until OnQuestLottery sets it again.
        /// </summary>
        public bool CheckReward()
        {
            if (_rewardToGet)
            {
                MainUI.Instance.ShowUIBlock("LevelRewardCongratulation", true);
                _rewardToGet = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        private void OnQuestLottery(ref byte[] data, int msgLen)
        {
            CMD_QUEST_LOTTERYSC msg = new CMD_QUEST_LOTTERYSC();
            msg.Decode(ref data, 0, msgLen);

            _curQuestID = msg.m_iQuestID;
            _selID = msg.m_iSelID;
            _awards = msg.m_aAwards;
            
            // The sequence ID is narrowed to short for the table lookup.
            _curData = _data.GetData((short)msg.m_iSeqID) as QuestLotteryData;

            bool bo = false;
            // The loop does not stop at a match, so if several awards share the selected ID, the
            // last one is kept. With no match, the previous pitched-on award stays and only an
            // error is logged.
            foreach (SQuestFinishAward award in _awards)
            {
                if (_selID == award.m_uiAwardID)
                {
                    _awardPitchOn = award;
                    bo = true;
                }
            }

            if (!bo)
            {
                Debug.LogError("selected id wrong");
            }
            // The flag is set even when no award matched the selection.
            _rewardToGet = true;
        }

        private void OnQuestLotteryChange(ref byte[] data, int msgLen)
        {
            CMD_QUEST_LOTTERY_CHANGESC msg = new CMD_QUEST_LOTTERY_CHANGESC();
            msg.Decode(ref data, 0, msgLen);

            uint result = msg.m_iResult;
            // Only results 0 and 4 reach the UI: 0 switches the reward screen to the gold chest,
            // and 4 shows its error message. Results 1 to 3 and any other value are ignored here.
            switch (result)
            {
                case 0:
                    LevelRewardUI.Instance.OnSelectGoldChest();
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    LevelRewardUI.Instance.ShowErrorMsg();
                    break;
                default:
                    break;
            }
        }

        public void SendQuestLottery()
        {
            CMD_QUEST_LOTTERYCS msg = new CMD_QUEST_LOTTERYCS();
            msg.m_uiQestID = _curQuestID;
            msg.m_iSelID = _selID;
            msg.Cmd = (UInt16)CMDID.CMD_QUEST_LOTTERYCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void SendQuestLotteryChange()
        {
            CMD_QUEST_LOTTERY_CHANGECS msg = new CMD_QUEST_LOTTERY_CHANGECS();
            // The crystal amount is read from the current table entry, so it follows the last
            // sequence ID the server sent.
            msg.m_uiCrystalNum = (uint)CurrentCrystalAmount;
            msg.m_uiQuestID = _curQuestID;
            msg.Cmd = (UInt16)CMDID.CMD_QUEST_LOTTERY_CHANGECS;
            GameOnlineManager.MainConnection.SendMsg(msg);

            // The wait is keyed on the request's own command ID and starts right after the send.
            UIMsgCenter.WaitForNetMsg((ushort)CMDID.CMD_QUEST_LOTTERY_CHANGECS, 2f, 60);
        }
    }

}
