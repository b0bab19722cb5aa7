// Stand-in for the game's servers: chat (chat port), friends, guilds, the arena and the city's statue of the arena's first (main port), answered
// from the in-memory world with the client's own CProto classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterSocial(Server s)
        {
            // chat port
            s.ChatHandlers[IDDefine.CHAT_CHANNEL_REGISTERCS_ID] = OnChatRegister;
            s.ChatHandlers[IDDefine.CHAT_MESSAGECS_ID] = OnChatMessage;
            // items used from the bag (ItemData.useEffectType): a trumpet (18) is answered with 12220, which opens its box;
            // a julong token (11) gives the role its julong, which it may donate to its guild
            Handler use = s.MainHandlers[PackUse];
            s.MainHandlers[PackUse] = (x, m, l) =>
            {
                var cs = Read<CMD_PACKOBJ_USECS>(m, l);
                PackItem it = x.Role != null && cs.m_bPos < x.Role.BagSize ? x.Role.Bag[cs.m_bPos] : null;
                int before = it != null ? it.Count : 0;
                use(x, m, l);
                var row = it != null && (x.Role.Bag[cs.m_bPos] != it || it.Count < before) ? x.World.Item(it.BaseId) : null;
                if (row != null && row.useEffectType == 18)
                    x.Send((ushort)CONSTANT.USE_TRUMPETSC, new CMD_USE_TRUMPETSC { m_dwID = it.BaseId });
                if (row != null && row.useEffectType == 11)
                {
                    x.Role.Attr[World.AttrJulong] += (uint)row.useEffect;
                    SendAttributes(x, World.AttrJulong);
                }
            };
            // friends
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_QUERYALLCS] = OnRelationQueryAll;
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_GETONLINEINFOCS] = OnRelationOnline;
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_OPCS] = OnRelationOp;
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_UPDATEINFOCS] = OnRelationMood;
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_GETNEARBYCS] = OnRelationNearby;
            s.MainHandlers[(ushort)GAME_CMD.MSG_RELATION_QUERY_FRIENDCS] = OnRelationQueryFriend;
            // guilds
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_LISTCS] = OnGangList;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_CREATECS] = OnGangCreate;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_JOINCS] = OnGangJoin;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_JOIN_ACCEPTCS] = OnGangJoinAccept;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_LEAVECS] = OnGangLeave;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_DONATECS] = OnGangDonate;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_INFOCS] = OnGangInfo;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_TRANSFERCS] = OnGangTransfer;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_PROMOTECS] = OnGangPromote;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_MODIFYCS] = OnGangModify;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_DISTRIBUTIONCS] = OnGangDistribute;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_INVITECS] = OnGangInvite;
            s.MainHandlers[(ushort)CON_SSIDDEF.CMD_SSID_GANG_INVITE_RSPCS] = OnGangInviteAnswer;
            // territory war (in place of the login's empty answer)
            s.MainHandlers[Ids.GangBidMap] = OnTerritories;
            s.MainHandlers[18013] = OnTerritoryBid;
            // arena
            s.MainHandlers[(ushort)theDungeonMannager.DUNGEON_MSG.MSG_GETTOPRANK_INFO_CS] = OnArenaTop;
            s.MainHandlers[(ushort)ARENA_MSG.MSG_GETMYARENA_INFO_CS] = OnArenaMine;
            s.MainHandlers[(ushort)ARENA_MSG.MSG_DO_ARENA_PK_CS] = OnArenaPK;
            s.MainHandlers[(ushort)ARENA_MSG.MSG_ARENA_LOOKUP_RECORD_CS] = OnArenaReplay;
            s.MainHandlers[(ushort)COMMAND.CMD_STATUE_INFO] = OnStatueInfo;
        }

        /// <summary>The main-port session of a role that is online, or null.</summary>
        static Session MainSession(Server server, Role role)
        {
            foreach (Session x in server.Sessions)
                if (x.Channel == Channel.Main && x.Role == role) return x;
            return null;
        }

        // ---- chat ----

        /// <summary>Register (and the client's "unregister", sent under the same id): the session's channel of that type.</summary>
        static void OnChatRegister(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHAT_CHANNEL_REGISTERCS();
            cs.Decode(ref msg, 0, len);
            Dictionary<uint, uint> channels;
            if (!s.World.ChatChannels.TryGetValue(s, out channels))
                s.World.ChatChannels[s] = channels = new Dictionary<uint, uint>();
            channels[cs.m_dwChannelType] = cs.m_dwChannelID;
        }

        /// <summary>A message goes to every chat session registered on its channel (the sender's too); feedback is kept.</summary>
        static void OnChatMessage(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHAT_MESSAGECS();
            cs.Decode(ref msg, 0, len);
            if (cs.m_dwChannelType == (uint)CONSTANT.CHAT_CHANNEL_FEEDBACK)
            {
                s.World.Feedback.Add(Text(cs.m_szMessage));
                return;
            }
            var sc = new CMD_CHAT_MESSAGESC
            {
                m_dwMessageType = cs.m_dwMessageType, m_dwChannelType = cs.m_dwChannelType, m_dwChannelID = cs.m_dwChannelID,
                m_dwVIP = cs.m_dwVIP, m_dwGM = cs.m_dwGM,
                m_szName = s.Role != null ? Utf8(s.Role.Name) : (cs.m_szName ?? new byte[0]),
                m_szMessage = cs.m_szMessage ?? new byte[0],
            };
            sc.m_szName_arraylen = (short)sc.m_szName.Length;
            sc.m_szMessage_arraylen = (short)sc.m_szMessage.Length;
            var to = new List<Session>();
            foreach (var pair in s.World.ChatChannels)
            {
                uint id;
                if (pair.Key == s && cs.m_dwChannelType == (uint)CONSTANT.CHAT_CHANNEL_PERSON)
                    to.Add(s);   // the sender sees its own whisper
                else if (pair.Value.TryGetValue(cs.m_dwChannelType, out id) && id == cs.m_dwChannelID
                         && (cs.m_dwChannelType != (uint)CONSTANT.CHAT_CHANNEL_GANG || id != 0))
                    to.Add(pair.Key);
            }
            foreach (Session x in s.Server.Sessions)
                if (to.Contains(x)) x.Send(IDDefine.CHAT_MESSAGESC_ID, sc);
        }

        // ---- friends ----

        static GameFriend ToFriend(Server server, Role role, Role owner, int list)
        {
            Gang g = server.World.GangOf(role);
            var f = new GameFriend
            {
                m_dwGUID = role.RoleId, m_szName = Utf8(role.Name), m_szMood = Utf8(role.Mood),
                m_szArmyGroup = Utf8(g != null ? g.Name : string.Empty), m_nLevel = role.Level,
                m_cOnline = (byte)(MainSession(server, role) != null ? 1 : 0), m_cJob = (byte)role.BaseId,
                m_cAddedByHer = (byte)(role.Relations[list].Contains(owner.RoleId) ? 1 : 0),
            };
            f.m_szName_arraylen = (short)f.m_szName.Length;
            f.m_szMood_arraylen = (short)f.m_szMood.Length;
            f.m_szArmyGroup_arraylen = (short)f.m_szArmyGroup.Length;
            return f;
        }

        static GameFriend[] ToFriends(Server server, Role owner, int list)
        {
            var result = new List<GameFriend>();
            foreach (uint id in owner.Relations[list])
            {
                Role r = server.World.FindRole(id);
                if (r != null) result.Add(ToFriend(server, r, owner, list));
            }
            return result.ToArray();
        }

        static void OnRelationQueryAll(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            var sc = new CMD_RELATION_QUERYALLSC
            {
                m_FriendList = ToFriends(s.Server, s.Role, 0), m_EnemyList = ToFriends(s.Server, s.Role, 1),
                m_BlackList = ToFriends(s.Server, s.Role, 2),
            };
            sc.m_FriendList_arraylen = (short)sc.m_FriendList.Length;
            sc.m_EnemyList_arraylen = (short)sc.m_EnemyList.Length;
            sc.m_BlackList_arraylen = (short)sc.m_BlackList.Length;
            s.Send((ushort)GAME_CMD.MSG_RELATION_QUERYALLSC, sc);
        }

        static FriendOnlineInfo[] OnlineInfo(Server server, List<uint> ids)
        {
            var result = new List<FriendOnlineInfo>();
            foreach (uint id in ids)
            {
                Role r = server.World.FindRole(id);
                result.Add(new FriendOnlineInfo { m_dwGUID = id, m_cOnline = (byte)(r != null && MainSession(server, r) != null ? 1 : 0) });
            }
            return result.ToArray();
        }

        static void OnRelationOnline(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            var sc = new CMD_RELATION_GETONLINEINFOSC
            {
                m_FriendList = OnlineInfo(s.Server, s.Role.Relations[0]), m_EnemyList = OnlineInfo(s.Server, s.Role.Relations[1]),
            };
            sc.m_FriendList_arraylen = (short)sc.m_FriendList.Length;
            sc.m_EnemyList_arraylen = (short)sc.m_EnemyList.Length;
            s.Send((ushort)GAME_CMD.MSG_RELATION_GETONLINEINFOSC, sc);
        }

        /// <summary>
        /// Op codes (CONSTANT.RELATIONOP_*): an add is even, its delete the next odd number; op / 2 is the kind
        /// (0 friend, 1 black, 2 enemy). The reply carries a RELATIONOPRESULT_*; a change is pushed as
        /// CMD_RELATION_UPDATEFRIENDSC on the list (RELATIONLIST_*: 0 friend, 1 enemy, 2 black).
        /// </summary>
        static void OnRelationOp(Session s, byte[] msg, int len)
        {
            var cs = new CMD_RELATION_OPCS();
            cs.Decode(ref msg, 0, len);
            Role me = s.Role;
            if (me == null) return;
            World w = s.World;
            Role target = cs.m_dwGUID != 0 ? w.FindRole(cs.m_dwGUID) : w.FindRole(Text(cs.m_szName));
            int kind = cs.m_bType / 2;
            int list = kind == 0 ? 0 : kind == 1 ? 2 : 1;
            bool add = cs.m_bType % 2 == 0;
            byte result = 0;
            if (target == null || target == me)
                result = (byte)CONSTANT.RELATIONOPRESULT_NOTEXIST;
            else if (add)
            {
                if (me.Relations[list].Contains(target.RoleId))
                    result = (byte)(list == 0 ? CONSTANT.RELATIONOPRESULT_INFRIEND : list == 1 ? CONSTANT.RELATIONOPRESULT_INENEMY : CONSTANT.RELATIONOPRESULT_INBALCK);
                else if (cs.m_dwFlag == 0 && list != 2 && me.Relations[2].Contains(target.RoleId))
                    result = (byte)CONSTANT.RELATIONOPRESULT_INBALCK;
                else if (cs.m_dwFlag == 0 && list != 1 && me.Relations[1].Contains(target.RoleId))
                    result = (byte)CONSTANT.RELATIONOPRESULT_INENEMY;
                else if (me.Relations[list].Count >= 50)
                    result = (byte)CONSTANT.RELATIONOPRESULT_FULL;
            }
            var sc = new CMD_RELATION_OPSC { m_cResult = result, m_cType = cs.m_bType, m_szName = Utf8(target != null ? target.Name : Text(cs.m_szName)), m_dwGUID = target != null ? target.RoleId : 0 };
            sc.m_szName_arraylen = (short)sc.m_szName.Length;
            s.Send((ushort)GAME_CMD.MSG_RELATION_OPSC, sc);
            if (result != 0) return;

            if (add)
            {
                // a confirmed add (flag 1) moves the player out of the other lists
                for (int i = 0; i < 3; i++)
                    if (i != list && me.Relations[i].Remove(target.RoleId))
                        SendFriendUpdate(s, i, CONSTANT.RELATIONUPDATE_DEL, ToFriend(s.Server, target, me, i));
                me.Relations[list].Add(target.RoleId);
                SendFriendUpdate(s, list, CONSTANT.RELATIONUPDATE_ADD, ToFriend(s.Server, target, me, list));
                Session other = MainSession(s.Server, target);
                if (list == 0 && other != null)
                {
                    var by = new CMD_RELATION_OPBYOTHERSC { m_cType = 0, m_szName = Utf8(me.Name) };
                    by.m_szName_arraylen = (short)by.m_szName.Length;
                    other.Send((ushort)GAME_CMD.MSG_RELATION_OPBYOTHERSC, by);
                }
            }
            else if (me.Relations[list].Remove(target.RoleId))
                SendFriendUpdate(s, list, CONSTANT.RELATIONUPDATE_DEL, ToFriend(s.Server, target, me, list));
        }

        static void SendFriendUpdate(Session s, int list, CONSTANT type, GameFriend friend)
        {
            s.Send((ushort)GAME_CMD.MSG_RELATION_UPDATEFRIENDSC, new CMD_RELATION_UPDATEFRIENDSC
            {
                m_cType = (byte)type, m_clistType = (byte)list, m_stFriendInfo = new[] { friend }, m_stFriendInfo_arraylen = 1,
            });
        }

        /// <summary>The mood's answer shares CMD_RELATION_OPSC: op 6 (RelationOp.RELATION_OP_UPDATE), the accepted text in the name.</summary>
        static void OnRelationMood(Session s, byte[] msg, int len)
        {
            var cs = new CMD_RELATION_UPDATEINFOCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            s.Role.Mood = Text(cs.m_info.m_szMood);
            var sc = new CMD_RELATION_OPSC { m_cType = 6, m_szName = Utf8(s.Role.Mood), m_dwGUID = s.Role.RoleId };
            sc.m_szName_arraylen = (short)sc.m_szName.Length;
            s.Send((ushort)GAME_CMD.MSG_RELATION_OPSC, sc);
        }

        /// <summary>The other online roles on the same map, in one page.</summary>
        static void OnRelationNearby(Session s, byte[] msg, int len)
        {
            var cs = new CMD_RELATION_GETNEARBYCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            var sc = new CMD_RELATION_GETNEARBYSC { m_cTotalPageCount = 1, m_cCurPage = cs.m_cPageNum };
            var list = new List<FriendNearby>();
            if (cs.m_cPageNum > 0)
                sc.m_cResult = (byte)CONSTANT.RELATIONGETNEAR_PAGENUMERR;
            else
                foreach (Session x in s.Server.Sessions)
                    if (x.Channel == Channel.Main && x.Role != null && x.Role != s.Role && x.Role.MapId == s.Role.MapId)
                    {
                        Gang g = s.World.GangOf(x.Role);
                        var n = new FriendNearby
                        {
                            m_dwBaseID = x.Role.BaseId, m_szName = Utf8(x.Role.Name), m_szArmyGroup = Utf8(g != null ? g.Name : null),
                            m_nLevel = x.Role.Level, m_cJob = (byte)x.Role.BaseId, m_dwRank = x.Role.ArenaRank,
                        };
                        n.m_szName_arraylen = (short)n.m_szName.Length;
                        n.m_szArmyGroup_arraylen = (short)n.m_szArmyGroup.Length;
                        list.Add(n);
                    }
            sc.m_astInfo = list.ToArray();
            sc.m_astInfo_arraylen = (short)list.Count;
            s.Send((ushort)GAME_CMD.MSG_RELATION_GETNEARBYSC, sc);
        }

        /// <summary>A named online role's data (no buddies, nothing worn); result 1 when it is not online.</summary>
        static void OnRelationQueryFriend(Session s, byte[] msg, int len)
        {
            var cs = new CMD_RELATION_QUERY_FRIENDCS();
            cs.Decode(ref msg, 0, len);
            Role target = s.World.FindRole(Text(cs.m_szName));
            var sc = new CMD_RELATION_QUERY_FRIENDSC
            {
                m_cResult = 1, m_stMasterData = new RoleBase { m_awRoleAttr = new uint[0], m_szName = new byte[0] },
                m_astTeamBuddyData = new RoleBase[0], m_stMasterWear = new FriendWearInfo { m_astWear = new PackObj[0] },
                m_stBuddyWear = new FriendWearInfo[0], m_cListType = 3,
            };
            if (target != null && s.Role != null && MainSession(s.Server, target) != null)
            {
                sc.m_cResult = 0;
                sc.m_stMasterData = Login.ToRoleBase(target);
                for (byte i = 0; i < 3; i++)
                    if (s.Role.Relations[i].Contains(target.RoleId)) sc.m_cListType = i;
            }
            s.Send((ushort)GAME_CMD.MSG_RELATION_QUERY_FRIENDSC, sc);
        }

        // ---- guilds ----

        static GangRole ToGangRole(Role r, Gang g)
        {
            int contribution;
            g.Contribution.TryGetValue(r.RoleId, out contribution);
            var gr = new GangRole
            {
                m_dwRoleId = r.RoleId, m_dwRoleLvl = (int)r.Level, m_dwContribution = contribution, m_dwRank = (int)r.Attr[46],
                m_dwRoleProfession = (int)r.BaseId, m_dwRoleType = r.RoleId == g.LeaderId ? 2 : g.Officers.Contains(r.RoleId) ? 1 : 0, m_szRoleName = Utf8(r.Name),
            };
            gr.m_szRoleName_arraylen = (short)gr.m_szRoleName.Length;
            return gr;
        }

        static GangRole[] ToGangRoles(World w, Gang g, List<uint> ids)
        {
            var result = new List<GangRole>();
            foreach (uint id in ids)
            {
                Role r = w.FindRole(id);
                if (r != null) result.Add(ToGangRole(r, g));
            }
            return result.ToArray();
        }

        static GangBriefData ToBrief(World w, Gang g)
        {
            w.AdvanceTerritory();   // the land coins of a fight just ended
            Role leader = w.FindRole(g.LeaderId);
            var b = new GangBriefData
            {
                m_dwFounderId = (int)g.Id, m_dwFlagId = g.FlagId, m_dwFlagColor = g.FlagColor, m_szGangName = Utf8(g.Name),
                m_dwLvl = g.Level, m_dwReputation = g.Reputation, m_szLeaderName = Utf8(leader != null ? leader.Name : null),
                m_szDeclaration = Utf8(g.Declaration), m_szAnnouncement = Utf8(g.Notice), m_dwJulong = g.Julong, m_dwDaDi = g.Dadi,
                m_dwJoinList = ToGangRoles(w, g, g.Applicants), m_dwRoleList = ToGangRoles(w, g, g.Members),
            };
            b.m_szGangName_arraylen = (short)b.m_szGangName.Length;
            b.m_szLeaderName_arraylen = (short)b.m_szLeaderName.Length;
            b.m_szDeclaration_arraylen = (short)b.m_szDeclaration.Length;
            b.m_szAnnouncement_arraylen = (short)b.m_szAnnouncement.Length;
            b.m_dwJoinList_arraylen = (short)b.m_dwJoinList.Length;
            b.m_dwRoleList_arraylen = (short)b.m_dwRoleList.Length;
            return b;
        }

        static void OnGangList(Session s, byte[] msg, int len)
        {
            var list = new List<GangBriefData>();
            foreach (Gang g in s.World.Gangs.Values) list.Add(ToBrief(s.World, g));
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_LISTSC, new CMD_SSID_GANG_LISTSC { m_stGangList = list.ToArray(), m_stGangList_arraylen = (short)list.Count });
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_LIST_ENDSC, new CMD_SSID_GANG_LIST_ENDSC { m_dwFin = 1 });
        }

        /// <summary>Results: 1 a bad name (empty) or too little copper, 2 the name is taken or the role has a guild.</summary>
        static void OnGangCreate(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_CREATECS();
            cs.Decode(ref msg, 0, len);
            Role me = s.Role;
            if (me == null) return;
            string name = Text(cs.m_szGangName).Trim();
            var sc = new CMD_SSID_GANG_CREATESC();
            bool taken = me.Attr[World.AttrGangId] != 0;
            foreach (Gang g in s.World.Gangs.Values) if (g.Name == name) taken = true;
            if (name.Length == 0 || me.Copper < World.GangPrice) sc.m_dwResult = 1;
            else if (taken) sc.m_dwResult = 2;
            Gang gang = null;
            if (sc.m_dwResult == 0)
            {
                gang = s.World.CreateGang(me, name);
                gang.FlagId = cs.m_dwFlagId;
                gang.FlagColor = cs.m_dwFlagColor;
                gang.Declaration = Text(cs.m_szDeclaration);
                me.Copper -= World.GangPrice;
                SendAttributes(s, World.AttrCopper, World.AttrGangId);
            }
            sc.m_stGang = gang != null ? ToBrief(s.World, gang) : ToBrief(s.World, new Gang { Name = string.Empty });
            if (gang == null) sc.m_stGang.m_dwFounderId = 0;
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_CREATESC, sc);
        }

        /// <summary>
        /// An application: the role waits in the guild's join list for the leader's answer. A role the guild invited
        /// joins at once; the answer (CMD_SSID_GANG_JOIN_ACCEPTSC, accepted) tells it so, or that it has a guild (result 1)
        /// or the guild is full (2).
        /// </summary>
        static void OnGangJoin(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_JOINCS();
            cs.Decode(ref msg, 0, len);
            Gang g;
            if (s.Role == null || !s.World.Gangs.TryGetValue(cs.m_dwGangId, out g)) return;
            int result = s.Role.Attr[World.AttrGangId] != 0 ? 1 : g.Members.Count >= World.GangSize ? 2 : 0;
            if (result == 0 && !g.Invited.Remove(s.Role.RoleId))
            {
                if (!g.Applicants.Contains(s.Role.RoleId)) g.Applicants.Add(s.Role.RoleId);
                return;
            }
            if (result == 0) Admit(s.Server, g, s.Role);
            SendJoinAnswer(s, g, s.Role.RoleId, 1, result);
        }

        static void Admit(Server server, Gang g, Role r)
        {
            g.Applicants.Remove(r.RoleId);
            g.Members.Add(r.RoleId);
            r.Attr[World.AttrGangId] = g.Id;
            Session other = MainSession(server, r);
            if (other != null) SendAttributes(other, World.AttrGangId);
        }

        static void SendJoinAnswer(Session to, Gang g, uint roleId, uint accept, int result)
        {
            var sc = new CMD_SSID_GANG_JOIN_ACCEPTSC { m_dwResult = result, m_dwAccept = accept, m_dwGangId = g.Id, m_dwRoleId = roleId, m_szGangName = Utf8(g.Name) };
            sc.m_szGangName_arraylen = (short)sc.m_szGangName.Length;
            to.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_JOIN_ACCEPTSC, sc);
        }

        /// <summary>The leader's answer; the applicant joins on accept (result 2 when it has found a guild meanwhile).</summary>
        static void OnGangJoinAccept(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_JOIN_ACCEPTCS();
            cs.Decode(ref msg, 0, len);
            Gang g;
            if (!s.World.Gangs.TryGetValue(cs.m_dwGangId, out g) || s.Role == null || g.LeaderId != s.Role.RoleId) return;
            Role applicant = s.World.FindRole(cs.m_dwRoleId);
            g.Applicants.Remove(cs.m_dwRoleId);
            int result = applicant == null || cs.m_dwAccept == 1 && applicant.Attr[World.AttrGangId] != 0 ? 1
                : cs.m_dwAccept == 1 && g.Members.Count >= World.GangSize ? 2 : 0;
            if (result == 0 && cs.m_dwAccept == 1) Admit(s.Server, g, applicant);
            SendJoinAnswer(s, g, cs.m_dwRoleId, cs.m_dwAccept, result);
            Session other = applicant != null ? MainSession(s.Server, applicant) : null;
            if (result == 0 && other != null) SendJoinAnswer(other, g, cs.m_dwRoleId, cs.m_dwAccept, 0);
        }

        /// <summary>The leader of the guild the role leads, or null.</summary>
        static Gang Led(Session s, uint gangId)
        {
            Gang g;
            return s.Role != null && s.World.Gangs.TryGetValue(gangId, out g) && g.LeaderId == s.Role.RoleId ? g : null;
        }

        /// <summary>The leader hands the guild to a member and becomes a plain member; result 1 when not allowed.</summary>
        static void OnGangTransfer(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_TRANSFERCS>(msg, len);
            Gang g = Led(s, cs.m_dwGangId);
            var sc = new CMD_SSID_GANG_TRANSFERSC { m_dwRoleId = cs.m_dwNewRoleId, m_dwGangId = cs.m_dwGangId, m_szGangName = new byte[0] };
            if (g == null || !g.Members.Contains(cs.m_dwNewRoleId) || cs.m_dwNewRoleId == g.LeaderId) sc.m_dwResult = 1;
            else
            {
                g.LeaderId = cs.m_dwNewRoleId;
                g.Officers.Remove(cs.m_dwNewRoleId);
                sc.m_szGangName = Utf8(g.Name);
            }
            sc.m_szGangName_arraylen = (short)sc.m_szGangName.Length;
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_TRANSFERSC, sc);
        }

        /// <summary>The leader makes a member an officer (role type 1) or a plain member again (0); result 1 when not allowed.</summary>
        static void OnGangPromote(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_PROMOTECS>(msg, len);
            Gang g = Led(s, cs.m_dwGangId);
            var sc = new CMD_SSID_GANG_PROMOTESC { m_dwRoleId = cs.m_dwRoleId, m_dwGangId = cs.m_dwGangId, m_szGangName = new byte[0] };
            if (g == null || !g.Members.Contains(cs.m_dwRoleId) || cs.m_dwRoleId == g.LeaderId || cs.m_dwRoleType < 0 || cs.m_dwRoleType > 1) sc.m_dwResult = 1;
            else
            {
                g.Officers.Remove(cs.m_dwRoleId);
                if (cs.m_dwRoleType == 1) g.Officers.Add(cs.m_dwRoleId);
                sc.m_szGangName = Utf8(g.Name);
            }
            sc.m_szGangName_arraylen = (short)sc.m_szGangName.Length;
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_PROMOTESC, sc);
        }

        /// <summary>
        /// The leader changes the declaration and the notice, and the badge (change flag 1) for the 100 crystals
        /// AGInfoView asks; result 1 when not allowed.
        /// </summary>
        static void OnGangModify(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_MODIFYCS>(msg, len);
            Gang g = Led(s, cs.m_dwGangId);
            if (g != null && cs.m_dwChangeFlag == 1 && s.Role.Gold < 100) g = null;
            else if (g != null && cs.m_dwChangeFlag == 1)
            {
                s.Role.Gold -= 100;
                SendAttributes(s, World.AttrGold);
            }
            if (g != null)
            {
                g.FlagId = cs.m_dwFlagId;
                g.FlagColor = cs.m_dwFlagColor;
                g.Declaration = Text(cs.m_szDeclaration);
                g.Notice = Text(cs.m_szAnnouncement);
            }
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_MODIFYSC, new CMD_SSID_GANG_MODIFYSC { m_dwResult = g != null ? 0 : 1 });
        }

        /// <summary>The guild bag's hand-out: the leader gives a member land coins (LIFEATT_DADI) from the guild's.</summary>
        static void OnGangDistribute(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_DISTRIBUTIONCS>(msg, len);
            Gang g = Led(s, cs.m_dwGangId);
            Role to = s.World.FindRole(cs.m_dwDstRoleId);
            var sc = new CMD_SSID_GANG_DISTRIBUTIONSC { m_dwResult = 1, m_dwDstRoleId = cs.m_dwDstRoleId, m_dwDadi = cs.m_dwDadi };
            if (g != null && to != null && g.Members.Contains(to.RoleId) && cs.m_dwDadi > 0 && cs.m_dwDadi <= g.Dadi)
            {
                g.Dadi -= cs.m_dwDadi;
                to.Attr[(int)CONSTANT.LIFEATT_DADI] += (uint)cs.m_dwDadi;
                Session other = MainSession(s.Server, to);
                if (other != null) SendAttributes(other, (int)CONSTANT.LIFEATT_DADI);
                sc.m_dwResult = 0;
            }
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_DISTRIBUTIONSC, sc);
        }

        /// <summary>A member invites an online role without a guild: the invitation goes to it, and it may then join.</summary>
        static void OnGangInvite(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_INVITECS>(msg, len);
            Gang g = s.World.GangOf(s.Role);
            Role target = s.World.FindRole(cs.m_dwTargetRoleId);
            Session other = target != null ? MainSession(s.Server, target) : null;
            if (g == null || other == null || target.Attr[World.AttrGangId] != 0) return;
            if (!g.Invited.Contains(target.RoleId)) g.Invited.Add(target.RoleId);
            byte[] gang = Utf8(g.Name), name = Utf8(s.Role.Name);
            other.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_INVITESC, new CMD_SSID_GANG_INVITESC { m_dwGangId = g.Id, m_szGangName = gang,
                m_szGangName_arraylen = (short)gang.Length, m_szInviteName = name, m_szInviteName_arraylen = (short)name.Length,
                m_dwRoleId = s.Role.RoleId, m_dwTargetRoleId = target.RoleId });
        }

        /// <summary>The invited role's answer (0 yes, 1 no) goes to the member who invited it, with the invited role's name.</summary>
        static void OnGangInviteAnswer(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_SSID_GANG_INVITE_RSPCS>(msg, len);
            Role inviter = s.World.FindRole(cs.m_dwInviteRoleId);
            Gang g = s.World.GangOf(inviter);
            if (g != null && cs.m_dwAgree != 0) g.Invited.Remove(s.Role.RoleId);
            Session other = inviter != null ? MainSession(s.Server, inviter) : null;
            if (other == null) return;
            byte[] name = Utf8(s.Role.Name);
            other.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_INVITE_RSPSC, new CMD_SSID_GANG_INVITE_RSPSC { m_dwAgree = cs.m_dwAgree,
                m_dwInviteRoleId = cs.m_dwInviteRoleId, m_szInviteName = name, m_szInviteName_arraylen = (short)name.Length });
        }

        /// <summary>Leaving (or the leader expelling a member); a guild left empty is gone, a leader leaving hands it on.</summary>
        static void OnGangLeave(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_LEAVECS();
            cs.Decode(ref msg, 0, len);
            Gang g;
            var sc = new CMD_SSID_GANG_LEAVESC { m_dwRoleId = cs.m_dwRoleId, m_dwGangId = cs.m_dwGangId, m_szGangName = new byte[0] };
            Role who = s.World.FindRole(cs.m_dwRoleId);
            if (s.Role == null || who == null || !s.World.Gangs.TryGetValue(cs.m_dwGangId, out g) || !g.Members.Contains(who.RoleId)
                || (who != s.Role && g.LeaderId != s.Role.RoleId))
                sc.m_dwResult = 1;
            else
            {
                g.Members.Remove(who.RoleId);
                g.Officers.Remove(who.RoleId);
                who.Attr[World.AttrGangId] = 0;
                if (g.Members.Count == 0) s.World.Gangs.Remove(g.Id);
                else if (g.LeaderId == who.RoleId) g.LeaderId = g.Members[0];
                sc.m_szGangName = Utf8(g.Name);
                Session other = MainSession(s.Server, who);
                if (other != null) SendAttributes(other, World.AttrGangId);
            }
            sc.m_szGangName_arraylen = (short)sc.m_szGangName.Length;
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_LEAVESC, sc);
        }

        /// <summary>Gives the role's julong tokens to its guild, which rises to the last perk its reputation reaches; result 1
        /// when it has fewer than it offers.</summary>
        static void OnGangDonate(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_DONATECS();
            cs.Decode(ref msg, 0, len);
            Role me = s.Role;
            Gang g = s.World.GangOf(me);
            var sc = new CMD_SSID_GANG_DONATESC();
            if (g == null || cs.m_dwJulonglin <= 0 || me.Attr[World.AttrJulong] < (uint)cs.m_dwJulonglin)
                sc.m_dwResult = 1;
            else
            {
                me.Attr[World.AttrJulong] -= (uint)cs.m_dwJulonglin;
                me.Attr[World.AttrContribution] += (uint)cs.m_dwJulonglin;
                g.Julong += cs.m_dwJulonglin;
                g.Reputation += cs.m_dwJulonglin;
                g.Level = World.TableRows("GangBuffData").Values.Where(r => World.Field(r, "reputation") <= g.Reputation).Max(r => World.Field(r, "ID"));   // a level a perk (GangBuffData)
                int c;
                g.Contribution.TryGetValue(me.RoleId, out c);
                g.Contribution[me.RoleId] = c + cs.m_dwJulonglin;
                SendAttributes(s, World.AttrJulong, World.AttrContribution);
            }
            s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_DONATESC, sc);
        }

        static void OnGangInfo(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_INFOCS();
            cs.Decode(ref msg, 0, len);
            Gang g;
            if (s.World.Gangs.TryGetValue(cs.m_dwGangId, out g))
                s.Send((ushort)CON_SSIDDEF.CMD_SSID_GANG_INFOSC, new CMD_SSID_GANG_INFOSC { m_stGang = ToBrief(s.World, g) });
        }

        // ---- territory war ----

        /// <summary>18014: the stage and every map with its holder, challenger and bid.</summary>
        static void OnTerritories(Session s, byte[] msg, int len)
        {
            var maps = new List<MapData>();
            foreach (Territory t in s.World.Territories.Values)
                maps.Add(new MapData { m_dwMapID = t.MapId, m_dwOwnerGangID = t.Owner, m_dwChallengeGangID = t.Challenger, m_dwBid = (uint)t.Bid });
            s.Send(Ids.GangBidMap, new CMD_SSID_GANG_BID_MAPSC { m_stBidMap = new GangMaps
            {
                m_dwMapStat = s.World.TerritoryState, m_stMaps = maps.ToArray(), m_stMaps_arraylen = (short)maps.Count,
            } });
        }

        /// <summary>
        /// 18013: a guild's bid for a map, paid from its julong; the guild it outbids gets its bid back. Results (the
        /// client's notices): 4 no bidding now (not the bidding stage, not the leader, its own map), 1 the guild
        /// bids for another map already, 2 too few julong or not above the standing bid.
        /// </summary>
        static void OnTerritoryBid(Session s, byte[] msg, int len)
        {
            var cs = new CMD_SSID_GANG_BIDCS();
            cs.Decode(ref msg, 0, len);
            World w = s.World;
            Gang g = w.GangOf(s.Role);
            Territory t;
            w.Territories.TryGetValue(cs.m_dwMapID, out t);
            var sc = new CMD_SSID_GANG_BIDSC();
            if (t == null || g == null || w.TerritoryState != 0 || g.LeaderId != s.Role.RoleId || t.Owner == g.Id)
                sc.m_dwResult = 4;
            else if (w.Territories.Values.Any(x => x != t && x.Challenger == g.Id))
                sc.m_dwResult = 1;
            else if (cs.m_dwBids <= Math.Max(t.Bid, t.BaseBid) || g.Julong < cs.m_dwBids)
                sc.m_dwResult = 2;
            else
            {
                Gang outbid;
                if (w.Gangs.TryGetValue(t.Challenger, out outbid)) outbid.Julong += t.Bid;
                g.Julong -= cs.m_dwBids;
                t.Challenger = g.Id;
                t.Bid = cs.m_dwBids;
            }
            s.Send(18013, sc);
        }

        /// <summary>
        /// The territory battle (stage ARMYGROUP_STATE 1): the holder's and the challenger's members warp into the map
        /// (12902 with the battle's activity; game play 10, the battlefield); each move brings the field's state (12955):
        /// the challenger's supplies (its bid, used by each attacker on the field), the buffs (attackers, defenders on
        /// the field), the castle's holder and the time left; a challenger stepping onto the castle node with no fewer of
        /// its own there than the holder's takes the map, and the battle is settled (12951, battlefield reason 0) with both
        /// sides' ranking.
        /// </summary>
        static partial void RegisterTerritory(Server s)
        {
            Handler warp = s.MainHandlers[Ids.WorldMapWarp], move = s.MainHandlers[(ushort)GameCmd.CMD_WORLDMAP_MOVECS];
            s.MainHandlers[Ids.WorldMapWarp] = (x, m, l) => { if (!OnEnterTerritory(x, m, l)) warp(x, m, l); };
            s.MainHandlers[(ushort)GameCmd.CMD_WORLDMAP_MOVECS] = (x, m, l) => { move(x, m, l); OnTerritoryMove(x); };
        }

        /// <summary>The map's battle when the war fights, the map has a challenger and the role's guild is a side.</summary>
        static Territory Battle(Session s, uint mapId)
        {
            Territory t;
            Gang g = s.World.GangOf(s.Role);
            return s.World.TerritoryState == 1 && g != null && s.World.Territories.TryGetValue(mapId, out t) && t.Challenger != 0
                && (t.Owner == g.Id || t.Challenger == g.Id) ? t : null;
        }

        static bool OnEnterTerritory(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            Territory t = Battle(s, cs.m_dwMapID);
            if (t == null) return false;
            s.Role.MapId = t.MapId;
            s.Role.NodeId = World.DungeonEntryNode;
            s.Send(Ids.WorldMapWarp, new CMD_WORLDMAP_WARPSC { m_dwMapID = t.MapId, m_dwNodeID = s.Role.NodeId });
            // the other fighters on the field stand on their nodes as player events (type 10, event id = role id)
            var events = s.World.AllRoles().Where(r => r != s.Role && r.MapId == t.MapId && (r.Attr[World.AttrGangId] == t.Owner || r.Attr[World.AttrGangId] == t.Challenger)).Select(r =>
            {
                byte[] name = Utf8(r.Name), gang = Utf8(s.World.GangOf(r).Name);
                return new MapEvent { m_wEventType = 10, m_dwEventID = r.RoleId, m_dwNodeID = r.NodeId, m_stRole = new SimpleRoleBase { m_dwRoleID = r.RoleId,
                    m_dwBaseID = r.BaseId, m_szName = name, m_szName_arraylen = (short)name.Length, m_dwGangID = (int)r.Attr[World.AttrGangId],
                    m_szGangName = gang, m_szGangName_arraylen = (short)gang.Length } };
            }).ToArray();
            s.Send(13016, new CMD_MAPEVENT_LOADSC { m_bType = World.BattlefieldPlay, m_events = events, m_events_arraylen = (short)events.Length });
            s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_STATE, m_bState = (byte)CONSTANT.DUNGEONSTATE_RUN, m_bSubState = (byte)CONSTANT.DUNGEONSTATE_SUB_NORMAL });
            return true;
        }

        static BattleFieldDungeonPlayer[] Fighters(Session s, Territory t, uint gang)
        {
            return s.World.AllRoles().Where(r => r.MapId == t.MapId && r.Attr[World.AttrGangId] == gang).Select(r =>
            {
                byte[] name = Utf8(r.Name);
                bool taker = r == s.Role && t.Owner == gang && r.NodeId == World.CastleNode;
                return new BattleFieldDungeonPlayer { m_szName = name, m_szName_arraylen = (short)name.Length, m_bRank = 1,
                    m_dwFacilityDamage = taker ? 1u : 0, m_dwContribution = taker ? (uint)t.BaseBid : 0 };
            }).ToArray();
        }

        /// <summary>The guild's fighters standing on the castle node.</summary>
        static int Guards(Session s, Territory t, uint gang)
        {
            return s.World.AllRoles().Count(r => r.MapId == t.MapId && r.NodeId == World.CastleNode && r.Attr[World.AttrGangId] == gang);
        }

        static void OnTerritoryMove(Session s)
        {
            Territory t = Battle(s, s.Role.MapId);
            if (t == null) return;
            Gang g = s.World.GangOf(s.Role);
            uint defender = t.Owner;
            int attackers = Fighters(s, t, t.Challenger).Length, defenders = Fighters(s, t, t.Owner).Length;
            s.Send((ushort)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, new CMD_DUNGEON_BATTLEFIELD_INFOSC { m_bType = 0, m_dwProvision = (uint)t.Bid, m_dwProvisionUseRate = (uint)attackers });
            var buffs = new byte[] { (byte)(t.Bid == 0 ? 1 : 0), (byte)attackers, (byte)defenders, 0 };
            s.Send((ushort)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, new CMD_DUNGEON_BATTLEFIELD_INFOSC { m_bType = 2, m_fightBuff = buffs, m_fightBuff_arraylen = (short)buffs.Length });
            bool taken = t.Challenger == g.Id && s.Role.NodeId == World.CastleNode && Guards(s, t, g.Id) >= Guards(s, t, t.Owner);
            if (taken)
            {
                t.Owner = g.Id;
                t.Challenger = 0;
                t.Bid = 0;
            }
            s.Send((ushort)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, new CMD_DUNGEON_BATTLEFIELD_INFOSC { m_bType = 3, m_dwCastleOwner = t.Owner, m_wCountDown = (ushort)(taken ? 0 : 600) });
            if (!taken) return;
            var atk = Fighters(s, t, g.Id);
            var def = Fighters(s, t, defender);
            s.Send((ushort)Command.CMD_DUNGEON_BATTLEFIELD_INFOSC, new CMD_DUNGEON_BATTLEFIELD_INFOSC { m_bType = 1, m_attackers = atk, m_attackers_arraylen = (short)atk.Length,
                m_defenders = def, m_defenders_arraylen = (short)def.Length, m_myInfo = atk[0], m_bDefender = 0, m_bListRank = 1 });
            byte[] winner = Utf8(g.Name);
            s.Send(12951, new CMD_DUNGEON_REFRESHSC { m_bReason = (byte)CONSTANT.DUNGEONREFRESH_PVP_BATTLEFIELD, m_battlefieldRefresh = new BattleFieldDungeonRefresh { m_bReason = 0,
                m_dwDefendGang = defender, m_dwAttackGang = g.Id, m_dwGang = g.Id, m_szName = winner, m_szName_arraylen = (short)winner.Length } });
        }

        // ---- arena ----

        static void OnArenaTop(Session s, byte[] msg, int len)
        {
            var list = new List<TopRankInfo>();
            foreach (Role r in s.World.ArenaLadder())
            {
                var t = new TopRankInfo { m_RoleID = r.RoleId, m_szName = Utf8(r.Name), m_bLevel = (byte)r.Level, m_dwCombat = r.Attr[30] };
                t.m_szName_arraylen = (short)t.m_szName.Length;
                list.Add(t);
            }
            s.Send((ushort)theDungeonMannager.DUNGEON_MSG.MSG_GETTOPRANK_INFO_SC, new CMD_GETTOPRANK_INFOSC { m_stTopRankInfo = list.ToArray(), m_stTopRankInfo_arraylen = (short)list.Count });
        }

        static ushort CoolSeconds(Role r)
        {
            double left = (r.ArenaCoolUntil - DateTime.UtcNow).TotalSeconds;
            return (ushort)(left > 0 ? Math.Ceiling(left) : 0);
        }

        static void OnArenaMine(Session s, byte[] msg, int len)
        {
            Role me = s.Role;
            if (me == null) return;
            s.World.ArenaLadder();
            var records = new List<ArenaPKRet>();
            foreach (ArenaRecord a in me.ArenaRecords)
            {
                var p = new ArenaPKRet { m_dwPKTime = a.Time, m_szReplayUUID = Utf8(a.ReplayId), m_szRivalName = Utf8(a.Rival), m_bIsWin = (byte)(a.Win ? 1 : 0), m_bIsAttacker = (byte)(a.Attacker ? 1 : 0) };
                p.m_szReplayUUID_arraylen = (short)p.m_szReplayUUID.Length;
                p.m_szRivalName_arraylen = (short)p.m_szRivalName.Length;
                records.Add(p);
            }
            ushort cool = CoolSeconds(me);
            s.Send((ushort)ARENA_MSG.MSG_GETMYARENA_INFO_SC, new CMD_GETMYARENA_INFOSC
            {
                m_bGetType = 1,
                m_stArenaInfo = new MyArenaInfo
                {
                    m_wRank = me.ArenaRank, m_wContinueWin = me.ArenaWins, m_bLeftCount = me.ArenaLeft, m_wCoolSeconds = cool,
                    m_bIsNeedCool = (byte)(cool > 0 ? 1 : 0), m_Award = new QuestAward { m_AwardItem = new Item[0] },
                    m_CanPKRoleList = new ArenaRole[0],
                },
                m_PKHistory = records.ToArray(), m_PKHistory_arraylen = (short)records.Count,
            });
        }

        /// <summary>
        /// A challenge: the higher level wins (the challenger on a tie); a winner placed below its rival takes
        /// the rival's place. Both sides get a record; the challenger waits out a cool-down (13506).
        /// </summary>
        static void OnArenaPK(Session s, byte[] msg, int len)
        {
            var cs = new CMD_DO_ARENA_PKCS();
            cs.Decode(ref msg, 0, len);
            Role me = s.Role;
            Role rival = s.World.FindRole(cs.m_RoleID);
            if (me == null || rival == null || rival == me || me.ArenaLeft == 0 || CoolSeconds(me) > 0) return;
            s.World.ArenaLadder();
            bool win = me.Level >= rival.Level;
            if (win && me.ArenaRank > rival.ArenaRank)
            {
                ushort r = me.ArenaRank;
                me.ArenaRank = rival.ArenaRank;
                rival.ArenaRank = r;
            }
            me.ArenaWins = (ushort)(win ? me.ArenaWins + 1 : 0);
            me.ArenaLeft--;
            me.ArenaCoolUntil = DateTime.UtcNow.AddSeconds(World.ArenaCoolSeconds);
            uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string replay = Guid.NewGuid().ToString("N");
            me.ArenaRecords.Insert(0, new ArenaRecord { Time = now, Rival = rival.Name, Win = win, Attacker = true, ReplayId = replay });
            rival.ArenaRecords.Insert(0, new ArenaRecord { Time = now, Rival = me.Name, Win = !win, Attacker = false, ReplayId = replay });
            s.Send(13506, new CMD_ARENA_COOLDOWN_TIMESC { m_dwCoolTime = World.ArenaCoolSeconds });
            s.Send((ushort)ARENA_MSG.MSG_DO_ARENA_PK_SC, new CMD_DO_ARENA_PKSC { m_wCoolSeconds = World.ArenaCoolSeconds, m_bIsNeedCool = 1, m_bLeftCount = me.ArenaLeft });
            SendRoleFight(s, me, rival);   // after the answer that puts the client into its battle state
        }

        /// <summary>
        /// A record's replay: the fight answer with the role's cool-down and challenges left as they are, then the recorded
        /// attacker's role against the defender's; ranks, records and cool-down stay.
        /// </summary>
        static void OnArenaReplay(Session s, byte[] msg, int len)
        {
            var cs = Read<CMD_ARENA_LOOKUP_RECORDCS>(msg, len);
            Role me = s.Role;
            ArenaRecord a = me == null ? null : me.ArenaRecords.Find(x => x.ReplayId == Text(cs.m_RecordUUID));
            Role rival = a == null ? null : s.World.FindRole(a.Rival);
            if (rival == null) return;
            ushort cool = CoolSeconds(me);
            s.Send((ushort)ARENA_MSG.MSG_DO_ARENA_PK_SC, new CMD_DO_ARENA_PKSC { m_wCoolSeconds = cool, m_bIsNeedCool = (byte)(cool > 0 ? 1 : 0), m_bLeftCount = me.ArenaLeft });
            SendRoleFight(s, a.Attacker ? me : rival, a.Attacker ? rival : me);
        }

        /// <summary>18020: the city's statue, the arena's first-ranked role.</summary>
        static void OnStatueInfo(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            var statue = new StatueInfo { m_dwType = (int)Assets.GameLogic.GameModules.StatueModule.StatuePos.StatueOpponentOrArena, m_info = ToSimpleRole(s.World.ArenaLadder()[0]) };
            s.Send((ushort)COMMAND.CMD_STATUE_INFO, new CMD_STATUE_INFOSC { m_infos = new[] { statue }, m_infos_arraylen = 1 });
        }
    }
}
