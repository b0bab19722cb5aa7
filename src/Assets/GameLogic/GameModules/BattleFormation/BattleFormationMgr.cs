/*
 * Keeps the player's battle formations and the active one in sync with server message 16004, whose
 * info reason chooses which fields are applied: a full rebuild, opening a formation, an upgrade,
 * applying a formation, or changing the team. Upgrade and apply requests go out as 16001 and
 * 16002, and the local state changes only when the 16004 reply arrives. Every change only sets a
 * flag and a reason; Update then raises ChangeEvent once with the most recent reason, so several
 * changes before one Update show up as a single event. The public helpers add up equipment and
 * training stats over members of the active formation who are found in the buddy team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.PackModule;
namespace Assets.GameLogic.GameModules.BattleFormation
{
    public class BattleFormationMgr : IDisposable
    {
        public static BattleFormationMgr Instance { get { return Assets.Core.Module<BattleFormationMgr>.Instance; } }
        /// <summary>
        /// Formation definitions from "Data/FormationData", looked up by id cast to short; a
        /// formation without an entry here cannot be created.
        /// </summary>
        private DataManager<FormationData> _formDataMgr = new DataManager<FormationData>();
        List<BattleFormation> _formations = new List<BattleFormation>();
        BattleFormation _activeFormation;
        private bool _changed;
        /// <summary>
        /// Only the latest reason is kept, so earlier reasons set before the next Update are lost.
        /// </summary>
        private ChangeReason _changedReason;

        public event FormationChange ChangeEvent;

        private BattleFormationMgr()
        {
            _formDataMgr.Load("Data/FormationData");

            GameOnlineManager.MainConnection.RegisterMsg(16004, OnFormationInfo);

            // Seeding the event with the private Unchanged handler gives SendChangeEvent a target
            // even with no outside subscribers, and it also resets the flag.
            ChangeEvent = Unchanged;
        }

        public void Dispose()
        {
            // Unregisters only when MainConnection evaluates as true.
            if (GameOnlineManager.MainConnection)
            {
                GameOnlineManager.MainConnection.UnregisterMsg(16004, OnFormationInfo);
            }
        }

        public BattleFormation ActiveFormation { get { return _activeFormation; } }

        public uint ActiveFormationID { get { return _activeFormation != null ? _activeFormation.Id : 0; } }

        /// <summary>
        /// Returns a new array each time, so callers cannot add or remove formations through it.
        /// </summary>
        public BattleFormation[] Formations { get { return _formations.ToArray(); } }

        public void Update()
        {
            if (_changed)
            {
                SendChangeEvent();
            }
        }

        public BattleFormation GetFormation(uint id)
        {
            BattleFormation formation = null;
            foreach (BattleFormation f in _formations)
            {
                if (f.Id == id)
                {
                    formation = f;
                    break;
                }
            }
            return formation;
        }

        public void RequestUpgrade(uint id)
        {
            BattleFormation formation = GetFormation(id);
            if (formation != null)
            {
                CMD_FORMATION_UPGRADECS cmd = new CMD_FORMATION_UPGRADECS();
                cmd.Cmd = 16001;
                cmd.m_wFormationID = (ushort)formation.Id;
                GameOnlineManager.MainConnection.SendMsg(cmd);
            }
        }

        public void RequestApply(uint id)
        {
            BattleFormation formation = GetFormation(id);
            // No request is sent for an unknown id or for the formation that is already active.
            if (formation != null && formation != _activeFormation)
            {
                CMD_FORMATION_APPLYCS cmd = new CMD_FORMATION_APPLYCS();
                cmd.Cmd = 16002;
                cmd.m_wFormationID = (ushort)formation.Id;
                GameOnlineManager.MainConnection.SendMsg(cmd);
            }
        }

        public void Changed(ChangeReason reason)
        {
            // Changes are not sent here; the event is raised on the next Update.
            _changed = true;
            _changedReason = reason;
        }

        #region Private Msg Handle

        private void OnFormationInfo(ref byte[] data, int msgLen)
        {
            CMD_FORMATION_INFOSC msg = new CMD_FORMATION_INFOSC();
            msg.Decode(ref data, 0, msgLen);
            // Each info reason decides which fields of the message are read.
            switch ((CONSTANT)msg.m_wInfoReason)
            {
                case CONSTANT.FORMATION_INFO_REASON_ROLE:
                    // A role-level info rebuilds the whole list and then sets the active
                    // formation.
                    InitFromServerData(msg.m_wActiveFormationID, msg.m_roleFormations);
                    Changed(ChangeReason.Init);
                    break;
                case CONSTANT.FORMATION_INFO_REASON_OPEN:
                    // A newly opened formation starts at level 0; an id that already exists is
                    // left as it is.
                    CreateFormation(msg.m_wOpenFormationID, 0);
                    Changed(ChangeReason.Open);
                    break;
                case CONSTANT.FORMATION_INFO_REASON_UPGRADE:
                    UpgradeFormation(msg.m_wUpgradeFormationID, msg.m_wLevel, msg.m_bOpenedLoc, msg.m_bOrder);
                    Changed(ChangeReason.Upgrade);
                    break;
                case CONSTANT.FORMATION_INFO_REASON_APPLY:
                    SetActiveFormation(msg.m_wApplyFormationID);
                    Changed(ChangeReason.Apply);
                    break;
                case CONSTANT.FORMATION_INFO_REASON_MODIFY:
                    UpdateFormation(msg.m_modifiedFormation);
                    Changed(ChangeReason.Modify);
                    break;
                default:
                    break;

            }
        }

        //we should look up formation data from mgr, even if we donot have it right now.
        private BattleFormation CreateFormation(uint id, uint level)
        {
            BattleFormation formation = GetFormation(id);
            FormationData formData = _formDataMgr.GetData((short)id) as FormationData;
            // Returns the existing formation if there is one; otherwise creates one only when
            // definition data exists, and returns null when there is none.
            if (formation == null && formData != null)
            {
                formation = new BattleFormation(id, level, formData);
                _formations.Add(formation);

            }
            return formation;
        }

        //we should only change Active Formation according to server's Info
        private void SetActiveFormation(uint id)
        {
            BattleFormation formation = GetFormation(id);
            if (formation != null && formation != _activeFormation)
            {
                // When the id is not found, the previous active formation is kept.
                _activeFormation = formation;
            }
        }

        private void UpgradeFormation(uint id, uint nLevel, uint nLoc, uint nOrder)
        {
            BattleFormation formation = GetFormation(id);
            if (formation != null)
            {
                formation.UpgradeAndOpenLoc(nLevel, nLoc, nOrder);
            }
        }

        private void UpdateFormation(Formation svrFormation)
        {
            BattleFormation formation = GetFormation(svrFormation.m_wFormationID);
            if (formation != null)
            {
                formation.UpdateByServerData(svrFormation);
            }
        }

        private void InitFromServerData(uint id, Formation[] svrFormations)
        {
            // The list is cleared before the rebuild, so formations the server no longer sends are
            // dropped.
            _formations.Clear();
            for (uint i = 0; i < svrFormations.Length; i++)
            {
                BattleFormation f = CreateFormation(svrFormations[i].m_wFormationID, svrFormations[i].m_wFormationLevel);
                if (f != null)
                {
                    f.UpdateByServerData(svrFormations[i]);
                }
            }
            SetActiveFormation(id);
        }
        #endregion

        private void Unchanged(ChangeReason reason)
        {
            _changed = false;
        }

        private void SendChangeEvent()
        {
            // The event is raised before the flag is cleared, so a Changed call made by a handler
            // during the event is cleared too.
            ChangeEvent(_changedReason);
            _changed = false;
        }

        /// <summary>
        /// 计算进行历练的总装备数量
        /// </summary>
        /// <param name="quality">装备品质</param>
        /// <returns>总数量</returns>
        public uint getEquipCountbyQuality(int quality)
        {
            uint total = 0;
            if (_activeFormation == null) return total;
            uint[] members = _activeFormation.GetTeamMembers();
            // Members whose role id is not in the buddy team are skipped, and only EquipObj items
            // in the worn container are counted.
            for (int i = 0; i < members.GetLength(0); i++)
            {
                Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(members[i]);
                if (player != null)
                {
                    int capacity = player.WearContainer.Capacity;
                    for (int j = 0; j < capacity; ++j)
                    {
                        PackObject o = player.WearContainer.GetObject(j);
                        EquipObj equip = o as EquipObj;
                        if (equip != null)
                        {
                            ItemData equipData = Module<PackObjManager>.Instance.GetItemData((short)equip.BaseID);
                            // Counts items at or above the given quality; items with no ItemData
                            // are not counted.
                            if (equipData != null && equipData.quality >= quality)
                            {
                                total++;
                            }
                        }
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 计算出整个阵容的装备强化等级总和
        /// </summary>
        /// <returns>强化等级总和</returns>
        public uint getAllEquipForgeLevel()
        {
            uint result = 0;
            if (_activeFormation == null) return result;
            uint[] members = _activeFormation.GetTeamMembers();
            for (int i = 0; i < members.GetLength(0); i++)
            {
                Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(members[i]);
                if (player != null)
                {
                    int capacity = player.WearContainer.Capacity;
                    for (int j = 0; j < capacity; ++j)
                    {
                        PackObject o = player.WearContainer.GetObject(j);
                        EquipObj equip = o as EquipObj;
                        if (equip != null)
                        {
                            // Adds each worn item's Level as an unsigned value, so an empty team
                            // or no active formation gives 0.
                            result += equip.Level;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 计算出整个阵容的锻炼点
        /// </summary>
        /// <returns>返回锻炼点总和</returns>
        public uint getAllTrainingPoint()
        {
            uint result = 0;
            if (_activeFormation == null) return result;
            uint[] members = _activeFormation.GetTeamMembers();
            for (int i = 0; i < members.GetLength(0); i++)
            {
                Player player = Module<BuddyManager>.Instance.BuddyTeam.GetBuddyByRoleID(members[i]);
                if (player != null)
                {
                    // Adds the strength, intelligence and skill bonus attributes of each member
                    // found in the buddy team.
                    result += player.GetAttribute(CProto.CONSTANT.LIFEATT_STRENGTH_ADDV);//力量（锻炼点）
                    result += player.GetAttribute(CProto.CONSTANT.LIFEATT_INTELLIGENCE_ADDV);//智力
                    result += player.GetAttribute(CProto.CONSTANT.LIFEATT_SKILL_ADDV);//技巧
                }
            }
            return result;
        }
    }
}
