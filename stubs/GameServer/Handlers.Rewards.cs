// Stand-in for the game's servers: daily sign-in and welfare (MsgCode.MSG_BENEFIT_*), the seven-day gift (12310/12311),
// invite codes (12301–12303) and past-activity rewards (14606): per-role dates and counters, rewards from the client's
// own BenefitData rows, paid into the role's attributes and pushed as the real server does.
using System;
using System.Collections.Generic;
using Assets.GameLogic.Data;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        const byte BenefitNotDue = 0, BenefitReady = 1, BenefitTaken = 2;
        const int SalaryCoin = 1000, WelfareCoin = 500;
        const byte WelfareNoGold = 1;

        static partial void RegisterRewards(Server s)
        {
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_INFOCS] = OnBenefitInfo;
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_DETAILCS] = OnBenefitDetail;
            s.MainHandlers[(ushort)MsgCode.MSG_BENEFIT_GETCS] = OnBenefitGet;
            s.MainHandlers[12311] = OnSevenDaysGet;
            s.MainHandlers[(ushort)SERVER_CMD.OFFLINE_BAG_GET] = OnGiftBagGet;
            s.MainHandlers[(ushort)COMMANDS.INVITEUI] = OnInviteCode;
            s.MainHandlers[(ushort)COMMANDS.GETINVITE] = OnInviteInfo;
            s.MainHandlers[(ushort)COMMANDS.INVITEGIFT] = OnInviterGift;
            s.MainHandlers[CProto.Protocol.CMD_NEW_REWARD_INFOCS] = (s2, msg, len) => { if (s2.Role != null) SendNewReward(s2); };
            s.MainHandlers[CProto.Protocol.CMD_NEW_REWARD_GETCS] = OnNewRewardGet;
            s.MainHandlers[19003] = OnBulletinText;
            s.MainHandlers[CProto.Protocol.CMD_MESSAGE_DELCS] = OnMessageDel;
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
            r.LoginTaken = r.SalaryTaken = r.GangSalaryTaken = false;
            r.WelfareUsed = 0;
        }

        /// <summary>Welfare chests left today: the role's VIP level's welfareTimes (VipData) less those opened.</summary>
        static int WelfareLeft(Session s)
        {
            VipData vip = s.World.Table<VipData>("VipData").Find(v => v.ID == s.Role.Attr[(int)CONSTANT.LIFEATT_VIP]);
            return Math.Max(0, (vip == null ? 0 : vip.welfareTimes) - s.Role.WelfareUsed);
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
                m_bTreasureStatus = WelfareLeft(s) > 0 ? BenefitReady : BenefitTaken,
                m_bTreasureCount = (uint)WelfareLeft(s),
                m_dwBuySPCount = r.SpBuys,
                m_bSevendaysStatus = SevenDayDue(r) ? BenefitReady : BenefitTaken,
            });
            if (r.Attr[World.AttrGangId] != 0)   // a gang member's salary (12305), after the list it fills in
                s.Send((ushort)MsgCode.MSG_BENEFIT_GANG_SALARYSC, new CMD_BENEFIT_GANG_SALARYSC { m_bSalaryStatus = r.GangSalaryTaken ? BenefitTaken : BenefitReady, m_dwSalary = SalaryCoin });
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

        /// <summary>Claims one reward: 0 taken now, 2 already taken today (BenefitModule.RewardType ids), 1 too few crystals
        /// for the welfare chest, which costs the gold of its TreasureCostData row (the day's n-th chest: row n).</summary>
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
                    r.Copper += (uint)(row.coin * r.Level + 20000);   // as LogInRewardItem shows it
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
            else if ((cs.m_bType == 1 && !r.SalaryTaken) || (cs.m_bType == 5 && r.Attr[World.AttrGangId] != 0 && !r.GangSalaryTaken))
            {
                if (cs.m_bType == 1) r.SalaryTaken = true; else r.GangSalaryTaken = true;
                r.Copper += SalaryCoin;
                attrs.Add(World.AttrCopper);
                sc.m_bResult = 0;
            }
            else if (cs.m_bType == 3 && WelfareLeft(s) > 0)
            {
                TreasureCostData cost = s.World.Table<TreasureCostData>("TreasureCostData").Find(c => c.ID == r.WelfareUsed + 1);
                uint price = cost == null ? 0 : (uint)cost.consumeGold;
                sc.m_bResult = WelfareNoGold;
                if (r.Gold >= price)
                {
                    r.WelfareUsed++;
                    r.Gold -= price;
                    r.Copper += WelfareCoin;
                    attrs.Add(World.AttrGold);
                    attrs.Add(World.AttrCopper);
                    sc.m_bResult = 0;
                }
            }
            sc.m_dwTreasureCount = (uint)WelfareLeft(s);
            if (sc.m_bResult == 0) CountGoal(s, GoalSignIn);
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
                var before = (PackItem[])r.Bag.Clone();
                foreach (SevenDaysGift g in SevenDayItems((int)r.Attr[count] + 1))
                {
                    List<int> at = s.World.Place(r.Bag, r.BagSize, g.m_dwItemID, g.m_dwNum);
                    if (at == null) { before.CopyTo(r.Bag, 0); slots = null; break; }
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

        /// <summary>OFFLINE_BAG_SYN (at enter): the gift bags waiting for the role.</summary>
        static void SendGiftBags(Session s)
        {
            var list = s.Role.GiftBags.ConvertAll(g =>
            {
                byte[] desc = Utf8(g.Text);
                return new OfflineBagPkg
                {
                    m_dwMessageID = g.Id, m_dwDesc = desc, m_dwDesc_arraylen = (short)desc.Length,
                    m_OfflineBag = g.Items, m_OfflineBag_arraylen = (short)g.Items.Length,
                };
            });
            s.Send((ushort)SERVER_CMD.OFFLINE_BAG_SYN, new CMD_OFFLINE_BAG_SYNSC { m_OfflineBagList = list.ToArray(), m_OfflineBagList_arraylen = (short)list.Count });
        }

        /// <summary>OFFLINE_BAG_GET: a gift bag's items into the bag and the gift gone (0); 1 no such gift, 2 no room.</summary>
        static void OnGiftBagGet(Session s, byte[] msg, int len)
        {
            var cs = new CMD_OFFLINE_BAG_GETCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            Role r = s.Role;
            var sc = new CMD_OFFLINE_BAG_GETSC { m_dwMessageID = cs.m_dwMessageID, m_dwResult = 1 };
            GiftBag gift = r.GiftBags.Find(g => g.Id == cs.m_dwMessageID);
            if (gift != null)
            {
                var before = (PackItem[])r.Bag.Clone();
                var slots = new List<int>();
                foreach (OfflineBag it in gift.Items)
                {
                    List<int> at = s.World.Place(r.Bag, r.BagSize, it.m_dwItemID, it.m_dwNum);
                    if (at == null) { before.CopyTo(r.Bag, 0); slots = null; break; }
                    slots.AddRange(at);
                }
                sc.m_dwResult = 2;
                if (slots != null)
                {
                    r.GiftBags.Remove(gift);
                    PushBag(s, slots);
                    sc.m_dwResult = 0;
                }
            }
            s.Send((ushort)SERVER_CMD.OFFLINE_BAG_GET, sc);
        }

        /// <summary>INVITEUI at enter, while the world runs its invite campaign: a new role (level 20 at most) is offered,
        /// once, to enter a friend's invite code for a gift (result 0 opens the box).</summary>
        static void OfferInviteCode(Session s)
        {
            Role r = s.Role;
            if (!s.World.InviteCampaign || r.InviteOffered || r.Level > 20) return;
            r.InviteOffered = true;
            s.Send((ushort)COMMANDS.INVITEUI, new CMD_BENEFIT_INVITE_LOGINSC { m_dwResult = 0, m_dwGiftId = World.InviteGift });
        }

        /// <summary>INVITEUI: another role's invite code gives the gift into the bag and counts for its owner (2, as the
        /// client reads it); a code of nobody, or the role's own, is refused (1); an empty code declines the offer (4).</summary>
        static void OnInviteCode(Session s, byte[] msg, int len)
        {
            var cs = new CMD_BENEFIT_INVITE_LOGINCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            string code = Text(cs.m_szCode).Trim();
            var sc = new CMD_BENEFIT_INVITE_LOGINSC { m_dwResult = code.Length == 0 ? 4u : 1u };
            Role inviter = s.World.RoleByInviteCode(code);
            if (inviter != null && inviter != s.Role && s.Role.InvitedBy == 0)
            {
                List<int> slots = s.World.Place(s.Role.Bag, s.Role.BagSize, World.InviteGift, 1);
                if (slots != null)
                {
                    s.Role.InvitedBy = inviter.RoleId;
                    inviter.Invitees++;
                    PushBag(s, slots);
                    sc.m_dwResult = 2;
                }
            }
            s.Send((ushort)COMMANDS.INVITEUI, sc);
        }

        /// <summary>GETINVITE: the role's own invite code, the friends it brought in, and the inviter's gifts (item, friends
        /// needed) with a bit for each taken.</summary>
        static void OnInviteInfo(Session s, byte[] msg, int len)
        {
            if (s.Role == null) return;
            byte[] code = Utf8(World.InviteCodeOf(s.Role));
            int[] items = Array.ConvertAll(World.InviterGifts, g => g[0]), needed = Array.ConvertAll(World.InviterGifts, g => g[1]);
            s.Send((ushort)COMMANDS.INVITEINFO, new CMD_BENEFIT_GET_INVITE_CODESC
            {
                m_dwRoleId = s.Role.RoleId, m_dwInviteCnt = s.Role.Invitees, m_szCode = code, m_szCode_arraylen = (short)code.Length,
                m_dwGiftFlag = s.Role.InviterGiftsTaken, m_arrGifts = items, m_arrGifts_arraylen = (short)items.Length,
                m_arrGiftCnt = needed, m_arrGiftCnt_arraylen = (short)needed.Length,
            });
        }

        /// <summary>INVITEGIFT: an inviter's gift into the bag once its friends are in, once (0); -1 no such gift, too few
        /// friends or taken, 1 no room in the bag.</summary>
        static void OnInviterGift(Session s, byte[] msg, int len)
        {
            var cs = new CMD_BENEFIT_INVITER_GIFTCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            Role r = s.Role;
            int i = cs.m_dwGiftIndex;
            var sc = new CMD_BENEFIT_INVITER_GIFTSC { m_dwResult = -1 };
            if (i >= 0 && i < World.InviterGifts.Length && r.Invitees >= World.InviterGifts[i][1] && (r.InviterGiftsTaken >> i & 1) == 0)
            {
                List<int> slots = s.World.Place(r.Bag, r.BagSize, World.InviterGifts[i][0], 1);
                sc.m_dwResult = 1;
                if (slots != null)
                {
                    r.InviterGiftsTaken |= 1 << i;
                    PushBag(s, slots);
                    sc.m_dwResult = 0;
                }
            }
            s.Send((ushort)COMMANDS.INVITEGIFT, sc);
        }

        /// <summary>The timed new-player rewards, step by step: items (type 1, id, count); the first is ready at once,
        /// each next one NewRewardWait seconds after the last was taken.</summary>
        static readonly NewReward[][] NewRewardSteps =
        {
            new[] { new NewReward { m_bType = (byte)CONSTANT.NEW_REWARD_TPYE_ITEM, m_nID = 3001, m_nVal = 2 } },
            new[] { new NewReward { m_bType = (byte)CONSTANT.NEW_REWARD_TPYE_ITEM, m_nID = 3004, m_nVal = 1 } },
            new[] { new NewReward { m_bType = (byte)CONSTANT.NEW_REWARD_TPYE_ITEM, m_nID = 3003, m_nVal = 1 } },
        };
        const int NewRewardWait = 300;

        static ushort NewRewardLeft(Role r) { return (ushort)Math.Max(0, (r.NewRewardDue - DateTime.Now).TotalSeconds); }

        /// <summary>CMD_NEW_REWARD_INFOCS (asked while LIFEATT_NEW_REWARD_STEP is not 0): result 1 while a reward is left,
        /// with the seconds until it is ready and its items.</summary>
        static void SendNewReward(Session s)
        {
            Role r = s.Role;
            bool left = r.NewRewardStep < NewRewardSteps.Length;
            NewReward[] items = left ? NewRewardSteps[r.NewRewardStep] : new NewReward[0];
            s.Send(CProto.Protocol.CMD_NEW_REWARD_INFOSC, new CMD_NEW_REWARD_INFOSC
            {
                m_bResult = (byte)(left ? 1 : 0), m_wLeftTime = NewRewardLeft(r), m_astReward = items, m_astReward_arraylen = (short)items.Length,
            });
        }

        /// <summary>CMD_NEW_REWARD_GETCS: a ready reward goes into the bag; 1 with the next one, 0 when it was the last,
        /// 2 no room. Asked before it is ready, the answer is 1 with the same reward and its time left.</summary>
        static void OnNewRewardGet(Session s, byte[] msg, int len)
        {
            Role r = s.Role;
            if (r == null) return;
            var sc = new CMD_NEW_REWARD_GETSC { m_bResult = 0, m_astReward = new NewReward[0] };
            if (r.NewRewardStep < NewRewardSteps.Length)
            {
                sc.m_bResult = 1;
                if (NewRewardLeft(r) == 0)
                {
                    var before = (PackItem[])r.Bag.Clone();
                    var slots = new List<int>();
                    foreach (NewReward it in NewRewardSteps[r.NewRewardStep])
                    {
                        List<int> at = s.World.Place(r.Bag, r.BagSize, (int)it.m_nID, (int)it.m_nVal);
                        if (at == null) { before.CopyTo(r.Bag, 0); slots = null; break; }
                        slots.AddRange(at);
                    }
                    if (slots == null) sc.m_bResult = 2;
                    else
                    {
                        PushBag(s, slots);
                        r.NewRewardStep++;
                        r.NewRewardDue = DateTime.Now.AddSeconds(NewRewardWait);
                        int step = (int)CONSTANT.LIFEATT_NEW_REWARD_STEP;
                        r.Attr[step] = r.NewRewardStep < NewRewardSteps.Length ? (uint)r.NewRewardStep + 1 : 0;
                        PushAttrs(s, step);
                        if (r.NewRewardStep == NewRewardSteps.Length) sc.m_bResult = 0;
                    }
                }
                if (sc.m_bResult == 1)
                {
                    sc.m_wLeftTime = NewRewardLeft(r);
                    sc.m_astReward = NewRewardSteps[r.NewRewardStep];
                }
            }
            sc.m_astReward_arraylen = (short)sc.m_astReward.Length;
            s.Send(CProto.Protocol.CMD_NEW_REWARD_GETSC, sc);
        }

        /// <summary>bulletin.php (BulletinModule): the world's bulletins, [title, page] each, newest first.</summary>
        public static string BulletinList(World world, string baseUrl)
        {
            var rows = new List<string>();
            for (int i = world.Bulletins.Count - 1; i >= 0; i--)
                rows.Add("[" + System.Text.Json.JsonSerializer.Serialize(world.Bulletins[i].Title) + ","
                    + System.Text.Json.JsonSerializer.Serialize(baseUrl + "bulletin/" + (i + 1)) + "]");
            return "{\"actlist\":[" + string.Join(",", rows) + "]}";
        }

        /// <summary>19003 (the notice shown on entering the city): the newest bulletin's title and text.</summary>
        static void OnBulletinText(Session s, byte[] msg, int len)
        {
            Bulletin b = s.World.Bulletins.Count == 0 ? new Bulletin { Title = "", Text = "" } : s.World.Bulletins[s.World.Bulletins.Count - 1];
            byte[] title = Utf8(b.Title), text = Utf8(b.Text);
            s.Send(19003, new CMD_ACTIVITYBOARD_TEXTSC { m_Title = title, m_Title_arraylen = (short)title.Length, m_szDesc = text, m_szDesc_arraylen = (short)text.Length });
        }

        /// <summary>CMD_MESSAGE_SYNSC (at enter): the notices waiting for the role (type = a DisplayerMessageData row).</summary>
        static void SendMessages(Session s)
        {
            var list = s.Role.Messages.ConvertAll(m =>
            {
                byte[] text = Utf8(m.Text);
                return new MessageInfo { m_dwID = m.Id, m_sType = m.Type, m_szContent = text, m_szContent_arraylen = (short)text.Length };
            });
            s.Send(CProto.Protocol.CMD_MESSAGE_SYNSC, new CMD_MESSAGE_SYNSC { m_MessageList = list.ToArray(), m_MessageList_arraylen = (short)list.Count });
        }

        /// <summary>CMD_MESSAGE_DELCS: the notice is read and gone (0); 1 when the role has no such notice.</summary>
        static void OnMessageDel(Session s, byte[] msg, int len)
        {
            var cs = new CMD_MESSAGE_DELCS();
            cs.Decode(ref msg, 0, len);
            if (s.Role == null) return;
            int removed = s.Role.Messages.RemoveAll(m => m.Id == cs.m_dwMessageID);
            s.Send(CProto.Protocol.CMD_MESSAGE_DELSC, new CMD_MESSAGE_DELSC { m_dwMessageID = cs.m_dwMessageID, m_dwResult = removed > 0 ? 0 : 1 });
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
        /// <summary>The server's bulletins, oldest first; while there are any, the newest pops up on entering the city. A new
        /// world has two.</summary>
        public readonly List<Bulletin> Bulletins = new List<Bulletin>
        {
            new Bulletin { Title = "The realm is open", Text = "The gates of the realm are open. Welcome, and good fortune on your journey!" },
            new Bulletin { Title = "Activity board", Text = "The activity board (its button on the main screen) holds a gift for every newcomer." },
        };

        /// <summary>While on, new roles are offered to enter an invite code; the invited role's gift (a stamina tonic).</summary>
        public bool InviteCampaign = true;
        public const int InviteGift = 3004;
        /// <summary>The inviter's gifts: an item each, due when that many friends came in with the role's code.</summary>
        public static readonly int[][] InviterGifts = { new[] { 3001, 1 }, new[] { 3004, 3 }, new[] { 3003, 5 }, new[] { 3101, 10 } };

        /// <summary>A role's invite code: its id in 12 digits.</summary>
        public static string InviteCodeOf(Role role) { return role.RoleId.ToString("D12"); }

        public Role RoleByInviteCode(string code)
        {
            foreach (Account account in Accounts.Values)
                foreach (Role role in account.Roles.Values)
                    if (InviteCodeOf(role) == code) return role;
            return null;
        }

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

    /// <summary>A notice waiting for its role: its id, its kind (a DisplayerMessageData row) and its text.</summary>
    public class Notice
    {
        public int Id;
        public short Type;
        public string Text;
    }

    /// <summary>A bulletin of the server: title and text.</summary>
    public class Bulletin
    {
        public string Title, Text;
    }

    /// <summary>A gift bag waiting for its role (an offline reward): its text and items.</summary>
    public class GiftBag
    {
        public int Id;
        public string Text;
        public OfflineBag[] Items;
    }

    public partial class Role
    {
        /// <summary>A new role finds a welcome gift bag waiting.</summary>
        public readonly List<GiftBag> GiftBags = new List<GiftBag>
        {
            new GiftBag { Id = 1, Text = "Welcome gift", Items = new[] { new OfflineBag { m_dwItemID = 3001, m_dwNum = 2 }, new OfflineBag { m_dwItemID = 3004, m_dwNum = 1 } } },
        };
        public string Phone;
        public bool PhoneBound;
        public bool InviteOffered;
        /// <summary>The notices waiting for the role; a new role finds a welcome notice (a right-box notice, its text).</summary>
        public readonly List<Notice> Messages = new List<Notice> { new Notice { Id = 1, Type = 2, Text = "Welcome, adventurer! Your journey starts here in the main city." } };
        /// <summary>The next new-player reward (its index) and when it is ready.</summary>
        public int NewRewardStep;
        public DateTime NewRewardDue;
        public uint InvitedBy;
        public int Invitees;
        /// <summary>The inviter's gifts taken, a bit each (World.InviterGifts).</summary>
        public int InviterGiftsTaken;
        public readonly HashSet<string> GiftCodesUsed = new HashSet<string>();
        /// <summary>Day (days since 2000-01-01) the benefit state was last rolled over, and the login streak.</summary>
        public int BenefitDay = -10, LoginDays;
        public bool LoginTaken, SalaryTaken, GangSalaryTaken;
        /// <summary>Welfare chests opened today.</summary>
        public int WelfareUsed;
    }
}
