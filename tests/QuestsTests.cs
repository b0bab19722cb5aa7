using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Quests and NPC dialogue, the world map, dungeons, the Babel tower and timed activities (issue 14).</summary>
    public class QuestsTests
    {
        const string Main = "GUI/LoginUI/MainLogin", Form = "GUI/LoginUI/AccountLogin";
        const string Talk = "GUI/MainUI/InteractiveUI";

        /// <summary>Login → main city with a role of the given level.</summary>
        static Role EnterCity(GameSession game, uint level = 1)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("qa@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Questa");
                r.Level = level;
                return r;
            });
            game.WaitFor(Main, "Tap here to sign in");
            game.Run("click " + Main + "/StartButton");
            game.WaitFor(Form, "E-mail");
            game.Run("type " + Form + "/NameInput qa@mail.test");
            game.Run("type " + Form + "/PasswordInput secret1");
            game.Run("click " + Form + "/ButtonLabel");
            game.WaitFor(Main, "Welcome, qa@mail.test");
            game.Run("click " + Main + "/StartButton");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. " + level);
            return role;
        }

        // Job 38: talk to the elder, accept his quest (14503), talk to the captain and hand it in (14505).
        [Fact]
        public void TalkAcceptAndHandInQuest()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.Run("click MainCity/Logic/NPCs/Elder");
                game.WaitFor(Talk, "A Word with the Captain");
                game.Run("click " + Talk + "/table/Quest1");
                game.WaitFor(Talk + "/info", "The captain at the gate wants a word with you.");
                game.Run("click " + Talk + "/info/AcceptBtn");
                Assert.True(game.Server.WaitForCommand(14503, TimeSpan.FromSeconds(5)));
                game.WaitFor("GUI/MainUI", "Talk to Captain Mira");
                game.Run("click MainCity/Logic/NPCs/Captain");
                game.WaitFor(Talk + "/table", "A Word with the Captain");
                game.Run("click " + Talk + "/table/Quest1");
                game.WaitFor(Talk + "/info", "So the elder sent you. Good.");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor(Talk + "/table", "Scout the Old Road");
                Assert.Contains(1u, game.Server.WithWorld(w => role.SubmittedQuests.ToList()));
            }
        }
    }
}
