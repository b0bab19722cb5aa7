/*
 * Keeps the client's list of buddies that can be recruited and buddies already recruited for the
 * master player, and keeps it matched to the server. Three lists hold BarrackRole entries: roles
 * unlocked for normal recruiting by player level, roles unlocked by army-group level, and roles
 * already recruited. Request methods send commands over the main connection. The constructor
 * registers reply handlers that update the lists, the role states and the BuddyTeam, then raise
 * BarrackChangeEvent. ResetAvailableRole needs the recruited list filled first so it can skip
 * owned roles, which is why BuddyManager.OnRoleInfo calls SetBarrackRoles and BuddyTeam.SetBuddys
 * before it.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.BuddyModule
{
    public class Barrack
    {
        /// <summary>
        /// 军营变化委托
        /// </summary>
        public delegate void BarrackChange();
        
        
        /// <summary>
        /// Raised by RemoveCanRecruitRoleByBaseID, SetBarrackRoles, DelRecruitedRole and
        /// SetRecruitedRoleState. ResetAvailableRole, ResetAGAvailableRole and AddRecruitedRole
        /// change the lists without raising it.
        /// </summary>
        public event BarrackChange BarrackChangeEvent;

        /// <summary>
        /// Registers four server reply handlers on the main connection, so
        /// GameOnlineManager.MainConnection must already exist when a Barrack is built;
        /// BuddyManager builds one in its field initializer.
        /// </summary>
        public Barrack()
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyJoinTeamSC, OnRoleJoinTeam);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyRecruitSC, OnBuddyRecruit);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyLeaveTeamSC, OnRoleLeaveTeam);
            GameOnlineManager.MainConnection.RegisterMsg((int)CMDDef.BuddyCycleSC, OnRoleDel);
       }
        
        /// <summary>
        /// Player level up to which normal recruit roles have already been added.
        /// ResetAvailableRole only scans levels above it, so the recruitable list grows step by
        /// step instead of being rebuilt.
        /// </summary>
        int _unlockLevel = 0;
        
        /// <summary>
        /// Adds every role with recruitType 1 whose recruitLevel lies above _unlockLevel and at or
        /// below the current level, unless it is already recruited. Example: with _unlockLevel 10
        /// and master level 15, roles with recruitLevel 11 to 15 are added; a second call at level
        /// 15 scans nothing. Roles with recruitLevel 0 or below are never added, because even the
        /// first pass starts above 0.
        /// </summary>
        public void ResetAvailableRole()
        {
            int current = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            if (current != _unlockLevel)
            {
                var roleParamsDict = Module<CharacterManager>.Instance.GetPlayerDatas().Data;
                foreach (var roleParam in roleParamsDict)
                {
                    if (roleParam.Value.recruitLevel > _unlockLevel &&
                        roleParam.Value.recruitLevel <= current && roleParam.Value.recruitType==1)
                    {
                        // 如果已招募，则不在加入可招募列表
                        bool isAlreadyRecruited = false;
                        // Owned roles are matched by base ID and skipped, so this pass does not
                        // put a recruited role back into the recruitable list.
                        for (int i = 0; i < _recruitedRoles.Count; ++i)
                        {
                            if (_recruitedRoles[i].BaseParam.ID == roleParam.Value.ID)
                            {
                                isAlreadyRecruited = true;
                                break;
                            }
                        }
                        if (isAlreadyRecruited)
                        {
                            continue;
                        }
                        BarrackRole insertRole = new BarrackRole(roleParam.Value);

                        // 取代最接近且不大于本role品阶的role
                        for (int i = 0; i < _canRecruitRoles.Count; ++i)
                        {
                            // Inserts before the first entry whose recruitLevel is not higher.
                            // This keeps the list in descending recruitLevel order, with the
                            // newest of equal entries first. Example: levels [10, 5, 3] plus a new
                            // 5 give [10, 5(new), 5, 3].
                            if (roleParam.Value.recruitLevel >= _canRecruitRoles[i].BaseParam.recruitLevel)
                            {
                                _canRecruitRoles.Insert(i, insertRole);
                                insertRole = null;
                                break;
                            }
                        }
                        // Still non-null only when every entry has a higher level. Example: a new
                        // 1 against [10, 5, 3] matches nothing and is appended at the end.
                        if (insertRole != null)
                        {
                            _canRecruitRoles.Add(insertRole);
                        }
                    }
                }
                // Stored after the scan so the next call starts just above this level. If the
                // level went down, it only lowers the bound.
                _unlockLevel = current;
            }
        }

        // 刷新AG可招募的武将
        public void ResetAGAvailableRole()
        {
            // Unlike ResetAvailableRole, the army-group list is rebuilt from scratch on every
            // call, so it ends empty when the master has no army-group info.
            _agBarrackRoles.Clear();
            ArmyGroupInfo master = Module<ArmyGroupManager>.Instance.GetMasterAGInfo();
            if (null == master)
            {
                return;
            }

            // Roles with recruitType 2 qualify once their recruitLevel is at or below the army
            // group's level. They get the same recruited check and descending-level insertion as
            // the normal list.
            int current = Module<ArmyGroupManager>.Instance.GetMasterAGInfo().AGLevel;
            var roleParamsDict = Module<CharacterManager>.Instance.GetPlayerDatas().Data;
            foreach (var roleParam in roleParamsDict)
            {
                if (roleParam.Value.recruitType == 2 && roleParam.Value.recruitLevel <= current)
                {
                    // 如果已招募，则不在加入可招募列表
                    bool isAlreadyRecruited = false;
                    for (int i = 0; i < _recruitedRoles.Count; ++i)
                    {
                        if (_recruitedRoles[i].BaseParam.ID == roleParam.Value.ID)
                        {
                            isAlreadyRecruited = true;
                            break;
                        }
                    }
                    if (isAlreadyRecruited)
                    {
                        continue;
                    }
                    BarrackRole insertRole = new BarrackRole(roleParam.Value);

                    // 取代最接近且不大于本role品阶的role
                    for (int i = 0; i < _agBarrackRoles.Count; ++i)
                    {
                        if (roleParam.Value.recruitLevel >= _agBarrackRoles[i].BaseParam.recruitLevel)
                        {
                            _agBarrackRoles.Insert(i, insertRole);
                            insertRole = null;
                            break;
                        }
                    }
                    if (insertRole != null)
                    {
                        _agBarrackRoles.Add(insertRole);
                    }
                }
            }
        }
       
        #region role barrack


        /// <summary>
        /// 可招募的武将
        /// </summary>
        private List<BarrackRole> _canRecruitRoles = new List<BarrackRole>();
        

        /// <summary>
        /// 已招募
        /// </summary>
        private List<BarrackRole> _recruitedRoles = new List<BarrackRole>();

        // AG可招募的武将
        private List<BarrackRole> _agBarrackRoles = new List<BarrackRole>();
        
        /// <summary>
        /// 同一BaseID角色，NotRecruited和InBarrack状态不会同时存在。
        /// </summary>
        /// <param name="baseID"></param>
        /// <returns></returns>
        public BarrackRole GetCanRecuitRoleByBaseID(uint baseID)
        {
            // Returns the first match or null. Only the normal recruitable list is searched, not
            // the army-group list.
            foreach (BarrackRole role in _canRecruitRoles)
            {
                if (role.BaseParam.ID == baseID)
                {
                    return role;
                }
            }
            return null;
        }

        public void RemoveCanRecruitRoleByBaseID(uint baseID)
        {
            // Removes from the army-group list when BuddyManager.IsAG is set, otherwise from the
            // normal list. BarrackChangeEvent fires afterwards even when no entry matched.
            if (Module<BuddyManager>.Instance.IsAG)
            {
                // 直接从服务器返回删除
                foreach (BarrackRole role in _agBarrackRoles)
                {
                    if (role.BaseParam.ID == baseID)
                    {
                        // The break right after Remove is required: continuing a foreach over a
                        // List that was just changed throws InvalidOperationException.
                        _agBarrackRoles.Remove(role);
                        break;
                    }
                }
            }
            else
            {
                foreach (BarrackRole role in _canRecruitRoles)
                {
                    if (role.BaseParam.ID == baseID)
                    {
                        _canRecruitRoles.Remove(role);
                        break;
                    }
                }
            }


            if (BarrackChangeEvent != null)
            {
                BarrackChangeEvent();
            }
        }

        /// <summary>
        /// 获得招募过的武将
        /// </summary>
        /// <param name="baseID"></param>
        /// <returns></returns>
        public BarrackRole GetRecuitedRoleByBaseID(uint baseID)
        {
            // Base IDs are unique in the recruited list because AddRecruitedRole, the only place
            // that inserts into it, returns an existing entry instead of adding a second one.
            foreach (BarrackRole role in _recruitedRoles)
            {
                if (role.BaseParam.ID == baseID)
                {
                    return role;
                }
            }
            return null;
        }

        public BarrackRole GetAGRoleByBaseID(uint baseID)
        {
            foreach (BarrackRole role in _agBarrackRoles)
            {
                if (role.BaseParam.ID == baseID)
                {
                    return role;
                }
            }
            return null;
        }


        /// <summary>
        /// 从服务器设置军营武将数据
        /// </summary>
        /// <param name="roleInfos"></param>
        /// <param name="count"></param>
        public  void SetBarrackRoles(BarrackBuddyBase[] roleInfos, int count)
        {
            // Reads only the first count entries, so count must not exceed roleInfos.Length.
            // Existing entries are kept: a base ID already present is reused and only gets its
            // role ID and InBarrack state. The event fires once after the whole batch.
            for (int i=0;i<count;++i)
            {
                BarrackRole role = AddRecruitedRole(roleInfos[i].m_dwBaseID);
                // A null role means no RoleBaseParam exists for that base ID. AddRecruitedRole has
                // already logged it, and the entry is skipped.
                if (role != null)
                {
                    role.RoleID = roleInfos[i].m_dwRoleID;
                    role.State = BarrackRole.RoleState.InBarrack;
                }
            }
            if (BarrackChangeEvent != null)
            {
                BarrackChangeEvent();
            }
        }

        /// <summary>
        /// 删除已招募武将，加入可招募列表
        /// </summary>
        /// <param name="nRoleId"></param>
        public  void DelRecruitedRole(uint nRoleId)
        {
            // Moves the first recruited role with this server role ID to the end of the
            // recruitable list. It keeps its RoleID and state and is appended rather than placed
            // by recruitLevel. The event fires even when nothing matched.
            for (int i = 0; i < _recruitedRoles.Count; ++i)
            {
                if (nRoleId == _recruitedRoles[i].RoleID)
                {
                    // Add runs before Remove because both read _recruitedRoles[i], which would
                    // point at the next entry once this one is removed.
                    _canRecruitRoles.Add(_recruitedRoles[i]);
                    _recruitedRoles.Remove(_recruitedRoles[i]);
                    break;
                }
            }
            if (BarrackChangeEvent != null)
            {
                BarrackChangeEvent();
            }
        }

        /// <summary>
        /// 加入一个新的已招募武将
        /// </summary>
        /// <param name="baseID"></param>
        /// <returns></returns>
        public BarrackRole AddRecruitedRole(uint baseID)
        {
            // Returns the existing entry when the base ID is already recruited, so repeated server
            // loads do not duplicate roles. A new role is placed by descending recruitLevel, the
            // same way as in the recruitable lists.
            BarrackRole role = GetRecuitedRoleByBaseID(baseID);

            if (role == null)
            {
                // The base ID is cast to short for the table lookup. A missing parameter entry
                // logs an error and returns null.
                RoleBaseParam param = Module<CharacterManager>.Instance.GetPlayerData((short) baseID);
                if (param == null)
                {
                    Debug.LogError("add recruited role error.");
                    return null;
                }
                role = new BarrackRole(param);
                // bInserted stays false when the new role has the lowest recruitLevel, so it falls
                // through to Add at the end.
                bool bInserted = false;
                for (int i = 0; i < _recruitedRoles.Count; ++i)
                {
                    if (param.recruitLevel >= _recruitedRoles[i].BaseParam.recruitLevel)
                    {
                        bInserted = true;
                        _recruitedRoles.Insert(i, role);
                        break;
                    }
                }
                if (!bInserted)
                {
                    _recruitedRoles.Add(role);
                }
            }
            return role;
        }

        /// <summary>
        /// 获得AR测试角色
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public BarrackRole GetARRole(uint roleID)
        {
            // Builds a standalone NotRecruited role that uses the given ID as both base ID and
            // role ID. It is stored in no list, so each call returns a new object and no event
            // fires.
            RoleBaseParam param = Module<CharacterManager>.Instance.GetPlayerData((short)roleID);
            BarrackRole role = new BarrackRole(param);
            role.RoleID = roleID;
            role.State = BarrackRole.RoleState.NotRecruited;
            return role;
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it, or through the other two
        /// list getters, alter barrack state without raising BarrackChangeEvent.
        /// </summary>
        public List<BarrackRole> GetCanRecuitRoles()
        {
            return _canRecruitRoles;
        }

        public List<BarrackRole> GetRecuitedRoles()
        {
            return _recruitedRoles;
        }

        public List<BarrackRole> GetAGCanRoles()
        {
            return _agBarrackRoles;
        }

        /// <summary>
        /// Out-of-range indexes, negative ones included, return null instead of throwing.
        /// </summary>
        public BarrackRole GetCanRecruitRole(int index)
        {
            if (index >= 0 && index < _canRecruitRoles.Count)
            {
                return _canRecruitRoles[index];
            }
            return null;
        }

        public BarrackRole GetRecruitedRole(int index)
        {
            if (index >= 0 && index < _recruitedRoles.Count)
            {
                return _recruitedRoles[index];
            }
            return null;
        }

        public BarrackRole GetAGRole(int index)
        {
            if (index >= 0 && index < _agBarrackRoles.Count)
            {
                return _agBarrackRoles[index];
            }
            return null;
        }


        public BarrackRole GetRecruitedRoleByRoleID(uint roleID)
        {
            // Looks up by the server role ID used in team messages. The ByBaseID lookups use the
            // static role table ID instead.
            foreach (BarrackRole role in _recruitedRoles)
            {
                if (role.RoleID == roleID)
                {
                    return role;
                }
            }
            return null;
        }

        public BarrackRole GetAGRoleByRoleID(uint roleID)
        {
            foreach (BarrackRole role in _agBarrackRoles)
            {
                if (role.RoleID == roleID)
                {
                    return role;
                }
            }
            return null;
        }

        /// <summary>
        /// 同一基础ID的buddy可以存在不同状态，即可技能，也可以已经在军营
        /// </summary>
        /// <param name="baseID"></param>
        /// <param name="state"></param>
        public void SetRecruitedRoleState(uint baseID, BarrackRole.RoleState state)
        {
            // Only the recruited list is searched, so a base ID that is not recruited changes
            // nothing, yet the event still fires.
            BarrackRole role = GetRecuitedRoleByBaseID(baseID);
            if (role != null)
            {
                role.State = state;
            }
            if (BarrackChangeEvent != null)
            {
                BarrackChangeEvent();
            }
        }

        /// <summary>
        /// 请求加入战斗队列
        /// </summary>
        /// <param name="roleID"></param>
        public void RequestJoinTeam(uint roleID)
        {
            // Refuses locally when the team already holds MaxTeamBuddyCount buddies (9 unless
            // changed). The role state changes only when the server reply reaches OnRoleJoinTeam.
            if (Module<BuddyManager>.Instance.BuddyTeam.GetBuddyCount() >= BuddyTeam.MaxTeamBuddyCount)
            {
                UIMsgCenter.Warning(Localization.GetString("barrack_teamfull"));
                return;
            }

            BarrackRole role = GetRecruitedRoleByRoleID(roleID);

            CMD_BUDDY_JOINTEAMCS msg = new CMD_BUDDY_JOINTEAMCS();
            msg.Cmd = (int)CProto.CMDDef.BuddyJoinTeamCS;
            msg.m_dwBuddyRoleID = role.RoleID;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 服务器返回武将加入战斗列表
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        public void OnRoleJoinTeam(ref byte[] data, int msgLen)
        {
            // Decodes the reply, announces the buddy by name, marks its barrack entry InTeam by
            // base ID and spawns its team Player. The name is prefixed with an NGUI color tag
            // chosen by roleType - 1; for example, roleType 3 uses quality color index 2.
            CMD_BUDDY_JOINTEAMSC msg = new CMD_BUDDY_JOINTEAMSC();
            msg.Decode(ref data, 0, msgLen);
            BarrackRole role = GetRecruitedRoleByRoleID(msg.m_dwBuddyRoleID);
            UIMsgCenter.Notify(String.Format(Localization.GetString("barrack_joinTeam"), "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(role.BaseParam.roleType - 1)) + "]" + role.BaseParam.roleName), false);
            // The state is set before AddBuddy, so BuddyTeamChangeEvent listeners already see the
            // entry as InTeam.
            this.SetRecruitedRoleState(msg.m_stRoleBase.m_bBaseId, BarrackRole.RoleState.InTeam);
            Module<BuddyManager>.Instance.BuddyTeam.AddBuddy(msg.m_stRoleBase);
        }


        /// <summary>
        /// 请求招募武将
        /// </summary>
        /// <param name="baseID"></param>
        public void RecruitBuddy(uint baseID)
        {
            // Only sends the request. The lists change when OnBuddyRecruit receives the reply.
            CMD_BUDDY_RECRUITCS msg = new CMD_BUDDY_RECRUITCS();
            msg.m_dwRoleBaseID = baseID;
            msg.Cmd = (int)CProto.CMDDef.BuddyRecruitCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        /// <summary>
        /// 服务器返回武将招募结果
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        public void OnBuddyRecruit(ref byte[] data, int msgLen)
        {
            CMD_BUDDY_RECRUITSC msg = new CMD_BUDDY_RECRUITSC();
            msg.Decode(ref data, 0, msgLen);
            // A result other than 1 is ignored and the player sees no message.
            if (msg.m_bResult == 1)
            {
                // Adds or reuses the recruited entry and sets its server role ID and InBarrack
                // state. It then removes the base ID from the recruitable list; that removal
                // raises BarrackChangeEvent for this reply, and BuddyManager.IsAG decides which
                // list loses it.
                BarrackRole role = AddRecruitedRole(msg.m_stBuddyData.m_dwBaseID);
                role.RoleID = msg.m_stBuddyData.m_dwRoleID;
                role.State = BarrackRole.RoleState.InBarrack;
                UIMsgCenter.Notify(String.Format(Localization.GetString("barrack_recruitsuccess"), "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(role.BaseParam.roleType - 1)) + "]" + role.BaseParam.roleName), false);
                RemoveCanRecruitRoleByBaseID(msg.m_stBuddyData.m_dwBaseID);
            }

        }

        //自己请求取消招募武将
        public void RequestDel(uint roleID)
        {
            // For a buddy in the team, the request is refused when its worn items outnumber the
            // free item-bag slots, or its tattoos outnumber the free tattoo-bag slots. Example: 4
            // worn items and 3 empty slots show the wear warning and send nothing. A role not in
            // the team is sent without these checks.
            Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(roleID);
            if (player!=null)
            {
                if (player.WearContainer.GetObjectCount() > Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container.GetEmptyCount())
                {
                    UIMsgCenter.Warning(Localization.GetString("bag_leaveteam_wear_warning"));
                    return;
                }
                if (player.TattooContainer.GetObjectCount() > Module<Assets.GameLogic.GameModules.TattooModule.TattooBagModule>.Instance.BagContainer.GetEmptyCount())
                {
                    UIMsgCenter.Warning(Localization.GetString("bag_leaveteam_tattoo_warning"));
                    return;
                }               
            }
            CMD_BUDDY_CYCLECS msg=new CMD_BUDDY_CYCLECS();
            msg.Cmd = (int)CProto.CMDDef.BuddyCycleCS;
            msg.m_dwTeamRoleID = roleID;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }
        /// <summary>
        /// 请求武将退出战斗队列
        /// </summary>
        /// <param name="roleID"></param>
        public void RequestLeaveTeam(uint roleID)
        {

            // Same bag-space checks as RequestDel, but nothing is sent for a role ID that is not
            // in the team.
            Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(roleID);
            if (player != null)
            {
                if (player.WearContainer.GetObjectCount() > Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container.GetEmptyCount())
                {
                    UIMsgCenter.Warning(Localization.GetString("bag_leaveteam_wear_warning"));
                    return;
                }
                if (player.TattooContainer.GetObjectCount() > Module<Assets.GameLogic.GameModules.TattooModule.TattooBagModule>.Instance.BagContainer.GetEmptyCount())
                {
                    UIMsgCenter.Warning(Localization.GetString("bag_leaveteam_tattoo_warning"));
                    return;
                }

                CMD_BUDDY_LEAVETEAMCS msg = new CMD_BUDDY_LEAVETEAMCS();
                msg.Cmd = (int)CProto.CMDDef.BuddyLeaveTeamCS;
                msg.m_dwBuddyRoleID = roleID;
                GameOnlineManager.MainConnection.SendMsg(msg);
            }

        }

        /// <summary>
        /// 服务器返回武将离开队列
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        public void OnRoleLeaveTeam(ref byte[] data, int msgLen)
        {
            CMD_BUDDY_LEAVETEAMSC msg = new CMD_BUDDY_LEAVETEAMSC();
            msg.Decode(ref data, 0, msgLen);
            // Other result codes are ignored. On success, the Player is read for the notice and
            // its base ID before RemoveBuddy destroys its GameObject. The unequip text is appended
            // when it still wears any item, and the barrack entry goes back to InBarrack.
            if (msg.m_bResultID == (int)BuddyLeaveTeamErr.Success)
            {
                Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(msg.m_dwBuddyRoleID);
                String str = String.Format(Localization.GetString("barrack_leftTeam"), "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(player.RoleBaseInfo.roleType - 1)) + "]" + player.RoleBaseInfo.roleName);
                if (player.WearContainer.GetObjectCount()>0)
                {
                    str += Localization.GetString("barrack_unequiped");
                }
                UIMsgCenter.Notify(str, false);
                this.SetRecruitedRoleState(player.RoleDynamicInfo.m_bBaseId, BarrackRole.RoleState.InBarrack);
                Module<BuddyManager>.Instance.BuddyTeam.RemoveBuddy(msg.m_dwBuddyRoleID);
            }
        }
        /// <summary>
        /// Sets the unlock level back to 0 so the next ResetAvailableRole rescans from level 1. The
        /// army-group list is left alone here; ResetAGAvailableRole clears it on every call.
        /// </summary>
        public void Reset()
        {
            _unlockLevel = 0;
            _canRecruitRoles.Clear();
            _recruitedRoles.Clear();
        }
        #endregion

        /// <summary>
        /// 服务器返回武将被删除
        /// </summary>
        /// <param name="data"></param>
        /// <param name="msgLen"></param>
        public void OnRoleDel(ref byte[] data, int msgLen)
        {
            // Handles deletion of a recruited buddy whether or not it is in the team. The notice
            // is shown only for a team member; then the barrack entry returns to the recruitable
            // list and any team Player is removed. Success is read from the BuddyLeaveTeamErr
            // codes, as in the leave-team reply.
            CMD_BUDDY_CYCLESC msg = new CMD_BUDDY_CYCLESC();
            msg.Decode(ref data, 0, msgLen);
            if (msg.m_bResultID == (int)BuddyLeaveTeamErr.Success)
            {
                Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(msg.m_dwTeamRoleID);
                if (player!=null)
                {
                String str = String.Format(Localization.GetString("barrack_leftTeam"), "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(player.RoleBaseInfo.roleType - 1)) + "]" + player.RoleBaseInfo.roleName);
                if (player.WearContainer.GetObjectCount() > 0)
                {
                    str += Localization.GetString("barrack_unequiped");
                }
                UIMsgCenter.Notify(str, false);                    
                }
                // Must run before DelRecruitedRole: it finds the entry by base ID in the recruited
                // list, and the next call takes that entry out of it. As a result, the entry
                // reaches the recruitable list already NotRecruited.
                this.SetRecruitedRoleState(msg.m_dwBaseID, BarrackRole.RoleState.NotRecruited);
                DelRecruitedRole(msg.m_dwTeamRoleID);

                //从战斗列表移除
                Module<BuddyManager>.Instance.BuddyTeam.RemoveBuddy(msg.m_dwTeamRoleID);
            }
        }
    }
}
