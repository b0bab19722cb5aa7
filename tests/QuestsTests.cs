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

        // Job 38: talk to the elder (14501), read his quest and accept it (14503); its target is the captain: talking to
        // him offers it to hand in (14505), and the award reaches the role's money.
        [Fact]
        public void AcceptQuestAndHandItIn()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("MainCity/Logic/NPCs", "Elder");
                game.Run("click MainCity/Logic/NPCs/Elder");
                game.WaitFor(Talk + "/table", "A Word with the Captain");
                game.Run("wait 1");   // the camera turns to the NPC first
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.WaitFor(Talk + "/info", "The captain at the gate wants a word with you.");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("UIMsgCenter", "Captain Mira");
                game.Run("click MainCity/Logic/NPCs/Captain");
                game.WaitFor(Talk + "/table", "[question]");   // the hand-in mark
                game.Run("wait 1");
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("UIMsgCenter", "[questaccomplish]");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1200\"");
                Assert.True(game.Server.WithWorld(w => role.SubmittedQuests.Contains(1u) && !role.Quests.ContainsKey(1u)));
            }
        }
    }
}
