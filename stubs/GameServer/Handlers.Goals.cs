// Stand-in for the game's servers: daily goals (CNET_CSCmd.CMD_ENLIVEN_*). The goals are the client's own
// DailyEnlivenQuestData rows (open from their level, done after upperLimit times, worth value points); the rewards its
// DailyEnlivenAwardData rows, the n-th due at n * GoalAwardStep points, paid into the bag. A goal's act, where its
// handler answers it, counts it (CountGoal).
using System.Collections.Generic;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        const uint GoalAwardStep = 10, GoalBagFull = 10002, GoalAwardTaken = 10003, GoalAwardNotDue = 1;
        /// <summary>The goals (DailyEnlivenQuestData ids) whose acts are counted: taking a welfare reward, inlaying a gem.</summary>
        const uint GoalSignIn = 1, GoalInlay = 24;

        static partial void RegisterGoals(Server s)
        {
            s.MainHandlers[(ushort)CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYCS] = OnGoalsQuery;
            s.MainHandlers[(ushort)CNET_CSCmd.CMD_ENLIVEN_GET_AWARDCS] = OnGoalAward;
        }

        static uint GoalsDone(Role r, DailyEnlivenQuestData row)
        {
            uint n;
            r.GoalsDone.TryGetValue((uint)row.ID, out n);
            return System.Math.Min(n, (uint)row.upperLimit);
        }

        /// <summary>Points of the goals done in full today.</summary>
        static uint GoalPoints(Session s)
        {
            uint points = 0;
            foreach (DailyEnlivenQuestData row in s.World.Table<DailyEnlivenQuestData>("DailyEnlivenQuestData"))
                if (GoalsDone(s.Role, row) >= row.upperLimit) points += (uint)row.value;
            return points;
        }

        /// <summary>The role did a goal's act once: it counts up to the goal's upperLimit once the role has its level, and
        /// the completion (CMD_ENLIVEN_QUEST_COMPLETESC) tells the count and today's points. A goal without its row is not kept.</summary>
        static void CountGoal(Session s, uint id)
        {
            DailyEnlivenQuestData row = s.World.Table<DailyEnlivenQuestData>("DailyEnlivenQuestData").Find(q => q.ID == id);
            if (row == null || s.Role.Level < row.level || GoalsDone(s.Role, row) >= row.upperLimit) return;
            s.Role.GoalsDone[id] = GoalsDone(s.Role, row) + 1;
            s.Send((ushort)CNET_CSCmd.CMD_ENLIVEN_QUEST_COMPLETESC, new CMD_ENLIVEN_QUEST_COMPLETESC
            {
                m_uiQuestID = id, m_uiNum = GoalsDone(s.Role, row), m_uiCurToltalEnlivenVal = GoalPoints(s),
            });
        }

        /// <summary>CMD_ENLIVEN_QUEST_QUERYCS: the goals with today's counts, the points and the rewards.</summary>
        static void OnGoalsQuery(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            var quests = new List<SDailyQuest>();
            foreach (DailyEnlivenQuestData row in s.World.Table<DailyEnlivenQuestData>("DailyEnlivenQuestData"))
                quests.Add(new SDailyQuest
                {
                    m_uiID = (uint)row.ID, m_uiAvailable = s.Role.Level >= row.level ? 1u : 0u,
                    m_uiCompNums = (uint)row.upperLimit, m_uiHasCompNums = GoalsDone(s.Role, row),
                });
            var awards = new List<SDailyAward>();
            List<DailyEnlivenAwardData> rows = s.World.Table<DailyEnlivenAwardData>("DailyEnlivenAwardData");
            for (int i = 0; i < rows.Count; i++)
                awards.Add(new SDailyAward
                {
                    m_uiID = (uint)rows[i].itemID, m_uiAwardValue = (uint)(i + 1) * GoalAwardStep,
                    m_uiAcceptFlag = s.Role.GoalAwardsTaken.Contains((uint)rows[i].ID) ? 1u : 0u,
                });
            s.Send((ushort)CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYSC, new CMD_ENLIVEN_QUEST_QUERYSC
            {
                m_uiCurEnlivenValue = GoalPoints(s),
                m_aDailyQuestList = quests.ToArray(), m_aDailyQuestList_arraylen = (short)quests.Count,
                m_aDailyAwardList = awards.ToArray(), m_aDailyAwardList_arraylen = (short)awards.Count,
            });
        }

        /// <summary>CMD_ENLIVEN_GET_AWARDCS: 0 the reward's item is in the bag, 10003 taken already, 10002 the bag is
        /// full, 1 not enough points (or no such reward).</summary>
        static void OnGoalAward(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ENLIVEN_GET_AWARDCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            var sc = new CMD_ENLIVEN_GET_AWARDSC { m_uiAwardID = cs.m_uiAwardID, m_uiResult = GoalAwardNotDue };
            List<DailyEnlivenAwardData> rows = s.World.Table<DailyEnlivenAwardData>("DailyEnlivenAwardData");
            int at = rows.FindIndex(r => r.ID == cs.m_uiAwardID);
            List<int> slots = null;
            if (at < 0 || GoalPoints(s) < (at + 1) * GoalAwardStep) sc.m_uiResult = GoalAwardNotDue;
            else if (s.Role.GoalAwardsTaken.Contains(cs.m_uiAwardID)) sc.m_uiResult = GoalAwardTaken;
            else if ((slots = s.World.Place(s.Role.Bag, s.Role.BagSize, rows[at].itemID, 1)) == null) sc.m_uiResult = GoalBagFull;
            else
            {
                s.Role.GoalAwardsTaken.Add(cs.m_uiAwardID);
                sc.m_uiResult = 0;
                PushBag(s, slots);
            }
            s.Send((ushort)CNET_CSCmd.CMD_ENLIVEN_GET_AWARDSC, sc);
        }
    }
}
