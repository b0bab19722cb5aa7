// Stand-in for the game's servers: dungeon exploration. A warp into a map of DungeonData enters its node map at the
// entry node with the map's events (13016); moves along the nodes are confirmed (12910).
using System;
using System.Collections.Generic;
using System.Linq;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterDungeon(Server s)
        {
            Handler warp = s.MainHandlers[12902];
            s.MainHandlers[12902] = (x, m, l) => { if (!OnEnterDungeon(x, m, l)) warp(x, m, l); };
            s.MainHandlers[12910] = OnDungeonMove;
        }

        /// <summary>12902 to a dungeon map (a DungeonData row, no activity): the role stands on the entry node, the map's
        /// events follow (13016, game play 1).</summary>
        static bool OnEnterDungeon(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            if (cs.m_dwActivityID != 0 || s.Role == null || !World.TableRows("DungeonData").ContainsKey((int)cs.m_dwMapID)) return false;
            s.Role.MapId = cs.m_dwMapID;
            s.Role.NodeId = cs.m_dwNodeID != 0 ? cs.m_dwNodeID : World.DungeonEntryNode;
            s.Send(12902, new CMD_WORLDMAP_WARPSC { m_dwMapID = cs.m_dwMapID, m_dwNodeID = s.Role.NodeId });
            OnArrived(s);
            var events = new MapEvent[0];
            s.Send(13016, new CMD_MAPEVENT_LOADSC { m_bType = 1, m_events = events, m_events_arraylen = (short)events.Length });
            // the map runs: the party may move (state 1, sub-state 0)
            s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = 0, m_bState = 1, m_bSubState = 0 });
            return true;
        }

        /// <summary>12910: the role steps onto the node it asked for.</summary>
        static void OnDungeonMove(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_MOVECS();
            cs.Decode(ref msg, 0, len);
            s.Role.NodeId = cs.m_dwNodeID;
            s.Send(12910, new CMD_WORLDMAP_MOVESC { m_bType = cs.m_bType, m_dwNodeID = cs.m_dwNodeID });
        }
    }
}
