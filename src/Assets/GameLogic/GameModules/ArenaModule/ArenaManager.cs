/*
 * Tracks the arena cooldown as an absolute expiry time in whole seconds of Unity's
 * Time.realtimeSinceStartup. Two server messages set it: the cooldown notice, and the reset reply,
 * which also passes the decoded message to onResetCoolTimeDelegate. The constructor registers both
 * handlers and Dispose unregisters them with the same ids and methods.
 */
using System;
using CProto;
using UnityEngine;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.GameOnlineModule;

namespace Assets.GameLogic.GameModules.ArenaModule
{
    public class ArenaManager : IDisposable
    {
        public delegate void OnResetCoolTime(CMD_RESET_ARENA_COOLTIMESC resetTime);
        /// <summary>
        /// Called with every reset reply, including replies that clear the cooldown to 0.
        /// </summary>
        public OnResetCoolTime onResetCoolTimeDelegate;

        /// <summary>
        /// 0 means no cooldown. Any other value is the realtimeSinceStartup second at which the
        /// cooldown ends.
        /// </summary>
        private uint _coolTime = 0;
        public uint coolTime
        {
            get { return _coolTime; }
            set { _coolTime = value; }
        }

        // constructor
        public ArenaManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg(13506, new PkgMsgEventHandler(onArenaCoolDown));
            GameOnlineManager.MainConnection.RegisterMsg(13503, new PkgMsgEventHandler(onResetCoolTime));
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(13506, new PkgMsgEventHandler(onArenaCoolDown));
            GameOnlineManager.MainConnection.UnregisterMsg(13503, new PkgMsgEventHandler(onResetCoolTime));
        }

        public void Update()
        {
        }

        protected void onResetCoolTime(ref byte[] data, int msgLen)
        {
            CMD_RESET_ARENA_COOLTIMESC msgsc = new CMD_RESET_ARENA_COOLTIMESC();
            msgsc.Decode(ref data, 0, msgLen);

            uint triggerTime = 0;
            // The sum is truncated when cast; for example, 30 seconds at realtime 100.7 gives 130.
            triggerTime = (uint)(msgsc.m_wCoolSeconds + Time.realtimeSinceStartup);
            int milsec = msgsc.m_wCoolSeconds * 1000;
            // Only the sign of the millisecond value decides the case, so a zero cooldown stores 0
            // rather than the current time.
            if( milsec > 0)
            {
                coolTime = triggerTime;
            }
            else
            {
                coolTime = 0;
            }

            if (onResetCoolTimeDelegate != null)
                onResetCoolTimeDelegate(msgsc);
        }

        protected void onArenaCoolDown(ref byte[] data, int msgLen)
        {
            CMD_ARENA_COOLDOWN_TIMESC msgsc = new CMD_ARENA_COOLDOWN_TIMESC();
            msgsc.Decode(ref data, 0, msgLen);

            // When the reply holds 0 the cooldown stays 0; otherwise it becomes an end time.
            _coolTime = msgsc.m_dwCoolTime;
            if (_coolTime > 0)
            {
                float cur = Time.realtimeSinceStartup;
                // The current time is truncated before the cooldown is added; for example, 100.7
                // and 30 give 130.
                _coolTime = (uint)cur + msgsc.m_dwCoolTime;
            }
            else
            {
                _coolTime = 0;
            }
        }
    }

}//end namespace
