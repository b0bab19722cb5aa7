// Stand-in for the game's servers: quests and NPC dialogue, the quest board, world-map travel and sweeps, elite
// dungeons, dungeon exploration, the Babel tower and the timed activities. Answers come from the request, the role's
// state (World.Quests.cs) and the client's own table rows (src/Resources/Data/*.json).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterQuests(Server s)
        {
            s.MainHandlers[(ushort)CMDID.CMD_TRIGGER_NPCCS] = OnTriggerNpc;
            s.MainHandlers[14503] = OnAcceptQuest;
            s.MainHandlers[14505] = OnSubmitQuest;
            s.MainHandlers[(ushort)CMDID.CMD_QUEST_REFRESH_STARCS] = OnRefreshStar;
            s.MainHandlers[(ushort)CMDID.CMD_QUEST_RESETCS] = OnResetBoard;
            // the city's handler keeps who stands in the city; the quest marks of its buildings follow
            Handler cityState = s.MainHandlers[14511];
            s.MainHandlers[14511] = (x, m, l) => { cityState(x, m, l); SendQuestMarks(x); };
            // the quests a role holds go out before its world map (the first thing InGameState asks for)
            s.MainHandlers[Ids.WorldMapInfo] = (x, m, l) => { SendQuestInfo(x); OnWorldMap(x, m, l); };
            s.MainHandlers[12906] = OnSweep;
            s.MainHandlers[12907] = OnEliteInfo;
            s.MainHandlers[15101] = (x, m, l) => SendTowerInfo(x);
            s.MainHandlers[15102] = OnTowerReset;
            s.MainHandlers[15103] = OnTowerFight;
            s.MainHandlers[15104] = OnTowerAuto;
            s.MainHandlers[15105] = OnTowerRevive;
            s.MainHandlers[15106] = OnTowerAward;
            s.MainHandlers[15107] = OnTowerRank;
            s.MainHandlers[14600] = OnActivityList;
            // the client's heartbeat (every 30 s) also brings the activities whose run began or ended (14602)
            Handler ping = s.MainHandlers[Ids.Ping];
            s.MainHandlers[Ids.Ping] = (x, m, l) => { ping(x, m, l); SendActivityChanges(x); };
            s.MainHandlers[14605] = OnBossSettle;
            s.MainHandlers[18016] = OnGangBossSettle;
            s.MainHandlers[14606] = (x, m, l) => { var list = MissedActivities(x.World, x.Role); x.Send(14606, new CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC { m_activityRewardRecoveryInfo = list, m_activityRewardRecoveryInfo_arraylen = (short)list.Length }); };
            s.MainHandlers[14607] = OnDelayedReward;
            // a warp that names an activity enters it (14601); any other moves the role
            Handler warp = s.MainHandlers[Ids.WorldMapWarp];
            s.MainHandlers[Ids.WorldMapWarp] = (x, m, l) => { if (!OnEnterActivity(x, m, l)) { warp(x, m, l); OnArrived(x); } };
        }


        static Dictionary<int, JsonElement> QuestRows() { return World.TableRows("QuestData"); }

        /// <summary>A quest with a map goes to that map; any other is a talk with its submit NPC.</summary>
        static QuestTarget TargetOf(JsonElement row)
        {
            int map = World.Field(row, "QuestMapID");
            if (map != 0)
                return new QuestTarget { bTargetType = 2, gotoMap = new GotoMap { m_dwMapID = (uint)map } };
            return new QuestTarget { bTargetType = 3, talktoNPC = new TalkNPC { m_dwNPCID = (uint)World.Field(row, "submitNPCID") } };
        }

        /// <summary>Experience grows with the quest's level, money with the board stars.</summary>
        static QuestAward AwardOf(JsonElement row, ushort stars)
        {
            return new QuestAward
            {
                m_experience = (uint)(100 + 20 * World.Field(row, "levelLimit")),
                m_money = (uint)(200 * Math.Max(1, (int)stars)),
                m_AwardItem = new Item[0],
            };
        }

        static bool Reached(Role role, JsonElement row)
        {
            uint progress;
            return role.Quests.TryGetValue((uint)World.Field(row, "ID"), out progress) && (progress > 0 || TargetOf(row).bTargetType == 3);
        }

        static SimpleQuestInfo InfoOf(Role role, JsonElement row, byte status)
        {
            uint id = (uint)World.Field(row, "ID");
            ushort stars;
            role.BoardQuests.TryGetValue(id, out stars);
            uint progress;
            role.Quests.TryGetValue(id, out progress);
            return new SimpleQuestInfo
            {
                m_dwQuestID = id, m_bQuestStatus = status, m_QuestTarget = TargetOf(row), m_QuestAward = AwardOf(row, stars),
                m_accomplishCount = progress, m_star = stars,
            };
        }

        /// <summary>Why the role cannot take this quest now, or null.</summary>
        static string CannotAccept(Role role, JsonElement row)
        {
            uint id = (uint)World.Field(row, "ID");
            if (role.Quests.ContainsKey(id)) return "quest already accepted";
            if (role.SubmittedQuests.Contains(id)) return "quest already handed in";
            if (role.Level < World.Field(row, "levelLimit")) return "level too low";
            int pre = World.Field(row, "preQuestID");
            if (pre != 0 && !role.SubmittedQuests.Contains((uint)pre)) return "the quest before it is not done";
            return null;
        }

        /// <summary>A building's quests as its NPC offers them (questTipNum): 1 to accept, 0 to hand in, 2 taken and
        /// not done, 3 not open yet.</summary>
        static List<SimpleQuestInfo> BuildingQuests(Role role, uint building)
        {
            var list = new List<SimpleQuestInfo>();
            foreach (JsonElement row in QuestRows().Values)
            {
                uint id = (uint)World.Field(row, "ID");
                bool supply = World.Field(row, "supplyBuildingID") == building, submit = World.Field(row, "submitBuildingID") == building;
                if (role.SubmittedQuests.Contains(id) || World.Field(row, "theme") == 4) continue;
                if (role.Quests.ContainsKey(id))
                {
                    bool done = Reached(role, row);
                    if (submit && done) list.Add(InfoOf(role, row, 0));
                    else if (supply && !done) list.Add(InfoOf(role, row, 2));
                }
                else if (supply)
                {
                    string why = CannotAccept(role, row);
                    if (why == null) list.Add(InfoOf(role, row, 1));
                    else if (why == "level too low") list.Add(InfoOf(role, row, 3));
                }
            }
            return list;
        }

        /// <summary>The board's quests (QuestData theme 4): 5 once handed in, else as at an NPC.</summary>
        static List<SimpleQuestInfo> BoardQuests(Session s)
        {
            Role role = s.Role;
            var rows = QuestRows();
            if (role.BoardQuests.Count == 0)
                foreach (JsonElement row in rows.Values.Where(r => World.Field(r, "theme") == 4).Take(World.BoardSize))
                    role.BoardQuests[(uint)World.Field(row, "ID")] = (ushort)s.World.RandomInt(1, 4);
            var list = new List<SimpleQuestInfo>();
            foreach (uint id in role.BoardQuests.Keys)
            {
                JsonElement row = rows[(int)id];
                byte status = role.SubmittedQuests.Contains(id) ? (byte)5 : !role.Quests.ContainsKey(id) ? (byte)1 : Reached(role, row) ? (byte)0 : (byte)2;
                list.Add(InfoOf(role, row, status));
            }
            return list;
        }

        static CMD_TRIGGER_NPCSC TriggerReply(Session s, uint building)
        {
            List<SimpleQuestInfo> list = building == World.BoardBuilding ? BoardQuests(s) : BuildingQuests(s.Role, building);
            return new CMD_TRIGGER_NPCSC
            {
                m_dwObjectID = building, m_ResetCount = s.Role.BoardResets,
                m_SimpleQuestInfoList = list.ToArray(), m_SimpleQuestInfoList_arraylen = (short)list.Count,
            };
        }

        /// <summary>14501: talking to the NPC of a building lists its quests.</summary>
        public static void OnTriggerNpc(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TRIGGER_NPCCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            s.Send((ushort)CMDID.CMD_TRIGGER_NPCCS, TriggerReply(s, cs.m_dwObjectID));
        }

        /// <summary>14503: takes a quest; 1 with the reason when the role may not.</summary>
        public static void OnAcceptQuest(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ACCEPT_QUESTCS();
            cs.Decode(ref msg, 0, len);
            JsonElement row;
            var sc = new CMD_ACCEPT_QUESTSC { m_errorMessage = new byte[0] };
            string why = !QuestRows().TryGetValue((int)cs.m_dwQuestID, out row) ? "no such quest" : CannotAccept(s.Role, row);
            if (why != null)
            {
                sc.m_result = 1;
                sc.m_errorMessage = Utf8(why);
                sc.m_SimpleQuestInfo = new SimpleQuestInfo { m_QuestTarget = new QuestTarget { bTargetType = 0xff }, m_QuestAward = new QuestAward { m_AwardItem = new Item[0] } };
            }
            else
            {
                s.Role.Quests[cs.m_dwQuestID] = TargetOf(row).bTargetType == 2 && s.Role.MapId == (uint)World.Field(row, "QuestMapID") ? 1u : 0u;
                sc.m_SimpleQuestInfo = InfoOf(s.Role, row, Reached(s.Role, row) ? (byte)0 : (byte)2);
            }
            sc.m_errorMessage_arraylen = (short)sc.m_errorMessage.Length;
            s.Send(14503, sc);
        }

        /// <summary>14505: hands a quest in at its submit building; the award goes to the role's experience and
        /// money, and the NPC's talk gets its quests anew (14502). 1 with the reason when it is not done or handed in
        /// at the wrong place.</summary>
        public static void OnSubmitQuest(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SUBMIT_QUESTCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            JsonElement row;
            string why = null;
            if (!QuestRows().TryGetValue((int)cs.m_dwQuestID, out row) || !role.Quests.ContainsKey(cs.m_dwQuestID)) why = "quest not accepted";
            else if (!Reached(role, row)) why = "quest not finished";
            else if (World.Field(row, "theme") != 4 && World.Field(row, "submitBuildingID") != cs.m_dwBuildingID) why = "hand it in elsewhere";
            var sc = new CMD_SUBMIT_QUESTSC { m_dwQuestID = cs.m_dwQuestID, m_errorMessage = new byte[0] };
            if (why != null)
            {
                sc.m_result = 1;
                sc.m_errorMessage = Utf8(why);
            }
            else
            {
                ushort stars;
                role.BoardQuests.TryGetValue(cs.m_dwQuestID, out stars);
                QuestAward award = AwardOf(row, stars);
                role.Quests.Remove(cs.m_dwQuestID);
                role.SubmittedQuests.Add(cs.m_dwQuestID);
                role.AddExp(award.m_experience);
                role.Copper += award.m_money;
            }
            sc.m_errorMessage_arraylen = (short)sc.m_errorMessage.Length;
            s.Send(14505, sc);
            if (why == null)
            {
                SendAttributes(s, (int)CONSTANT.LIFEATT_EXP, (int)CONSTANT.LIFEATT_COPPER, World.AttrLevel);
                SendQuestMarks(s);
                if (cs.m_dwBuildingID == World.BoardBuilding) return;
                var list = BuildingQuests(role, cs.m_dwBuildingID);   // the NPC's quests now (14502), an empty list closes its talk
                s.Send(14502, new CMD_QUERY_QUESTLISTSC { m_SimpleQuestInfoList = list.ToArray(), m_SimpleQuestInfoList_arraylen = (short)list.Count });
            }
        }

        /// <summary>14509: a board quest's stars are drawn again for 10 gold (40 at 4 stars).</summary>
        public static void OnRefreshStar(Session s, byte[] msg, int len)
        {
            var cs = new CMD_QUEST_REFRESH_STARCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            ushort stars;
            JsonElement row;
            if (!role.BoardQuests.TryGetValue(cs.m_QuestID, out stars) || !QuestRows().TryGetValue(cs.m_QuestID, out row)) return;
            uint cost = stars == 4 ? 40u : 10u;
            if (role.Gold < cost || stars >= 5) return;
            role.Gold -= cost;
            role.BoardQuests[cs.m_QuestID] = stars = (ushort)Math.Min(5, stars + s.World.RandomInt(1, 3));
            s.Send((ushort)CMDID.CMD_QUEST_REFRESH_STARSC, new CMD_QUEST_REFRESH_STARSC { m_QuestID = cs.m_QuestID, m_star = (byte)stars, m_QuestAward = AwardOf(row, stars) });
            SendAttributes(s, World.AttrGold);
        }

        /// <summary>14510: the board is drawn anew (its handed-in quests may be taken again).</summary>
        public static void OnResetBoard(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            foreach (uint id in role.BoardQuests.Keys) role.SubmittedQuests.Remove(id);
            role.BoardQuests.Clear();
            role.BoardResets++;
            s.Send((ushort)CMDID.CMD_QUEST_RESETSC, TriggerReply(s, World.BoardBuilding));
        }

        /// <summary>14508: the accepted quests and the handed-in ones (bit k of byte j = quest 8j+k).</summary>
        static void SendQuestInfo(Session s)
        {
            if (s.Role == null) return;
            var rows = QuestRows();
            var accepted = s.Role.Quests.Keys.Where(id => rows.ContainsKey((int)id))
                .Select(id => InfoOf(s.Role, rows[(int)id], 2)).ToArray();
            var bits = new byte[s.Role.SubmittedQuests.Count == 0 ? 0 : (int)(s.Role.SubmittedQuests.Max() / 8 + 1)];
            foreach (uint id in s.Role.SubmittedQuests) bits[id / 8] |= (byte)(1 << (int)(id % 8));
            s.Send(14508, new CMD_QUEST_INFOSC
            {
                m_dwAcceptedQuest = accepted, m_dwAcceptedQuest_arraylen = (short)accepted.Length,
                m_SubmittedQuest = bits, m_SubmittedQuest_arraylen = (short)bits.Length,
            });
        }

        /// <summary>14511: each building with quests gets its mark (_HouseState: 0 hand in, 1 accept, 2 taken).</summary>
        static void SendQuestMarks(Session s)
        {
            if (s.Role == null) return;
            var buildings = new SortedSet<int>();
            foreach (JsonElement row in QuestRows().Values)
            {
                buildings.Add(World.Field(row, "supplyBuildingID"));
                buildings.Add(World.Field(row, "submitBuildingID"));
            }
            buildings.Remove(0);
            foreach (int b in buildings)
            {
                var list = BuildingQuests(s.Role, (uint)b);
                byte mark = list.Any(q => q.m_bQuestStatus == 0) ? (byte)0 : list.Any(q => q.m_bQuestStatus == 1) ? (byte)1 : list.Any(q => q.m_bQuestStatus == 2) ? (byte)2 : (byte)3;
                s.Send(14511, new CMD_UPDATE_QUEST_STATESC { m_Building = (byte)b, m_ShowState = mark });
            }
        }

        /// <summary>After a warp: a quest whose target is the map the role reached is done (14506).</summary>
        static void OnArrived(Session s)
        {
            if (s.Role == null) return;
            var rows = QuestRows();
            foreach (uint id in s.Role.Quests.Keys.ToList())
            {
                JsonElement row;
                if (!rows.TryGetValue((int)id, out row) || s.Role.Quests[id] > 0) continue;
                QuestTarget target = TargetOf(row);
                if (target.bTargetType != 2 || target.gotoMap.m_dwMapID != s.Role.MapId) continue;
                s.Role.Quests[id] = 1;
                s.Send(14506, new CMD_UPDATE_QUESTSC { m_dwTaskID = id, m_accomplishCount = 1, m_QuestTarget = target });
            }
        }
        /// <summary>12901: the main city, the other cities (WorldMapData rows without a dungeon, type 1) and the maps of
        /// WorldMapData (type 2, DungeonData's kind 4 = elite); the first
        /// map is open from the start, each next one once the one before is cleared; cleared maps can be swept.</summary>
        public static void OnWorldMap(Session s, byte[] msg, int len)
        {
            World w = s.World;
            Role role = s.Role;
            var tiles = new List<MapTile>
            {
                new MapTile { m_bType = DungeonType.MainCity, m_bOpen = 1, m_bUnlock = 1, m_dwMapID = w.MainCityMapId, m_dwSceneTemplateID = w.MainCitySceneId, m_adjoinMaps = new uint[0] },
            };
            foreach (JsonElement row in World.TableRows("WorldMapData").Values.Where(r => World.Field(r, "ID") != w.MainCityMapId && (World.Field(r, "serverID") == 0 || World.Field(r, "pvpModel") != 0)))
            {
                // a map without a dungeon is a city, open to travel to; an activity's map (type 3) is entered through its activity
                uint id = (uint)World.Field(row, "ID");
                tiles.Add(new MapTile { m_bType = (byte)(World.Field(row, "serverID") == 0 ? DungeonType.MainCity : DungeonType.Pvp), m_bOpen = 1, m_bUnlock = 1, m_dwMapID = id, m_dwSceneTemplateID = id, m_adjoinMaps = new uint[0] });
            }
            List<uint> maps = DungeonMaps();
            for (int i = 0; i < maps.Count; i++)
            {
                bool open = i == 0 || (role != null && role.ClearedMaps.Contains(maps[i - 1])), cleared = role != null && role.ClearedMaps.Contains(maps[i]);
                tiles.Add(new MapTile
                {
                    m_bType = DungeonType.Normal, m_bOpen = (byte)(open ? 1 : 0), m_bUnlock = (byte)(open ? 1 : 0), m_bSweepable = (byte)(cleared ? 1 : 0),
                    m_dwMapID = maps[i], m_dwSceneTemplateID = maps[i], m_adjoinMaps = new uint[0],
                });
            }
            // the territory war's maps (PVP, type 3), each its own node map
            tiles.AddRange(w.Territories.Keys.Select(id => new MapTile { m_bType = DungeonType.Pvp, m_bOpen = 1, m_bUnlock = 1, m_dwMapID = id, m_dwSceneTemplateID = id - 10000, m_adjoinMaps = new uint[0] }));
            uint current = role != null && role.MapId != 0 ? role.MapId : w.MainCityMapId;
            s.Send(Ids.WorldMapInfo, new CMD_WORLDMAP_INFOSC
            {
                m_dwCurrentMapID = current, m_dwCurrentNodeID = role != null ? role.NodeId : 0, m_dwMainCityID = w.MainCityMapId,
                m_maps = tiles.ToArray(), m_maps_arraylen = (short)tiles.Count,
            });
        }

        /// <summary>The maps of WorldMapData with a dungeon (no city, no activity's map), in id order: each opens once the
        /// one before is cleared.</summary>
        static List<uint> DungeonMaps()
        {
            return World.TableRows("WorldMapData").Values.Where(r => World.Field(r, "serverID") != 0 && World.Field(r, "pvpModel") == 0)
                .Select(r => (uint)World.Field(r, "ID")).OrderBy(id => id).ToList();
        }

        /// <summary>A map's monster is beaten (won): the lord boss's kill shows its screen (12951 reason 11); a crystal
        /// guardian's crystals are the role's mine coins (10 a level of its group) and the crystal war's ranking follows;
        /// a map of the world map is cleared, so it can be swept (12905) and the next map opens (12904 unlocked, 12903
        /// open).</summary>
        static void EventBeaten(Session s)
        {
            uint map = s.Role.MapId;
            if (map == ActivityMap(World.LordBossActivity)) s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_PVP_LORDBOSS, m_bLordBossNotify = 1 });
            if (map == ActivityMap(World.CrystalWarActivity))
            {
                uint coins = (uint)(10 * Math.Max(1, Int(TableRow("MonsterGroupData", Int(TableRow("DungeonData", (int)map), "mongrp1")), "level")));
                s.Role.CrystalCoins += coins;
                s.Role.CrystalStreak++;
                s.Role.Attr[(int)CONSTANT.LIFEATT_MINECOIN] += coins;
                SendAttributes(s, (int)CONSTANT.LIFEATT_MINECOIN);
                SendCrystalRanking(s);
            }
            List<uint> maps = DungeonMaps();
            if (!maps.Contains(map) || !s.Role.ClearedMaps.Add(map)) return;
            s.Send(12905, new CMD_WORLDMAP_SWEEPABLESC { m_dwMapID = map });
            int next = maps.IndexOf(map) + 1;
            if (next == maps.Count) return;
            s.Send(12904, new CMD_WORLDMAP_UNLOCKSC { m_dwMapID = maps[next] });
            s.Send(12903, new CMD_WORLDMAP_OPENSC { m_dwMapID = maps[next] });
        }

        /// <summary>12907: the asked elite maps, each playable (1) until its dungeon's elite is beaten (0).</summary>
        public static void OnEliteInfo(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_ELITEINFOCS();
            cs.Decode(ref msg, 0, len);
            uint[] ids = cs.m_dwMapIds.Select(id => (uint)id).ToArray();
            uint[] stat = ids.Select(id => s.Role.BeatenEvents.Contains(id * 100 + World.DungeonMonsterNode) ? 0u : 1u).ToArray();
            s.Send(12907, new CMD_WORLDMAP_ELITEINFOSC
            {
                m_dwMapIds = ids, m_dwMapIds_arraylen = (short)ids.Length, m_dwStat = stat, m_dwStat_arraylen = (short)stat.Length,
            });
        }

        /// <summary>12906 sweep of a cleared map: start (1 when the map is not cleared or stamina is short, 5 per
        /// round), gains (money and experience of the rounds run), finish, monsters, stop.</summary>
        public static void OnSweep(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_AUTOBATTLECS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            uint map = cs.m_dwMapIds_arraylen > 0 ? (uint)cs.m_dwMapIds[0] : 0;
            var sc = new CMD_WORLDMAP_AUTOBATTLESC { m_bAction = cs.m_bAction, m_bIsElite = cs.m_bIsElite, m_monsters = new uint[0], m_dwAwardItem = new Item[0] };
            switch ((BATTLESTAGETYPE)cs.m_bAction)
            {
                case BATTLESTAGETYPE.START:
                    uint rounds = (uint)Math.Max(1, cs.m_dwRounds), cost = 5 * rounds;
                    if (!role.ClearedMaps.Contains(map) || role.Attr[World.AttrSp] < cost) { sc.m_bResult = 1; break; }
                    role.Attr[World.AttrSp] -= cost;
                    role.SweepMap = map;
                    role.SweepRounds = rounds;
                    sc.m_dwMapID = (int)map;
                    sc.m_dwCostTime = sc.m_dwCostTimePerRound = 0;
                    sc.m_bIsRuning = 1;
                    SendAttributes(s, World.AttrSp);
                    break;
                case BATTLESTAGETYPE.QUERY_BOUTY:
                case BATTLESTAGETYPE.FINISH:
                    sc.m_dwMapID = (int)role.SweepMap;
                    sc.m_dwGainMoney = (int)(20 * role.SweepRounds);
                    sc.m_dwGainExp = (int)(10 * role.SweepRounds);
                    if (cs.m_bAction == (byte)BATTLESTAGETYPE.FINISH && role.SweepMap != 0)
                    {
                        role.Copper += (uint)sc.m_dwGainMoney;
                        role.AddExp((uint)sc.m_dwGainExp);
                        role.SweepMap = role.SweepRounds = 0;
                        SendAttributes(s, World.AttrCopper, (int)CONSTANT.LIFEATT_EXP, World.AttrLevel);
                    }
                    break;
                case BATTLESTAGETYPE.QUERY_MONSTER:
                    sc.m_dwMapID = (int)role.SweepMap;
                    sc.m_bIsRuning = (byte)(role.SweepMap != 0 ? 1 : 0);
                    // the monsters of the swept map's dungeon (its first monster group)
                    var group = TableRow("MonsterGroupData", Int(TableRow("DungeonData", (int)(role.SweepMap != 0 ? role.SweepMap : map)), "mongrp1"));
                    sc.m_monsters = Enumerable.Range(1, 9).Select(k => (uint)Int(group, "monster" + k)).Where(id => id != 0).ToArray();
                    sc.m_monsters_arraylen = (short)sc.m_monsters.Length;
                    break;
                default:
                    role.SweepMap = role.SweepRounds = 0;
                    break;
            }
            s.Send(12906, sc);
        }

        /// <summary>The stand-in's schedule: a timed ActivityData row runs every hour, from its start's minute for as long as
        /// from its start to its end (hhmm): the run under way or the next one (last: the last one that is over); an
        /// all-day row runs from its start to its end.</summary>
        static DateTime[] ActivityRun(World w, JsonElement row, bool last = false)
        {
            DateTime clock = w.Now ?? DateTime.Now;
            int from = World.Field(row, "startTime"), to = World.Field(row, "endTime");
            if (World.Field(row, "allDay") == 1)
                return new[] { clock.Date.AddHours(from / 100).AddMinutes(from % 100), clock.Date.AddHours(to / 100).AddMinutes(to % 100) };
            int minutes = to / 100 * 60 + to % 100 - from / 100 * 60 - from % 100;
            DateTime start = clock.Date.AddHours(clock.Hour).AddMinutes(from % 100);
            if (!last && clock >= start.AddMinutes(minutes)) start = start.AddHours(1);
            if (last && clock < start.AddMinutes(minutes)) start = start.AddHours(-1);
            return new[] { start, start.AddMinutes(minutes) };
        }

        static bool ActivityOpen(World w, JsonElement row)
        {
            return World.Field(row, "allDay") == 1 || (w.Now ?? DateTime.Now) >= ActivityRun(w, row)[0];
        }

        /// <summary>A time as the activity list reads it: day of the week * 10000 + hhmm.</summary>
        static uint DayTime(DateTime t) { return (uint)((int)t.DayOfWeek * 10000 + t.Hour * 100 + t.Minute); }

        /// <summary>The map an activity is played on (its ActivityData row's), 0 when none.</summary>
        static uint ActivityMap(int activity)
        {
            JsonElement row;
            return World.TableRows("ActivityData").TryGetValue(activity, out row) ? (uint)World.Field(row, "MapId") : 0;
        }

        /// <summary>The game play of a map (13016): its activity's (World.ActivityPlays), else the one given.</summary>
        static byte ActivityPlay(uint map, byte play)
        {
            foreach (var kv in World.ActivityPlays)
                if (ActivityMap(kv.Key) == map) return kv.Value;
            return play;
        }

        /// <summary>An activity of ActivityData as the role is told it (kept in Role.ActivitiesOpen): its run under way or
        /// next, open or not; a boss activity whose boss was hit in its run starts in state 2 (its results).</summary>
        static ActivityInfo ActivityInfoOf(Session s, JsonElement r)
        {
            bool open = ActivityOpen(s.World, r);
            s.Role.ActivitiesOpen[World.Field(r, "ID")] = open;
            return new ActivityInfo
            {
                m_BaseID = (uint)World.Field(r, "ID"), m_cOpen = (byte)(open ? 1 : 0), m_cAllDay = (byte)World.Field(r, "allDay"),
                m_cStart = (byte)(BossRanking(s.World, (uint)World.Field(r, "MapId"), s.Role).Count > 0 ? 2 : 0),
                m_dwStartTime = DayTime(ActivityRun(s.World, r)[0]), m_dwEndTime = DayTime(ActivityRun(s.World, r)[1]),
            };
        }

        /// <summary>14600: the activities of ActivityData.</summary>
        public static void OnActivityList(Session s, byte[] msg, int len)
        {
            var list = World.TableRows("ActivityData").Values.Select(r => ActivityInfoOf(s, r)).ToArray();
            s.Send(14600, new CMD_QUERY_ACTIVITYSC { m_activityInfo = list, m_activityInfo_arraylen = (short)list.Length });
        }

        /// <summary>14602: each activity whose run began or ended since the role was told.</summary>
        static void SendActivityChanges(Session s)
        {
            if (s.Role == null) return;
            foreach (JsonElement r in World.TableRows("ActivityData").Values)
            {
                bool told;
                if (s.Role.ActivitiesOpen.TryGetValue(World.Field(r, "ID"), out told) && told != ActivityOpen(s.World, r))
                    s.Send(14602, new CMD_CHANGE_ACTIVITYSC { m_activityInfo = ActivityInfoOf(s, r) });
            }
        }

        /// <summary>The roles that hit the boss of a map (a DungeonData boss map) in its run under way, else its last one,
        /// by damage; the gang boss's are those of the role's gang.</summary>
        static List<Role> BossRanking(World w, uint map, Role me)
        {
            bool gang = map == ActivityMap(World.GangBossActivity);
            return w.Accounts.Values.SelectMany(a => a.Roles.Values).Where(r => r.BossMap == map && map != 0 && r.BossDamage > 0 && r.BossRun == BossRun(w, map)
                && (!gang || r.Attr[World.AttrGangId] == me.Attr[World.AttrGangId])).OrderByDescending(r => r.BossDamage).ToList();
        }

        /// <summary>The start of the run of a boss map's activity that is under way, else of its last one.</summary>
        static DateTime BossRun(World w, uint map)
        {
            JsonElement row = World.TableRows("ActivityData").Values.First(r => World.Field(r, "MapId") == map);
            return ActivityRun(w, row, !ActivityOpen(w, row))[0];
        }

        /// <summary>A boss activity's run: the top five by damage, the one who dealt most (the final strike); money is a
        /// tenth of the damage, crystals go to the top three. Null when nobody hit it.</summary>
        static WorldBossDungeonRefresh BossSettle(Session s, int activity)
        {
            var ranking = BossRanking(s.World, ActivityMap(activity), s.Role);
            if (ranking.Count == 0) return null;
            var top = ranking.Take(5).ToList();
            Func<Role, int, WorldBossDungeonSettle> pay = (r, rank) => new WorldBossDungeonSettle { m_dwGoldCoin = r.BossDamage / 10, m_dwMineCoin = rank <= 3 ? (uint)(40 - 10 * rank) : 0 };
            var settle = new WorldBossDungeonRefresh
            {
                m_bSettle = 1, m_cBossType = 101,
                m_players = top.Select(r => new WorldBossDungeonPlayer { m_szName = Utf8(r.Name), m_szName_arraylen = (short)Utf8(r.Name).Length, m_dwDamage = r.BossDamage, m_wRatio = (ushort)(10000L * r.BossDamage / Math.Max(1, ranking.Sum(x => (long)x.BossDamage))) }).ToArray(),
                m_settlement = top.Select((r, i) => pay(r, i + 1)).ToArray(), m_mySettlement = new WorldBossDungeonSettle(),
                m_szFinalStrike = Utf8(top[0].Name),
            };
            settle.m_players_arraylen = settle.m_settlement_arraylen = (short)top.Count;
            settle.m_szFinalStrike_arraylen = (short)settle.m_szFinalStrike.Length;
            return settle;
        }

        /// <summary>14605: a boss activity's last run (1), or none yet (0).</summary>
        public static void OnBossSettle(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ACTIVITY_QUERYSETTLECS();
            cs.Decode(ref msg, 0, len);
            var settle = BossSettle(s, cs.m_ActivityID);
            s.Send(14605, new CMD_ACTIVITY_QUERYSETTLESC { m_cResult = (byte)(settle != null ? 1 : 0), m_dwActId = (uint)cs.m_ActivityID, m_stGangBossSettle = settle ?? new WorldBossDungeonRefresh() });
        }

        /// <summary>18016: the gang boss's last run for the role's gang (1), or none yet (0).</summary>
        public static void OnGangBossSettle(Session s, byte[] msg, int len)
        {
            var settle = BossSettle(s, World.GangBossActivity);
            s.Send(18016, new CMD_SSID_GANG_BOSS_SETTLE_QUERYSC { m_cResult = (byte)(settle != null ? 1 : 0), m_dwGangId = s.Role.Attr[World.AttrGangId], m_stGangBossSettle = settle ?? new WorldBossDungeonRefresh() });
        }

        /// <summary>The activities with a delayed reward (ActivityDelayedRewardData), as their last run, which is over;
        /// flag 2 once its reward is taken, else 0.</summary>
        static ActivityRewardRecoveryInfo[] MissedActivities(World w, Role role)
        {
            var acts = World.TableRows("ActivityData");
            return World.TableRows("ActivityDelayedRewardData").Values.Select(r => (uint)World.Field(r, "activityID")).Where(id => acts.ContainsKey((int)id))
                .Select(id => new ActivityRewardRecoveryInfo
                {
                    m_BaseID = id, m_dwStartTime = DayTime(ActivityRun(w, acts[(int)id], true)[0]) % 10000, m_dwEndTime = DayTime(ActivityRun(w, acts[(int)id], true)[1]) % 10000,
                    m_cState = 2, m_cHasGot = (byte)(role.DelayedRewardsTaken.Contains(id) ? 2 : 0),
                }).ToArray();
        }

        /// <summary>14607: the free (type 0, activity 0 = all untaken) or perfect reward (type 1, for its crystals) of
        /// missed activities: 1 when taken already, 3 when crystals are short; the money and experience are paid.</summary>
        public static void OnDelayedReward(Session s, byte[] msg, int len)
        {
            var cs = new CMD_QUERY_GET_ACTIVITY_REWARDCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            string kind = cs.m_cType == 1 ? "perfect" : "free";
            var rows = World.TableRows("ActivityDelayedRewardData").Values.Where(r => cs.m_nActID == 0 ? cs.m_cType == 0 : World.Field(r, "activityID") == cs.m_nActID).ToList();
            var open = rows.Where(r => !role.DelayedRewardsTaken.Contains((uint)World.Field(r, "activityID"))).ToList();
            uint cost = cs.m_cType == 1 ? (uint)open.Sum(r => World.Field(r, "costCrystalCnt")) : 0;
            var sc = new CMD_QUERY_GET_ACTIVITY_REWARDSC { m_nActID = cs.m_nActID, m_cType = cs.m_cType, m_nItemID = new ushort[0], m_nItemCnt = new ushort[0] };
            if (open.Count == 0) sc.m_cResult = 1;
            else if (role.Gold < cost) sc.m_cResult = 3;
            else
            {
                role.Gold -= cost;
                sc.m_nCost = (ushort)cost;
                sc.m_nGold = open.Sum(r => World.Field(r, kind + "RewardCoin"));
                sc.m_nExp = open.Sum(r => World.Field(r, kind + "RewardExp"));
                role.Copper += (uint)sc.m_nGold;
                role.AddExp((uint)sc.m_nExp);
                foreach (var r in open) role.DelayedRewardsTaken.Add((uint)World.Field(r, "activityID"));
            }
            sc.m_activityRewardRecoveryInfo = MissedActivities(s.World, role);
            sc.m_activityRewardRecoveryInfo_arraylen = (short)sc.m_activityRewardRecoveryInfo.Length;
            s.Send(14607, sc);
            SendAttributes(s, World.AttrCopper, World.AttrGold, (int)CONSTANT.LIFEATT_EXP, World.AttrLevel);
        }

        /// <summary>12902 naming an activity → 14601: 5 when the role's level is outside the activity's, 8 for the gang boss
        /// without a gang, 1 when it is not running, 6 for the gang boss its gang has beaten (its results show instead), else
        /// 0: entered; an activity with a map warps the role there, anew (its monster back); the lord boss's countdown is the
        /// rest of its run (12956), the crystal war's ranking follows (12953).</summary>
        static bool OnEnterActivity(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            if (cs.m_dwActivityID == 0) return false;
            JsonElement row;
            ushort result = 0;
            if (!World.TableRows("ActivityData").TryGetValue((int)cs.m_dwActivityID, out row)) result = 1;
            else if (s.Role.Level < World.Field(row, "minLevel") || s.Role.Level > World.Field(row, "maxLevel")) result = 5;
            else if (cs.m_dwActivityID == World.GangBossActivity && s.World.GangOf(s.Role) == null) result = 8;
            else if (!ActivityOpen(s.World, row)) result = 1;
            else if (cs.m_dwActivityID == World.GangBossActivity && BossRanking(s.World, (uint)World.Field(row, "MapId"), s.Role).Count > 0) result = 6;
            s.Send(14601, new CMD_ENTER_ACTIVITYSC { m_ActivityID = (ushort)cs.m_dwActivityID, m_Result = result });
            uint map = result == 0 ? (uint)World.Field(row, "MapId") : 0;
            if (map == 0) return true;
            s.Role.MapId = map;
            s.Send(Ids.WorldMapWarp, new CMD_WORLDMAP_WARPSC { m_dwMapID = map, m_dwNodeID = World.DungeonEntryNode });
            if (TableRow("DungeonData", (int)map) == null) return true;
            s.Role.BeatenEvents.Remove(map * 100 + World.DungeonMonsterNode);
            if (IsBossMap(map) && (s.Role.BossMap != map || s.Role.BossRun != BossRun(s.World, map))) { s.Role.BossMap = map; s.Role.BossDamage = 0; s.Role.BossRun = BossRun(s.World, map); }
            EnterDungeonMap(s, World.DungeonEntryNode);
            if (cs.m_dwActivityID == World.LordBossActivity)
                s.Send((ushort)Command.CMD_DUNGEON_LORDBOSS_INFOSC, new CMD_DUNGEON_LORDBOSS_INFOSC { m_dwCountdown = (uint)(ActivityRun(s.World, row)[1] - (s.World.Now ?? DateTime.Now)).TotalSeconds });
            if (map == ActivityMap(World.CrystalWarActivity)) SendCrystalRanking(s);
            return true;
        }

        /// <summary>12953: the crystal war's ranking by the mine coins taken there (top five) with the role's own coins,
        /// streak and rank.</summary>
        static void SendCrystalRanking(Session s)
        {
            var ranking = s.World.Accounts.Values.SelectMany(a => a.Roles.Values).Where(r => r.CrystalCoins > 0).OrderByDescending(r => r.CrystalCoins).ToList();
            var top = ranking.Take(5).Select(r => new CrystalDungeonPlayer { m_szName = Utf8(r.Name), m_szName_arraylen = (short)Utf8(r.Name).Length, m_dwMineCoin = r.CrystalCoins, m_wStreak = r.CrystalStreak }).ToArray();
            s.Send((ushort)Command.CMD_DUNGEON_CRYSTAL_INFOSC, new CMD_DUNGEON_CRYSTAL_INFOSC
            {
                m_players = top, m_players_arraylen = (short)top.Length, m_dwMineCoin = s.Role.CrystalCoins, m_wStreak = s.Role.CrystalStreak,
                m_wMyRank = (ushort)(ranking.IndexOf(s.Role) + 1),
            });
        }

        /// <summary>The Babel floor's monster group: the MonsterGroupData rows of type 2 (bosses) that guard no dungeon map,
        /// one a floor, in id order.</summary>
        static int TowerGroup(int floor)
        {
            var groups = World.TableRows("MonsterGroupData").Values.Where(r => World.Field(r, "type") == 2 && !World.TableRows("DungeonData").Values.Any(d => World.Field(d, "mongrp1") == World.Field(r, "ID"))).Select(r => World.Field(r, "ID")).OrderBy(i => i).ToList();
            return floor >= 1 && floor <= groups.Count ? groups[floor - 1] : -1;
        }

        static void SendTowerInfo(Session s)
        {
            Role role = s.Role;
            s.Send(15101, new CMD_TOWER_INFOSC
            {
                m_dwCurrentTower = role.TowerFloor, m_dwMonsterGroupId = TowerGroup(role.TowerFloor), m_dwRevivalLeft = role.TowerRevives,
                m_dwMyRecord = role.TowerBest, m_dwRoleStat = role.TowerDead ? 1 : 0, m_dwGemAward = role.TowerGems, m_dwResetCnt = role.TowerResets,
            });
        }

        /// <summary>15103: the floor's fight, played as a monster-group battle (13600); a win opens the next floor.
        /// 0 won, 1 lost (the role is dead until revived).</summary>
        public static void OnTowerFight(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TOWER_FIGHTCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            int group = TowerGroup(role.TowerFloor);
            if (role.TowerDead || group < 0 || cs.m_dwCurrentTower != role.TowerFloor) { SendTowerInfo(s); return; }
            bool win;
            MonsterGroupFight(s, TableRow("MonsterGroupData", group), out win)();
            s.Send(15103, new CMD_TOWER_FIGHTSC { m_dwResult = win ? 0 : 1, m_dwEvaluate = win ? 3 : 0 });
            if (win)
            {
                if (role.TowerFloor > role.TowerBest && role.TowerFloor % 5 == 0) role.TowerGems |= 1 << (role.TowerFloor / 5 - 1);
                role.TowerBest = Math.Max(role.TowerBest, role.TowerFloor);
                role.TowerFloor++;
            }
            else role.TowerDead = true;
        }

        /// <summary>15104: the role climbs past the blocks of five floors its best record has cleared, without fighting (refused
        /// from a block past them or while dead).</summary>
        public static void OnTowerAuto(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            int cleared = role.TowerBest / 5 * 5;
            if (!role.TowerDead && role.TowerFloor <= cleared) role.TowerFloor = cleared + 1;
            SendTowerInfo(s);
        }

        /// <summary>15106 type 1: the gem of a beaten block of five floors (its bit in m_dwGemAward), once: a Ruby into the bag;
        /// 1 when it is not due or the bag is full.</summary>
        public static void OnTowerAward(Session s, byte[] msg, int len)
        {
            var cs = new CMD_TOWER_AWARDCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            int bit = cs.m_dwTower >= 1 && cs.m_dwTower <= 31 ? 1 << (cs.m_dwTower - 1) : 0;
            List<int> slots = cs.m_dwType == 1 && (role.TowerGems & bit) != 0 ? s.World.Place(role.Bag, role.BagSize, World.TowerGem, 1) : null;
            if (slots != null)
            {
                role.TowerGems &= ~bit;
                PushBag(s, slots);
            }
            s.Send(15106, new CMD_TOWER_AWARDSC { m_dwResult = slots != null ? 0 : 1 });
        }

        /// <summary>15105: a revival brings the role back on its floor: free while revivals are left, then for 5 crystals.</summary>
        public static void OnTowerRevive(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            if (role.TowerDead && role.TowerRevives > 0) { role.TowerRevives--; role.TowerDead = false; }
            else if (role.TowerDead && role.Gold >= World.TowerRevivePrice)
            {
                role.Gold -= World.TowerRevivePrice;
                role.TowerDead = false;
                SendAttributes(s, World.AttrGold);
            }
            SendTowerInfo(s);
        }

        /// <summary>15102: back to the first floor with the revivals refilled, for the crystals of the resets made so far (100, then
        /// 400 more each time, as the tower screen asks); without them nothing changes.</summary>
        public static void OnTowerReset(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            uint price = (uint)((role.TowerResets + 1) * 400 - 300);
            if (role.Gold >= price)
            {
                role.Gold -= price;
                role.TowerResets++;
                role.TowerFloor = 1;
                role.TowerDead = false;
                role.TowerRevives = 3;
                SendAttributes(s, World.AttrGold);
            }
            SendTowerInfo(s);
        }

        /// <summary>15107: the roles of this world by best floor.</summary>
        public static void OnTowerRank(Session s, byte[] msg, int len)
        {
            var roles = s.World.Accounts.Values.SelectMany(a => a.Roles.Values).OrderByDescending(r => r.TowerBest).ToList();
            Func<Role, TowerRank> rank = r => new TowerRank { m_RoleID = r.RoleId, m_szName = Utf8(r.Name), m_szName_arraylen = (short)Utf8(r.Name).Length, m_dwLevel = (int)r.Level, m_dwTower = r.TowerBest };
            var top = roles.Take(10).Select(rank).ToArray();
            s.Send(15107, new CMD_TOWER_RANKSC
            {
                m_stTopRankInfo = top, m_stTopRankInfo_arraylen = (short)top.Length, m_stSelfInfo = rank(s.Role), m_stSelfRank = roles.IndexOf(s.Role) + 1,
            });
        }
    }
}
