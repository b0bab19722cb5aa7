// Stand-in for the game's servers: dungeon exploration. A warp into a map of DungeonData enters its node map at the
// entry node with the map's events (13016): a monster event (type 1) of the map's first monster group, until it is
// beaten. A move (12910) touches the events on the node (13017); activating the monster (13018) takes it on (13019)
// and fights it out once the client is in the fight (13600); a won fight removes the event (13021), a lost one grounds
// the party with the revive countdown (12951) until it is revived (12952: the GlobalConf revive item, or its price in
// crystals) or the countdown ends (12951). An elite map (DungeonData kind 4) is game play 2 and its monster waits in a
// chest (type 2): activated, the chest opens on the group (13019); a beaten elite is done (12907 stat 0). A quest
// done on entering the dungeon earns the level-up chest (14520): three chests of gold, the server draws one; opening
// pays it (14520), changing it for the gold chest costs the QuestLotteryData row's crystals (14521, 4 when too few).
using System;
using System.Linq;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterDungeon(Server s)
        {
            Handler warp = s.MainHandlers[Ids.WorldMapWarp];
            s.MainHandlers[Ids.WorldMapWarp] = (x, m, l) => { if (!OnEnterDungeon(x, m, l)) warp(x, m, l); };
            s.MainHandlers[(ushort)GameCmd.CMD_WORLDMAP_MOVECS] = OnDungeonMove;
            s.MainHandlers[(ushort)GameCmd.CMD_MAPEVENT_ACTIVATECS] = OnActivateEvent;
            s.MainHandlers[(ushort)tagGameServerCmd.CMD_GAME_DUNGEON] = OnDungeonRevive;
            s.MainHandlers[(ushort)CMDID.CMD_QUEST_LOTTERYCS] = OnOpenChest;
            s.MainHandlers[(ushort)CMDID.CMD_QUEST_LOTTERY_CHANGECS] = OnChangeChest;
        }

        /// <summary>The events of the role's dungeon map: its monster (event id = map id * 100 + node) unless beaten;
        /// an elite map's monster waits in a treasure chest (type 2, TreasureData row 1).</summary>
        static MapEvent[] DungeonEvents(Role role)
        {
            uint id = role.MapId * 100 + World.DungeonMonsterNode;
            var dungeon = TableRow("DungeonData", (int)role.MapId);
            if (dungeon == null || role.BeatenEvents.Contains(id)) return new MapEvent[0];
            return new[] { new MapEvent { m_wEventType = (ushort)(IsElite(role.MapId) ? 2 : 1), m_dwEventID = id, m_dwNodeID = World.DungeonMonsterNode, m_dwBindID = IsElite(role.MapId) ? 1u : (uint)Int(dungeon, "mongrp1"), m_stRole = new SimpleRoleBase() } };
        }

        /// <summary>Whether the map is an elite map (its DungeonData row's kind 4) or the world boss's (kind 3).</summary>
        static bool IsElite(uint map) { return Kind(map) == 4; }
        static bool IsBossMap(uint map) { return Kind(map) == 3; }
        static int Kind(uint map)
        {
            var dungeon = TableRow("DungeonData", (int)map);
            return dungeon != null ? Int(dungeon, "dungeonType") : 0;
        }

        /// <summary>12902 to a dungeon map (a DungeonData row, no activity): the role's party stands, alive, on the entry
        /// node; the map's events follow (13016, game play 1, an elite map's 2) and the map runs (12951).</summary>
        static bool OnEnterDungeon(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            if (cs.m_dwActivityID != 0 || s.Role == null || TableRow("DungeonData", (int)cs.m_dwMapID) == null) return false;
            s.Role.MapId = cs.m_dwMapID;
            uint node = cs.m_dwNodeID != 0 ? cs.m_dwNodeID : World.DungeonEntryNode;
            s.Send(Ids.WorldMapWarp, new CMD_WORLDMAP_WARPSC { m_dwMapID = cs.m_dwMapID, m_dwNodeID = node });
            var open = s.Role.Quests.Where(q => q.Value == 0).Select(q => q.Key).ToList();
            OnArrived(s);
            uint done = open.FirstOrDefault(q => s.Role.Quests[q] != 0);
            if (done != 0) SendChest(s, done);
            EnterDungeonMap(s, node);
            return true;
        }

        /// <summary>The party stands, alive, on the node of the role's dungeon map; the map's events follow (13016: game
        /// play 1, an elite map's 2, the world boss's 8, with its damage ranking 12954) and the map runs (12951).</summary>
        static void EnterDungeonMap(Session s, uint node)
        {
            s.Role.NodeId = node;
            s.Role.DungeonDead = false;
            var events = DungeonEvents(s.Role);
            s.Send(13016, new CMD_MAPEVENT_LOADSC { m_bType = ActivityPlay(s.Role.MapId, (byte)(IsElite(s.Role.MapId) ? 2 : IsBossMap(s.Role.MapId) ? 8 : Kind(s.Role.MapId) == RankTestKind ? RankTestKind : 1)), m_events = events, m_events_arraylen = (short)events.Length });
            // the map runs: the party may move (state 1, sub-state 0)
            s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_STATE, m_bState = (byte)CONSTANT.DUNGEONSTATE_RUN, m_bSubState = (byte)CONSTANT.DUNGEONSTATE_SUB_NORMAL });
            if (IsBossMap(s.Role.MapId)) SendBossRanking(s);
        }

        /// <summary>12954: the world boss's damage ranking (top five) with the role's own damage, rank and share.</summary>
        static void SendBossRanking(Session s)
        {
            var ranking = BossRanking(s.World, s.Role.MapId, s.Role);
            long total = Math.Max(1, ranking.Sum(r => (long)r.BossDamage));
            Func<Role, ushort> ratio = r => (ushort)(10000L * r.BossDamage / total);
            var top = ranking.Take(5).Select(r => new WorldBossDungeonPlayer { m_szName = Utf8(r.Name), m_szName_arraylen = (short)Utf8(r.Name).Length, m_dwDamage = r.BossDamage, m_wRatio = ratio(r) }).ToArray();
            s.Send((ushort)Command.CMD_DUNGEON_WORLDBOSS_INFOSC, new CMD_DUNGEON_WORLDBOSS_INFOSC
            {
                m_players = top, m_players_arraylen = (short)top.Length, m_dwMyDamage = s.Role.BossDamage,
                m_wMyRank = (ushort)(ranking.IndexOf(s.Role) + 1), m_wMyRatio = ratio(s.Role),
            });
        }

        /// <summary>12910: the role steps onto the node it asked for and touches the events there.</summary>
        static void OnDungeonMove(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_MOVECS();
            cs.Decode(ref msg, 0, len);
            s.Role.NodeId = cs.m_dwNodeID;
            s.Send((ushort)GameCmd.CMD_WORLDMAP_MOVESC, new CMD_WORLDMAP_MOVESC { m_bType = cs.m_bType, m_dwNodeID = cs.m_dwNodeID });
            var touched = DungeonEvents(s.Role).Where(e => e.m_dwNodeID == cs.m_dwNodeID).Select(e => e.m_dwEventID).ToArray();
            if (touched.Length > 0)
                s.Send(13017, new CMD_MAPEVENT_TOUCHSC { m_dwNodeID = cs.m_dwNodeID, m_updatedEvents = new MapEventUpdate[0], m_touchedEvents = touched, m_touchedEvents_arraylen = (short)touched.Length });
        }

        /// <summary>13018 on an event where the role stands: its fight with the group is decided and the event answers (13019):
        /// a monster with the outcome (result 0, MER_SUCCESS: beaten; 1, MER_DEFEAT: the party beaten), an elite's chest opens
        /// on its group and a boss that stays on its map is fought (result 1); the client goes into the fight a second later,
        /// so the fight is sent some seconds after that (room for a busy machine), and a win removes a monster (13021).</summary>
        static void OnActivateEvent(Session s, byte[] msg, int len)
        {
            var cs = new CMD_MAPEVENT_ACTIVATECS();
            cs.Decode(ref msg, 0, len);
            MapEvent ev = DungeonEvents(s.Role).FirstOrDefault(e => e.m_dwEventID == cs.m_dwEventID && e.m_dwNodeID == s.Role.NodeId);
            if (ev == null) return;
            uint group = (uint)Int(TableRow("DungeonData", (int)s.Role.MapId), "mongrp1");
            bool win;
            Action fight = MonsterGroupFight(s, TableRow("MonsterGroupData", (int)group), out win);
            s.Send((ushort)CNET_CSCmd.CMD_MAPEVENT_RESULTSC, new CMD_MAPEVENT_RESULTSC { m_dwEventID = ev.m_dwEventID, m_bResult = (byte)(ev.m_wEventType == 2 || IsBossMap(s.Role.MapId) || !win ? 1 : 0), m_wEventType = ev.m_wEventType,
                m_treasureEventResult = new TreasureEventResult { m_dwMonsterGroupID = group }, m_monsterEventResult = new MonsterEventResult() });
            System.Threading.Tasks.Task.Delay(5000).ContinueWith(_ => s.Server.WithWorld(w => { FightEvent(s, ev, group, fight, win); return 0; }));
        }

        /// <summary>The event's fight with the group, decided on its activation; a lost one grounds the party.</summary>
        static void FightEvent(Session s, MapEvent ev, uint group, Action fight, bool win)
        {
            fight();
            if (!win)
            {
                // the party fell: it stands still (state 1, sub-state 1) and may be revived while the countdown runs
                s.Role.DungeonDead = true;
                s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_STATE, m_bState = (byte)CONSTANT.DUNGEONSTATE_RUN, m_bSubState = (byte)CONSTANT.DUNGEONSTATE_SUB_LOOKER });
                s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_COUNTDOWN, m_bCoundownType = (byte)CONSTANT.COUNTDOWNTYPE_ACTIVITY_REVIVE, m_dwCoundown = 30 });
                // the countdown over, a party still fallen on this map stands up and may move (state 1, sub-state 0)
                uint map = s.Role.MapId;
                System.Threading.Tasks.Task.Delay(30000).ContinueWith(_ => s.Server.WithWorld(w =>
                {
                    if (!s.Role.DungeonDead || s.Role.MapId != map) return 0;
                    s.Role.DungeonDead = false;
                    s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_STATE, m_bState = (byte)CONSTANT.DUNGEONSTATE_RUN, m_bSubState = (byte)CONSTANT.DUNGEONSTATE_SUB_NORMAL });
                    return 0;
                }));
                return;
            }
            if (IsBossMap(s.Role.MapId))
            {
                // the boss stays: the fight's damage (its group's life) goes to the ranking
                s.Role.BossDamage += (uint)(40 * Math.Max(1, Int(TableRow("MonsterGroupData", (int)group), "level")));
                SendBossRanking(s);
                return;
            }
            s.Role.BeatenEvents.Add(ev.m_dwEventID);
            EventBeaten(s);
            if (Kind(s.Role.MapId) == RankTestKind) RankTestWon(s);
            s.Send(13021, new CMD_MAPEVENT_REMOVESC { m_events = new[] { ev.m_dwEventID }, m_events_arraylen = 1 });
        }
    
        /// <summary>12952: the fallen party is revived with the revive item from the bag (m_bCurr 0) or its price in
        /// crystals (1); without them the answer names the item with a count of 0. A revived party's life is full and
        /// it may move again.</summary>
        static void OnDungeonRevive(Session s, byte[] msg, int len)
        {
            var cs = new CMD_DUNGEON_QUICK_REVIVECS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            if (!role.DungeonDead) return;
            int itemId = Int(TableRow("GlobalConf", 0), "reviveItemID");
            uint price = (uint)Int(TableRow("ItemData", itemId), "buyPrice");
            int slot = Array.FindIndex(role.Bag, p => p != null && p.BaseId == itemId);
            if (cs.m_bCurr == 0 ? slot < 0 : role.Gold < price)
            {
                s.Send((ushort)tagGameServerCmd.CMD_GAME_DUNGEON, new CMD_DUNGEON_QUICK_REVIVESC { m_dwObjectID = (uint)itemId, m_bCount = 0 });
                return;
            }
            if (cs.m_bCurr == 0 && --role.Bag[slot].Count == 0) role.Bag[slot] = null;
            if (cs.m_bCurr != 0) role.Gold -= price;
            role.DungeonDead = false;
            role.Attr[World.AttrHp] = role.Attr[World.AttrHpMax];
            SendAttributes(s, World.AttrGold, World.AttrHp);
            if (cs.m_bCurr == 0) SendBag(s);
            s.Send((ushort)tagGameServerCmd.CMD_GAME_DUNGEON, new CMD_DUNGEON_QUICK_REVIVESC { m_dwObjectID = (uint)itemId, m_bCount = 1 });
            s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_STATE, m_bState = (byte)CONSTANT.DUNGEONSTATE_RUN, m_bSubState = (byte)CONSTANT.DUNGEONSTATE_SUB_NORMAL });
        }

        /// <summary>14520: the chests of a quest done here: gold 1000, 500 and 200 per 10 levels (started), the silver one
        /// drawn (QuestLotteryData row 1).</summary>
        static void SendChest(Session s, uint quest)
        {
            Role role = s.Role;
            uint tens = (role.Level + 9) / 10;
            role.LotteryQuest = quest;
            role.LotteryGold = new[] { 1000 * tens, 500 * tens, 200 * tens };
            role.LotteryPick = 1;
            var awards = role.LotteryGold.Select((g, i) => new SQuestFinishAward { m_uiAwardID = (uint)i + 1, m_uiGlod = g }).ToArray();
            s.Send((ushort)CMDID.CMD_QUEST_LOTTERYSC, new CMD_QUEST_LOTTERYSC
            {
                m_iSeqID = 1, m_iQuestID = quest, m_iSelID = role.LotteryPick + 1, m_aAwards = awards, m_aAwards_arraylen = (short)awards.Length,
            });
        }

        /// <summary>14520 from the client: the chest is opened, its gold paid.</summary>
        static void OnOpenChest(Session s, byte[] msg, int len)
        {
            var cs = new CMD_QUEST_LOTTERYCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            if (role.LotteryQuest == 0 || cs.m_uiQestID != role.LotteryQuest) return;
            role.Copper += role.LotteryGold[role.LotteryPick];
            role.LotteryQuest = 0;
            SendAttributes(s, World.AttrCopper);
        }

        /// <summary>14521: the opened chest is changed for the gold one, for the row's crystals: 0, or 4 when the role has
        /// too few.</summary>
        static void OnChangeChest(Session s, byte[] msg, int len)
        {
            var cs = new CMD_QUEST_LOTTERY_CHANGECS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            uint cost = (uint)Int(TableRow("QuestLotteryData", 1), "crystal");
            if (role.LotteryGold.Length == 0 || role.LotteryPick == 0 || role.Gold < cost)
            {
                s.Send((ushort)CMDID.CMD_QUEST_LOTTERY_CHANGESC, new CMD_QUEST_LOTTERY_CHANGESC { m_iResult = 4 });
                return;
            }
            role.Gold -= cost;
            role.Copper += role.LotteryGold[0] - role.LotteryGold[role.LotteryPick];
            role.LotteryPick = 0;
            SendAttributes(s, World.AttrGold, World.AttrCopper);
            s.Send((ushort)CMDID.CMD_QUEST_LOTTERY_CHANGESC, new CMD_QUEST_LOTTERY_CHANGESC { m_iResult = 0 });
        }
    }
}
