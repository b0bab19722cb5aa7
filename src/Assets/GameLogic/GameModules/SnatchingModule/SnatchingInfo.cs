/*
 * Plain data holders for snatching: one describes a competitor's identity, level and combat
 * figures, the other one battle record with its outcome and piece reward.
 */
namespace Assets.GameLogic.GameModules.SnatchingModule
{  
    public class SnatchingCompetitorInfo
    {
        public string Name;
        public ushort BaseID;
        public short Level;
        public uint RoleID;
        public uint CombatAbility;  // 战斗力
        public uint ArmyRank;// 军衔级别
        public uint SuRate;// 获胜率
        public bool IsFakePlayer;
    }
    
    public class SnatchingRecordInfo
    {
        public bool Win;// 胜利
        public string Name;// 玩家名字
        public int PieceType;// 碎片类型
        public int PieceCnt;// 碎片数量
    }
}
