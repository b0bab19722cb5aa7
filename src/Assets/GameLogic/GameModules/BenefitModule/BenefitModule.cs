/*
 * Keeps the client's list of daily benefit entries in step with the server over the main
 * connection. The constructor loads two data tables, registers five response handlers and then
 * sends an info request. Each info response rebuilds the whole entry list from the server's status
 * bytes, the player's level, VIP level and feature flags, and then raises the list event. A
 * successful claim sends a new info request, so the list is rebuilt after each claim, while gang
 * salary responses replace only the gang entry. Dispose removes the same five handlers.
 */
using Assets.Core.DataManager;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.VIPModule;
using CProto;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.GameLogic.GameModules.BenefitModule
{
    public class BenefitModule : IDisposable
    {
        public static BenefitModule Instance { get { return Assets.Core.Module<BenefitModule>.Instance; } }
        /// <summary>
        /// The numeric values, not the declaration order, are what count: claims send the selected
        /// entry's type as a byte, and responses are matched against these values.
        /// </summary>
        public enum RewardType
        {
            Salary = 1,    //俸禄

            Welfare = 3,   // 福利
            Recharge = 4,  // 充值福利
            LogIn = 2,     // 登录福利

            Gift = 100,    //礼包兑换
            InviteGift = 101, //邀请礼劵

            GangSalary = 5,//军团俸禄
            SevenDaysGift = 6,  //7日礼包
        }

        /// <summary>
        /// Kept so that OnGangSalary can remove the previous gang entry from _list before it adds
        /// the new one.
        /// </summary>
        private DailyReward _gangReward;
        /// <summary>
        /// Kept so that OnSevenDaysGiftGet can remove this entry or change its state. It is only
        /// replaced when an info response adds a new seven-day entry.
        /// </summary>
        private DailyReward _sevenDaysReward;
        /// <summary>
        /// Kept even when feature bit 19 leaves the welfare entry out of _list, so that
        /// CheckAndOpenWelfareBox can still show it.
        /// </summary>
        private DailyReward _welfareReward;

        /// <summary>
        /// Status bytes are copied from the latest info response. Of these, only the welfare
        /// entry's state is tested here: a value of 2 closes the welfare box instead of refreshing
        /// it.
        /// </summary>
        public byte DailyState { get; set; }
        public byte LoginState { get; set; }
        public byte TreasureState { get; set; }
        public byte ChargeState { get; set; }
        public byte GangSalaryState { get; set; }
        /// <summary>
        /// Filled from the gang salary response and passed as the third DailyReward argument of the
        /// gang entry.
        /// </summary>
        public int GangSalaryCount { get; set; }
        /// <summary>
        /// Login day count from the latest detail response that matched the view's selected entry.
        /// </summary>
        public int ToDay { get; set; }
        public bool LogIned { get; set; }
        /// <summary>
        /// Set by every info response and by every successful purchase response.
        /// </summary>
        public uint BuySPCount { get; set; }
        /// <summary>
        /// Both lists are set to null here, so the module must not receive messages or be read
        /// after Dispose.
        /// </summary>
        public void Dispose()
        {            
            GameOnlineManager.MainConnection.UnregisterMsg((int)MsgCode.MSG_BENEFIT_INFOSC, OnBenefitInfo);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MsgCode.MSG_BENEFIT_DETAILSC, OnBenefitDetail);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MsgCode.MSG_BENEFIT_GETSC, OnBenefitGet);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MsgCode.MSG_BENEFIT_BUYSPSC, OnBuySP);
            GameOnlineManager.MainConnection.UnregisterMsg((int)MsgCode.MSG_BENEFIT_GANG_SALARYSC, OnGangSalary);

            _list.Clear();
            _list = null;
            _logInList.Clear();
            _logInList = null;
        }

        /// <summary>
        /// Field initializers run before this body, so the tables exist when Load is called.
        /// Handlers are registered before BenefitInfo sends its request, so the response always has
        /// a handler. A master player must already exist, because BenefitInfo reads its role id.
        /// </summary>
        public BenefitModule()
        {
            _benefitData.Load(@"Data/BenefitData");
            _treasureCostData.Load(@"Data/TreasureCostData");
            _itemData = new DataManager<ItemData>();

            GameOnlineManager.MainConnection.RegisterMsg((int)MsgCode.MSG_BENEFIT_INFOSC, OnBenefitInfo);
            GameOnlineManager.MainConnection.RegisterMsg((int)MsgCode.MSG_BENEFIT_DETAILSC, OnBenefitDetail);
            GameOnlineManager.MainConnection.RegisterMsg((int)MsgCode.MSG_BENEFIT_GETSC, OnBenefitGet);
            GameOnlineManager.MainConnection.RegisterMsg((int)MsgCode.MSG_BENEFIT_BUYSPSC, OnBuySP);
            GameOnlineManager.MainConnection.RegisterMsg((int)MsgCode.MSG_BENEFIT_GANG_SALARYSC, OnGangSalary);
            BenefitInfo();
        }

        private readonly DataManager<BenefitData> _benefitData = new DataManager<BenefitData>();
        private readonly DataManager<TreasureCostData> _treasureCostData = new DataManager<TreasureCostData>();
        private readonly DataManager<ItemData> _itemData = new DataManager<ItemData>();
        public List<DailyReward> _list = new List<DailyReward>();
        public List<DailyReward> List { get { return _list; } }
        public List<BenefitData> _logInList = new List<BenefitData>();
        public List<BenefitData> LogInList { get { return _logInList; } }
        #region 福利信息

        public void BenefitInfo()
        {
            // The request carries only the master player's role id.
            Player master = CharacterManager.Instance.MasterPlayer();

            CMD_BENEFIT_INFOCS cmd = new CMD_BENEFIT_INFOCS();
            cmd.m_dwRoleID = master.GetRoleID();
            cmd.Cmd = (int)MsgCode.MSG_BENEFIT_INFOCS;

            GameOnlineManager.MainConnection.SendMsg(cmd);

            UIMsgCenter.WaitForNetMsg((int)MsgCode.MSG_BENEFIT_INFOSC, 1.5f, 20.0f);
        }

        public void BenefitDetail()
        {
            CMD_BENEFIT_DETAILCS cmd = new CMD_BENEFIT_DETAILCS();
            // Type 2 is RewardType.LogIn. OnBenefitDetail fills the login list only while the
            // sign-in view has the login entry selected.
            cmd.m_bType = 2;
            cmd.Cmd = (int)MsgCode.MSG_BENEFIT_DETAILCS;

            GameOnlineManager.MainConnection.SendMsg(cmd);

            UIMsgCenter.WaitForNetMsg((int)MsgCode.MSG_BENEFIT_DETAILSC, 1.5f, 20.0f);
        }

        public void BenefitGet()
        {
            CMD_BENEFIT_GETCS cmd = new CMD_BENEFIT_GETCS();
            // The type to claim comes from the entry selected in the sign-in view. If there is no
            // view, nothing is sent and no wait is registered.
            if (SignInView.Instance != null)
            {
                cmd.m_bType = (byte)SignInView.Instance.CurrentReward.Type;
                cmd.Cmd = (int)MsgCode.MSG_BENEFIT_GETCS;

                GameOnlineManager.MainConnection.SendMsg(cmd);

                UIMsgCenter.WaitForNetMsg((int)MsgCode.MSG_BENEFIT_GETSC, 1.5f, 20.0f);
            }
        }

        // 每日签到详细信息
        private void OnBenefitInfo(ref byte[] data, int msgLen)
        {
            // The list is cleared and rebuilt from scratch. Entries are added in a fixed order:
            // salary (feature bit 18), login, welfare (bit 19), seven-day gift, gift exchange,
            // invite gift and a gang salary placeholder.
            CMD_BENEFIT_INFOSC cmd = new CMD_BENEFIT_INFOSC();
            cmd.Decode(ref data, 0, msgLen);

            BuySPCount = cmd.m_dwBuySPCount;

            _list.Clear();
            var lv = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            int viplevel = VIPManager.Instance.CurrentVipLevel;

            DailyReward reward = null;
            DailyState = cmd.m_bDailyStatus;
            reward = null;
            reward = new DailyReward(RewardType.Salary, lv, 0, 0, "main_benefits", viplevel, 0, null,
                                                  "OnSalary", DailyState, Localization.GetString("signin_salary"));// 俸禄
            if (CheckOpen(18))
                _list.Add(reward);

            LoginState = cmd.m_bLoginStatus;
            reward = null;
            reward = new DailyReward(RewardType.LogIn, lv, 0, 0, "signin_login", viplevel, 0, null,
                                                  "OnLogIn", LoginState, Localization.GetString("signin_login"));// 登录福利
            _list.Add(reward);

            TreasureState = cmd.m_bTreasureStatus;
            reward = null;
            // Treasure counts from 1 to 500 select a cost row numbered welfareTimes - count + 1.
            // For example, with welfareTimes 10, a count of 10 reads row 1 and a count of 3 reads
            // row 8. The row must exist, because consumeGold is read without a null check.
            if (cmd.m_bTreasureCount >= 1 && cmd.m_bTreasureCount <= 500)
            {
                int maxSum = VIPManager.Instance.CurrentVipInfo.BasData.welfareTimes;
                TreasureCostData costData = _treasureCostData.GetData((short)(maxSum - cmd.m_bTreasureCount + 1)) as TreasureCostData;
                reward = new DailyReward(RewardType.Welfare, lv, 0,
                                            costData.consumeGold, "sign_welfare", viplevel, (int)cmd.m_bTreasureCount, null,
                                                  "OnWelfare", TreasureState, Localization.GetString("signin_welfare"));// 福利
            }
            else
            {
                // When the count is outside 1 to 500, the entry is built with state 2, zero cost
                // and zero count, whatever the status byte says.
                reward = new DailyReward(RewardType.Welfare, lv, 0,
                                            0, "sign_welfare", viplevel, 0, null,
                                                  "OnWelfare", 2, Localization.GetString("signin_welfare"));
            }
            _welfareReward = reward;
            if (CheckOpen(19))
                _list.Add(reward);

            // When the welfare box is already open on the welfare entry, it is refreshed with the
            // new entry, or closed with a notice if the new state is 2.
            if (SignInView.Instance != null && SignInView.Instance.CurrentReward != null && reward != null && SignInView.Instance.Box.Shown())
            {
                if (SignInView.Instance.CurrentReward.Type == RewardType.Welfare && reward.state != 2)
                {
                    SignInView.Instance.Box.Show(reward);
                }
                else if (SignInView.Instance.CurrentReward.Type == RewardType.Welfare && reward.state == 2)
                {
                    UIMsgCenter.Notify(Localization.GetString("signin_notify"), false);
                    SignInView.Instance.Box.Show(false);
                }
            }

            var day = CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_SEVENDAY_COUNT);
            // Requires function switch 4 to be on and the seven-day counter attribute to be below
            // 7. Otherwise no entry is added, and _sevenDaysReward still points to the previous
            // one.
            if (GameSettingModule.GameSettingModule.Instance.OpenFunction[4] != 0 && day<7)
            {
                reward = null;
                reward = new DailyReward(RewardType.SevenDaysGift, lv, 0, 0, "main_gift", viplevel, 0, null,
                                                  "OnSevenDaysGift", cmd.m_bSevendaysStatus, Localization.GetString("mainui_sevendaysgift"));// 7日礼包
                _sevenDaysReward = reward;
                _list.Add(_sevenDaysReward);
            }
            reward = null;
            // The gift exchange entry is always present, with a fixed state of 1.
            reward = new DailyReward(RewardType.Gift, lv, 0, 0, "signin_giftbag", viplevel, 0, null,
                                                  "OnGift", 1, Localization.GetString("signin_gift"));// 礼包
            _list.Add(reward);

            // The role's own invite code and the inviter's gifts, while invite codes are on.
            if (GameSettingModule.GameSettingModule.Instance.OpenFunction[(int)GameSettingModule.FunctionOpenType.InviteCode] != 0)
                _list.Add(new DailyReward(RewardType.InviteGift, lv, 0, 0, "signin_invite", viplevel, 0, null,
                                                  "OnInviteGift", 1, Localization.GetString("invitegift_title")));// 邀请礼劵

            reward = null;
            // A placeholder with a salary of 0 and a state of 0. Each info response creates a new
            // one, which drops any values from an earlier gang salary response until the next one
            // arrives.
            reward = new DailyReward(RewardType.GangSalary, lv, 0, 0, "main_armygroup", viplevel, 0, null,
                                                  "OnAGSalary", 0, Localization.GetString("armygroup_salary"));// 俸禄
            _gangReward = reward;
            _list.Add(_gangReward);
            FireRefreshListEvent();
        }

        /// <summary>
        /// Tests one bit of the feature attribute. For example, with an attribute of 0x80000 (only
        /// bit 19 set), index 19 returns true and index 18 returns false. The C# shift uses only
        /// the low five bits of the index, so index 32 would test bit 0.
        /// </summary>
        private bool CheckOpen(int index)
        {
            uint data = CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_TURNON_FEATURE);
            uint open = (data >> index) & 1;
            if (open == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Builds a new gang entry from the response. Because of Remove followed by Add, the new
        /// entry always ends up last in the list.
        /// </summary>
        private void OnGangSalary(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_GANG_SALARYSC cmd = new CMD_BENEFIT_GANG_SALARYSC();
            cmd.Decode(ref data, 0, msgLen);
            GangSalaryState = cmd.m_bSalaryStatus;
            GangSalaryCount = (int)cmd.m_dwSalary;
            var lv = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
            int viplevel = VIPManager.Instance.CurrentVipLevel;

            DailyReward reward = null;
            reward = new DailyReward(RewardType.GangSalary, lv, GangSalaryCount, 0, "main_armygroup", viplevel, 0, null,
                                                  "OnAGSalary", GangSalaryState, Localization.GetString("armygroup_salary"));
            _list.Remove(_gangReward);
            _gangReward = reward;
            _list.Add(reward);
            FireRefreshListEvent();
        }

        private void OnBenefitDetail(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_DETAILSC cmd = new CMD_BENEFIT_DETAILSC();
            cmd.Decode(ref data, 0, msgLen);
            // The login list is cleared even when the type check below fails, so an unmatched
            // response leaves it empty.
            _logInList.Clear();
            if (SignInView.Instance != null && cmd.m_bType == (byte)SignInView.Instance.CurrentReward.Type)
            {
                // Fills the list with table rows 1 to 7 in order. A missing row is added as null.
                for (int i = 0; i < 7; i++)
                {
                    BenefitData benefit = _benefitData.GetData((short)(i + 1)) as BenefitData;
                    _logInList.Add(benefit);
                }
                ToDay = cmd.m_bLoginDays;
                FireRefreshLogInEvent();
                // The view's own request is sent only after the login event has been raised.
                SignInView.Instance.SendListRequest();
            }
        }

        private void OnBenefitGet(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_GETSC cmd = new CMD_BENEFIT_GETSC();
            cmd.Decode(ref data, 0, msgLen);
            // Expects the sign-in view to exist with a selected entry. A response is acted on only
            // when it reports success (result 0) for that entry's type.
            if (cmd.m_bType == (byte)SignInView.Instance.CurrentReward.Type && cmd.m_bResult == 0)
            {
                // Only type 2 raises the result event. Types 1, 3 and 5 show a notice and play a
                // sound, and other types only refresh.
                if (cmd.m_bType == 2)//摇钱树-金币
                {
                    FireResultEvent();
                }
                else if (cmd.m_bType == 3)//福利
                {
                    UIMsgCenter.Notify(Localization.GetString("signin_welfaresuccess"), false);
                    AudioManager.Instance.PlayEffect("E21");
                }
                else if (cmd.m_bType == 1)//俸禄
                {
                    UIMsgCenter.Notify(Localization.GetString("signin_salarysuccess"), false);
                    AudioManager.Instance.PlayEffect("E21");
                }
                else if (cmd.m_bType == 5)//军团俸禄
                {
                    UIMsgCenter.Notify(Localization.GetString("signin_agsalarysuccess"), false);
                    AudioManager.Instance.PlayEffect("E21");
                }
                // Every successful claim of the selected type sends a new info request, which
                // rebuilds the list and raises the list event.
                BenefitInfo();
            }
        }
        #endregion

        /// <summary>
        /// 福利列表通知委托
        /// </summary>
        /// <param name="list">福利列表</param>
        public delegate void RefreshRewardListEventHandler(List<DailyReward> list);
        public event RefreshRewardListEventHandler refreshRewardListEventHandler;

        /// <summary>
        /// 每日登陆福利通知
        /// </summary>
        /// <param name="list">登陆福利列表</param>
        public delegate void RefreshLogInEventHandler(List<BenefitData> list);
        public event RefreshLogInEventHandler refreshLogInEventHandler;


        /// <summary>
        /// 摇钱树
        /// </summary>
        public delegate void RefreResultEventHandler();
        /// <summary>
        /// Raised only when a type 2 claim succeeds.
        /// </summary>
        public event RefreResultEventHandler refreResultEventHandler;

        // 福利列表通知
        public void FireRefreshListEvent()
        {
            // Listeners receive the module's live list, not a copy, so the next info response
            // clears and refills the same object.
            if (refreshRewardListEventHandler != null)
            {
                refreshRewardListEventHandler(List);
            }
        }

        // 登陆福利通知
        public void FireRefreshLogInEvent()
        {
            if (refreshLogInEventHandler != null)
            {
                // Passes the live login list, which the next detail response clears.
                refreshLogInEventHandler(_logInList);
            }
        }

        // 摇钱树福利通知
        public void FireResultEvent()
        {
            if (refreResultEventHandler != null)
            {
                refreResultEventHandler();
            }
        }

        /// <summary>
        /// The value of haveBuy is sent unchanged as the count. The wait uses longer times than the
        /// other requests.
        /// </summary>
        public void BuySP(uint haveBuy)
        {
            CMD_BENEFIT_BUYSPCS cmd = new CMD_BENEFIT_BUYSPCS();
            cmd.m_dwCount = haveBuy;
            cmd.Cmd = (int)MsgCode.MSG_BENEFIT_BUYSPCS;

            GameOnlineManager.MainConnection.SendMsg(cmd);

            UIMsgCenter.WaitForNetMsg((int)MsgCode.MSG_BENEFIT_BUYSPSC, 2.0f, 60.0f);
        }

        private void OnBuySP(ref byte[] data, int msgLen)
        {
            CMD_BENEFIT_BUYSPSC cmd = new CMD_BENEFIT_BUYSPSC();
            cmd.Decode(ref data, 0, msgLen);
            // Failed purchases are ignored without any notice, and BuySPCount stays unchanged.
            if (cmd.m_bResult == 0)
            {
                BuySPCount = cmd.m_dwCount;

                // The count shown in the notice is the fixed number 40, not a value from the
                // response.
                UIMsgCenter.Notify(String.Format(Localization.GetString("vip_getsp"), 40), false);
            }
        }

        // 收到7日礼包领取成功
        public void OnSevenDaysGiftGet(bool isLastOne)
        {
            // If the claimed gift was the last one, the entry is removed from the list; otherwise
            // its state is set to 2 and it stays.
            if (isLastOne)
            {
                _list.Remove(_sevenDaysReward);
            }
            else
            {
                _sevenDaysReward.state=2;
            }
            FireRefreshListEvent();
        }

        // 福利是否开放
        public bool CheckWelfareOpen()
        {
            // Uses the same bit 19 that decides whether OnBenefitInfo adds the welfare entry to
            // the list.
            return CheckOpen(19);
        }

        /// <summary>
        /// Two-step opening: OpenWelfareBox sets this flag and asks the main UI to show the sign-in
        /// block, and CheckAndOpenWelfareBox uses it up once.
        /// </summary>
        private bool _openWelfareBox=false;
        // 准备显示福利
        public void OpenWelfareBox()
        {
            _openWelfareBox = true;
            MainUI.Instance.ShowUIBlock("SignIn", true);
        }

        public void CheckAndOpenWelfareBox()
        {
            if (_openWelfareBox)
            {
                // The flag is cleared before the view is checked, so if no view exists at that
                // moment the request is lost.
                _openWelfareBox = false;
                if (SignInView.Instance != null)
                {
                    // Selecting the welfare entry first makes later claims and info refreshes act
                    // on the welfare entry.
                    SignInView.Instance.CurrentReward = _welfareReward;
                    SignInView.Instance.Box.Show(_welfareReward);
                }
            }
        }
    }
}
