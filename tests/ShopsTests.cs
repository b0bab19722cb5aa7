using System;
using System.IO;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Shops, mall, recharge, rewards and welfare, settings, notifications and the platform SDK (issues 9, 12, 13, 17, 18).</summary>
    public class ShopsTests
    {
        const string Main = "GUI/LoginUI/MainLogin", Form = "GUI/LoginUI/AccountLogin", YES = "UIMsgCenter/MessageBox/BtnYes";

        /// <summary>Logs in with an account that has a role and enters the main city; the role as the server keeps it.</summary>
        static Role EnterCity(GameSession game, uint gold = 0, uint copper = 1000)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Bobby");
                r.Gold = gold;
                r.Copper = copper;
                return r;
            });
            game.WaitFor(Main, "Tap here to sign in");
            game.Run("click " + Main + "/StartButton");
            game.WaitFor(Form, "E-mail");
            game.Run("type " + Form + "/NameInput bob@mail.test");
            game.Run("type " + Form + "/PasswordInput secret1");
            game.Run("click " + Form + "/ButtonLabel");
            game.WaitFor(Main, "Welcome, bob@mail.test");
            game.Run("click " + Main + "/StartButton");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
            return role;
        }

        /// <summary>The bag's shop button opens the NPC shop; its first row is the healing draught (ItemData 3001, 100 coins).</summary>
        static void OpenShop(GameSession game)
        {
            game.Run("click GUI/MainUI/ButtonController/BagFunction");
            game.Run("click GUI/MainUI/ItemBagUI/ShopButton");
            game.WaitFor("GUI/MainUI/ShopUI/List", "Healing Draught");
            game.Run("click GUI/MainUI/ShopUI/List/ShopItem/ShopCell");
            game.WaitFor("GUI/MainUI/TextTip", "Buy");
        }

        // Job 24: buying in the shop takes the coins and puts the goods in the bag.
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

        /// <summary>The mall's first page; its first goods are the healing draught, on sale at 4 of its 5 gold.</summary>
        static void BuyInMall(GameSession game)
        {
            game.Run("click GUI/MainUI/btn_mall");
            game.WaitFor("GUI/MainUI/MallUI/PanelGrid", "Healing Draught");
            game.Run("click GUI/MainUI/MallUI/PanelGrid/MallPanel(Clone)/Goods0");
            game.WaitFor("UIMsgCenter/MessageBox", "Buy Healing Draught?");
            game.Run("click " + YES);
        }

        // Job 25: buying in the mall takes the gold and puts the goods in the bag.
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

        // Job 26 (and the MelveRo pay of job 2): the crystal icon opens Recharge; a product's order goes to the pay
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
            }
        }

        /// <summary>The welfare list from its main button; its rows: salary, login reward, welfare chest, seven-day
        /// gift, gift bags, gang salary.</summary>
        static void OpenWelfare(GameSession game)
        {
            game.Run("click GUI/MainUI/ButtonController/SignInFunction");
            game.WaitFor("GUI/MainUI/SignIn/List", "Welfare chest");
        }

        // Job 30: the daily salary is taken once a day: coins paid, its row marked taken.
        [Fact]
        public void WelfareSalaryPaysCoinsOnce()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, copper: 1000);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem");
                game.WaitFor("GUI/MainUI/SignIn/Box", "Take your daily coins.");
                game.Run("click GUI/MainUI/SignIn/Box/Button1");
                game.WaitFor("UIMsgCenter", "Salary taken.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "2000");
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem", "Taken");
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

        // Job 31: the seven-day gift of day 1, from the welfare list, goes into the bag once.
        [Fact]
        public void SevenDayGiftFillsBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                OpenWelfare(game);
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#2");
                game.WaitFor("GUI/MainUI/SevenDaysGiftUI/Table", "item3001");
                game.Run("click GUI/MainUI/SevenDaysGiftUI/GetGiftButton");
                game.WaitFor("UIMsgCenter", "Today's gift is in your bag.");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem(Clone)#2", "Taken");
            }
        }
    }
}
