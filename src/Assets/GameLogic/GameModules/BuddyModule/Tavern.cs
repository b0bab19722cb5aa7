/*
 * Tracks the tavern's free card-opening count and cooldown, and exchanges card-opening messages
 * with the server. The tavern-info reply stores the count and turns the server's remaining
 * cooldown into a deadline on the realtimeSinceStartup clock. Update, ticked by BuddyManager,
 * posts a client message once when that deadline passes while free opens remain. OpenCard sends
 * the request, and OnCardOpen applies the new count and cooldown and passes the tokens to
 * TavernView.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.MessageModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.BuddyModule
{
    public class Tavern
    {
        public Tavern()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyRefreshSC, OnCardOpen);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyRefreshInfoSC, OnTavernInfo);

        }

        // 每天钻石开牌数量
        public int FreeCount = 0;
        public static int MaxCardCount = 5;

        /// <summary>
        /// 钻石开牌冷却剩余时间
        /// </summary>
        public float FreeCDTime = -1;

        /// <summary>
        ///是否在冷却 true-冷却 false-不冷却（冷却完成）
        /// </summary>
        private bool _inCD = true;

        /// <summary>
        /// 初始化
        /// </summary>
        private bool _intialized = false;

        public void GetTavernInfo()
        {
            CMD_BUDDY_REFRESH_INFOCS msg = new CMD_BUDDY_REFRESH_INFOCS();
            msg.Cmd = (int)CMDDef.BuddyRefreshInfoCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 查看免费开牌信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        public void OnTavernInfo(ref byte[] data, int msgLen)
        {
            CMD_BUDDY_REFRESH_INFOSC msg = new CMD_BUDDY_REFRESH_INFOSC();
            msg.Decode(ref data, 0, msgLen);
            FreeCount = (int)msg.m_dwCount;
            // Example: a reply at realtime 100 with a remaining cooldown of 30 stores 130, which
            // Update compares against the same clock.
            this.FreeCDTime = Time.realtimeSinceStartup + msg.m_dwCoolDownTime;
            // The _intialized flag gates Update, so no message is posted before the first reply.
            _intialized = true;

            Player master = Module<CharacterManager>.Instance.MasterPlayer();
            if (master != null)
            {
                uint vipLevel = master.GetAttribute(CONSTANT.LIFEATT_LEVEL);
                // For these two level values, _inCD is cleared, so Update will not post the
                // free-open message until OnCardOpen starts a new cooldown.
                if (vipLevel == 1 || vipLevel == 100)
                {
                    _inCD = false;
                }
            }
        }

        public void Update()
        {
            // Fires once per cooldown: clearing _inCD stops repeats until OnCardOpen sets it
            // again.
            if (_intialized && _inCD && FreeCount > 0 && Time.realtimeSinceStartup >= FreeCDTime)
            {
                _inCD = false;
                Module<MessageModule.MessageModule>.Instance.OnClient((int)MsgClientIDDef.TavernOpenCardOnceFree);
            }
        }

        /// <summary>
        /// 开牌
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="bMultiplyTen"></param>
        public void OpenCard(int rate, bool bMultiplyTen)
        {
            // Registers a wait for the BuddyRefreshSC reply before sending. rate is cast to byte,
            // so only values 0 to 255 pass unchanged, and bMultiplyTen is sent as 1 or 0.
            UIMsgCenter.WaitForNetMsg((int)CMDDef.BuddyRefreshSC, 2f, 60f);
            CMD_BUDDY_REFRESHCS msg = new CMD_BUDDY_REFRESHCS();
            msg.Cmd = (int)CMDDef.BuddyRefreshCS;
            msg.m_bRate = (byte)rate;
            msg.m_bMultiplyTen = (byte)(bMultiplyTen ? 1 : 0);

            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void OnCardOpen(ref byte[] data, int msgLen)
        {
            CMD_BUDDY_REFRESHSC msg = new CMD_BUDDY_REFRESHSC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_bResult == 1)
            {
                FreeCount = (int)msg.m_dwCount;

                // A zero cooldown leaves the previous deadline and flags as they are. A positive
                // one restarts the timer and withdraws the free-open message.
                if (msg.m_dwCoolDownTime > 0)
                {
                    FreeCDTime = UnityEngine.Time.realtimeSinceStartup + msg.m_dwCoolDownTime;
                    _inCD = true;
                    Module<MessageModule.MessageModule>.Instance.DelRightOnClient((int)MsgClientIDDef.TavernOpenCardOnceFree);
                }

                TavernView.Instance.CardOpen(msg.m_dwBuddyToken, msg.m_dwMyToken);
            }
            else
            {
                Debug.LogError("Open card error.");
            }
        }
    }
}
