/*
 * Fetches the recharge activity list for the master player and hands it to UI listeners.
 * RequestInfo empties Items and sends the request. OnInfoWarp, registered on construction for the
 * same message ID, decodes the reply into Items and raises refreshChargeListHandler. Dispose
 * removes that handler.
 */
using System;
using System.Collections.Generic;

using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using Assets.GameLogic.GameModules.QuestModule;

namespace Assets.GameLogic.GameModules.RechargeActivityModule
{
    /// <summary>
    /// Text and quality of one activity entry, converted from the reply's byte fields.
    /// </summary>
    public class ChargeActivityInfo
    {
        public ChargeActivityInfo(string dec, string iconName, string tips, int quality)
        {
            Dec = dec;
            IconName = iconName;
            Tips = tips;
            Quality = quality;
        }

        public string Dec;

        public string IconName;

        public string Tips;

        public int Quality;
    }

    public class RechargeActivityManager :IDisposable
    {
        /// <summary>
        /// Live list passed to listeners. Only RequestInfo clears it, so two replies without a
        /// request in between accumulate entries.
        /// </summary>
        public List<ChargeActivityInfo> Items = new List<ChargeActivityInfo>();

        #region constructor and destructor
        private RechargeActivityManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg(19017, OnInfoWarp);
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(19017, OnInfoWarp);
        }

        #endregion

        public delegate void RefreshChargeListHandler(List<ChargeActivityInfo> items);

        public event RefreshChargeListHandler refreshChargeListHandler;

        /// <summary>
        /// Cmd is set to the same ID that OnInfoWarp is registered for. Items is emptied before
        /// sending, so until the reply arrives, listeners reading it see an empty list.
        /// </summary>
        public void RequestInfo()
        {
            Items.Clear();
            CMD_CHARGEACTIVITYBOARD_LISTCS cs = new CMD_CHARGEACTIVITYBOARD_LISTCS();
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            cs.m_dwRoleId = player.GetRoleDBID();
            cs.Cmd = 19017;
            GameOnlineManager.MainConnection.SendMsg(cs);
        }

        private void OnInfoWarp(ref byte[] data, int msgLen)
        {
            CMD_CHARGEACTIVITYBOARD_LISTSC sc = new CMD_CHARGEACTIVITYBOARD_LISTSC();
            sc.Decode(ref data, 0, msgLen);
            // Nothing is raised on a nonzero result or an empty reply, which leaves Items as
            // RequestInfo left it. Null entries are skipped.
            if (sc.m_dwResult == 0)
            {
                if (sc.m_activityInfo.Length > 0)
                {
                    for (int i = 0; i < sc.m_activityInfo.Length; i++)
                    {
                        if (sc.m_activityInfo[i] != null)
                        {
                            ChargeActivityInfo info = new ChargeActivityInfo(WelnoRio.ConvertToString(sc.m_activityInfo[i].m_szDec),
                                WelnoRio.ConvertToString(sc.m_activityInfo[i].m_szIconName),
                                WelnoRio.ConvertToString(sc.m_activityInfo[i].m_szTips),
                                sc.m_activityInfo[i].m_dwQuality);
                            Items.Add(info);
                        }
                    }
                    FireRefreshChargeListEvent();
                }
            }
        }

        /// <summary>
        /// Public so listeners can be sent the current list again without a new request.
        /// </summary>
        public void FireRefreshChargeListEvent()
        {
            if (refreshChargeListHandler != null)
            {
                refreshChargeListHandler(Items);
            }
        }
    }
}
