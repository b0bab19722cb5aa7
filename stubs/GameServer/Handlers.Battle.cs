// Stand-in for the game server's fights: a monster-group challenge (13600) is fought at once from both
// sides' stats (the role's level, hp and strength, intelligence and skill; the group's level), and the client
// gets the members (13025), the actions round by round (13026) and the result (13027); skip (13028). The
// arena's challenge fights two roles the same way. The temporary role a new player starts as (its first
// battle) ends when it warps to the main city (12015).
// A plain stand-in: not the real server's rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        public const ushort ChallengeMonsterGroup = 13600, FightMembers = 13025, FightActions = 13026,
            FightResult = 13027, FightSkip = 13028;
        const int MaxRounds = 30;
        const int RoleSkill = 1;

        static partial void RegisterBattle(Server s)
        {
            s.MainHandlers[ChallengeMonsterGroup] = OnChallengeMonsterGroup;
            s.MainHandlers[FightSkip] = OnFightSkip;
            Handler warp = s.MainHandlers[Ids.WorldMapWarp];
            s.MainHandlers[Ids.WorldMapWarp] = (x, m, l) => { OnTempRoleWarp(x, m, l); warp(x, m, l); };
        }

        /// <summary>One side's fighter while the fight is computed.</summary>
        class Fighter
        {
            public byte Pos;
            public int Hp, MaxHp, Attack, Skill;
            public uint Anger;
        }

        static void OnChallengeMonsterGroup(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHALLENGE_MONSTERGROUPCS();
            cs.Decode(ref msg, 0, len);
            var group = TableRow("MonsterGroupData", (int)cs.m_monsterGrpID);
            if (s.Role == null || group == null)
            {
                s.Send(ChallengeMonsterGroup, new CMD_CHALLENGE_MONSTERGROUPSC { m_bResult = 1 });
                return;
            }
            MonsterGroupFight(s, group, out _)();
        }

        /// <summary>The role's fight against the monster group, fought out now (win: whether the role wins); what it
        /// returns sends it (13025, 13026) and its result (13027), paying a win's awards.</summary>
        static Action MonsterGroupFight(Session s, JsonElement? group, out bool win)
        {
            Role role = s.Role;
            int groupLevel = Math.Max(1, Int(group, "level"));

            // the role stands in the middle of the attacking side (0-8), the monsters on 9-17
            var members = new FightObject[18];
            for (int i = 0; i < members.Length; i++) members[i] = new FightObject();
            var attackers = new List<Fighter>();
            var defenders = new List<Fighter>();
            members[4] = RoleMember(role, 4, attackers);
            for (int k = 1; k <= 9; k++)
            {
                int monsterId = Int(group, "monster" + k);
                if (monsterId == 0) continue;
                var monster = TableRow("MonsterData", monsterId);
                byte pos = (byte)(8 + k);
                int hp = 40 * groupLevel;
                defenders.Add(new Fighter { Pos = pos, Hp = hp, MaxHp = hp, Attack = 8 * groupLevel, Skill = monster != null && Int(monster, "attackID") != 0 ? Int(monster, "attackID") : RoleSkill });
                members[pos] = new FightObject
                {
                    bType = (byte)CONSTANT.OBJMONSTER,
                    monster = new FightMonster { wBaseID = (ushort)monsterId, wLevel = (ushort)groupLevel, dwHP = (uint)hp, dwMaxHP = (uint)hp, wMaxAnger = 100 },
                };
            }

            bool won = win = FightOut(attackers, defenders, out var actions);
            return () =>
            {
                SendFight(s, role.Name, (int)role.Level, Str(group, "name"), groupLevel, members, actions);
                var fin = new CMD_FIGHT_FINSC { m_bResult = (byte)(won ? 1 : 0), m_dwAwardItem = new Item[0], m_failPrompt = (ushort)(won ? 0 : 1) };
                if (won)
                {
                    fin.m_dwAwardMoney = (uint)(20 * groupLevel);
                    fin.m_dwAwardExp = (uint)(10 * groupLevel);
                    role.Copper += fin.m_dwAwardMoney;
                    role.AddExp(fin.m_dwAwardExp);
                    SendAttributes(s, World.AttrCopper, World.AttrExp, World.AttrLevel);
                }
                s.Send(FightResult, fin);
            };
        }

        /// <summary>12902 of the temporary role to the main city (its first battle is over): the role becomes the player's
        /// own before the warp's answer. 12015 has the client drop the temporary role (master, quests, barrack), the role's
        /// data and what it wears make its master anew.</summary>
        static void OnTempRoleWarp(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null || s.Role.Attr[World.AttrIsTempRole] != 1 || cs.m_dwMapID != s.World.MainCityMapId) return;
            s.Role.Attr[World.AttrIsTempRole] = 0;
            s.Send(Ids.DelTmpRole, new CMD_DEL_TMPROLESC { m_RoleID = s.Role.RoleId });
            Login.SendRoleInfo(s);
            SendWorn(s);
        }

        /// <summary>A role's member at a position and its fighter on its side: attack grows with level and with what
        /// training and tonics add to strength, intelligence and skill (LIFEATT 9-11), hp is its max hp.</summary>
        static FightObject RoleMember(Role role, byte pos, List<Fighter> side)
        {
            int roleHp = (int)Math.Max(1, role.Attr[World.AttrHpMax]);
            int attack = 20 + 10 * (int)role.Level + Enumerable.Range(9, 3).Sum(i => (int)role.Attr[i]);
            side.Add(new Fighter { Pos = pos, Hp = roleHp, MaxHp = roleHp, Attack = attack, Skill = RoleSkill });
            return new FightObject
            {
                bType = (byte)CONSTANT.OBJPLAYER,
                player = new FightPlayer
                {
                    simpleRoleBase = new SimpleRoleBase
                    {
                        m_dwGameUID = role.Account.Guid, m_dwRoleID = role.RoleId, m_dwRoleZoneID = (uint)role.ServerId,
                        m_dwBaseID = role.BaseId, m_szName = Encoding.UTF8.GetBytes(role.Name),
                        m_szName_arraylen = (short)Encoding.UTF8.GetByteCount(role.Name), m_szGangName = new byte[0],
                    },
                    wLevel = (ushort)role.Level, dwHP = (uint)roleHp, dwMaxHP = (uint)roleHp, wMaxAnger = 100,
                },
            };
        }

        /// <summary>Fights it out turn by turn (actions: what each did); true when the attackers win, no defender left standing.</summary>
        static bool FightOut(List<Fighter> attackers, List<Fighter> defenders, out List<FightAction> actions)
        {
            // turns alternate: each living fighter of a side hits the first living enemy
            actions = new List<FightAction>();
            for (int round = 0; round < MaxRounds && attackers.Any(f => f.Hp > 0) && defenders.Any(f => f.Hp > 0); round++)
            {
                foreach (var side in new[] { attackers, defenders })
                {
                    var enemies = side == attackers ? defenders : attackers;
                    foreach (var f in side.Where(f => f.Hp > 0))
                    {
                        var target = enemies.FirstOrDefault(e => e.Hp > 0);
                        if (target == null) break;
                        target.Hp = Math.Max(0, target.Hp - f.Attack);
                        f.Anger = Math.Min(100, f.Anger + 25);
                        target.Anger = Math.Min(100, target.Anger + 10);
                        actions.Add(new FightAction
                        {
                            bActionType = (byte)CONSTANT.FIGHT_ACTIONTYPE_SKILL,
                            skillAction = new FightSkillAction
                            {
                                bAttackerPos = f.Pos, wSkillID = (ushort)f.Skill, dwAnger = f.Anger, resultList_arraylen = 1,
                                resultList = new[] { new FightResult { bResultType = (byte)CONSTANT.FIGHT_RESULTTYPE_SKILL, skillResult = new FightSkillResult
                                {
                                    bTargetPos = target.Pos, bHitResult = 1, nResultHP = target.Hp, dwAnger = target.Anger,
                                } } },
                            },
                        });
                    }
                }
            }
            return defenders.All(f => f.Hp <= 0);
        }

        /// <summary>Sends the fight's members (13025) and its actions (13026).</summary>
        static void SendFight(Session s, string attackName, int attackLevel, string defenceName, int defenceLevel,
            FightObject[] members, List<FightAction> actions)
        {
            s.Send(FightMembers, new CMD_FIGHT_MEMBERSC
            {
                m_szAttackName = Encoding.UTF8.GetBytes(attackName), m_szAttackName_arraylen = (short)Encoding.UTF8.GetByteCount(attackName),
                m_szDefenceName = Encoding.UTF8.GetBytes(defenceName), m_szDefenceName_arraylen = (short)Encoding.UTF8.GetByteCount(defenceName),
                m_cAttackLevel = (byte)attackLevel, m_cDefendLevel = (byte)defenceLevel,
                astMemberList = members, astMemberList_arraylen = (short)members.Length,
            });
            s.Send(FightActions, new CMD_FIGHT_ACTIONSC { astActionList = actions.ToArray(), astActionList_arraylen = (short)actions.Count });
        }

        /// <summary>The arena's fight: the challenger's role against the rival's role (no awards); true when the challenger wins.</summary>
        static bool SendRoleFight(Session s, Role me, Role rival)
        {
            var members = new FightObject[18];
            for (int i = 0; i < members.Length; i++) members[i] = new FightObject();
            var attackers = new List<Fighter>();
            var defenders = new List<Fighter>();
            members[4] = RoleMember(me, 4, attackers);
            members[13] = RoleMember(rival, 13, defenders);
            bool win = FightOut(attackers, defenders, out var actions);
            SendFight(s, me.Name, (int)me.Level, rival.Name, (int)rival.Level, members, actions);
            s.Send(FightResult, new CMD_FIGHT_FINSC { m_bResult = (byte)(win ? 1 : 0), m_dwAwardItem = new Item[0], m_failPrompt = (ushort)(win ? 0 : 1) });
            return win;
        }

        /// <summary>Use type 1 spends a skip item (the client checked the bag), 2 spends gold (pushed to the HUD): 2 answers
        /// "not enough gold".</summary>
        static void OnFightSkip(Session s, byte[] msg, int len)
        {
            var cs = new CMD_FIGHT_SKIPCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_FIGHT_SKIPSC { m_iUsedVal = cs.m_iVal };
            if (s.Role == null) sc.m_iResult = 1;
            else if (cs.m_iUseType == 2 && s.Role.Gold < cs.m_iVal) sc.m_iResult = 2;
            else if (cs.m_iUseType == 2)
            {
                s.Role.Gold -= cs.m_iVal;
                SendAttributes(s, World.AttrGold);
            }
            s.Send(FightSkip, sc);
        }

        /// <summary>A row of the client's table, from the JSON rows kept beside Resources/Data/&lt;table&gt;.bytes.</summary>
        static JsonElement? TableRow(string table, int id)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", table + ".json");
            if (!File.Exists(path)) return null;
            using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
                foreach (var row in doc.RootElement.EnumerateArray())
                    if (Int(row, "ID") == id) return row.Clone();
            return null;
        }

        static int Int(JsonElement? row, string field)
        {
            JsonElement v;
            return row != null && row.Value.TryGetProperty(field, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        }

        static string Str(JsonElement? row, string field)
        {
            JsonElement v;
            return row != null && row.Value.TryGetProperty(field, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : string.Empty;
        }
    }
}
