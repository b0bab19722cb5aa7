using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>The newcomer's guide and story (issue 17, job 51) and the activity board (job 50).</summary>
    public class NoticesTests
    {
        const string Talk = "GUI/MainUI/InteractiveUI";

        /// <summary>Login → main city with a new role (no quest yet).</summary>
        static Role EnterCity(GameSession game, System.Action<Role> setup = null)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("nia@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 1, "Nia");
                setup?.Invoke(r);
                return r;
            });
            game.SignIn("nia@mail.test");
            game.WaitForLog("In main city state entered.");
            return role;
        }

        // Job 51: a new role's first guide step points at the elder's accept button; accepted (14503) and handed in (14505, the
        // server keeps it and with it the step), the next step points at the bag; in the opened bag (its first page centred)
        // it points at the usable sword, and once the sword is used, at the bag's close button.
        [Fact]
        public void GuideStepsLeadToTheBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("MainCity/Logic/NPCs", "Elder");
                game.Run("click MainCity/Logic/NPCs/Elder");
                game.WaitFor(Talk + "/table", "A Word with the Captain");
                game.Run("wait 1");
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.WaitFor("GUI/MainUI/Teaching", "Tap to accept the quest");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("UIMsgCenter", "Captain Mira");
                game.Run("click MainCity/Logic/NPCs/Captain");
                game.WaitFor(Talk + "/table", "[question]");
                game.Run("wait 1");
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.WaitFor("GUI/MainUI/Teaching", "Tap to hand in the quest");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("GUI/MainUI/Teaching", "Open your bag");
                game.Run("click GUI/MainUI/ButtonController/BagFunction");
                game.WaitFor("GUI/MainUI/Teaching", "Tap the item to use it");
                game.Run("click GUI/MainUI/ItemBagUI/BagPages/ItemBagPage(Clone)#0/Table/ItemBagCell(Clone)#0");
                game.WaitFor("GUI/MainUI/TextTip", "Equip");
                game.Run("click GUI/MainUI/TextTip/Button");
                game.WaitFor("GUI/MainUI/Teaching", "Tap to close");
                Assert.True(game.Server.WithWorld(w => role.SubmittedQuests.Contains(1u)));
            }
        }

        // Job 51: the captain's next quest opens with its story (QuestData.preDrama → DramaData 1 and its script): the stage
        // shows the lines one by one, each tap goes on, and after the last it closes.
        [Fact]
        public void QuestStoryPlaysLineByLine()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, r => r.SubmittedQuests.Add(1));
                game.WaitFor("MainCity/Logic/NPCs", "Captain");
                game.Run("click MainCity/Logic/NPCs/Captain");
                game.WaitFor(Talk + "/table", "Scout the Old Road");
                game.Run("wait 1");
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.WaitFor(Talk + "/info", "AcceptBtn");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("GUI/MainUI/BlackUI", "the new recruit");
                game.Run("click GUI/MainUI/BlackUI/Stage");
                game.WaitFor("GUI/MainUI/BlackUI", "in your bag");
                game.Run("click GUI/MainUI/BlackUI/Stage");
                Assert.Contains("no active object", game.Run("show GUI/MainUI/BlackUI"));
            }
        }

        // Job 50: the board's HUD button opens it; it lists the server's activities (18997), the first one's text comes
        // at once (18998), and tapping another row shows that one's text; one gone from the server shows the game's message.
        [Fact]
        public void ActivityBoardListAndText()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w =>
                {
                    w.Bulletins.Add(new Bulletin { Title = "Double coins", Text = "Coins are doubled this weekend." });
                    w.Bulletins.Add(new Bulletin { Title = "Harbour fair", Text = "The fair opens at the harbour." });
                    w.Bulletins.Add(new Bulletin { Title = "Night market", Text = "Stalls open after dark." });
                    return 0;
                });
                EnterCity(game);
                game.Run("click GUI/MainUI/btn_activityboard");
                string board = game.WaitFor("GUI/MainUI/ActivityBoardUI/ContentList", "Coins are doubled this weekend.");
                Assert.Contains("Harbour fair", game.Run("show GUI/MainUI/ActivityBoardUI/ActivityBoardList"));
                game.Run("click GUI/MainUI/ActivityBoardUI/ActivityBoardList/ActivityBoardItem(Clone)#1");
                game.WaitFor("GUI/MainUI/ActivityBoardUI/ContentList", "The fair opens at the harbour.");
                // an activity the server has dropped since the list came: the game's own message
                game.Server.WithWorld(w => { w.Bulletins.RemoveAt(2); return 0; });
                game.Run("click GUI/MainUI/ActivityBoardUI/ActivityBoardList/ActivityBoardItem(Clone)#2");
                game.WaitFor("UIMsgCenter", "This activity is no longer available.");
            }
        }
    }
}
