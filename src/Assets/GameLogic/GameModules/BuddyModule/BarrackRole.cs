/*
 * Holds one barrack entry: the static role parameters, the server role ID, and a state that
 * Barrack and BuddyTeam move between NotRecruited, InBarrack and InTeam as server data arrives.
 */
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.BuddyModule
{
    public class BarrackRole
    {

        public BarrackRole(RoleBaseParam baseParam)
        {
            this.BaseParam = baseParam;
        }

        /// <summary>
        /// 角色参数，不要尝试更新
        /// </summary>
        public RoleBaseParam BaseParam { get; set; }
        
        /// <summary>
        /// 军营中唯一的角色ID
        /// </summary>
        public uint RoleID;
        

        /// <summary>
        /// 角色. 0-NotRecruited，1-InBarrack，2-InTeam
        /// </summary>
        public RoleState State;
        public enum RoleState
        {
            NotRecruited = 0,
            InBarrack = 1,
            InTeam = 2,
        }
    }
}
