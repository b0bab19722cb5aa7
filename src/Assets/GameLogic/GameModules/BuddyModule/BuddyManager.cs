/*
 * Owns the buddy subsystem: one BuddyTeam, Barrack and Tavern built together, plus handlers for
 * the master's role info and for wear and tattoo updates of a team member or the master. The
 * role-info reply is the entry point: it builds the master, fills the barrack and team from server
 * data, then asks for tavern info. Update passes the per-frame tick to the Tavern, and Dispose
 * removes the three handlers this class registered.
 */
using System;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.BuddyModule
{
    /// <summary>
    /// 武将管理器
    /// </summary>
    public class BuddyManager : IDisposable
    {
        /// <summary>
        /// Shortcut to the Module&lt;BuddyManager&gt; singleton. The private constructor keeps
        /// other code from calling new BuddyManager().
        /// </summary>
        public static BuddyManager Instance { get { return Assets.Core.Module<BuddyManager>.Instance; } }
        private BuddyManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.RoleInfoSC, OnRoleInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.RoleWearSC, OnRoleWear);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.RoleTattooSC, OnRoleTattoo);
        }

        /// <summary>
        /// When true, RemoveCanRecruitRoleByBaseID removes from the army-group list instead of the
        /// normal one.
        /// </summary>
        private bool _isAG = false;

        private readonly BuddyTeam _buddyTeam = new BuddyTeam();
        public BuddyTeam BuddyTeam
        {
            get { return _buddyTeam; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so Barrack and Tavern register their
        /// handlers before this class registers its own.
        /// </summary>
        private readonly Barrack _barrack = new Barrack();
        public Barrack Barrack
        {
            get { return _barrack; }
        }

        private readonly Tavern _tavern = new Tavern();

        public bool IsAG
        {
            get { return _isAG; }
            set { _isAG = value; }
        }

        public Tavern Tavern
        {
            get { return _tavern; }
        }

        public void Update()
        {
            _tavern.Update();
        }

        /// <summary>
        /// Order matters. CreateMaster comes first because ResetAvailableRole reads the master's
        /// level. SetBarrackRoles runs before SetBuddys, which marks team members InTeam on the
        /// same entries. ResetAvailableRole comes last so recruited roles are skipped.
        /// </summary>
        public void OnRoleInfo(ref byte[] data, int msgLen)
        {
            CMD_ROLE_INFOSC msg = new CMD_ROLE_INFOSC();
            msg.Decode(ref data, 0, msgLen);
            GameAccount account = Module<GameOnlineManager>.Instance.AccountManager.CurrentAccount;
            if (account != null)
            {
                account.RecentRole = (int)msg.m_stMasterData.m_bBaseId;
                // The name bytes are decoded as UTF-8 only for this log line.
                string roleName = System.Text.Encoding.UTF8.GetString(msg.m_stMasterData.m_szName);
                Debug.Log("ServerID:" + account.RecentServer + ",RoleName:" + roleName);
            }

            Module<CharacterManager>.Instance.CreateMaster(msg.m_stMasterData);
            Module<CharacterManager>.Instance.MasterPlayer().RemoveFromScene();
            _barrack.SetBarrackRoles(msg.m_astBarrackBuddyData, msg.m_astBarrackBuddyData_arraylen);
            _buddyTeam.SetBuddys(msg.m_astTeamBuddyData, msg.m_astTeamBuddyData_arraylen);
            _barrack.ResetAvailableRole();
            _tavern.GetTavernInfo();
        }

        public void OnRoleWear(ref byte[] data, int msgLen)
        {
            CMD_ROLE_WEARSC msg = new CMD_ROLE_WEARSC();
            msg.Decode(ref data, 0, msgLen);
            // The target is the team buddy with this role ID, else the master if its ID matches.
            // The Unity bool test skips the update when neither matches or the object was
            // destroyed.
            Player player = BuddyTeam.GetBuddyByRoleID(msg.m_dwRoleID);
            if (player == null)
            {
                player = Module<CharacterManager>.Instance.MasterPlayer();
                if (player.RoleDynamicInfo.m_dwRoleID != msg.m_dwRoleID)
                {
                    player = null;
                }
            }
            if (player)
            {
                player.WearContainer.SetObjects(msg.m_astWear, msg.m_astWear_arraylen);
            }
        }

        public void OnRoleTattoo(ref byte[] data, int msgLen)
        {
            CMD_ROLE_TATTOOSC msg = new CMD_ROLE_TATTOOSC();
            msg.Decode(ref data, 0, msgLen);
            Player player = BuddyTeam.GetBuddyByRoleID(msg.m_dwRoleID);
            if (player == null)
            {
                player = Module<CharacterManager>.Instance.MasterPlayer();
                if (player.RoleDynamicInfo.m_dwRoleID != msg.m_dwRoleID)
                {
                    player = null;
                }
            }

            if (player)
            {
                // The container is reset to the server's bag size before the tattoo list is loaded
                // into it.
                player.TattooContainer.Reset(msg.m_bBagSize);
                player.TattooContainer.SetObjects(msg.m_tattoos, msg.m_tattoos_arraylen);
            }
        }

        public void Dispose()
        {
            // Tested through the connection's implicit bool conversion, so nothing is unregistered
            // once the connection is gone.
            if (GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg((int)CMDDef.RoleInfoSC, OnRoleInfo);
                GameOnlineManager.MainConnection.UnregisterMsg((int)CMDDef.RoleWearSC, OnRoleWear);
                GameOnlineManager.MainConnection.UnregisterMsg((int)CMDDef.RoleTattooSC, OnRoleTattoo);
            }
        }

    }
}
