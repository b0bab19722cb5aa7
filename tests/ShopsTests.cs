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

        /// <summary>The bag's shop button opens the NPC shop; its first row is the healing draught (ItemData 2, 100 coins).</summary>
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
                int before = game.Server.WithWorld(w => World.CountOf(role, 2));
                OpenShop(game);
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("UIMsgCenter", "Bought for 100 Coins.");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "900");
                Assert.Equal(before + 1, game.Server.WithWorld(w => World.CountOf(role, 2)));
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
    }
}
