/*
 * Fetches and shows the arena statue in the main city. RequestStatue sends the master player's
 * database role id, and OnStatueInfo decodes the reply and, when it qualifies, stores the role
 * data and asks MainCityManager to build the statue. The reply handler is registered in the
 * constructor and removed in Dispose.
 */
using CProto;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using System;
using UnityEngine;

namespace Assets.GameLogic.GameModules.StatueModule
{
    public class StatueModule : IDisposable
    {
        public SimpleRoleBase CurrentArenaInfo
        {
            get { return _currentArenaInfo; }            
        }

        /// <summary>
        /// Looked up once at construction and reused by every RequestStatue call.
        /// </summary>
        private Player _master;
        private SimpleRoleBase _currentArenaInfo;

        private StatueModule()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)COMMAND.CMD_STATUE_INFO, OnStatueInfo);

            _master = Module<CharacterManager>.Instance.MasterPlayer();
        }
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)COMMAND.CMD_STATUE_INFO, OnStatueInfo);

        }

        #region StatueModule
        public void OnStatueInfo(ref byte[] data, int msgLen)
        {
            CMD_STATUE_INFOSC opponents = new CMD_STATUE_INFOSC();
            opponents.Decode(ref data, 0, msgLen);
            // Only the first entry is examined. It is accepted when it has the arena statue type
            // and a non-zero base id; otherwise CurrentArenaInfo keeps its earlier value, which is
            // null until one is accepted.
            if (opponents.m_infos_arraylen > 0)
            {
                if (opponents.m_infos[0] != null)
                {
                    if (opponents.m_infos[0].m_dwType == (uint)StatuePos.StatueOpponentOrArena)
                    {
                        if (opponents.m_infos[0].m_info.m_dwBaseID != 0)
                        {
                            _currentArenaInfo = opponents.m_infos[0].m_info;
                            MainCityManager.Instance.CreateArenaStatue(_currentArenaInfo);
                        }
                    }
                }
            }
        }        
       
   
        public void RequestStatue()
        {
            Debug.Log("send update");
            CMD_STATUE_INFOCS request = new CMD_STATUE_INFOCS();
            request.m_dwRoleId = _master.GetRoleDBID();
            request.Cmd = (ushort)COMMAND.CMD_STATUE_INFO;
            GameOnlineManager.MainConnection.SendMsg(request);
        }
        public void CreaterStatues()
        {
        }
        #endregion
    }
}
