// Stand-in for the game's servers: each role's daily goals (activity points) — the times each goal was done today
// and the activity rewards taken.
using System.Collections.Generic;

namespace StandInServer
{
    public partial class Role
    {
        /// <summary>Times done today per daily goal (DailyEnlivenQuestData.ID).</summary>
        public readonly Dictionary<uint, uint> GoalsDone = new Dictionary<uint, uint>();
        /// <summary>Activity rewards taken today (DailyEnlivenAwardData.ID).</summary>
        public readonly HashSet<uint> GoalAwardsTaken = new HashSet<uint>();
    }
}
