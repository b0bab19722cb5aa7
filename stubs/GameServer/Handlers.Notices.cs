// Stand-in for the game's servers: the activity board (ActivityBoardManager, 18997–18999). Its activities are the
// world's board activities (id = place in the list, from 1); an activity's detail is a text block (type 0) of its
// text and, where it has an award, an award block (type 1, block 1) whose button takes the award once (18999).
using System.Collections.Generic;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        const int BoardAwardBlock = 1;

        static partial void RegisterNotices(Server s)
        {
            s.MainHandlers[18997] = OnBoardList;
            s.MainHandlers[18998] = OnBoardDetail;
            s.MainHandlers[18999] = OnBoardAward;
        }

        /// <summary>18997: the board's activities, their ids and names.</summary>
        static void OnBoardList(Session s, byte[] msg, int len)
        {
            var list = new List<ActivityBoardInfo>();
            for (int i = 0; i < s.World.BoardActivities.Count; i++)
            {
                byte[] name = Utf8(s.World.BoardActivities[i].Title);
                list.Add(new ActivityBoardInfo { m_dwActivityID = (uint)(i + 1), m_szName = name, m_szName_arraylen = (short)name.Length });
            }
            s.Send(18997, new CMD_ACTIVITYBOARD_LISTSC { m_activityInfo = list.ToArray(), m_activityInfo_arraylen = (short)list.Count });
        }

        static BoardActivity BoardActivityOf(Session s, uint id)
        {
            return id >= 1 && id <= s.World.BoardActivities.Count ? s.World.BoardActivities[(int)id - 1] : null;
        }

        /// <summary>18998: an activity's text and award (button state 0 to take, 2 taken); result 1 (no blocks) when there
        /// is no such activity.</summary>
        static void OnBoardDetail(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ACTIVITYBOARD_DETAILCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_ACTIVITYBOARD_DETAILSC { m_blocks = new ActivityBoardBlock[0], m_dwResult = 1 };
            BoardActivity a = BoardActivityOf(s, cs.m_dwActivityID);
            if (a != null)
            {
                var blocks = new List<ActivityBoardBlock> { BoardBlock(0, a.Text, "", new uint[0], new uint[0]) };
                if (a.AwardItem != 0)
                {
                    ActivityBoardBlock award = BoardBlock(1, a.AwardText, a.Goal, new[] { (uint)a.AwardItem }, new[] { (uint)a.AwardCount });
                    award.m_dwBtnState = s.Role.BoardAwardsTaken.Contains(cs.m_dwActivityID) ? 2 : 0;
                    blocks.Add(award);
                }
                sc.m_blocks = blocks.ToArray();
                sc.m_dwResult = 0;
            }
            sc.m_blocks_arraylen = (short)sc.m_blocks.Length;
            s.Send(18998, sc);
        }

        static ActivityBoardBlock BoardBlock(int type, string desc, string goal, uint[] rewards, uint[] counts)
        {
            byte[] d = Utf8(desc), g = Utf8(goal);
            return new ActivityBoardBlock
            {
                m_dwType = type, m_szDesc = d, m_szDesc_arraylen = (short)d.Length, m_szGoal = g, m_szGoal_arraylen = (short)g.Length,
                m_rewards = rewards, m_rewards_arraylen = (short)rewards.Length, m_rewardsCount = counts, m_rewardsCount_arraylen = (short)counts.Length,
            };
        }

        /// <summary>18999: an activity's award into the bag, once per role (0); 1 no such award or taken, 2 no room.</summary>
        static void OnBoardAward(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ACTIVITYBOARD_GET_AWARDCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_ACTIVITYBOARD_GET_AWARDSC { m_dwResult = 1 };
            BoardActivity a = BoardActivityOf(s, cs.m_dwActivityID);
            if (a != null && a.AwardItem != 0 && cs.m_dwBlockId == BoardAwardBlock && !s.Role.BoardAwardsTaken.Contains(cs.m_dwActivityID))
            {
                List<int> slots = s.World.Place(s.Role.Bag, s.Role.BagSize, a.AwardItem, a.AwardCount);
                sc.m_dwResult = 2;
                if (slots != null)
                {
                    s.Role.BoardAwardsTaken.Add(cs.m_dwActivityID);
                    PushBag(s, slots);
                    sc.m_dwResult = 0;
                }
            }
            s.Send(18999, sc);
        }
    }

    /// <summary>An activity of the board: its name, text and, where it has one, its award (an item and count) with the
    /// award's text and goal.</summary>
    public class BoardActivity
    {
        public string Title, Text, AwardText, Goal;
        public int AwardItem, AwardCount;
    }

    public partial class World
    {
        /// <summary>The activity board's activities (a new world's two: the newcomer's gift with its award, and the daily goals).</summary>
        public readonly List<BoardActivity> BoardActivities = new List<BoardActivity>
        {
            new BoardActivity { Title = "Newcomer's gift", Text = "Every new adventurer may take a gift from this board, once.",
                AwardText = "Three healing draughts", Goal = "Be new to the realm.", AwardItem = 3001, AwardCount = 3 },
            new BoardActivity { Title = "Daily goals", Text = "Do the daily goals for activity points; enough points earn their rewards." },
        };
    }

    public partial class Role
    {
        /// <summary>The board activities (ids) whose award the role took.</summary>
        public readonly HashSet<uint> BoardAwardsTaken = new HashSet<uint>();
    }
}
