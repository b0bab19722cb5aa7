// Stand-in for the game's servers: the account service (GameDefines.DRAVEVANAcountURL), the main city's other
// players (12020/12021), the city's quest marks (14511) and buying stamina (MsgCode.MSG_BENEFIT_BUYSPCS).
using System;
using System.Collections.Generic;
using System.Text;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        public const int SpPerBuy = 40;

        static partial void RegisterCity(Server s)
        {
            s.MainHandlers[12020] = OnRoleList;
            s.MainHandlers[14511] = OnCityQuestState;
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_BUYSPCS] = OnBuySP;
        }

        /// <summary>
        /// GET rest.php?action=login|register&amp;name=&amp;pwd= → {"result":R,"ticket":"T"}: R 0 done, 1 wrong name or
        /// password, 2 name already registered.
        /// </summary>
        public static string AccountService(Server server, string target)
        {
            var query = new Dictionary<string, string>();
            int q = target.IndexOf('?');
            foreach (string pair in (q < 0 ? "" : target.Substring(q + 1)).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) query[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            string action, name, pwd;
            query.TryGetValue("action", out action);
            query.TryGetValue("name", out name);
            query.TryGetValue("pwd", out pwd);
            return server.WithWorld(w =>
            {
                Account account;
                w.Accounts.TryGetValue(name ?? "", out account);
                int result;
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pwd)) result = 1;
                else if (action == "register")
                {
                    if (account != null && account.Password != null) result = 2;
                    else
                    {
                        account = w.GetOrCreateAccount(name);
                        account.Password = pwd;
                        result = 0;
                    }
                }
                else result = account != null && account.Password == pwd ? 0 : 1;
                string ticket = "";
                if (result == 0) ticket = account.Ticket = BitConverter.ToString(w.RandomBytes(8)).Replace("-", "");
                return "{\"result\":" + result + ",\"ticket\":\"" + ticket + "\"}";
            });
        }

        static SimpleRoleBase ToSimpleRole(Role role)
        {
            var r = new SimpleRoleBase
            {
                m_dwGameUID = role.Account.Guid, m_dwRoleID = role.RoleId, m_dwRoleZoneID = (uint)role.ServerId,
                m_dwBaseID = role.BaseId, m_szName = Encoding.UTF8.GetBytes(role.Name), m_szGangName = new byte[0],
            };
            r.m_szName_arraylen = (short)r.m_szName.Length;
            return r;
        }

        /// <summary>12020: the other roles of this server standing in the main city (at most m_cNum, 0 = all);
        /// the sessions in the city hear of this one (12021).</summary>
        public static void OnRoleList(Session s, byte[] msg, int len)
        {
            var cs = new CMD_ROLELISTUPDATECS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            World w = s.World;
            w.CitySessions.RemoveAll(o => o == s || o.Role == null || o.Role == s.Role);
            var list = new List<SimpleRoleBase>();
            foreach (Account a in w.Accounts.Values)
            {
                Role other = w.FindRole(a);
                if (other != null && other != s.Role && (other.MapId == 0 || other.MapId == w.MainCityMapId)
                    && (cs.m_cNum == 0 || list.Count < cs.m_cNum))
                    list.Add(ToSimpleRole(other));
            }
            s.Send(12020, new CMD_ROLELISTUPDATESC { m_stRoleList = list.ToArray(), m_stRoleList_arraylen = (short)list.Count });
            foreach (Session other in w.CitySessions)
                other.Send(12021, new CMD_ROLEUPATESC { m_stRole = ToSimpleRole(s.Role) });
            w.CitySessions.Add(s);
        }

        /// <summary>14511 (m_Entered 1 = city, 2 = dungeon): a role that leaves the city no longer stands there.
        /// No building of this world holds a quest mark, so none is sent.</summary>
        public static void OnCityQuestState(Session s, byte[] msg, int len)
        {
            var cs = new CMD_UPDATE_QUEST_STATECS();
            cs.Decode(ref msg, 0, len);
            if (cs.m_Entered != 1) s.World.CitySessions.Remove(s);
        }

        /// <summary>The role's attributes at these indexes, as CMD_ATT_CHANGESC (12023) tells the client.</summary>
        public static void SendAttributes(Session s, params int[] indexes)
        {
            var sc = new CMD_ATT_CHANGESC { m_dwObjectID = s.Role.RoleId, m_byObjectType = 1, m_stAttr = new PROPERTY[indexes.Length] };
            for (int i = 0; i < indexes.Length; i++)
                sc.m_stAttr[i] = new PROPERTY { m_bPropType = (byte)indexes[i], m_dwPropValue = s.Role.Attr[indexes[i]] };
            sc.m_stAttr_arraylen = (short)indexes.Length;
            s.Send(AttChange, sc);
        }

        /// <summary>Buying stamina: 20 crystals (gold) plus 5 per purchase made today, at most 100, for 40 stamina, as many
        /// times a day as the VIP level allows (VipData.buySPTimes). 1 = too little gold, 2 = no purchases left.</summary>
        public static void OnBuySP(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            Role role = s.Role;
            var sc = new CMD_BENEFIT_BUYSPSC();
            uint price = Math.Min(5 * role.SpBuys + 20, 100);
            VipData vip = s.World.Table<VipData>("VipData").Find(v => v.ID == role.Attr[(int)CONSTANT.LIFEATT_VIP]);
            if (vip == null || role.SpBuys >= vip.buySPTimes) sc.m_bResult = 2;
            else if (role.Gold < price) sc.m_bResult = 1;
            else
            {
                role.Gold -= price;
                role.Attr[World.AttrSp] += SpPerBuy;
                role.SpBuys++;
                SendAttributes(s, World.AttrGold, World.AttrSp);
            }
            sc.m_dwCount = role.SpBuys;
            s.Send((ushort)MsgCode.MSG_BENEFIT_BUYSPSC, sc);
        }
    }
}
