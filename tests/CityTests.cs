using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Login, create role, entering the game, the main city and the player's HUD.</summary>
    public class CityTests
    {
        const string Main = "GUI/LoginUI/MainLogin", Form = "GUI/LoginUI/AccountLogin", YES = "UIMsgCenter/MessageBox/BtnYes";

        /// <summary>From the login screen, the sign-in dialog (the game's account form) with name and password typed in.</summary>
        static void OpenAccountForm(GameSession game, string name, string password, bool register)
        {
            game.WaitFor(Main, "Tap here to sign in");
            game.Run("click " + Main + "/StartButton");      // nobody signed in yet: the sign-in dialog
            game.WaitFor(Form, "E-mail");
            if (register) game.Run("click " + Form + "/SwichLabel");
            game.Run("type " + Form + "/NameInput " + name);
            game.Run("type " + Form + "/PasswordInput " + password);
            if (register) game.Run("type " + Form + "/Password2Input " + password);
            game.Run("click " + Form + "/ButtonLabel");
        }

        static void LogIn(GameSession game, string name, string password)
        {
            OpenAccountForm(game, name, password, false);
            game.WaitFor(Main, "Welcome, " + name);
        }

        /// <summary>An account of the account service, with a role in the main city when roleName is given.</summary>
        static Role GiveAccount(GameSession game, string name, string password, string roleName = null, uint gold = 0)
        {
            return game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount(name);
                a.Password = password;
                if (roleName == null) return null;
                Role r = w.CreateRole(a, 2, roleName);
                r.Gold = gold;
                return r;
            });
        }

        static void EnterGame(GameSession game)
        {
            game.Run("click " + Main + "/StartButton");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
        }

        // Registering at the account service from the login screen, and picking the server from its list.
        [Fact]
        public void RegisterAccountAndPickServer()
        {
            using (var game = new GameSession())
            {
                OpenAccountForm(game, "ann@mail.test", "secret1", true);
                game.WaitFor("UIMsgCenter/MessageBox", "Register this account?");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, ann@mail.test");
                Assert.Equal("secret1", game.Server.WithWorld(w => w.Accounts["ann@mail.test"].Password));

                game.Run("click " + Main + "/ServerInfo");
                game.WaitFor("GUI/LoginUI/ServerList/Grid", "Stand-in");
                game.Run("click GUI/LoginUI/ServerList/Grid/ServerItem(Clone)");
                game.WaitFor(Main, "[Selected]1 - Stand-in");
                Assert.Contains(game.Server.HttpRequests, p => p.Contains("dir.json"));
            }
        }

        // The account form's own check: a password under 6 characters is refused before any request.
        [Fact]
        public void ShortPasswordShowsWarning()
        {
            using (var game = new GameSession())
            {
                OpenAccountForm(game, "ann@mail.test", "abc", false);
                game.WaitFor("UIMsgCenter", "The password must have 6 to 40 characters.");
                Assert.DoesNotContain(game.Server.HttpRequests, p => p.Contains("rest.php"));
            }
        }

        // An account without a role goes to create role; the class picked last is created and enters the game.
        [Fact]
        public void NewAccountCreatesRoleAndEntersGame()
        {
            using (var game = new GameSession())
            {
                GiveAccount(game, "ann@mail.test", "secret1");
                LogIn(game, "ann@mail.test", "secret1");
                game.Run("click " + Main + "/StartButton");
                game.WaitFor("GUI/CreateRoleUI/SelectRoleUI", "Random");
                game.Run("click GUI/CreateRoleUI/Ocupation1");
                game.Run("click GUI/CreateRoleUI/Ocupation2");   // another class: the first one's camera clip plays back
                game.Run("type GUI/CreateRoleUI/NameInput Brave");
                game.Run("click GUI/CreateRoleUI/SelectRoleUI/Create");
                game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
                Role role = game.Server.WithWorld(w => w.Accounts.Values.Select(w.FindRole).Single(r => r != null));
                Assert.Equal("Brave", role.Name);
                Assert.InRange(role.Nation, 1u, 5u);
                Assert.Contains(role.BaseId, new uint[] { 2, 5 });
            }
        }

        // An account that has a role enters the game at once, without create role. Logged out (settings, with the
        // chat open) and in again on the same device, nothing of the first session faults the second (the activity list's
        // rows, the elite screen going with its module, the chat going with its main UI): the log holds no exception.
        [Fact]
        public void AccountWithRoleEntersGame()
        {
            using (var game = new GameSession())
            {
                GiveAccount(game, "bob@mail.test", "secret1", "Bobby");
                LogIn(game, "bob@mail.test", "secret1");
                EnterGame(game);
                Assert.True(game.Server.WaitForCommand(Ids.WorldMapInfo, TimeSpan.FromSeconds(20)));   // the world map is asked for
                Assert.DoesNotContain(Ids.NewRole, game.Server.ReceivedCommands);
                game.WaitForLog("In main city state entered.");
                game.Run("click GUI/MainUI/ChatTable");
                game.Run("click GUI/MainUI/btn_setting");
                game.Run("click GUI/MainUI/Setting/BtnLogout");
                game.Run("click " + YES);
                game.WaitFor(Main, "Welcome, bob@mail.test");
                EnterGame(game);
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor("GUI/MainUI/Activity/ActList", "Tower of Babel");
                game.Run("click GUI/MainUI/Activity/ActList/ActItem(Clone)");
                game.WaitFor("GUI/MainUI/BabelUI/NameLabel", "Floor 1");
                Assert.DoesNotContain("Exception", game.Log);
            }
        }

        // The role lands in the main city, where the other roles standing there are shown by name.
        [Fact]
        public void MainCityShowsOtherPlayers()
        {
            using (var game = new GameSession())
            {
                GiveAccount(game, "bob@mail.test", "secret1", "Bobby");
                GiveAccount(game, "cid@mail.test", "secret2", "Cidney");
                LogIn(game, "bob@mail.test", "secret1");
                EnterGame(game);
                game.WaitFor("MainCity", "Cidney");
                Assert.True(game.Server.WaitForCommand(12020, TimeSpan.FromSeconds(5)));
            }
        }

        // The HUD shows the role's money and stamina; buying stamina spends crystals and adds 40. The price counts
        // the purchases made today (here one, before this login), and VIP 1 buys twice a day.
        [Fact]
        public void HudBuysStamina()
        {
            using (var game = new GameSession())
            {
                Role role = GiveAccount(game, "bob@mail.test", "secret1", "Bobby", gold: 50);
                game.Server.WithWorld(w => { role.SpBuys = 1; role.Attr[(int)CProto.CONSTANT.LIFEATT_CHARGE_GOLD] = 10; w.SetVip(role); return 0; });
                LogIn(game, "bob@mail.test", "secret1");
                EnterGame(game);
                game.WaitFor("GUI/MainUI/MasterInfo/Strenth", "100");
                game.WaitForLog("In main city state entered.");   // the benefit info (purchases made) has come by then
                game.Run("click GUI/MainUI/MasterInfo/AddSP");
                game.WaitFor("UIMsgCenter/MessageBox", "Spend 25 crystals for 40 stamina?");
                game.Run("click " + YES);
                game.WaitFor("GUI/MainUI/MasterInfo/Strenth", "140");
                game.WaitFor("GUI/MainUI/MasterInfo/Money", "25");
                game.Run("click GUI/MainUI/MasterInfo/AddSP");
                game.WaitFor("UIMsgCenter", "No stamina purchases left today.");
            }
        }
    }
}
