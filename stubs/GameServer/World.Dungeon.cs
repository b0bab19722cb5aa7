// Stand-in for the game's servers: the dungeon a role walks (its node map: nodes 1 - 2 - 3, entered at node 1; the
// map's monsters stand on node 2) and the monster events it has beaten.
using System.Collections.Generic;

namespace StandInServer
{
    public partial class World
    {
        /// <summary>The node a role enters a dungeon at, and the node its monster event stands on.</summary>
        public const uint DungeonEntryNode = 1, DungeonMonsterNode = 2;
    }

    public partial class Role
    {
        /// <summary>Whether the party fell in its dungeon (it waits to be revived).</summary>
        public bool DungeonDead;
        /// <summary>The monster events (by id) the role has beaten.</summary>
        public readonly HashSet<uint> BeatenEvents = new HashSet<uint>();
        /// <summary>The reward chest of a quest done in a dungeon: the quest, the chests' gold (gold, silver, copper)
        /// and the one the server drew (an index into it); LotteryQuest is 0 when no chest waits.</summary>
        public uint LotteryQuest, LotteryPick;
        public uint[] LotteryGold = new uint[0];
    }
}
