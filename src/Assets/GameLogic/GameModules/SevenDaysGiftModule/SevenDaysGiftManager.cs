/*
 * Tracks the local player's seven-day gift: whether today's reward counts as claimed, the current
 * day, the reward items and the companion rewards. The constructor registers the server handlers
 * and seeds defaults that stay in use until a 12310 message replaces them. RequestGetGift sends a
 * claim as message 12311. The reply on that id updates the claimed flag, closes the gift UI and
 * informs the benefit module. OnSceneLoaded may open the gift UI on the first main-city or dungeon
 * load, then detaches itself from scene events.
 */
using System;
using System.Text;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.InviteCodeModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.BenefitModule;

namespace Assets.GameLogic.GameModules.SevenDaysGiftModule
{
    public class SevenDaysGiftManager : IDisposable
    {
        /// <summary>
        /// Returns the same object as Module&lt;SevenDaysGiftManager&gt;.Instance, which
        /// OnSceneLoaded also reads.
        /// </summary>
        public static SevenDaysGiftManager Instance { get { return Assets.Core.Module<SevenDaysGiftManager>.Instance; } }
        /// <summary>
        /// Set once OnSceneLoaded has handled a main-city or dungeon load. While the invite feature
        /// is closed, it makes later calls return at once.
        /// </summary>
        private bool bHasShown;
        /// <summary>
        /// Set to true each time item info arrives from the server; nothing in this class reads or
        /// clears it.
        /// </summary>
        public bool ShowViewFirstTime { get; set; }
        public bool GiftGotten
        {
            get { return _got; }
        }
        public int Day
        {
            get { return _day; }
        }
        public SevenDaysGift[] Gifts
        {
            get { return _gifts; }
        }
        public SevenDaysBuddy[] Buddies
        {
            get { return _buddies; }
        }

        /// <summary>
        /// Starts false and is overwritten by each 12310 message and by claim replies 0, 2 and 3.
        /// </summary>
        private bool _got;
        /// <summary>
        /// Stays at 1 until the server sends its own day value.
        /// </summary>
        private int _day;
        private SevenDaysGift[] _gifts;
        private SevenDaysBuddy[] _buddies;

        public SevenDaysGiftManager()
        {
            // Both handlers are removed in Dispose with the same ids.
            GameOnlineManager.MainConnection.RegisterMsg(12310, OnGiftItemInfo);
            GameOnlineManager.MainConnection.RegisterMsg(12311, OnGetInfoResult);

            bHasShown = false;
            // Removed either in Dispose or by OnSceneLoaded after its first main-city or dungeon
            // load.
            SceneManager.Instance.SceneLoadedEvent += OnSceneLoaded;
            _got = false;
            _day = 1;
            // Default rewards used before server data arrives: four items and two companions with
            // fixed ids and counts.
            _gifts = new SevenDaysGift[4];
            _buddies = new SevenDaysBuddy[2];
            int i = 0;
            var g = new SevenDaysGift();
            g.m_dwItemID = 3000;
            g.m_dwNum = 30;
            _gifts[i++] = g;
            g = new SevenDaysGift();
            g.m_dwItemID = 1201;
            g.m_dwNum = 8;
            _gifts[i++] = g;
            g = new SevenDaysGift();
            g.m_dwItemID = 92;
            g.m_dwNum = 50;
            _gifts[i++] = g;
            g = new SevenDaysGift();
            g.m_dwItemID = 1511;
            g.m_dwNum = 1;
            _gifts[i++] = g;

            // Each companion entry pairs an unlock day (3 or 7) with a base id and an encoded
            // description.
            var b7 = new SevenDaysBuddy();
            b7.m_dwBuddyDay = 3;
            b7.m_dwBuddyBaseID = 60;
            b7.m_aszBuddyDesc = WelnoRio.ConvertToBytes("神之助手");
            _buddies[0] = b7;
            var b3 = new SevenDaysBuddy();
            b3.m_dwBuddyDay = 7;
            b3.m_dwBuddyBaseID = 58;
            b3.m_aszBuddyDesc = WelnoRio.ConvertToBytes("神之盾墙");
            _buddies[1] = b3;
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(12310, OnGiftItemInfo);
            GameOnlineManager.MainConnection.UnregisterMsg(12311, OnGetInfoResult);

            SceneManager.Instance.SceneLoadedEvent -= OnSceneLoaded;
        }

