/*
 * Holds the Player objects of the buddies in the master's battle team; each is spawned through
 * CharacterManager and taken out of the scene. SetBuddys replaces the whole team from server data
 * and marks the matching barrack entries InTeam. AddBuddy and RemoveBuddy change single members as
 * join, leave and delete replies arrive. Each of these three methods raises BuddyTeamChangeEvent.
 */
using System;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using UnityEngine;

namespace Assets.GameLogic.GameModules.BuddyModule
{
    /// <summary>
    /// Buddy战斗团队，1除主角：＋８随从
    /// </summary>
    public class BuddyTeam
    {
        public BuddyTeam()
        {
        }

        /// <summary>
        /// Static and writable, so a change applies to every BuddyTeam. Barrack.RequestJoinTeam
        /// refuses joins once this count is reached.
        /// </summary>
        public static int MaxTeamBuddyCount = 9;

        /// <summary>
        /// BuddyTeam的代理
        /// </summary>
        public delegate void BuddyTeamChange();
        public event BuddyTeamChange BuddyTeamChangeEvent;

        /// <summary>
        /// 战斗队列是否满
        /// </summary>
        /// <returns></returns>
        public bool IsFull()
        {
            // True at or above the cap, for example 9 members against the default of 9.
            return _buddys.Count >= MaxTeamBuddyCount;
        }

        /// <summary>
        /// 全部buddy成员
        /// </summary>
        private List<Player> _buddys = new List<Player>();

        /// <summary>
        /// 先清除已有Buddy，在加入新的Buddy
        /// </summary>
        /// <param name="roleInfos"></param>
        /// <param name="count"></param>
        public  void SetBuddys(RoleBase[] roleInfos, int count)
        {
            // Old members' GameObjects are destroyed before the list is cleared. Unity's Destroy
            // takes effect at the end of the frame.
            foreach (var player in _buddys)
            {
                UnityEngine.GameObject.Destroy(player.gameObject);
            }
            _buddys.Clear();

            //标记军营武将状态
            var barrack = Module<BuddyManager>.Instance.Barrack;
            // Only the first count entries are read. Each member also gets a recruited barrack
            // entry set to InTeam, even if the barrack data left it out. Listeners are called once
            // per AddBuddy plus once more below; for example, 3 members give 4 calls.
            for (int i = 0; i < count; ++i)
            {
                AddBuddy(roleInfos[i]);
                BarrackRole role = barrack.AddRecruitedRole(roleInfos[i].m_bBaseId);
                if (role != null)
                {
                    role.RoleID = roleInfos[i].m_dwRoleID;
                    role.State = BarrackRole.RoleState.InTeam;
                }
                else
                {
                    string roleName = string.Format("error buddy {0} in team member.", roleInfos[i].m_bBaseId);
                    Debug.LogWarning(roleName);
                }
            }

            if (BuddyTeamChangeEvent != null)
            {
                BuddyTeamChangeEvent();
            }
        }

        /// <summary>
        /// 加入一个新的战斗Buddy
        /// </summary>
        /// <param name="roleInfo"></param>
        /// <returns></returns>
        public Player AddBuddy(RoleBase roleInfo)
        {
            // Any exception in this block is swallowed and null is returned. For example, a null
            // from CreateBuddy throws at GetComponent and ends up here before the list changes.
            try
            {
                GameObject playerObj = Module<CharacterManager>.Instance.CreateBuddy(roleInfo);
                Player player = playerObj.GetComponent(typeof(Player)) as Player;
                player.RemoveFromScene();
                _buddys.Add(player);
                if (BuddyTeamChangeEvent != null)
                {
                    BuddyTeamChangeEvent();
                }

                return player;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void RemoveBuddy(uint roleID)
        {
            // The break right after Remove is required, because continuing a foreach over the
            // changed List throws. The event fires even when no member matched.
            foreach (Player player in _buddys)
            {
                if (player.RoleDynamicInfo.m_dwRoleID == roleID)
                {
                    GameObject.Destroy(player.gameObject);
                    _buddys.Remove(player);
                    break;
                }
            }
            if (BuddyTeamChangeEvent != null)
            {
                BuddyTeamChangeEvent();
            }
            
        }

        /// <summary>
        /// Returns the live list, so outside changes bypass BuddyTeamChangeEvent.
        /// </summary>
        public List<Player> GetBuddys()
        {
            return _buddys;
        }

        public int GetBuddyCount()
        {
            return _buddys.Count;
        }

        public Player GetBuddy(int index)
        {
            if (index >= 0 && index < _buddys.Count)
            {
                return _buddys[index];
            }
            return null;
        }

        public Player GetBuddyByRoleID(uint roleID)
        {
            foreach (Player player in _buddys)
            {
                if (player.RoleDynamicInfo.m_dwRoleID == roleID)
                {
                    return player;
                }
            }
            return null;
        }

    }
}
