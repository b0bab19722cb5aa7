using System;
using System.Linq;
using System.Text.RegularExpressions;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Items and equipment (issue 11).</summary>
    public class ItemsTests
    {
        const string Main = "GUI/LoginUI/MainLogin", Form = "GUI/LoginUI/AccountLogin";

        /// <summary>Signs in as an account with a role (set up by prepare) and enters the main city.</summary>
        static void EnterWithRole(GameSession game, Action<Role> prepare)
        {
            game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Bobby");
                prepare(r);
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
        }

        // Job 16: the bag the server pushes at enter-game opens from the main bag button; the slots past the
        // role's bag size are drawn locked.
        [Fact]
        public void BagOpensWithServersSize()
        {
            using (var game = new GameSession())
            {
                EnterWithRole(game, r => r.BagSize = 24);
                game.Run("click GUI/MainUI/ButtonController/BagFunction");
                string shown = game.WaitFor("GUI/MainUI/ItemBagUI/BagPages", "[icon_lock]");
                Assert.Equal(60 - 24, Regex.Matches(shown, @"\[icon_lock\]").Count);
            }
        }
    }
}