        private void OnGiftItemInfo(ref byte[] data, int msglen)
        {
            CMD_BENEFIT_SEVENDAYS_GIFT_ITEMINFOSC msg = new CMD_BENEFIT_SEVENDAYS_GIFT_ITEMINFOSC();
            msg.Decode(ref data, 0, msglen);
            // Status 1 means not yet claimed; any other value, including 0, marks the gift as
            // gotten.
            _got = msg.m_bStatus == 1 ? false : true;
            _day = msg.m_bDay;
            // The decoded arrays replace the defaults outright, so their lengths follow the server
            // message rather than the four and two seeded above.
            _gifts = msg.m_astItem;
            _buddies = msg.m_astBuddy;

            ShowViewFirstTime = true;
        }

        private void OnGetInfoResult(ref byte[] data, int msglen)
        {
            CMD_BENEFIT_SEVENDAYS_GIFT_GETSC msg = new CMD_BENEFIT_SEVENDAYS_GIFT_GETSC();
            msg.Decode(ref data, 0, msglen);

            byte result = msg.m_bResult;
            // Result 0 is a successful claim: mark it gotten, disable the button, close the UI and
            // pass false to the benefit module.
            if (result == 0)
            {
                _got = true;

                UIMsgCenter.Notify(Localization.GetString("sevendays_gift_succ"), false);
                SevenDaysGiftUI.Instance.EnableGetGiftButton(false);
                SevenDaysGiftUI.Instance.CloseUI();

                Module<BenefitModule.BenefitModule>.Instance.OnSevenDaysGiftGet(false);
            }
            else if (result == 1)
            {
                // Bag full leaves _got false and the UI open, so the player can claim again after
                // freeing space.
                UIMsgCenter.Notify(Localization.GetString("sevendays_gift_bag_full"), false);
                // Do nothing
            }
            else if (result == 2)
            {
                // Result 2 is handled like success except for the error notice, so the gift counts
                // as gotten and no retry is offered.
                _got = true;

                UIMsgCenter.Notify(Localization.GetString("sevendays_gift_error"), false);
                SevenDaysGiftUI.Instance.EnableGetGiftButton(false);
                SevenDaysGiftUI.Instance.CloseUI();

                Module<BenefitModule.BenefitModule>.Instance.OnSevenDaysGiftGet(false);
            }
            else if (result == 3)
            {
                // Result 3 closes the UI without touching the button and passes true to the
                // benefit module, unlike results 0 and 2; any other result changes nothing.
                _got = true;

                UIMsgCenter.Notify(Localization.GetString("sevendays_gift_over"), false);
                SevenDaysGiftUI.Instance.CloseUI();

                Module<BenefitModule.BenefitModule>.Instance.OnSevenDaysGiftGet(true);
            }
            else
            {
            }
        }

        public void RequestGetGift()
        {
            CMD_BENEFIT_SEVENDAYS_GIFT_GETCS msg = new CMD_BENEFIT_SEVENDAYS_GIFT_GETCS();
            // Uses the same id as the reply handled by OnGetInfoResult; the dummy byte carries no
            // data.
            msg.Cmd = 12311;
            msg.m_bDummy = 0;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public void OnSceneLoaded(string sceneName)
        {
            // Skips only when the invite feature is closed and the UI has already been handled
            // once.
            if(!Module<InviteCodeModule.InviteCodeModule>.Instance.InviteOpen && bHasShown)
            {
                return;
            }

            string currentState = StateManager.Instance.CurrentStateName;
            if(currentState == "InMainCityState" || currentState == "DungeonState")
            {
                // The player's seven-day counter; the UI is offered only while it is below 7.
                var myDay = Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_SEVENDAY_COUNT);

                // All three must hold: function slot 4 nonzero, counter under 7 (6 passes, 7 does
                // not), and the gift not yet gotten.
                if(Module<GameSettingModule.GameSettingModule>.Instance.OpenFunction[4] != 0 && myDay < 7 &&
                    !Module<SevenDaysGiftManager>.Instance.GiftGotten)
                {
                    MainUI.Instance.ShowUIBlock("SevenDaysGiftUI", true);
                }

                // Unsubscribes even when the UI was not shown, so later scene loads never check
                // again.
                SceneManager.Instance.SceneLoadedEvent -= OnSceneLoaded;
                bHasShown = true;
            }
        }
    }
}
