// Stand-in for the game's servers: daily sign-in and welfare (MsgCode.MSG_BENEFIT_*), the seven-day gift (12310/12311),
// daily goals (19010) and past-activity rewards (14606): per-role dates and counters, rewards from the client's own
// BenefitData rows, paid into the role's attributes and pushed as the real server does.
using System;
using System.Collections.Generic;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        const byte BenefitNotDue = 0, BenefitReady = 1, BenefitTaken = 2;
        const int SalaryCoin = 1000, WelfareCoin = 500, WelfareTimes = 3;

        static partial void RegisterRewards(Server s)
        {
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_INFOCS] = OnBenefitInfo;
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_DETAILCS] = OnBenefitDetail;
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_GETCS] = OnBenefitGet;
            s.MainHandlers[12311] = OnSevenDaysGet;
            s.MainHandlers[(ushort)CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYCS] = OnDailyGoals;
            s.MainHandlers[14606] = OnDelayedRewards;
            s.MainHandlers[(ushort)SERVER_CMD.PLAYER_REMOVEROLE] = OnRemoveRole;
            s.MainHandlers[(ushort)SERVER_CMD.REG_PHONE] = OnRegPhone;
            s.MainHandlers[(ushort)SERVER_CMD.REG_PHONE_AUTH] = OnRegPhoneAuth;
            s.MainHandlers[(ushort)SERVER_CMD.REG_GIFT_CODE] = OnGiftCode;
        }

        static int Today() { return (int)(DateTime.Now.Date - new DateTime(2000, 1, 1)).TotalDays; }

        /// <summary>A new day: the login streak grows (or starts again after a missed day) and the day's rewards are due.</summary>
        static void RollDay(Role r)
        {
            int today = Today();
            if (r.BenefitDay == today) return;
            r.LoginDays = r.BenefitDay == today - 1 ? Math.Min(r.LoginDays + 1, 7) : 1;
            r.BenefitDay = today;
            r.LoginTaken = r.SalaryTaken = false;
            r.WelfareLeft = WelfareTimes;
        }

        static void OnBenefitInfo(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            Role r = s.Role;
            RollDay(r);
            s.Send((ushort)MsgCode.MSG_BENEFIT_INFOSC, new CMD_BENEFIT_INFOSC
            {
                m_bDailyStatus = r.SalaryTaken ? BenefitTaken : BenefitReady,
                m_bLoginStatus = r.LoginTaken ? BenefitTaken : BenefitReady,
                m_bTreasureStatus = r.WelfareLeft > 0 ? BenefitReady : BenefitTaken,
                m_bTreasureCount = (uint)r.WelfareLeft,
                m_bSevendaysStatus = SevenDayDue(r) ? BenefitReady : BenefitTaken,
            });
        }

        /// <summary>The login table: the streak so far and today's row of BenefitData (row = day of the streak).</summary>
        static void OnBenefitDetail(Session s, byte[] msg, int len)
        {
            var cs = new CMD_BENEFIT_DETAILCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            RollDay(s.Role);
            BenefitData row = LoginRow(s);
            s.Send((ushort)MsgCode.MSG_BENEFIT_DETAILSC, new CMD_BENEFIT_DETAILSC
            {
                m_bType = cs.m_bType, m_bLoginDays = (byte)s.Role.LoginDays,
                m_dwCoin = row == null ? 0 : (uint)row.coin, m_dwGold = row == null ? 0 : (uint)row.gold,
                m_dwItem1 = row == null ? 0 : (uint)row.item1, m_dwItem1Cnt = row == null ? 0 : (uint)row.item1Count,
            });
        }

        static BenefitData LoginRow(Session s)
        {
            return s.World.Table<BenefitData>("BenefitData").Find(b => b.ID == s.Role.LoginDays);
        }

        /// <summary>Claims one reward: 0 taken now, 2 already taken today (BenefitModule.RewardType ids).</summary>
        static void OnBenefitGet(Session s, byte[] msg, int len)
        {
            var cs = new CMD_BENEFIT_GETCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            Role r = s.Role;
            RollDay(r);
            var sc = new CMD_BENEFIT_GETSC { m_bType = cs.m_bType, m_bResult = 2 };
            var attrs = new List<int>();
            var slots = new List<int>();
            if (cs.m_bType == 2 && !r.LoginTaken)
            {
                r.LoginTaken = true;
                BenefitData row = LoginRow(s);
                if (row != null)
                {
                    r.Copper += (uint)row.coin;
                    r.Gold += (uint)row.gold;
                    attrs.Add(World.AttrCopper);
                    attrs.Add(World.AttrGold);
                    if (row.item1 != 0)
                    {
                        List<int> added = s.World.Place(r.Bag, r.BagSize, row.item1, Math.Max(1, row.item1Count));
                        if (added != null) slots.AddRange(added);
                    }
                }
                sc.m_bResult = 0;
            }
            else if (cs.m_bType == 1 && !r.SalaryTaken)
            {
                r.SalaryTaken = true;
                r.Copper += SalaryCoin;
                attrs.Add(World.AttrCopper);
                sc.m_bResult = 0;
            }
            else if (cs.m_bType == 3 && r.WelfareLeft > 0)
            {
                r.WelfareLeft--;
                r.Copper += WelfareCoin;
                attrs.Add(World.AttrCopper);
                sc.m_bResult = 0;
            }
            sc.m_dwTreasureCount = (uint)r.WelfareLeft;
            if (attrs.Count > 0) PushAttrs(s, attrs.ToArray());
            if (slots.Count > 0) PushBag(s, slots);
            s.Send((ushort)MsgCode.MSG_BENEFIT_GETSC, sc);
        }

        /// <summary>The seven-day gift of a day (1–7): that many healing draughts and a stamina tonic.</summary>
        static SevenDaysGift[] SevenDayItems(int day)
        {
            return new[] { new SevenDaysGift { m_dwItemID = 3001, m_dwNum = day }, new SevenDaysGift { m_dwItemID = 3004, m_dwNum = 1 } };
        }

        static bool SevenDayDue(Role r)
        {
            return r.Attr[(int)CONSTANT.LIFEATT_SEVENDAY_COUNT] < 7 && r.Attr[(int)CONSTANT.LIFEATT_SEVENDAY_LAST_DATE] != (uint)Today();
        }

        /// <summary>12310 (at enter): the seven-day gift's day and items; status 1 while today's gift is still to take.</summary>
        static void SendSevenDays(Session s)
        {
            Role r = s.Role;
            uint count = r.Attr[(int)CONSTANT.LIFEATT_SEVENDAY_COUNT];
            bool due = SevenDayDue(r);
            int day = (int)Math.Max(1, Math.Min(7, due ? count + 1 : count));
            SevenDaysGift[] items = SevenDayItems(day);
            s.Send(12310, new CMD_BENEFIT_SEVENDAYS_GIFT_ITEMINFOSC
            {
                m_bStatus = (byte)(due ? 1 : 0), m_bDay = (byte)day, m_astBuddy = new SevenDaysBuddy[0],
                m_astItem = items, m_astItem_arraylen = (short)items.Length,
            });
        }

        /// <summary>12311: today's seven-day gift into the bag (result 0), once a day for seven days: 2 already taken
        /// today, 3 all seven taken, 1 no room in the bag.</summary>
        static void OnSevenDaysGet(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            Role r = s.Role;
            int count = (int)CONSTANT.LIFEATT_SEVENDAY_COUNT, last = (int)CONSTANT.LIFEATT_SEVENDAY_LAST_DATE;
            var sc = new CMD_BENEFIT_SEVENDAYS_GIFT_GETSC { m_bResult = 3 };
            if (r.Attr[count] < 7 && r.Attr[last] == (uint)Today()) sc.m_bResult = 2;
            else if (r.Attr[count] < 7)
            {
                var slots = new List<int>();
                var placed = new List<PackItem>((PackItem[])r.Bag.Clone());
                foreach (SevenDaysGift g in SevenDayItems((int)r.Attr[count] + 1))
                {
                    List<int> at = s.World.Place(r.Bag, r.BagSize, g.m_dwItemID, g.m_dwNum);
                    if (at == null) { placed.CopyTo(r.Bag); slots = null; break; }
                    slots.AddRange(at);
                }
                sc.m_bResult = 1;
                if (slots != null)
                {
                    r.Attr[count]++;
                    r.Attr[last] = (uint)Today();
                    PushAttrs(s, count, last);
                    PushBag(s, slots);
                    sc.m_bResult = 0;
                }
            }
            s.Send(12311, sc);
        }

        /// <summary>19010: the daily goals of DailyEnlivenQuestData, available from their level, none done yet (their
        /// availability also opens functions, e.g. goal 24 the forge's inlay button).</summary>
        static void OnDailyGoals(Session s, byte[] msg, int len)
        {
            var goals = new List<SDailyQuest>();
            foreach (var row in World.TableRows("DailyEnlivenQuestData").Values)
                goals.Add(new SDailyQuest { m_uiID = (uint)World.Field(row, "ID"), m_uiCompNums = (uint)World.Field(row, "upperLimit"),
                    m_uiAvailable = s.Role.Level >= World.Field(row, "level") ? 1u : 0u });
            s.Send((ushort)CNET_CSCmd.CMD_ENLIVEN_QUEST_QUERYSC, new CMD_ENLIVEN_QUEST_QUERYSC
            {
                m_aDailyQuestList = goals.ToArray(), m_aDailyQuestList_arraylen = (short)goals.Count, m_aDailyAwardList = new SDailyAward[0],
            });
        }

        /// <summary>14606: no past activities to take rewards from.</summary>
        static void OnDelayedRewards(Session s, byte[] msg, int len)
        {
            s.Send(14606, new CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC { m_activityRewardRecoveryInfo = new ActivityRewardRecoveryInfo[0] });
        }
    }

    public static partial class Handlers
    {
        /// <summary>PLAYER_REMOVEROLE: the role leaves its account (0 done, 1 not this account's role).</summary>
        static void OnRemoveRole(Session s, byte[] msg, int len)
        {
            var cs = new CMD_DELROLECS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_DELROLESC { m_nResult = 1 };
            if (s.Role != null && s.Role.RoleId == cs.m_RoleID)
            {
                s.Account.Roles.Remove(s.Role.ServerId);
                s.Role = null;
                sc.m_nResult = 0;
            }
            s.Send((ushort)SERVER_CMD.PLAYER_REMOVEROLE, sc);
        }


        /// <summary>REG_PHONE: 0 the number is kept and its code "sent" (the code is its last four digits), 1 another
        /// role holds it, 2 not a phone number.</summary>
        static void OnRegPhone(Session s, byte[] msg, int len)
        {
            var cs = new CMD_REG_PHONECS();
            cs.Decode(ref msg, 0, len);
            string phone = Text(cs.m_szPhone);
            var sc = new CMD_REG_PHONESC { m_nResult = 2 };
            if (s.Role != null && phone.Length >= 7 && phone.Length <= 15 && Array.TrueForAll(phone.ToCharArray(), char.IsDigit))
            {
                sc.m_nResult = s.World.PhoneTaken(phone, s.Role) ? (ushort)1 : (ushort)0;
                if (sc.m_nResult == 0) s.Role.Phone = phone;
            }
            s.Send((ushort)SERVER_CMD.REG_PHONE, sc);
        }

        /// <summary>REG_PHONE_AUTH: the right code binds the phone and gives 50 gold (0), a bound phone gives 1, a wrong code 101.</summary>
        static void OnRegPhoneAuth(Session s, byte[] msg, int len)
        {
            var cs = new CMD_REG_PHONE_AUTHCS();
            cs.Decode(ref msg, 0, len);
            var sc = new CMD_REG_PHONE_AUTHSC { m_nResult = 101 };
            Role r = s.Role;
            if (r != null && r.PhoneBound) sc.m_nResult = 1;
            else if (r != null && r.Phone != null && Text(cs.m_szPhoneAuth) == r.Phone.Substring(r.Phone.Length - 4))
            {
                r.PhoneBound = true;
                r.Gold += 50;
                PushAttrs(s, World.AttrGold);
                sc.m_nResult = 0;
            }
            s.Send((ushort)SERVER_CMD.REG_PHONE_AUTH, sc);
        }

        /// <summary>REG_GIFT_CODE: a known code gives its gold once per role (0), again gives 1, an unknown code 101.</summary>
        static void OnGiftCode(Session s, byte[] msg, int len)
        {
            var cs = new CMD_REG_GIFT_CODECS();
            cs.Decode(ref msg, 0, len);
            string code = Text(cs.m_szGIFTCODE).Trim().ToUpperInvariant();
            var sc = new CMD_REG_GIFT_CODESC { m_nResult = 101 };
            uint gold;
            if (s.Role != null && s.World.GiftCodes.TryGetValue(code, out gold))
            {
                if (!s.Role.GiftCodesUsed.Add(code)) sc.m_nResult = 1;
                else
                {
                    s.Role.Gold += gold;
                    PushAttrs(s, World.AttrGold);
                    sc.m_nResult = 0;
                }
            }
            s.Send((ushort)SERVER_CMD.REG_GIFT_CODE, sc);
        }
    }

    public partial class World
    {
        /// <summary>Gift codes this server hands out, and the gold each gives.</summary>
        public readonly Dictionary<string, uint> GiftCodes = new Dictionary<string, uint> { { "WELCOME", 100 } };

        public bool PhoneBound(Account account)
        {
            foreach (Role role in account.Roles.Values)
                if (role.PhoneBound) return true;
            return false;
        }

        public bool PhoneTaken(string phone, Role self)
        {
            foreach (Account account in Accounts.Values)
                foreach (Role role in account.Roles.Values)
                    if (role != self && role.Phone == phone) return true;
            return false;
        }
    }

    public partial class Role
    {
        public string Phone;
        public bool PhoneBound;
        public readonly HashSet<string> GiftCodesUsed = new HashSet<string>();
        /// <summary>Day (days since 2000-01-01) the benefit state was last rolled over, and the login streak.</summary>
        public int BenefitDay = -10, LoginDays;
        public bool LoginTaken, SalaryTaken;
        public int WelfareLeft;
    }
}
