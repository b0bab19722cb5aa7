using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>The GM commands of the chat and the level a role reaches by experience.</summary>
    public class GmTests
    {
        const string UI = "GUI/MainUI/";

        /// <summary>A role in the main city with its chat open.</summary>
        static Role OpenChat(GameSession game)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("gm@mail.test");
                a.Password = "secret1";
                return w.CreateRole(a, 2, "Gamma");
            });
            game.SignIn("gm@mail.test");
            game.WaitFor(UI + "MasterInfo", "Lv. 1");
            game.WaitForLog("In main city state entered.");
            game.Run("click " + UI + "ChatTable");
            return role;
        }

        /// <summary>Says a line in the chat; the chat takes a line every 3 seconds.</summary>
        static void Say(GameSession game, string line)
        {
            game.Run("type " + UI + "ChatUI/input " + line);
            game.Run("click " + UI + "ChatUI/Send");
            game.Run("wait 3.5");
        }

        // "/help" lists the commands on the client; "/GM 0 n 0" adds copper on the server and the HUD shows it;
        // "/GM 15 n 0" (crystals) changes nothing, and no GM line goes out as chat; "/GM opentest" opens the ping test, whose
        // start button pings the server (12010/12011) and lists each answer.
        [Fact]
        public void HelpAndCommands()
        {
            using (var game = new GameSession())
            {
                Role role = OpenChat(game);
                Say(game, "/help");
                game.WaitFor(UI + "ChatUI/textList", "/GM 2 <n> 0: add n experience");
                Say(game, "/GM 0 1000000 0");
                game.WaitFor(UI + "MasterInfo", "Coin  \"1000k\"");
                Say(game, "/GM 15 100 0");
                Assert.Equal(1001000u, game.Server.WithWorld(w => role.Copper));
                Assert.Equal(0u, game.Server.WithWorld(w => role.Gold));
                Assert.DoesNotContain(game.Server.Sent, r => r.Channel == Channel.Chat && r.Cmd == CProto.IDDefine.CHAT_MESSAGESC_ID);
                Say(game, "/GM opentest");
                game.Run("click " + UI + "NetWorkTestUI/StartBtn");
                game.WaitFor(UI + "NetWorkTestUI/ShowLabel", "Ping 1: ");
            }
        }

        // Experience past the level's amount (RoleLvlExp: 100, then 300) raises the level as often as it reaches it and
        // keeps the rest; the HUD shows the level and the game's level-up notice.
        [Fact]
        public void ExperienceRaisesLevel()
        {
            using (var game = new GameSession())
            {
                Role role = OpenChat(game);
                Say(game, "/GM 2 450 0");
                game.WaitFor(UI + "MasterInfo", "Lv. 3");
                game.WaitFor("UIMsgCenter", "Level up! You are now level 3.");
                Assert.Equal(50u, game.Server.WithWorld(w => role.Attr[World.AttrExp]));
            }
        }
    }
}
