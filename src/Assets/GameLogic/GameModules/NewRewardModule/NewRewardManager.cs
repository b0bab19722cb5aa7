/*
 * Tracks the new-player reward: whether it can be claimed, when its cooldown ends and which
 * rewards are offered. Initialize queries the server only when the player's reward-step attribute
 * is nonzero. The info and get replies then refresh the reward list, the cooldown end and
 * availability, and update the reward button and window. Cooldown times are absolute values on
 * Unity's realtime clock, in seconds since startup.
 */
using System;
using System.Text;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using UnityEngine;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;

namespace Assets.GameLogic.GameModules.NewRewardModule
{
    public class NewRewardManager : IDisposable
    {
        public static int BagCapacity = 6;

        #region Data members
        private bool _RewardAvailable = false;

        /// <summary>
        /// Cooldown end in whole seconds since startup: a reply arriving at 42.7 s with 300 s left
        /// stores 342.
        /// </summary>
        private uint _toTime = 0;
        #endregion

        #region Property
        public bool RewardAvailable
        {
            get
            {
                return _RewardAvailable;
            }
        }

        public uint CoolDownTime
        {
            get
            {
                return _toTime;
            }
            set
            {
                _toTime = value;
            }
        }
        #endregion

        public CProto.NewReward[] Reward;

        #region Constructor

        /// <summary>
        /// Registers both reply handlers and fills Reward with five entries (type 1, IDs 0 to 4,
        /// value 10), so the array is populated before the first info reply replaces it.
        /// </summary>
        public NewRewardManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)Protocol.CMD_NEW_REWARD_INFOSC, OnNewRewardInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)Protocol.CMD_NEW_REWARD_GETSC, OnNewRewardGet);
            Reward = new NewReward[5];
            for (int i = 0; i < 5; i++)
            {
                NewReward reward = new NewReward();
                reward.m_bType = 1;
                reward.m_nID = (uint)i;
                reward.m_nVal = 10;
                Reward[i] = reward;
            }
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)Protocol.CMD_NEW_REWARD_INFOSC, OnNewRewardInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)Protocol.CMD_NEW_REWARD_GETSC, OnNewRewardGet);
        }

        #endregion

        #region Public Methods
        public void Update()
        {

        }

        /// <summary>
        /// Expects the master player to exist; with a zero step attribute no request is sent and
        /// the reward stays unavailable.
        /// </summary>
        public void Initialize()
        {
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            uint stepAttr = player.GetAttribute(CONSTANT.LIFEATT_NEW_REWARD_STEP);
            _RewardAvailable = (stepAttr != 0);
            if (_RewardAvailable)
            {
                CMD_NEW_REWARD_INFOCS cs = new CMD_NEW_REWARD_INFOCS();
                cs.m_dwLevel = (int)player.GetAttribute(CONSTANT.LIFEATT_LEVEL);
                cs.Cmd = (ushort)(Protocol.CMD_NEW_REWARD_INFOCS);
                GameOnlineManager.MainConnection.SendMsg(cs);
            }
        }

        /// <summary>
        /// Sends the claim with the player's current level; the outcome arrives in OnNewRewardGet.
        /// </summary>
        public void GetNewReward()
        {
            CMD_NEW_REWARD_GETCS cs = new CMD_NEW_REWARD_GETCS();
            cs.m_dwLevel = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            cs.Cmd = (ushort)(Protocol.CMD_NEW_REWARD_GETCS);
            GameOnlineManager.MainConnection.SendMsg(cs);
        }
        #endregion

        protected void OnNewRewardInfo(ref byte[] data, int msgLen)
        {
            Debug.Log("OnNewRewardInfo");

            CMD_NEW_REWARD_INFOSC cs = new CMD_NEW_REWARD_INFOSC();
            cs.Decode(ref data, 0, msgLen);

            // The reward array is replaced by the decoded one, not copied into.
            Reward = cs.m_astReward;

            float currentPlayTime = Time.realtimeSinceStartup;
            _toTime = (uint)currentPlayTime + cs.m_wLeftTime;

            byte result = cs.m_bResult;
            // Any nonzero result counts as available, and the button is touched only if it exists.
            _RewardAvailable = (result != 0);

            if (NewRewardBtn.Instance != null)
            {
                if(_RewardAvailable)
                {
                    NewRewardBtn.Instance.RefreshCD();
                }
                else
                {
                    NewRewardBtn.Instance.Hide();
                }
            }
        }

        protected void OnNewRewardGet(ref byte[] data, int msgLen)
        {
            Debug.Log("OnNewRewardGet");

            CMD_NEW_REWARD_GETSC cs = new CMD_NEW_REWARD_GETSC();
            cs.Decode(ref data, 0, msgLen);
            byte result = cs.m_bResult;

            // Result 1 restarts the cooldown with new rewards, 0 closes the window and hides the
            // button, and 2 shows a bag-full notice; because 2 is nonzero, the reward stays
            // available.
            _RewardAvailable = (result != 0);

            if (result == 1)
            {
                float currentPlayTime = Time.realtimeSinceStartup;
                _toTime = (uint)currentPlayTime + cs.m_wLeftTime;
                Reward = cs.m_astReward;

                NewRewardUI.Instance.HideUI();
                NewRewardBtn.Instance.RefreshCD();
            }
            else if (result == 0)
            {
                NewRewardUI.Instance.HideUI();
                NewRewardBtn.Instance.Hide();
            }
            else if (result == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
            }
        }
    }
}
