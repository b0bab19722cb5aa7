/*
 * Plain data holders for world-map PvP. One records a player's boss-kill ranking and rewards. The
 * other pairs server map data with its gang-bid table row and the bid result. BattleState is not
 * set by the constructor and starts at 0.
 */
using CProto;
using Assets.GameLogic.Data;

using Assets.Core;
using Assets.Core.DataManager;

using Assets.GameLogic.GameModules.DataModule;

using UnityEngine;
using Assets.GameLogic.GameModules;

namespace Assets.GameLogic.GameModules.Worldmap
{
    public class KillBossInfo
    {
        public string Name;
        public int Ranking;
        public int Coin;
        public int Crystal;

        public KillBossInfo(string name, int ranking, int coin, int crystal)
        {
            Name = name;        // 玩家名称
            Ranking = ranking;  // 杀boss的排名
            Coin = coin;        // 获得的铜币
            Crystal = crystal;  // 获得的晶石
        }
    }

    public class PVPMapInfo
    {
        public CProto.MapData MapData;
        public GangbidData BaseData = null;
        public int BidResult;
        public int BattleState;

        public PVPMapInfo(CProto.MapData mapData, GangbidData baseData, int result = 0) {
            MapData = mapData;
            BaseData = baseData;
            BidResult = result;
        }
    }
}
