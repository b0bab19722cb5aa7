/*
 * Drives the practice exchange with the server over the main connection. SendRequest sends command
 * 12100 with a role and a mode; the reply arrives in OnWarp, which stores three stat additions,
 * posts a localized notice for Practice's current mode, sets MoneyEnough and fires
 * AttributeRefreshEvent. SendSelectResult sends command 12101 with a use flag; OnDecide records
 * IsSelect, reports to Practice in one-key mode and fires ResultRefreshEvent. Handlers are
 * registered in the constructor and removed in Dispose, and listeners read the properties after
 * each event.
 */
namespace Assets.GameLogic.GameModules.PracticeModule
{
    using Assets.Core.Network;
    using Assets.GameLogic.GameModules.GameOnlineModule;

    using CProto;

    using System;
    using UnityEngine;

    public class PracticeModule : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Each instance registers both handlers on the shared main connection, so an instance that
        /// is not disposed keeps receiving replies.
        /// </summary>
        private PracticeModule()
        {
            GameOnlineManager.MainConnection.RegisterMsg(12100, this.OnWarp);
            GameOnlineManager.MainConnection.RegisterMsg(12101, this.OnDecide);
        }
        #endregion

        #region Event
        /// <summary>
        /// Events carry no arguments; subscribers read CourageAdd, MagicAdd, SkillAdd, MoneyEnough
        /// or IsSelect once an event is raised.
        /// </summary>
        public delegate void AttributeRefreshEventHandler();

        public delegate void ResultRefreshEventHandler();

        public event AttributeRefreshEventHandler AttributeRefreshEvent;
        public event ResultRefreshEventHandler ResultRefreshEvent;
        #endregion

        #region Interface
        public uint CourageAdd
        {
            get
            {
                return this._courageAdd;
            }
        }

        public uint MagicAdd
        {
            get
            {
                return this._magicAdd;
            }
        }

        public uint SkillAdd
        {
            get
            {
                return this._skillAdd;
            }
        }

        public bool IsSelect
        {
            get
            {
                return this._isSelect;
            }
        }

        public bool IsBack
        {
            get
            {
                return this._isBack;
            }
        }

        public bool MoneyEnough
        {
            get
            {
                return this._moneyEnough;
            }
        }

        public void FireAttributeRefreshEvent()
        {
            
            // The null check skips raising when there are no subscribers, since invoking a null
            // event would throw.
            if (null != this.AttributeRefreshEvent)
            {
                
                Debug.Log("Fire event");
                this.AttributeRefreshEvent();
            }
        }

        public void FireResultRefreshEvent()
        {
            if (null != this.ResultRefreshEvent)
            {
                Debug.Log("Fire event");
                this.ResultRefreshEvent();
            }
        }

        /// <summary>
        /// Passes the same method groups as the constructor; delegates built from the same method
        /// and target compare equal, so exactly those handlers are removed.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(12100, this.OnWarp);
            GameOnlineManager.MainConnection.UnregisterMsg(12101, this.OnDecide);
        }
        #endregion

        #region Private
        /// <summary>
        /// Decodes the whole payload from offset 0. An m_bResult of 0 stores the three additions,
        /// while any other value only clears MoneyEnough and keeps the previous additions. The
        /// refresh event fires in both cases.
        /// </summary>
        void OnWarp(ref byte[] data, int msgLen)
        {
            Debug.Log("sever callback");
            CMD_ROLE_PRACTICE_REFRESHSC msg = new CMD_ROLE_PRACTICE_REFRESHSC();
            msg.Decode(ref data, 0, msgLen);
            if (0 == msg.m_bResult)
            {
                _courageAdd = msg.m_dwStrength_AddV;
                _magicAdd = msg.m_dwIntelligence_AddV;
                _skillAdd = msg.m_dwSkill_AddV;
                string content = string.Empty;
                // Each mode inserts its own localized label into the same practice_finish format
                // along with the three additions; any other mode leaves content empty, and Notify
                // still receives it.
                switch (Practice.Instance.CurrentMode)
                {
                    case Practice.PracticeMode.Dan1:
                        content = string.Format(Localization.GetString("practice_finish"), Localization.GetString("practice_civilianMode"), _courageAdd, _magicAdd, _skillAdd);
                        break;
                    case Practice.PracticeMode.Normal:
                        content = string.Format(Localization.GetString("practice_finish"), Localization.GetString("practice_craftsmanMode"), _courageAdd, _magicAdd, _skillAdd);
                        break;
                    case Practice.PracticeMode.Dan2:
                        content = string.Format(Localization.GetString("practice_finish"), Localization.GetString("practice_knightMode"), _courageAdd, _magicAdd, _skillAdd);
                        break;
                    case Practice.PracticeMode.Dream:
                        content = string.Format(Localization.GetString("practice_finish"), Localization.GetString("practice_nobleMode"), _courageAdd, _magicAdd, _skillAdd);
                        break;
                    default:
                        break;
                }
                UIMsgCenter.Notify(content, false);
                _moneyEnough = true;
            }
            else
            {
                _moneyEnough = false;
            }
            this.FireAttributeRefreshEvent();
        }

        /// <summary>
        /// On result 0 it marks the choice as accepted and, in one-key mode, calls PracticeSuccess.
        /// Otherwise it calls PracticeFalse before clearing _isSelect, so Practice still sees the
        /// old IsSelect during that call.
        /// </summary>
        void OnDecide(ref byte[] data, int msgLen)
        {
            CMD_ROLE_PRACTICE_CHOOSESC msg = new CMD_ROLE_PRACTICE_CHOOSESC();
            msg.Decode(ref data, 0, msgLen);
            if (0 == msg.m_bResult)
            {
                _isSelect = true;
                if (Practice.Instance.IsOneKey)
                {
                    Practice.Instance.PracticeSuccess();
                }

            }
            else
            {
                if (Practice.Instance.IsOneKey)
                {
                    Practice.Instance.PracticeFalse();
                }
                _isSelect = false;
            }
            this.FireResultRefreshEvent();
        }

        /// <summary>
        /// Sets Practice.IsResult before sending, so the flag is already true when the OnWarp reply
        /// is handled; 12100 is also the id OnWarp is registered for.
        /// </summary>
        public void SendRequest(uint RoleId, byte mode)
        {
            Debug.Log("发送训练请求");
            _isBack = false;
            CMD_ROLE_PRACTICE_REFRESHCS msg = new CMD_ROLE_PRACTICE_REFRESHCS();
            msg.m_dwObjectID = RoleId;
            msg.m_bOpMode = mode;
            msg.Cmd = 12100;
            if (null != Practice.Instance)
            {
                Practice.Instance.IsResult = true;
            }
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void SendSelectResult( uint RoleId ,byte isUse)
        {
            Debug.Log("发送确认请求");
            Debug.Log(isUse); 
            CMD_ROLE_PRACTICE_CHOOSECS msg = new CMD_ROLE_PRACTICE_CHOOSECS();
            msg.m_dwObjectID = RoleId;
            msg.m_bUse = isUse;
            msg.Cmd = 12101;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        #endregion

        #region Variables
        private bool _isSelect = false;
        private bool _isBack = false;
        /// <summary>
        /// The additions start at 1 and change only on a successful OnWarp reply.
        /// </summary>
        private uint _courageAdd = 1;
        private uint _magicAdd = 1;
        private uint _skillAdd = 1;
        private bool _moneyEnough = true;
        #endregion
    }
}
