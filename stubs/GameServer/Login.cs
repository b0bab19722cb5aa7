// Stand-in for the game's servers: account login, role creation and entering the world,
// answered with the client's own CProto message classes from the request and the in-memory world.
using System;
using System.Text;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static class Login
    {
        public static void Ignore(Session s, byte[] msg, int len) { }

        private static byte[] Utf8(string text) { return Encoding.UTF8.GetBytes(text ?? string.Empty); }

        private static string Text(byte[] bytes) { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes).TrimEnd('\0'); }

        /// <summary>Same rule as the client's ElbeRex.CompareTo: the major part as text, the protocol part as a number.</summary>
        private static bool SameVersion(string a, string b)
        {
            string[] x = a.Split('.'), y = b.Split('.');
            if (x.Length != 5 || y.Length != 5) return x.Length == y.Length;
            int px, py;
            return x[0] == y[0] && (!int.TryParse(x[2], out px) || !int.TryParse(y[2], out py) || px == py);
        }

        /// <summary>12002 CMD_ALOGINCS → CMD_ALOGINSC; m_bNew = 1 when the account has no role on this server yet.</summary>
        public static void OnAccountLogin(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ALOGINCS();
            cs.Decode(ref msg, 0, len);
            string name = Text(cs.m_szAccountName);
            string version = Text(cs.m_szVerion);

            var sc = new CMD_ALOGINSC
            {
                m_szKey = new byte[0], m_szIV = new byte[0], m_szMaleName = new byte[0], m_szFemaleName = new byte[0],
                m_szLoginMsg = new byte[0],
                m_stAccountInfo = new AccountInfo { m_abInfoArray = new byte[2], m_abInfoArray_arraylen = 2 },
            };
            // flag bit 3: an account registered at the account service (not a guest) is bound; bit 0: its phone is bound
            Account known;
            if (s.World.Accounts.TryGetValue(name, out known))
                sc.m_stAccountInfo.m_dwAccountFlag = (known.Password != null ? 8u : 0u) | (s.World.PhoneBound(known) ? 1u : 0u);
            if (!SameVersion(version, s.World.ClientVersion))
                sc.m_nResult = 10000;
            else if (name.Length == 0)
            {
                sc.m_nResult = 1;
                sc.m_szLoginMsg = Utf8("empty account name");
            }
            if (sc.m_nResult != 0)
            {
                sc.m_szLoginMsg_arraylen = (short)sc.m_szLoginMsg.Length;
                s.Send(Ids.AccountLogin, sc);
                return;
            }

            Account account = s.World.GetOrCreateAccount(name);
            Role role = s.World.FindRole(account);
            s.Account = account;
            s.Role = role;
            byte[] key = s.World.RandomBytes(16), iv = s.World.RandomBytes(16);
            sc.m_szKey = key; sc.m_szKey_arraylen = 16;
            sc.m_szIV = iv; sc.m_szIV_arraylen = 16;
            sc.m_bNew = (byte)(role == null ? 1 : 0);
            sc.m_szMaleName = Utf8(s.World.RandomName(1)); sc.m_szMaleName_arraylen = (short)sc.m_szMaleName.Length;
            sc.m_szFemaleName = Utf8(s.World.RandomName(0)); sc.m_szFemaleName_arraylen = (short)sc.m_szFemaleName.Length;
            sc.m_bJob = (byte)s.World.RandomInt(1, 7);
            sc.m_dwGUID = account.Guid;
            s.Send(Ids.AccountLogin, sc);
            s.SetCryptKey(key, iv);   // what the client encrypts with from now on

            if (role != null) EnterGame(s);
        }

        /// <summary>12009 CMD_RAND_ROLE_NAMECS → a name for that sex that no role holds.</summary>
        public static void OnRandomName(Session s, byte[] msg, int len)
        {
            var cs = new CMD_RAND_ROLE_NAMECS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_RAND_ROLE_NAMESC { m_szName = Utf8(s.World.RandomName(cs.m_bSex)) };
            sc.m_szName_arraylen = (short)sc.m_szName.Length;
            s.Send(Ids.RandomRoleName, sc);
        }

        /// <summary>12004 CMD_NEWROLECS → 0 created, 2 name taken, 3 no account / already has a role / bad name. A created role
        /// starts as the temporary role (LIFEATT_IS_TEMP_ROLE): its first entry into the world is the first battle.</summary>
        public static void OnNewRole(Session s, byte[] msg, int len)
        {
            var cs = new CMD_NEWROLECS();
            cs.Decode(ref msg, 0, len);
            string name = Text(cs.m_szName).Trim();
            var sc = new CMD_NEWROLESC();
            if (s.Account == null || s.World.FindRole(s.Account) != null || name.Length == 0 || cs.m_dwRoleBaseID == 0)
                sc.m_nResult = 3;
            else if (s.World.NameTaken(name))
                sc.m_nResult = 2;
            else
            {
                s.Role = s.World.CreateRole(s.Account, cs.m_dwRoleBaseID, name);
                s.Role.Attr[World.AttrIsTempRole] = 1;
            }
            s.Send(Ids.NewRole, sc);
        }

        /// <summary>12005 CMD_CHOOSE_COUNTRYCS → sets the nation; the client then waits for the enter-game pushes.</summary>
        public static void OnChooseCountry(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHOOSE_COUNTRYCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_CHOOSE_COUNTRYSC();
            if (s.Role == null || cs.m_dwCountryID < 1 || cs.m_dwCountryID > 5)
            {
                sc.m_nResult = 1;
                s.Send(Ids.ChooseCountry, sc);
                return;
            }
            s.Role.Nation = cs.m_dwCountryID;
            s.Send(Ids.ChooseCountry, sc);
            EnterGame(s);
        }

        /// <summary>The pushes after a login with a role: the role's data, the feature flags, then "login finished".</summary>
        public static void EnterGame(Session s)
        {
            SendRoleInfo(s);
            Handlers.EnterItems(s);
            var init = new CMD_GAME_INITSC { m_arrInit = s.World.InitData.ToArray() };
            init.m_arrInit_arraylen = (short)init.m_arrInit.Length;
            s.Send((ushort)SERVER_CMD.PLAYER_INITDATA, init);
            Handlers.EnterShops(s);
            s.Send(Ids.AloginFin, new CMD_ALOGIN_FINSC { m_NPCInfo = new NPCName[0] });
        }

        /// <summary>The role's data: the master and its heroes (the client makes its master from it).</summary>
        public static void SendRoleInfo(Session s)
        {
            s.Send((ushort)CMDDef.RoleInfoSC, new CMD_ROLE_INFOSC
            {
                m_stMasterData = ToRoleBase(s.Role),
                m_astTeamBuddyData = Handlers.TeamData(s.Role),
                m_astBarrackBuddyData = Handlers.BarrackData(s.Role),
                m_astTeamBuddyData_arraylen = (short)Handlers.TeamData(s.Role).Length,
                m_astBarrackBuddyData_arraylen = (short)s.Role.Buddies.Count,
            });
        }

        public static RoleBase ToRoleBase(Role role)
        {
            var rb = new RoleBase
            {
                m_dwGameUID = role.Account.Guid, m_dwRoleID = role.RoleId, m_dwRoleDBID = role.RoleId,
                m_dwRoleZoneID = (uint)role.ServerId, m_bBaseId = role.BaseId,
                m_awRoleAttr = (uint[])role.Attr.Clone(), m_awRoleAttr_arraylen = (short)role.Attr.Length,
                m_szName = Utf8(role.Name),
            };
            rb.m_szName_arraylen = (short)rb.m_szName.Length;
            return rb;
        }

        /// <summary>12901 CMD_WORLDMAP_INFOCS → the maps the role knows: the main city, where it stands.</summary>
        public static void OnWorldMapInfo(Session s, byte[] msg, int len)
        {
            World w = s.World;
            uint current = s.Role != null && s.Role.MapId != 0 ? s.Role.MapId : w.MainCityMapId;
            var city = new MapTile
            {
                m_bType = DungeonType.MainCity, m_bOpen = 1, m_bUnlock = 1, m_dwMapID = w.MainCityMapId, m_dwSceneTemplateID = w.MainCitySceneId,
                m_adjoinMaps = new uint[0],
            };
            s.Send(Ids.WorldMapInfo, new CMD_WORLDMAP_INFOSC
            {
                m_dwCurrentMapID = current, m_dwCurrentNodeID = s.Role != null ? s.Role.NodeId : 0,
                m_dwMainCityID = w.MainCityMapId, m_maps = new[] { city }, m_maps_arraylen = 1,
            });
        }

        /// <summary>12902 CMD_WORLDMAP_WARPCS → moves the role and confirms.</summary>
        public static void OnWarp(Session s, byte[] msg, int len)
        {
            var cs = new CMD_WORLDMAP_WARPCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role != null)
            {
                s.Role.MapId = cs.m_dwMapID;
                s.Role.NodeId = cs.m_dwNodeID;
            }
            s.Send(Ids.WorldMapWarp, new CMD_WORLDMAP_WARPSC
            {
                m_bResult = 0, m_dwMapID = cs.m_dwMapID, m_dwNodeID = cs.m_dwNodeID, m_dwRoomID = cs.m_dwRoomID,
            });
        }

        /// <summary>18014 CMD_SSID_GANG_BID_MAPCS → no gang holds a map.</summary>
        public static void OnGangBidMap(Session s, byte[] msg, int len)
        {
            s.Send(Ids.GangBidMap, new CMD_SSID_GANG_BID_MAPSC { m_stBidMap = new GangMaps { m_stMaps = new MapData[0] } });
        }

        /// <summary>CMDDef.BuddyRefreshInfoCS → the tavern is ready (no cool-down, no recruits drawn).</summary>
        public static void OnTavernInfo(Session s, byte[] msg, int len)
        {
            s.Send((ushort)CMDDef.BuddyRefreshInfoSC, new CMD_BUDDY_REFRESH_INFOSC());
        }

        public static void OnPing(Session s, byte[] msg, int len)
        {
            var cs = new CMD_PINGCS();
            cs.Decode(ref msg, 0, len);
            s.Send(Ids.Ping, new CMD_PINGSC { m_nSeq = cs.m_nSeq });
        }

        public static void OnChatPing(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHATPINGCS();
            cs.Decode(ref msg, 0, len);
            s.Send(Ids.ChatPing, new CMD_CHATPINGSC { m_nSeq = cs.m_nSeq });
        }

        /// <summary>CMD_ALOGOUTCS → CMD_ALOGOUTSC (reason 0); the account stays, the session forgets it.</summary>
        public static void OnLogout(Session s, byte[] msg, int len)
        {
            s.Send(Ids.Alogout, new CMD_ALOGOUTSC());
            s.Account = null;
            s.Role = null;
        }

        /// <summary>The chat login names the role by its id; the chat session remembers it.</summary>
        public static void OnChatLogin(Session s, byte[] msg, int len)
        {
            var cs = new CMD_CHAT_LOGINCS();
            cs.Decode(ref msg, 0, len);
            foreach (Account a in s.World.Accounts.Values)
                foreach (Role r in a.Roles.Values)
                    if (r.RoleId == cs.m_dwRoleID) { s.Account = a; s.Role = r; }
        }
    }
}
