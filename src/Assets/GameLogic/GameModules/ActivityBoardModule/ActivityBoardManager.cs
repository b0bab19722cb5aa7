/*
 * Keeps the client's activity board state in step with the server over the main connection. The
 * constructor registers five reply handlers, and each public Request method sends a command whose
 * Cmd equals the ID of one of those handlers. Each handler decodes its reply and then updates
 * ABList, ABDetail or the flash flag, or raises an event, or refreshes the board button. Dispose
 * removes the same five registrations.
 */
namespace Assets.GameLogic.GameModules.ActivityBoardModule
{
    using Assets.Core;
    using Assets.Core.Network;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using CProto;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ActivityBoardManager : IDisposable
    {
        /// <summary>
        /// The constructor is private, so code outside the class cannot create an instance with
        /// new.
        /// </summary>
        public static ActivityBoardManager Instance { get { return Assets.Core.Module<ActivityBoardManager>.Instance; } }
        /// <summary>
        /// This field is dereferenced without a null check when a reward succeeds, so it has to be
        /// assigned before a successful reward reply arrives.
        /// </summary>
        public UIDisableButton BtnDis;
        public List<CProto.ActivityBoardInfo> ABList;
        public List<CProto.ActivityBoardBlock> ABDetail;
        /// <summary>
        /// Set by award-splash replies and cleared by a successful reward.
        /// </summary>
        private bool _isFlash;

        private ActivityBoardManager()
        {
            this.ABList = new List<CProto.ActivityBoardInfo>();
            this.ABDetail = new List<CProto.ActivityBoardBlock>();
            GameOnlineManager.MainConnection.RegisterMsg(0x4a35, new PkgMsgEventHandler(this.OnList));
            GameOnlineManager.MainConnection.RegisterMsg(0x4a36, new PkgMsgEventHandler(this.OnDetail));
            GameOnlineManager.MainConnection.RegisterMsg(0x4a37, new PkgMsgEventHandler(this.OnReward));
            GameOnlineManager.MainConnection.RegisterMsg(0x4a38, new PkgMsgEventHandler(this.OnFlash));
            GameOnlineManager.MainConnection.RegisterMsg(0x4a3b, new PkgMsgEventHandler(this.OnText));
            this.HasShowedText = false;
        }

        private void OnList(ref byte[] data, int msgLen)
        {
            CProto.CMD_ACTIVITYBOARD_LISTSC visc = new CProto.CMD_ACTIVITYBOARD_LISTSC();
            visc.Decode(ref data, 0, msgLen);
            // On a nonzero result, ABList is left untouched and no event fires, unlike OnDetail,
            // which shows a notice.
            if (visc.m_dwResult == 0)
            {
                // The list is replaced rather than merged: it is cleared and then refilled with
                // the first m_activityInfo_arraylen entries. An arraylen of 0 leaves it empty but
                // still fires the refresh event.
                this.ABList.Clear();
                for (int i = 0; i < visc.m_activityInfo_arraylen; i++)
                {
                    this.ABList.Add(visc.m_activityInfo[i]);
                }
                this.FireRefreshABListEvent();
            }
        }

        private void OnDetail(ref byte[] data, int msgLen)
        {
            CProto.CMD_ACTIVITYBOARD_DETAILSC visc = new CProto.CMD_ACTIVITYBOARD_DETAILSC();
            visc.Decode(ref data, 0, msgLen);
            if (visc.m_dwResult == 0)
            {
                this.ABDetail.Clear();
                for (int i = 0; i < visc.m_blocks_arraylen; i++)
                {
                    this.ABDetail.Add(visc.m_blocks[i]);
                }
                this.FireRefreshABDetailEvent();
            }
            else
            {
                UIMsgCenter.Notify(Localization.GetString("ab_data_false"), false);
            }
        }

        private void OnReward(ref byte[] data, int msgLen)
        {
            CProto.CMD_ACTIVITYBOARD_GET_AWARDSC visc = new CProto.CMD_ACTIVITYBOARD_GET_AWARDSC();
            visc.Decode(ref data, 0, msgLen);
            // Result 0 grants the reward, disables the button, clears the flash flag and resets
            // the board button. Results 2 and 1 only show their notices, and any other value does
            // nothing.
            if (visc.m_dwResult == 0)
            {
                UIMsgCenter.Notify(Localization.GetString("ab_reward_success"), false);
                this.BtnDis.EnableButton(false, null);
                this._isFlash = false;
                if (ActivityBoardBtn.Instance != null)
                {
                    ActivityBoardBtn.Instance.ResetBtn();
                }
            }
            else if (visc.m_dwResult == 2)
            {
                UIMsgCenter.Notify(Localization.GetString("bag_full"), false);
            }
            else if (visc.m_dwResult == 1)
            {
                UIMsgCenter.Notify(Localization.GetString("ab_reward_false"), false);
            }
        }

        private void OnFlash(ref byte[] data, int msgLen)
        {
            CProto.CMD_ACTIVITYBOARD_AWARD_SPLASHSC visc = new CProto.CMD_ACTIVITYBOARD_AWARD_SPLASHSC();
            visc.Decode(ref data, 0, msgLen);
            // The flag is true only for a result of 0, so m_uiResult 0 sets it and 3 clears it.
            // ResetBtn is called either way.
            this._isFlash = (visc.m_uiResult != 0) ? false : true;
            if (ActivityBoardBtn.Instance != null)
            {
                ActivityBoardBtn.Instance.ResetBtn();
            }
        }

        private void OnText(ref byte[] data, int msgLen)
        {
            CProto.CMD_ACTIVITYBOARD_TEXTSC visc = new CProto.CMD_ACTIVITYBOARD_TEXTSC();
            visc.Decode(ref data, 0, msgLen);
            // The decoded message goes straight to subscribers and is not stored, so a text reply
            // that arrives with no subscriber is lost.
            if (this.RefreshTextEvent != null)
            {
                this.RefreshTextEvent(visc);
            }
        }

        public void RequestInfoDetail(uint id)
        {
            CProto.CMD_ACTIVITYBOARD_DETAILCS objectToEncode = new CProto.CMD_ACTIVITYBOARD_DETAILCS {
                m_dwActivityID = id,
                Cmd = 0x4a36
            };
            GameOnlineManager.MainConnection.SendMsg(objectToEncode);
            // The wait uses the same ID as the reply handler, with 1.5 and 20 passed through.
            // RequestReward and RequestText send without this call.
            UIMsgCenter.WaitForNetMsg(0x4a36, 1.5f, 20f);
        }

        public void RequestList()
        {
            // MasterPlayer() must return a player here, since GetRoleDBID is called on it
            // directly.
            CProto.CMD_ACTIVITYBOARD_LISTCS objectToEncode = new CProto.CMD_ACTIVITYBOARD_LISTCS {
                m_dwRoleId = Module<CharacterManager>.Instance.MasterPlayer().GetRoleDBID(),
                Cmd = 0x4a35
            };
            GameOnlineManager.MainConnection.SendMsg(objectToEncode);
            UIMsgCenter.WaitForNetMsg(0x4a35, 1.5f, 20f);
        }

        public void RequestReward(uint id, uint blockID, uint index)
        {
            // m_dwItemId is filled from the index parameter, and the reply is handled by OnReward.
            CProto.CMD_ACTIVITYBOARD_GET_AWARDCS objectToEncode = new CProto.CMD_ACTIVITYBOARD_GET_AWARDCS {
                m_dwActivityID = id,
                m_dwBlockId = blockID,
                m_dwItemId = index,
                Cmd = 0x4a37
            };
            GameOnlineManager.MainConnection.SendMsg(objectToEncode);
        }

        public void RequestText()
        {
            CProto.CMD_ACTIVITYBOARD_TEXTCS objectToEncode = new CProto.CMD_ACTIVITYBOARD_TEXTCS {
                Cmd = 0x4a3b
            };
            GameOnlineManager.MainConnection.SendMsg(objectToEncode);
        }

        public void Dispose()
        {
            // Each ID is paired with a new delegate over the same method it was registered with in
            // the constructor, so these pairs must stay in step with the constructor's.
            GameOnlineManager.MainConnection.UnregisterMsg(0x4a35, new PkgMsgEventHandler(this.OnList));
            GameOnlineManager.MainConnection.UnregisterMsg(0x4a36, new PkgMsgEventHandler(this.OnDetail));
            GameOnlineManager.MainConnection.UnregisterMsg(0x4a37, new PkgMsgEventHandler(this.OnReward));
            GameOnlineManager.MainConnection.UnregisterMsg(0x4a38, new PkgMsgEventHandler(this.OnFlash));
            GameOnlineManager.MainConnection.UnregisterMsg(0x4a3b, new PkgMsgEventHandler(this.OnText));
        }

        /// <summary>
        /// This is public so other code can raise the detail refresh. It does nothing when no
        /// handler is attached.
        /// </summary>
        public void FireRefreshABDetailEvent()
        {
            if (this.RefreshABDetailEvent != null)
            {
                this.RefreshABDetailEvent();
            }
        }

        public void FireRefreshABListEvent()
        {
            if (this.RefreshABListEvent != null)
            {
                this.RefreshABListEvent();
            }
        }

        public event RefreshABDetailEventHandler RefreshABDetailEvent;

        public event RefreshABListEventHandler RefreshABListEvent;

        public event RefreshTextEventHandler RefreshTextEvent;

        /// <summary>
        /// Read-only to callers; only OnReward and OnFlash change the value behind it.
        /// </summary>
        public bool IsFlash
        {
            get
            {
                return this._isFlash;
            }
        }

        public bool HasShowedText { get; set; }

        public delegate void RefreshABDetailEventHandler();

        public delegate void RefreshABListEventHandler();

        public delegate void RefreshTextEventHandler(CProto.CMD_ACTIVITYBOARD_TEXTSC info);
    }
}
