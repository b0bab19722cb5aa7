using System;
using System.IO;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Shops, mall, recharge, rewards and welfare, settings, notifications and the platform SDK.</summary>
    public class ShopsTests
    {
        const string Main = "GUI/LoginUI/MainLogin", YES = "UIMsgCenter/MessageBox/BtnYes";

        /// <summary>Logs in with an account that has a role and enters the main city; the role as the server keeps it.</summary>
        static Role EnterCity(GameSession game, uint gold = 0, uint copper = 1000, bool inviteCampaign = false, bool sevenDays = false, Action<Role> setup = null)
        {
            Role role = game.Server.WithWorld(w =>
            {
                w.InviteCampaign = inviteCampaign;
                w.InitData[World.FeatureSevenDays] = sevenDays ? 1 : 0;
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Bobby");
                r.Gold = gold;
                r.Copper = copper;
                if (setup != null) setup(r);
                return r;
            });
            game.SignIn("bob@mail.test");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
            game.WaitForLog("In main city state entered.");
            return role;
        }

        /// <summary>The bag's shop button opens the NPC shop; its first row is the healing draught (ItemData 3001, 100 coins).</summary>
        static void OpenShop(GameSession game)
        {
            game.Run("click GUI/MainUI/ButtonController/BagFunction");
            game.Run("click GUI/MainUI/ItemBagUI/ShopButton");
            game.WaitFor("GUI/MainUI/ShopUI/List", "Healing Draught");
            game.Run("click GUI/MainUI/ShopUI/List/ShopItem(Clone)/ShopCell");
            game.WaitFor("GUI/MainUI/TextTip", "Buy");
        }

        // Buying in the shop takes the coins and puts the goods in the bag.
        [Fact]
        public void ShopBuyTakesCoinsAndFillsBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, copper: 1000);
                int before = game.Server.WithWorld(w => World.CountOf(role, 3001));
                OpenShop(game);
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("UIMsgCenter", "Bought for 100 Coins.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "900");
                Assert.Equal(before + 1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
            }
        }

        // Too few coins: the game's own warning, and nothing is asked of the server.
        [Fact]
        public void ShopBuyWithTooFewCoinsWarns()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, copper: 50);
                OpenShop(game);
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("UIMsgCenter", "Not enough coins.");
                Assert.DoesNotContain((ushort)14103, game.Server.ReceivedCommands);
            }
        }

        // The shop's tabs turn between the goods and the buy-back list (empty at first); a bag item dragged onto
        // the shop is sold: coins paid, the bag slot emptied, and the shop turns to its buy-back list, where the item is
        // bought back at its price.
        [Fact]
        public void ShopSellThenBuyBack()
        {
            const string cell = "GUI/MainUI/ItemBagUI/BagPages/ItemBagPage(Clone)#0/Table/ItemBagCell(Clone)#1";   // the starter potions
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, copper: 1000);
                game.Run("click GUI/MainUI/ButtonController/BagFunction");
                game.WaitFor(cell, "[item0002]");
                game.Run("click GUI/MainUI/ItemBagUI/ShopButton");
                game.WaitFor("GUI/MainUI/ShopUI/List", "Healing Draught");
                game.Run("click GUI/MainUI/ShopUI/RepurchaseBtn");
                game.WaitFor("GUI/MainUI/ShopUI/List/ShopItem(Clone)", "no active object");   // the empty buy-back list is back
                game.Run("click GUI/MainUI/ShopUI/ShopBtn");
                game.WaitFor("GUI/MainUI/ShopUI/List", "Healing Draught");
                game.Run("drag " + cell + " GUI/MainUI/ShopUI/List/ShopItem(Clone)/ShopCell");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "1015");   // 3 healing potions at 5
                game.WaitFor("GUI/MainUI/ShopUI/List", "Healing Potion");
                Assert.DoesNotContain("[item0002]", game.Run("show " + cell));
                Assert.Equal(0, game.Server.WithWorld(w => World.CountOf(role, 2)));
                game.Run("click GUI/MainUI/ShopUI/List/ShopItem(Clone)/ShopCell");
                game.WaitFor("GUI/MainUI/TextTip", "Price 15");
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1000\"");
                game.WaitFor(cell, "[item0002]");
                Assert.Equal(3, game.Server.WithWorld(w => World.CountOf(role, 2)));
            }
        }

        /// <summary>Talks to a shop building's NPC in the main city.</summary>
        static void Visit(GameSession game, string npc)
        {
            game.WaitFor("MainCity/Logic/NPCs", npc);
            game.Run("click MainCity/Logic/NPCs/" + npc);
        }

        // The mystic merchant's crystal shop sells the mystical goods for gold (crystals).
        [Fact]
        public void CrystalShopBuyTakesGold()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 100);
                Visit(game, "Mystic");
                game.WaitFor("GUI/MainUI/CrystalShopUI/List", "Mystic Gem");
                game.Run("click GUI/MainUI/CrystalShopUI/List/ShopItem(Clone)/ShopCell");
                game.WaitFor("GUI/MainUI/TextTip", "Price 20");
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("UIMsgCenter", "Bought for 20 Gold.");
                game.WaitFor("GUI/MainUI/CrystalShopUI/MoneyInfo/Money", "80");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3003)));
                game.Run("click GUI/MainUI/CrystalShopUI/Info/GoldRefreshBtn");   // the goods turn over for 50
                game.WaitFor("UIMsgCenter/MessageBox", "Spend 50 crystals?");
                game.Run("click " + YES);
                game.WaitFor("GUI/MainUI/CrystalShopUI/MoneyInfo/Money", "30");
                Assert.Equal(1, game.Server.WithWorld(w => role.ShopTurns[1]));
            }
        }

        // The rune carver's tattoo shop sells a rune for soul coins, once confirmed; it goes to the tattoo bag. Its
        // close button ends the visit: the city takes taps again (the mystic merchant's shop opens).
        [Fact]
        public void TattooShopBuyTakesSoulCoins()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, setup: r => r.Attr[(int)CProto.CONSTANT.LIFEATT_SOULCOIN] = 80);
                Visit(game, "Runes");
                game.WaitFor("GUI/MainUI/TattooShopUI/TattooInfo/TattooName", "Rune of Guarding");
                game.Run("click GUI/MainUI/TattooShopUI/BuyBtn");
                game.WaitFor("UIMsgCenter/MessageBox", "Spend 50 soul coins on this rune?");
                game.Run("click " + YES);
                game.WaitFor("UIMsgCenter", "Rune of Guarding is in your tattoo bag.");
                game.WaitFor("GUI/MainUI/TattooShopUI/TattooInfo/Have", "30");
                Assert.Equal(1, game.Server.WithWorld(w => role.TattooBag.Count(t => t != null && t.BaseId == 3011)));
                game.Run("click GUI/MainUI/TattooShopUI/CloseBtn");
                Visit(game, "Mystic");
                game.WaitFor("GUI/MainUI/CrystalShopUI/List", "Mystic Gem");
            }
        }

        // The gang quartermaster asks whether the gang shop is open (only to a guild's member), then opens it; its
        // goods cost land coins.
        [Fact]
        public void GangShopBuyTakesLandCoins()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, setup: r => r.Attr[(int)CProto.CONSTANT.LIFEATT_DADI] = 100);
                Visit(game, "Gang");
                game.WaitFor("UIMsgCenter", "The gang shop is open to guild members only.");
                game.Server.WithWorld(w => w.CreateGang(role, "Wolves"));
                Visit(game, "Gang");
                game.WaitFor("GUI/MainUI/AGShopUI/List", "Gang Banner");
                game.Run("click GUI/MainUI/AGShopUI/List/AGShopItem(Clone)/ShopCell");
                game.WaitFor("GUI/MainUI/TextTip", "Price 40");
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("UIMsgCenter", "Bought for 40 Land coins.");
                game.WaitFor("GUI/MainUI/AGShopUI/CountLabel", "60");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3012)));
            }
        }

        /// <summary>The mall's first page; its second goods (after the iron ore) are the healing draught, on sale at 4 of its 5 gold.</summary>
        static void BuyInMall(GameSession game)
        {
            game.Run("click GUI/MainUI/btn_mall");
            game.WaitFor("GUI/MainUI/MallUI/PanelGrid", "Healing Draught");
            game.Run("click GUI/MainUI/MallUI/PanelGrid/MallPanel(Clone)/Goods1");
            game.WaitFor("UIMsgCenter/MessageBox", "Buy Healing Draught?");
            game.Run("click " + YES);
        }

        // Buying in the mall takes the gold and puts the goods in the bag.
        [Fact]
        public void MallBuyTakesGoldAndFillsBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 100);
                BuyInMall(game);
                game.WaitFor("UIMsgCenter", "Bought.");
                game.WaitFor("GUI/MainUI/MallUI/GoldLabel", "96");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
            }
        }

        // Too little gold: the server refuses and the game offers to recharge.
        [Fact]
        public void MallBuyWithTooLittleGoldOffersRecharge()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 3);
                BuyInMall(game);
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough gold. Recharge now?");
                Assert.Equal(0, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                Assert.Equal(3u, role.Gold);
            }
        }

        // The crystal icon opens Recharge; a product's order goes to the MelveRo pay
        // SDK, whose stand-in answers unpaid, so nothing is given until the pay platform tells the server it is paid.
        [Fact]
        public void RechargeGivesCrystalsOnlyWhenPaid()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 0);
                game.Run("click GUI/MainUI/MasterInfo/Crystal");
                game.WaitFor("GUI/MainUI/Recharge/List", "60 Crystals");
                game.Run("click GUI/MainUI/Recharge/List/RechargeShopItem");
                game.WaitFor("GUI/MainUI/Recharge", "60 Crystals");
                string order = null;
                for (int i = 0; i < 50 && order == null; i++, game.Run("wait 0.2"))
                    order = game.Server.WithWorld(w => role.Orders.Keys.FirstOrDefault());
                Assert.NotNull(order);
                game.Run("wait 0.5");
                Assert.Contains("MelveRo native: pay on server 1 not made", game.Log);
                Assert.Equal(0u, game.Server.WithWorld(w => role.Gold));
                Assert.True(game.Server.WithWorld(w => w.PayOrder(order)));
                game.WaitFor("GUI/MainUI/MasterInfo/Money", "60");
                Assert.Equal(1u, game.Server.WithWorld(w => role.Attr[(int)CProto.CONSTANT.LIFEATT_VIP]));   // 60 charged: VIP 1
                game.Run("click GUI/MainUI/Recharge/VipBtn");
                game.WaitFor("GUI/MainUI/VIPShow/infoPanel", "Recharge 40 more crystals to reach VIP 2.");
            }
        }

        // The HUD's VIP button opens the VIP screen; at the role's VIP 1, its gift goes into the bag and its daily
        // salary pays coins and stamina. The gift of a level not reached (VIP 2, the next page) is refused, not shown as a
        // full bag.
        [Fact]
        public void VipGiftAndSalary()
        {
            const string panel = "GUI/MainUI/VIPShow/PageController/DragablePanel/PageContainer/VipPanel(Clone)";
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, setup: r =>   // charged 10 crystals before: VIP 1, its gift waiting
                {
                    r.Attr[(int)CProto.CONSTANT.LIFEATT_CHARGE_GOLD] = 10;
                    r.Attr[(int)CProto.CONSTANT.LIFEATT_VIP] = r.Attr[(int)CProto.CONSTANT.LIFEATT_VIP_GIFT] = 1;
                });
                int gifts = game.Server.WithWorld(w => World.CountOf(role, 3));   // the traveller's gift
                game.Run("click GUI/MainUI/MasterInfo/VipBtn");
                game.WaitFor("GUI/MainUI/VIPShow/infoPanel/CurrentLevel", "1");
                game.Run("click " + panel + "/DisableGift");
                game.WaitFor("UIMsgCenter", "VIP 1 gift taken: it is in your bag.");
                Assert.Equal(gifts + 1, game.Server.WithWorld(w => World.CountOf(role, 3)));
                game.Run("click " + panel + "/DisableSalary");
                game.WaitFor("UIMsgCenter", "VIP 1 daily salary taken.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "3000");
                game.WaitFor("GUI/MainUI/MasterInfo/Strenth", "110");
                game.Run("click GUI/MainUI/VIPShow/RightBtn");
                game.Run("click " + panel + "#1/DisableGift");
                for (int i = 0; i < 25 && game.Server.ReceivedCommands.Count(c => c == (ushort)CProto.MSG.BENEFIT_GIFTCS) < 2; i++) game.Run("wait 0.2");
                game.Run("wait 0.5");
                Assert.DoesNotContain("The bag is full.", game.Run("show UIMsgCenter"));
            }
        }

        /// <summary>The welfare list from its main button; its rows: salary, login reward, welfare chest, the seven-day
        /// gift (while that feature is on), gift bags, gang salary.</summary>
        static void OpenWelfare(GameSession game)
        {
            game.Run("click GUI/MainUI/ButtonController/SignInFunction");
            game.WaitFor("GUI/MainUI/SignIn/List", "Welfare chest");
        }

        // The daily salary is taken once a day: coins paid, its row marked taken. The login reward row opens the
        // week's login rewards, where today's is taken: its coins (as its row shows them) and its item.
        [Fact]
        public void WelfareSalaryAndLoginRewardPayCoins()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, copper: 1000);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem");
                game.WaitFor("GUI/MainUI/SignIn/Box", "Take your daily coins.");
                game.Run("click GUI/MainUI/SignIn/Box/Button1");
                game.WaitFor("UIMsgCenter", "Salary taken.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "2000");
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem", "Taken");
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#0");
                const string today = "GUI/MainUI/LogInRewardUI/List/LogInRewardItem(Clone)";   // day 1
                Assert.Contains("\"20500\"", game.WaitFor(today, "Take it"));   // 500 coins × level 1 + 20000
                game.Run("click " + today + "/Button");
                game.WaitFor("UIMsgCenter", "Login reward taken.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "22500");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
            }
        }

        // The welfare chest costs crystals: with too few the game offers to recharge, and nothing is asked of the server.
        [Fact]
        public void WelfareChestWithTooFewCrystalsOffersRecharge()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, gold: 0);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#1");
                game.WaitFor("GUI/MainUI/SignIn/Box", "Welfare chest");
                game.Run("click GUI/MainUI/SignIn/Box/Button1");
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough crystal. Recharge now?");
                Assert.DoesNotContain((ushort)CProto.MsgCode.MSG_BENEFIT_GETCS, game.Server.ReceivedCommands);
            }
        }

        // The seven-day gift of day 1, from the welfare list, goes into the bag once.
        [Fact]
        public void SevenDayGiftFillsBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, sevenDays: true);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#2");
                game.WaitFor("GUI/MainUI/SevenDaysGiftUI/Table", "item3001");
                game.Run("click GUI/MainUI/SevenDaysGiftUI/GetGiftButton");
                game.WaitFor("UIMsgCenter", "Today's gift is in your bag.");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem(Clone)#2", "Taken");
            }
        }

        // The welcome gift bag waiting for a new role, opened from the welfare list, goes into the bag.
        [Fact]
        public void GiftBagGoesIntoBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#2");
                game.WaitFor("GUI/MainUI/GiftBagUI/List", "Welcome gift");
                game.Run("click GUI/MainUI/GiftBagUI/List/GiftBagItem(Clone)");
                game.WaitFor("GUI/MainUI/TextTip", "2 × Healing Draught");
                game.Run("click GUI/MainUI/TextTip/Button");
                for (int i = 0; i < 25 && game.Server.WithWorld(w => role.GiftBags.Count) > 0; i++) game.Run("wait 0.2");
                Assert.Equal(2, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                for (int i = 0; i < 25 && game.Run("show GUI/MainUI/GiftBagUI").Contains("Welcome gift"); i++) game.Run("wait 0.2");
                Assert.DoesNotContain("Welcome gift", game.Run("show GUI/MainUI/GiftBagUI"));
            }
        }

        // While the invite campaign runs, a new role entering the city is offered the invite-code box; a
        // friend's code gives the gift and counts for the friend. An empty code gets the game's own hint first.
        [Fact]
        public void InviteCodeFromFriendGivesGift()
        {
            using (var game = new GameSession())
            {
                Role friend = game.Server.WithWorld(w => w.CreateRole(w.GetOrCreateAccount("cid@mail.test"), 1, "Cidney"));
                Role role = EnterCity(game, inviteCampaign: true);
                game.WaitFor("GUI/MainUI", "InviteCode");
                game.Run("click GUI/MainUI/InviteCode/GetGift");
                game.WaitFor("UIMsgCenter", "Type a friend's invite code first.");
                game.Run("type GUI/MainUI/InviteCode/CodeInput " + World.InviteCodeOf(friend));
                game.Run("click GUI/MainUI/InviteCode/GetGift");
                game.WaitFor("UIMsgCenter", "Invite code accepted: the gift is in your bag.");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, World.InviteGift)));
                Assert.Equal(1, game.Server.WithWorld(w => friend.Invitees));
            }
        }

        // The first new-player reward is ready at once and goes into the bag; the next one counts down.
        [Fact]
        public void NewPlayerRewardThenCountdown()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.Run("click GUI/MainUI/ButtonController/GiftFunction");
                game.WaitFor("GUI/MainUI/NewRewardUI", "Take the reward");
                game.Run("click GUI/MainUI/NewRewardUI/Button");
                for (int i = 0; i < 25 && game.Server.WithWorld(w => World.CountOf(role, 3001)) == 0; i++) game.Run("wait 0.2");
                Assert.Equal(2, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                game.WaitFor("GUI/MainUI/NewRewardUI", "no active object");   // the box closes on the answer
                game.Run("click GUI/MainUI/ButtonController/GiftFunction");
                game.WaitFor("GUI/MainUI/NewRewardUI/Button", "00:04:");
                game.WaitFor("GUI/MainUI/NewRewardUI/Table", "item3004");
            }
        }

        static void OpenSettings(GameSession game)
        {
            game.Run("click GUI/MainUI/btn_setting");
            game.WaitFor("GUI/MainUI/Setting", "BtnLogout");
        }

        // The music switch shows its tick and is kept in PlayerPrefs (setting_on_music), where the game reads it at
        // its next start.
        [Fact]
        public void SettingsMusicSwitchKeptInPlayerPrefs()
        {
            using (var game = new GameSession())
            {
                EnterCity(game);
                OpenSettings(game);
                Assert.Contains("[setting_check]", game.Run("show GUI/MainUI/Setting/Music"));   // on, ticked
                game.Run("click GUI/MainUI/Setting/Music");
                Assert.DoesNotContain("[setting_check]", game.Run("show GUI/MainUI/Setting/Music"));
                string dir = (string)typeof(GameSession).GetField("_dataDir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game);
                Assert.Contains("i\tsetting_on_music\t0", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt")));
            }
        }

        // A gift code typed in the settings gives its crystals once; an empty one is caught by the game first.
        [Fact]
        public void SettingsGiftCodeGivesCrystalsOnce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 0);
                OpenSettings(game);
                game.Run("click GUI/MainUI/Setting/BtnCode");
                game.WaitFor("GUI/MainUI/GiftCode", "inputCode");
                game.Run("click GUI/MainUI/GiftCode/Submit");
                game.WaitFor("UIMsgCenter", "Enter some text first.");
                game.Run("type GUI/MainUI/GiftCode/inputCode welcome");
                game.Run("click GUI/MainUI/GiftCode/Submit");
                game.WaitFor("UIMsgCenter", "Gift code accepted.");
                game.WaitFor("GUI/MainUI/MasterInfo/Money", "100");
                Assert.Contains("WELCOME", role.GiftCodesUsed);
            }
        }

        // Deleting the role (after the game's confirmation) takes it from the account and returns to login.
        [Fact]
        public void SettingsDeleteRoleReturnsToLogin()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                OpenSettings(game);
                game.Run("click GUI/MainUI/Setting/BtnRemoveRole");
                game.WaitFor("UIMsgCenter/MessageBox", "Delete this role for good?");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, bob@mail.test");
                Assert.Empty(game.Server.WithWorld(w => role.Account.Roles.Values.ToList()));
            }
        }

        // Logging out declined, the role's deletion confirmed after it deletes the role, and does not log out.
        [Fact]
        public void SettingsDeleteRoleAfterDecliningLogout()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                OpenSettings(game);
                game.Run("click GUI/MainUI/Setting/BtnLogout");
                game.WaitFor("UIMsgCenter/MessageBox", "Log out?");
                game.Run("click UIMsgCenter/MessageBox/BtnNo");
                game.Run("click GUI/MainUI/Setting/BtnRemoveRole");
                game.WaitFor("UIMsgCenter/MessageBox", "Delete this role for good?");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, bob@mail.test");
                Assert.Empty(game.Server.WithWorld(w => role.Account.Roles.Values.ToList()));
            }
        }

        // The MelveRo SDK signs in at start (its native stand-in answers through MelveRoMessageReceiver), and
        // logging out from the settings leaves the server and returns to the login screen. (Its pay: RechargeGivesCrystalsOnlyWhenPaid.)
        [Fact]
        public void MelveRoSignInAndLogout()
        {
            using (var game = new GameSession())
            {
                EnterCity(game);
                Assert.Contains("MelveRo native: signed in", game.Log);
                Assert.Contains("kDJPlatformLoginResultNotification", game.Log);
                OpenSettings(game);
                game.Run("click GUI/MainUI/Setting/BtnLogout");
                game.WaitFor("UIMsgCenter/MessageBox", "Log out?");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, bob@mail.test");
                Assert.Contains(Ids.Alogout, game.Server.ReceivedCommands);
            }
        }

        // Entering the city, the seven-day gift pops up; closed, it gives way to the server's newest
        // bulletin (19003), one of the two a new world has, until its close button. The bulletin list itself is fetched from
        // the web server's bulletin.php.
        [Fact]
        public void CityEntryShowsSevenDayGiftThenBulletin()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, sevenDays: true);
                game.WaitFor("GUI/MainUI/SevenDaysGiftUI", "GetGiftButton");
                game.Run("click GUI/MainUI/SevenDaysGiftUI/Close");
                game.WaitFor("GUI/MainUI/ActivityBoardTextUI", "holds a gift for every newcomer");
                Assert.Contains(game.Server.HttpRequests, p => p.Contains("bulletin.php"));
                game.Run("click GUI/MainUI/ActivityBoardTextUI/btn_Close");
                game.WaitFor("GUI/MainUI/ActivityBoardTextUI", "no active object");
            }
        }

        // The welcome notice waiting for a new role (CMD_MESSAGE_SYNSC at enter) shows as the corner button of the
        // right notice box; opened and read, the server deletes it (CMD_MESSAGE_DEL) and its text is shown. A guild
        // invitation (GM sys_message, a control-1 notice the device drops itself) is sent once: not again at the next login.
        [Fact]
        public void NoticeReadAndDeleted()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("GUI/MainUI/DisplayerRightMsgBox", "RightBtn");
                game.Run("click GUI/MainUI/DisplayerRightMsgBox/RightBtn");
                game.WaitFor("GUI/MainUI/DisplayerRightMsgBox/Root", "Button");
                Assert.Contains("Welcome, adventurer!", game.Run("show GUI/MainUI/DisplayerRightMsgBox/Describe"));
                game.Run("click GUI/MainUI/DisplayerRightMsgBox/Root/Button");
                game.WaitFor("UIMsgCenter", "Welcome, adventurer!");
                Assert.Empty(game.Server.WithWorld(w => role.Messages.ToList()));
                game.ChatLine("/GM 16 6 0");
                game.WaitFor("GUI/MainUI/DisplayerRightMsgBox", "RightBtn");
                game.Run("click GUI/MainUI/DisplayerRightMsgBox/RightBtn");
                game.WaitFor("GUI/MainUI/DisplayerRightMsgBox/Describe", "A guild invites you.");
                game.Run("click GUI/MainUI/DisplayerRightMsgBox/Root/Button");
                game.Run("click GUI/MainUI/AGInviteUI/Cancel");
                OpenSettings(game);
                game.Run("click GUI/MainUI/Setting/BtnLogout");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, bob@mail.test");
                game.Run("click " + Main + "/StartButton");
                game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
                game.Run("wait 2");
                Assert.DoesNotContain("RightBtn", game.Run("show GUI/MainUI/DisplayerRightMsgBox"));
            }
        }

        // After the first charge the HUD's gift button opens the promotions with the gift's hero; taking it puts
        // the items in the bag, the hero in the barrack, and turns the button into the recharge button.
        [Fact]
        public void FirstChargeGiftTakenOnce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, setup: r => r.Attr[(int)CProto.CONSTANT.LIFEATT_FIRST_CHARGE] = 1);   // charged before
                game.Run("click GUI/MainUI/RechargeGiftBtn");
                game.WaitFor("GUI/MainUI/RechargeActivityUI/Cell/IconSprite", "head0008");   // Selene
                game.Run("click GUI/MainUI/RechargeActivityUI/DisBtn");
                game.WaitFor("UIMsgCenter", "First-charge gift taken: Selene joins you.");
                Assert.Equal(5, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                Assert.True(game.Server.WithWorld(w => role.FirstChargeTaken && role.Buddies.Exists(b => b.BaseId == 8)));
                game.WaitFor("GUI/MainUI/RechargeGiftBtn/Background", "[main_recharge]");
            }
        }

        /// <summary>The treasure hunt from its main button, at the god's place (30 crystals a hunt).</summary>
        static void OpenGodsPlace(GameSession game, uint crystals)
        {
            game.Run("click GUI/MainUI/ButtonController/LotteryFunction");
            game.WaitFor("GUI/MainUI/LotteryUI_Main/CystalLabel", crystals.ToString());
            game.Run("click GUI/MainUI/LotteryUI_Main/BtnPlace_God");
            game.WaitFor("GUI/MainUI/LotteryUI_Content/TipLabel", "30 crystals a hunt");
            game.Run("click GUI/MainUI/LotteryUI_Content/BtnOne");
        }

        // A hunt at the god's place takes its crystals; the wheel, stopped, shows the prize, which is in the bag.
        // Closed, the hunt goes back to the places, where another place opens.
        [Fact]
        public void TreasureHuntGivesPrize()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, gold: 100);
                OpenGodsPlace(game, 100);
                game.WaitFor("UIMsgCenter/MessageBox", "Spend crystals on the hunt?");
                game.Run("click " + YES);
                game.WaitFor("GUI/MainUI/LotteryUI_Content/LabelOne", "Stop");
                game.Run("click GUI/MainUI/LotteryUI_Content/BtnOne");
                game.WaitFor("GUI/MainUI/LotteryUI_Content/DialogResult_Name", "Mystic Gem");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3003)));
                Assert.Equal(70u, role.Gold);
                game.Run("click GUI/MainUI/LotteryUI_Content/BtnClose");   // back to the places, and on to another
                game.Run("click GUI/MainUI/LotteryUI_Main/BtnPlace_Hero");
                game.WaitFor("GUI/MainUI/LotteryUI_Content/TipLabel", "10 crystals or 1 key a hunt");
            }
        }

        // A hunt with fewer than five prizes: its place opens with them and its price.
        [Fact]
        public void TreasureHuntWithThreePrizesOpens()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w => { w.Treasures.RemoveRange(3, 2); return 0; });   // the server offers three prizes
                EnterCity(game, gold: 100);
                game.Run("click GUI/MainUI/ButtonController/LotteryFunction");
                game.WaitFor("GUI/MainUI/LotteryUI_Main/CystalLabel", "100");
                game.Run("click GUI/MainUI/LotteryUI_Main/BtnPlace_God");
                game.WaitFor("GUI/MainUI/LotteryUI_Content/TipLabel", "30 crystals a hunt");
                game.WaitFor("GUI/MainUI/LotteryUI_Content/targetCycler", "Stamina Tonic");
            }
        }

        // Too few crystals: the game offers to recharge, and no hunt is asked of the server.
        [Fact]
        public void TreasureHuntWithTooFewCrystalsOffersRecharge()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, gold: 10);
                OpenGodsPlace(game, 10);
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough crystals. Recharge now?");
                Assert.DoesNotContain((ushort)CProto.CMDID.CMD_TREASURE_HUNTCS, game.Server.ReceivedCommands);
            }
        }

        // The HUD's gift button opens the recharge promotions the server runs (19017); a tap on one shows its
        // tips. Before any charge the gift's take button is off and takes no tap.
        [Fact]
        public void RechargePromotionsListed()
        {
            using (var game = new GameSession())
            {
                EnterCity(game);
                game.Run("click GUI/MainUI/RechargeGiftBtn");
                game.WaitFor("GUI/MainUI/RechargeActivityUI/List", "Charge 300 crystals: a Mystic Gem");
                game.Run("click GUI/MainUI/RechargeActivityUI/List/RechargeActivityItem(Clone)");
                game.WaitFor("GUI/MainUI/TextTip", "A gem of the mystical shop.");
                Assert.Contains((ushort)19017, game.Server.ReceivedCommands);
                Assert.DoesNotContain("[main_recharge]", game.Run("show GUI/MainUI/RechargeGiftBtn"));
                game.Run("click GUI/MainUI/RechargeActivityUI/DisBtn");   // off: the tap is not taken
                Assert.False(game.Server.WaitForCommand(12307, TimeSpan.FromSeconds(1)));
            }
        }

    }
}
