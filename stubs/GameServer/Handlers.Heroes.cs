// Stand-in for the game's servers: heroes and growth — barrack (recruit, join and leave the team, dismiss),
// tavern card draw, battle formation (16001–16004), practice (12100/12101), tactics, and army rank (17050–17054: its
// gifts, the exam of the next rank's requirements, the test fought in the rank's test map, the promotion).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        public const ushort FormationUpgrade = 16001, FormationApply = 16002, FormationModify = 16003, FormationInfo = 16004,
            PracticeRefresh = 12100, PracticeChoose = 12101, AttChange = 12023, ArmyRankInfo = 17050, ArmyRankUpgrade = 17051,
            ArmyRankGift = 17052, ArmyRankExam = 17053, ArmyRankTest = 17054;
        /// <summary>The kind of a rank's test map (DungeonData dungeonType) and its game play, as the client names it
        /// (DungeonType.ArmyRankDungeon).</summary>
        public const int RankTestKind = 7;

        static partial void RegisterHeroes(Server s)
        {
            s.MainHandlers[(ushort)CMDDef.BuddyRecruitCS] = OnBuddyRecruit;
            s.MainHandlers[(ushort)CMDDef.BuddyJoinTeamCS] = OnBuddyJoinTeam;
            s.MainHandlers[(ushort)CMDDef.BuddyLeaveTeamCS] = OnBuddyLeaveTeam;
            s.MainHandlers[(ushort)CMDDef.BuddyCycleCS] = OnBuddyCycle;
            s.MainHandlers[(ushort)CMDDef.BuddyRefreshInfoCS] = OnTavernInfo;
            s.MainHandlers[(ushort)CMDDef.BuddyRefreshCS] = OnTavernDraw;
            s.MainHandlers[FormationUpgrade] = OnFormationUpgrade;
            s.MainHandlers[FormationApply] = OnFormationApply;
            s.MainHandlers[FormationModify] = OnFormationModify;
            s.MainHandlers[PracticeRefresh] = OnPracticeRefresh;
            s.MainHandlers[PracticeChoose] = OnPracticeChoose;
            s.MainHandlers[(ushort)COMMAND.CMD_TACTICS_INFO] = OnTacticsInfo;
            s.MainHandlers[(ushort)COMMAND.CMD_TACTICS_UPGRADE] = OnTacticsUpgrade;
            s.MainHandlers[(ushort)COMMAND.CMD_TACTICS_COOLDOWN] = OnTacticsCoolDown;
            s.MainHandlers[ArmyRankGift] = OnArmyRankGift;
            s.MainHandlers[ArmyRankExam] = OnArmyRankExam;
            s.MainHandlers[ArmyRankTest] = OnArmyRankTest;
            s.MainHandlers[ArmyRankUpgrade] = OnArmyRankUpgrade;
        }

        static T Read<T>(byte[] msg, int len) where T : ProtocolHead, new()
        {
            var cs = new T();
            cs.Decode(ref msg, 0, len);
            return cs;
        }

        /// <summary>Pushes the given attribute slots of the role (or one of its heroes) as CMD_ATT_CHANGESC.</summary>
        static void SendAttr(Session s, uint objectId, uint[] attr, params int[] slots)
        {
            var sc = new CMD_ATT_CHANGESC { m_dwObjectID = objectId, m_byObjectType = 1, m_stAttr = new PROPERTY[slots.Length] };
            for (int i = 0; i < slots.Length; i++)
                sc.m_stAttr[i] = new PROPERTY { m_bPropType = (byte)slots[i], m_dwPropValue = attr[slots[i]] };
            sc.m_stAttr_arraylen = (short)slots.Length;
            s.Send(AttChange, sc);
        }

        static Buddy FindBuddy(Role role, uint roleId) { return role.Buddies.Find(b => b.RoleId == roleId); }

        // ---- barrack ----

        public static RoleBase BuddyBase(Buddy b)
        {
            var rb = new RoleBase
            {
                m_dwRoleID = b.RoleId, m_dwRoleDBID = b.RoleId, m_bBaseId = b.BaseId,
                m_awRoleAttr = (uint[])b.Attr.Clone(), m_awRoleAttr_arraylen = (short)b.Attr.Length, m_szName = new byte[0],
            };
            return rb;
        }

        /// <summary>The role's team and barrack as CMD_ROLE_INFOSC carries them.</summary>
        public static RoleBase[] TeamData(Role role) { return role.Buddies.FindAll(b => b.InTeam).ConvertAll(BuddyBase).ToArray(); }

        public static BarrackBuddyBase[] BarrackData(Role role)
        {
            return role.Buddies.ConvertAll(b => new BarrackBuddyBase { m_dwRoleID = b.RoleId, m_dwBaseID = b.BaseId }).ToArray();
        }

        /// <summary>Recruit costs the hero's RoleBaseParam.recruitPrice in hero tokens; result 1 is success.</summary>
        static void OnBuddyRecruit(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_BUDDY_RECRUITCS>(msg, len);
            Role role = s.Role;
            var sc = new CMD_BUDDY_RECRUITSC { m_stBuddyData = new BarrackBuddyBase() };
            System.Text.Json.JsonElement row;
            if (World.TableRows("RoleBaseParam").TryGetValue((int)cs.m_dwRoleBaseID, out row)
                && !role.Buddies.Exists(b => b.BaseId == cs.m_dwRoleBaseID)
                && role.Attr[World.AttrBuddyToken] >= World.Field(row, "recruitPrice"))
            {
                role.Attr[World.AttrBuddyToken] -= (uint)World.Field(row, "recruitPrice");
                var b = new Buddy { RoleId = s.World.NextBuddyId(), BaseId = cs.m_dwRoleBaseID };
                b.Attr[World.AttrLevel] = 1;
                b.Attr[World.AttrHp] = b.Attr[World.AttrHpMax] = (uint)World.Field(row, "baseHP");
                Array.Copy(role.Attr, World.AttrStrengthMax, b.Attr, World.AttrStrengthMax, 3);   // trained as far as its role
                World.SetBase(b.Attr, b.BaseId);
                role.Buddies.Add(b);
                sc.m_bResult = 1;
                sc.m_stBuddyData = new BarrackBuddyBase { m_dwRoleID = b.RoleId, m_dwBaseID = b.BaseId };
                SendAttr(s, role.RoleId, role.Attr, World.AttrBuddyToken);
            }
            s.Send((ushort)CMDDef.BuddyRecruitSC, sc);
        }

        static void OnBuddyJoinTeam(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_BUDDY_JOINTEAMCS>(msg, len);
            Buddy b = FindBuddy(s.Role, cs.m_dwBuddyRoleID);
            if (b == null || b.InTeam) return;
            b.InTeam = true;
            s.Send((ushort)CMDDef.BuddyJoinTeamSC, new CMD_BUDDY_JOINTEAMSC { m_dwBuddyRoleID = b.RoleId, m_stRoleBase = BuddyBase(b) });
        }

        static void OnBuddyLeaveTeam(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_BUDDY_LEAVETEAMCS>(msg, len);
            Buddy b = FindBuddy(s.Role, cs.m_dwBuddyRoleID);
            var sc = new CMD_BUDDY_LEAVETEAMSC { m_bResultID = 1, m_dwBuddyRoleID = cs.m_dwBuddyRoleID };
            if (b != null && b.InTeam)
            {
                b.InTeam = false;
                foreach (FormationState f in s.Role.Formations.Values)
                    for (int i = 0; i < f.RoleIds.Length; i++)
                        if (f.RoleIds[i] == b.RoleId) f.RoleIds[i] = 0;
                sc.m_bResultID = 0;
            }
            s.Send((ushort)CMDDef.BuddyLeaveTeamSC, sc);
        }

        /// <summary>Dismissing refunds recruitPrice × recycleRation / 100 tokens.</summary>
        static void OnBuddyCycle(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_BUDDY_CYCLECS>(msg, len);
            Role role = s.Role;
            Buddy b = FindBuddy(role, cs.m_dwTeamRoleID);
            var sc = new CMD_BUDDY_CYCLESC { m_bResultID = 1, m_dwTeamRoleID = cs.m_dwTeamRoleID };
            if (b != null)
            {
                role.Buddies.Remove(b);
                System.Text.Json.JsonElement row;
                if (World.TableRows("RoleBaseParam").TryGetValue((int)b.BaseId, out row))
                    role.Attr[World.AttrBuddyToken] += (uint)(World.Field(row, "recruitPrice") * World.Field(row, "recycleRation") / 100);
                sc.m_bResultID = 0;
                sc.m_dwBaseID = b.BaseId;
                SendAttr(s, role.RoleId, role.Attr, World.AttrBuddyToken);
            }
            s.Send((ushort)CMDDef.BuddyCycleSC, sc);
        }

        // ---- tavern ----

        static uint TavernCd(Role role) { return (uint)Math.Max(0, Math.Ceiling((role.TavernCdEnd - DateTime.UtcNow).TotalSeconds)); }

        /// <summary>Sent by the client right after the role's data: the tavern state, and the role's formations and
        /// army rank, which the client only ever receives as pushes.</summary>
        static void OnTavernInfo(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            s.Send((ushort)CMDDef.BuddyRefreshInfoSC, new CMD_BUDDY_REFRESH_INFOSC { m_dwCount = role.TavernFreeCount, m_dwCoolDownTime = TavernCd(role) });
            if (role.Formations.Count == 0) OpenFormation(role, 1);
            OpenTactics(role);
            SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_ROLE);
            s.Send(ArmyRankInfo, RankInfo(role, 0, 0));
        }

        /// <summary>A free draw (rate 1, free draws left, cooldown over) or one costing GlobalConfig.TavernCost1/2
        /// crystal; the first of the five token values is what the role wins.</summary>
        static void OnTavernDraw(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_BUDDY_REFRESHCS>(msg, len);
            Role role = s.Role;
            var sc = new CMD_BUDDY_REFRESHSC { m_dwBuddyToken = new uint[0] };
            bool free = cs.m_bRate == 1 && role.TavernFreeCount > 0 && TavernCd(role) == 0;
            System.Text.Json.JsonElement config;
            World.TableRows("GlobalConf").TryGetValue(0, out config);
            uint cost = free ? 0 : (uint)World.Field(config, cs.m_bRate == 1 ? "TavernCost1" : "TavernCost2");
            if (cs.m_bRate >= 1 && role.Gold >= cost)
            {
                if (free)
                {
                    role.TavernFreeCount--;
                    role.TavernCdEnd = DateTime.UtcNow.AddMinutes(10);
                    sc.m_dwCoolDownTime = TavernCd(role);
                }
                role.Gold -= cost;
                sc.m_dwBuddyToken = new uint[5];
                for (int i = 0; i < 5; i++) sc.m_dwBuddyToken[i] = (uint)(s.World.RandomInt(2, 20) * cs.m_bRate);
                sc.m_dwBuddyToken_arraylen = 5;
                role.Attr[World.AttrBuddyToken] += sc.m_dwBuddyToken[0];
                sc.m_bResult = 1;
                SendAttr(s, role.RoleId, role.Attr, World.AttrGold, World.AttrBuddyToken);
            }
            sc.m_dwMyToken = role.Attr[World.AttrBuddyToken];
            sc.m_dwCount = role.TavernFreeCount;
            s.Send((ushort)CMDDef.BuddyRefreshSC, sc);
        }

        // ---- formation ----

        public static FormationState OpenFormation(Role role, ushort id)
        {
            System.Text.Json.JsonElement row;
            if (!World.TableRows("FormationData").TryGetValue(id, out row)) return null;
            var f = new FormationState { Id = id, Locs = new byte[5], Unlocked = new bool[5], RoleIds = new uint[5] };
            for (int i = 0; i < 5; i++)
            {
                f.Locs[i] = (byte)(World.Field(row, "seq" + (i + 1)) - 1);
                f.Unlocked[i] = i < 3;
            }
            f.RoleIds[0] = role.RoleId;
            role.Formations[id] = f;
            if (role.ActiveFormation == 0) role.ActiveFormation = id;
            return f;
        }

        static Formation ToFormation(FormationState f)
        {
            var sf = new Formation { m_wFormationID = f.Id, m_wFormationLevel = f.Level, m_formationCells = new FormationCell[5], m_formationCells_arraylen = 5 };
            for (int i = 0; i < 5; i++)
                sf.m_formationCells[i] = new FormationCell { m_bLoc = f.Locs[i], m_bUnlocked = (byte)(f.Unlocked[i] ? 1 : 0), m_dwRoleID = f.RoleIds[i] };
            return sf;
        }

        static void SendFormations(Session s, ushort reason, FormationState changed = null)
        {
            Role role = s.Role;
            var sc = new CMD_FORMATION_INFOSC
            {
                m_wInfoReason = reason, m_wActiveFormationID = role.ActiveFormation, m_wApplyFormationID = role.ActiveFormation,
                m_roleFormations = new List<FormationState>(role.Formations.Values).ConvertAll(ToFormation).ToArray(),
                m_szOpenFormationName = new byte[0],
                m_modifiedFormation = ToFormation(changed ?? role.Formations[role.ActiveFormation]),
            };
            sc.m_roleFormations_arraylen = (short)sc.m_roleFormations.Length;
            if (changed != null)
            {
                sc.m_wOpenFormationID = sc.m_wUpgradeFormationID = changed.Id;
                sc.m_wLevel = changed.Level;
                int order = Array.LastIndexOf(changed.Unlocked, true);
                sc.m_bOpenedLoc = changed.Locs[order];
                sc.m_bOrder = (byte)(order + 1);
            }
            s.Send(FormationInfo, sc);
        }

        /// <summary>Each level opens the next seat, up to five.</summary>
        static void OnFormationUpgrade(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_FORMATION_UPGRADECS>(msg, len);
            FormationState f;
            if (!s.Role.Formations.TryGetValue(cs.m_wFormationID, out f)) return;
            f.Level++;
            int next = Array.IndexOf(f.Unlocked, false);
            if (next >= 0) f.Unlocked[next] = true;
            SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_UPGRADE, f);
        }

        static void OnFormationApply(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_FORMATION_APPLYCS>(msg, len);
            if (!s.Role.Formations.ContainsKey(cs.m_wFormationID)) return;
            s.Role.ActiveFormation = cs.m_wFormationID;
            SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_APPLY);
        }

        /// <summary>Puts a role on a cell; a role already seated elsewhere swaps with the cell's occupant.</summary>
        static void OnFormationModify(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_FORMATION_MODIFYCS>(msg, len);
            FormationState f;
            if (!s.Role.Formations.TryGetValue(cs.m_wFormationID, out f)) return;
            int seat = Array.IndexOf(f.Locs, cs.m_bModifyToLoc);
            if (seat < 0 || !f.Unlocked[seat]) return;
            int prev = cs.m_dwRoleID != 0 ? Array.IndexOf(f.RoleIds, cs.m_dwRoleID) : -1;
            if (prev >= 0) f.RoleIds[prev] = f.RoleIds[seat];
            f.RoleIds[seat] = cs.m_dwRoleID;
            SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_MODIFY, f);
        }

        // ---- practice ----

        /// <summary>Rolls strength, intelligence and skill gains (0..5, better in the paid modes) and trains the hero
        /// with them; the gold modes (8, 9) cost GlobalConfig practiceGold1/3 crystal, the Dan modes (6, 7) 1 and 10 Dans
        /// (item 4003, the counts the client checks).</summary>
        static void OnPracticeRefresh(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROLE_PRACTICE_REFRESHCS>(msg, len);
            Role role = s.Role;
            System.Text.Json.JsonElement config;
            World.TableRows("GlobalConf").TryGetValue(0, out config);
            uint cost = cs.m_bOpMode == 8 ? (uint)World.Field(config, "practiceGold1") : cs.m_bOpMode == 9 ? (uint)World.Field(config, "practiceGold3") : 0;
            int dans = cs.m_bOpMode == 6 ? 1 : cs.m_bOpMode == 7 ? 10 : 0;
            if (role.Gold < cost || World.CountOf(role, 4003) < dans)
            {
                s.Send(PracticeRefresh, new CMD_ROLE_PRACTICE_REFRESHSC { m_bResult = 1 });
                return;
            }
            role.Gold -= cost;
            if (dans > 0) PushBag(s, World.Take(role, 4003, dans));
            int bonus = cs.m_bOpMode == 9 ? 3 : 0;
            role.PracticeRoll = new uint[3];
            for (int i = 0; i < 3; i++) role.PracticeRoll[i] = (uint)Math.Max(0, s.World.RandomInt(-2, 6) + bonus);
            SendAttr(s, role.RoleId, role.Attr, World.AttrGold);
            Train(s, cs.m_dwObjectID, role.PracticeRoll);
            s.Send(PracticeRefresh, new CMD_ROLE_PRACTICE_REFRESHSC
            {
                m_dwStrength_AddV = role.PracticeRoll[0], m_dwIntelligence_AddV = role.PracticeRoll[1], m_dwSkill_AddV = role.PracticeRoll[2],
            });
        }

        /// <summary>Adds the gains to the hero's (or the role's) strength, intelligence and skill, each up to its maximum,
        /// and to what it gained by training (9–11); its detail values follow.</summary>
        static void Train(Session s, uint objectId, uint[] gains)
        {
            Buddy b = FindBuddy(s.Role, objectId);
            uint[] attr = b != null ? b.Attr : s.Role.Attr;
            for (int i = 0; i < 3; i++)
            {
                uint gain = Math.Min(gains[i], attr[World.AttrStrengthMax + i] - Math.Min(attr[World.AttrStrength + i], attr[World.AttrStrengthMax + i]));
                attr[World.AttrStrength + i] += gain;
                attr[World.AttrStrengthAddV + i] += gain;
            }
            World.Grow(attr);
            SendAttr(s, objectId, attr, Enumerable.Range(World.AttrStrength, World.AttrCombat + 1 - World.AttrStrength).ToArray());
        }

        /// <summary>m_bUse 1 trains the hero with the last roll.</summary>
        static void OnPracticeChoose(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ROLE_PRACTICE_CHOOSECS>(msg, len);
            Role role = s.Role;
            var sc = new CMD_ROLE_PRACTICE_CHOOSESC { m_bResult = 1 };
            if (role.PracticeRoll != null)
            {
                if (cs.m_bUse == 1) Train(s, cs.m_dwObjectID, role.PracticeRoll);
                role.PracticeRoll = null;
                sc.m_bResult = 0;
            }
            s.Send(PracticeChoose, sc);
        }

        // ---- tactics ----

        /// <summary>A tactics at a level; the next level asks (level + 1) × 100 feats and role level 1.</summary>
        static TacticsBase ToTactics(uint id, uint level)
        {
            return new TacticsBase { m_dwTacticsID = id, m_dwTacticsLevel = level, m_dwNextFeat = (level + 1) * 100, m_dwNextRoleLevel = 1 };
        }

        /// <summary>Opens every row of TacticsData the role's level reaches (OpenLevel); a formation tactic opens its
        /// formation (FormationID). Returns the formations it opened.</summary>
        static List<FormationState> OpenTactics(Role role)
        {
            var opened = new List<FormationState>();
            foreach (var row in World.TableRows("TacticsData"))
                if (!role.Tactics.ContainsKey((uint)row.Key) && World.Field(row.Value, "OpenLevel") <= role.Level)
                {
                    role.Tactics[(uint)row.Key] = 0;
                    ushort id = (ushort)World.Field(row.Value, "FormationID");
                    FormationState f = id == 0 || role.Formations.ContainsKey(id) ? null : OpenFormation(role, id);
                    if (f != null) opened.Add(f);
                }
            return opened;
        }

        /// <summary>The role's tactics: those it trained and every one open at its level (asked again on each level-up);
        /// each formation that opens with them is pushed (16004 reason 1, then all of them as reason 0).</summary>
        static void OnTacticsInfo(Session s, byte[] msg, int len)
        {
            var list = new List<TacticsBase>();
            foreach (FormationState f in OpenTactics(s.Role))
            {
                SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_OPEN, f);
                SendFormations(s, (ushort)CONSTANT.FORMATION_INFO_REASON_ROLE);   // its level and seats, with the others
            }
            foreach (var t in s.Role.Tactics) list.Add(ToTactics(t.Key, t.Value));
            s.Send((ushort)COMMAND.CMD_TACTICS_INFO, new CMD_TACTICS_INFOSC { m_astTactics = list.ToArray(), m_astTactics_arraylen = (short)list.Count });
        }

        /// <summary>The next level costs its feats or, lacking them, the crystals the client quotes (feats / 150, rounded up).</summary>
        static void OnTacticsUpgrade(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TACTICS_UPGRADECS>(msg, len);
            Role role = s.Role;
            uint level;
            role.Tactics.TryGetValue(cs.m_dwTacticsID, out level);
            uint feats = (level + 1) * 100, crystals = (feats + 149) / 150;
            bool paidInFeats = role.Attr[World.AttrContribution] >= feats;
            if (!paidInFeats && role.Gold < crystals)
            {
                s.Send((ushort)COMMAND.CMD_TACTICS_UPGRADE, new CMD_TACTICS_UPGRADESC { m_bResutl = 1, m_stNextTactics = ToTactics(cs.m_dwTacticsID, level) });
                return;
            }
            if (paidInFeats) role.Attr[World.AttrContribution] -= feats;
            else role.Gold -= crystals;
            role.Tactics[cs.m_dwTacticsID] = level + 1;
            SendAttr(s, role.RoleId, role.Attr, World.AttrContribution, World.AttrGold);
            s.Send((ushort)COMMAND.CMD_TACTICS_UPGRADE, new CMD_TACTICS_UPGRADESC { m_stNextTactics = ToTactics(cs.m_dwTacticsID, level + 1), m_dwCoolDownTime = 120 });
        }

        static void OnTacticsCoolDown(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_TACTICS_COOLDOWNCS>(msg, len);
            var sc = new CMD_TACTICS_COOLDOWNSC { m_bResult = 1, m_dwCostGold = cs.m_dwCostGold };
            if (s.Role.Gold >= cs.m_dwCostGold)
            {
                s.Role.Gold -= cs.m_dwCostGold;
                sc.m_bResult = 0;
                SendAttr(s, s.Role.RoleId, s.Role.Attr, World.AttrGold);
            }
            s.Send((ushort)COMMAND.CMD_TACTICS_COOLDOWN, sc);
        }

        // ---- army rank ----

        /// <summary>The rank state: per rank of ArmyRankData, 1 when its gift is taken.</summary>
        static CMD_ARMYRANK_INFOSC RankInfo(Role role, byte reason, byte result)
        {
            var gifts = new byte[World.TableRows("ArmyRankData").Count];
            foreach (int r in role.RankGiftsTaken) if (r < gifts.Length) gifts[r] = 1;
            return new CMD_ARMYRANK_INFOSC { step = role.ArmyRankStep, rankGift = gifts, rankGift_arraylen = (short)gifts.Length, reason = reason, result = result };
        }

        /// <summary>17052: the pay of a rank the role has reached, once: the rank's coin in copper; answered as a
        /// 17050 info with reason 1.</summary>
        static void OnArmyRankGift(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ARMYRANK_GETGIFTCS>(msg, len);
            Role role = s.Role;
            System.Text.Json.JsonElement row;
            byte result = 0;
            if (World.TableRows("ArmyRankData").TryGetValue(cs.rankID, out row) && cs.rankID <= role.Attr[World.AttrArmyRank]
                && role.RankGiftsTaken.Add(cs.rankID))
            {
                role.Copper += (uint)World.Field(row, "coin");
                SendAttr(s, role.RoleId, role.Attr, World.AttrCopper);
                result = 1;
            }
            s.Send(ArmyRankInfo, RankInfo(role, 1, result));
        }
            /// <summary>The requirements of the next rank (its ArmyRankData row): the stars lit on the star maps (item 2,
        /// starAtlas) and the highest of strength, intelligence and skill (item 3, mainAttr), those the row names. The
        /// first item sums them up: how many of them the role meets.</summary>
        static List<ArmyRankExamItem> ExamItems(Role role, JsonElement? row)
        {
            uint stars = 0;
            foreach (var t in role.Tactics) if (Int(TableRow("TacticsData", (int)t.Key), "type") == 1) stars += t.Value;
            uint main = Math.Max(role.Attr[World.AttrStrength], Math.Max(role.Attr[World.AttrStrength + 1], role.Attr[World.AttrStrength + 2]));
            var items = new List<ArmyRankExamItem> { new ArmyRankExamItem() };
            if (Int(row, "starAtlas") > 0) items.Add(new ArmyRankExamItem { m_nResultItem = 2, m_nNeedCount = (uint)Int(row, "starAtlas"), m_nCurrentCount = stars });
            if (Int(row, "mainAttr") > 0) items.Add(new ArmyRankExamItem { m_nResultItem = 3, m_nNeedCount = (uint)Int(row, "mainAttr"), m_nCurrentCount = main });
            items[0].m_nNeedCount = (uint)items.Count - 1;
            items[0].m_nCurrentCount = (uint)items.Count(i => i != items[0] && i.m_nCurrentCount >= i.m_nNeedCount);
            return items;
        }

        /// <summary>17053: the exam of the next rank's requirements, scored by the share met; meeting them all passes it
        /// (result 1) and, at the exam's step (0), moves the role on to the test (step 1, 17050 reason 2). No next rank
        /// fails it.</summary>
        static void OnArmyRankExam(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            JsonElement? row = TableRow("ArmyRankData", (int)role.Attr[World.AttrArmyRank] + 1);
            List<ArmyRankExamItem> items = ExamItems(role, row);
            uint need = items[0].m_nNeedCount, met = items[0].m_nCurrentCount;
            bool pass = row != null && met == need;
            s.Send(ArmyRankExam, new CMD_ARMYRANK_EXAMBODYSC
            {
                result = (byte)(pass ? 1 : 0), score = (ushort)(row == null ? 0 : need == 0 ? 100 : 100 * met / need),
                items = items.ToArray(), items_arraylen = (short)items.Count,
            });
            if (!pass || role.ArmyRankStep != 0) return;
            role.ArmyRankStep = 1;
            s.Send(ArmyRankInfo, RankInfo(role, 2, 1));
        }

        /// <summary>17054: with the exam passed (step 1) the role goes into the next rank's test map (its mapID: a
        /// DungeonData row of RankTestKind, entered at its entry node); beating the monster there passes the test.</summary>
        static void OnArmyRankTest(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            int map = Int(TableRow("ArmyRankData", (int)role.Attr[World.AttrArmyRank] + 1), "mapID");
            if (role.ArmyRankStep != 1 || map == 0)
            {
                s.Send(ArmyRankInfo, RankInfo(role, 3, 0));
                return;
            }
            role.MapId = (uint)map;
            s.Send(Ids.WorldMapWarp, new CMD_WORLDMAP_WARPSC { m_dwMapID = role.MapId, m_dwNodeID = World.DungeonEntryNode });
            EnterDungeonMap(s, World.DungeonEntryNode);
        }

        /// <summary>A fight won in a rank's test map: at the test's step the role moves on to the promotion (step 2,
        /// 17050 reason 3).</summary>
        static void RankTestWon(Session s)
        {
            if (s.Role.ArmyRankStep != 1) return;
            s.Role.ArmyRankStep = 2;
            s.Send(ArmyRankInfo, RankInfo(s.Role, 3, 1));
        }

        /// <summary>17051: with the test passed (step 2) the role takes the next rank and starts its exams again
        /// (step 0); answered as a 17050 info with reason 4.</summary>
        static void OnArmyRankUpgrade(Session s, byte[] msg, int len)
        {
            Role role = s.Role;
            byte result = 0;
            if (role.ArmyRankStep == 2 && TableRow("ArmyRankData", (int)role.Attr[World.AttrArmyRank] + 1) != null)
            {
                role.Attr[World.AttrArmyRank]++;
                role.ArmyRankStep = 0;
                SendAttr(s, role.RoleId, role.Attr, World.AttrArmyRank);
                result = 1;
            }
            s.Send(ArmyRankInfo, RankInfo(role, 4, result));
        }
    }
}
