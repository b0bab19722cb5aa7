// Stand-in for the game's servers: the activity board (ActivityBoardManager, 18997–18998). Its activities are the
// world's bulletins (id = place in the list, from 1); an activity's detail is one text block (type 0) of its text.
using System.Collections.Generic;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterNotices(Server s)
        {
            s.MainHandlers[18997] = OnBoardList;
            s.MainHandlers[18998] = OnBoardDetail;
        }

        /// <summary>18997: the board's activities, their ids and names.</summary>
        static void OnBoardList(Session s, byte[] msg, int len)
        {
            var list = new List<ActivityBoardInfo>();
            for (int i = 0; i < s.World.Bulletins.Count; i++)
            {
                byte[] name = Utf8(s.World.Bulletins[i].Title);
                list.Add(new ActivityBoardInfo { m_dwActivityID = (uint)(i + 1), m_szName = name, m_szName_arraylen = (short)name.Length });
            }
            s.Send(18997, new CMD_ACTIVITYBOARD_LISTSC { m_activityInfo = list.ToArray(), m_activityInfo_arraylen = (short)list.Count });
        }

        /// <summary>18998: an activity's text; result 1 (no blocks) when there is no such activity.</summary>
        static void OnBoardDetail(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ACTIVITYBOARD_DETAILCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_ACTIVITYBOARD_DETAILSC { m_blocks = new ActivityBoardBlock[0], m_dwResult = 1 };
            if (cs.m_dwActivityID >= 1 && cs.m_dwActivityID <= s.World.Bulletins.Count)
            {
                byte[] text = Utf8(s.World.Bulletins[(int)cs.m_dwActivityID - 1].Text);
                sc.m_blocks = new[] { new ActivityBoardBlock { m_dwType = 0, m_szDesc = text, m_szDesc_arraylen = (short)text.Length, m_szGoal = new byte[0],
                    m_rewards = new uint[0], m_rewardsCount = new uint[0] } };
                sc.m_dwResult = 0;
            }
            sc.m_blocks_arraylen = (short)sc.m_blocks.Length;
            s.Send(18998, sc);
        }
    }
}
