// Stand-in for the game's servers: the dungeon a role walks (its node map: nodes 1 - 2 - 3, entered at node 1).
namespace StandInServer
{
    public partial class World
    {
        /// <summary>The node a role enters a dungeon at.</summary>
        public const uint DungeonEntryNode = 1;
    }
}
