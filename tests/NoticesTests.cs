using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>The newcomer's guide and story, the activity board and the left notice box.</summary>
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

        // A new role's first guide step points at the elder's accept button; accepted (14503) and handed in (14505, the
        // server keeps it and with it the step), the talk closed, the next step points at the bag; in the opened bag (its first
        // page centred) it points at the usable sword, and once the sword is used, at the bag's close button.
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
                game.WaitFor(Talk + "/table", "Scout the Old Road");   // the captain's next quest: the talk stays open
                game.Run("click " + Talk + "/btn_Close");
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

        // The captain's next quest opens with its story (QuestData.preDrama → DramaData 1 and its script): the stage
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

        // The board's HUD button opens it; it lists the world's activities (18997), the first one's text and award
        // come at once (18998); the award goes to the bag once (18999) and shows taken when the activity is opened again.
        // Tapping another row shows that one's text; one gone from the server shows the game's message.
        [Fact]
        public void ActivityBoardListTextAndAward()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.Run("click GUI/MainUI/btn_activityboard");
                game.WaitFor("GUI/MainUI/ActivityBoardUI/ContentList", "Every new adventurer may take a gift");
                game.Run("click GUI/MainUI/ActivityBoardUI/ContentList/ContentItem(Clone)#1/Btn");
                game.WaitFor("UIMsgCenter", "The award is in your bag.");
                game.Run("click GUI/MainUI/ActivityBoardUI/ContentList/ContentItem(Clone)#1/Btn");   // taken: refused
                game.WaitFor("UIMsgCenter", "This award cannot be taken.");
                Assert.Equal(3, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                game.Run("click GUI/MainUI/ActivityBoardUI/ActivityBoardList/ActivityBoardItem(Clone)#1");
                game.WaitFor("GUI/MainUI/ActivityBoardUI/ContentList", "Do the daily goals");
                game.Run("click GUI/MainUI/ActivityBoardUI/ActivityBoardList/ActivityBoardItem(Clone)#0");
                game.WaitFor("GUI/MainUI/ActivityBoardUI/ContentList/ContentItem(Clone)#1/BtnLabel", "Received");
                // an activity the server has dropped since the list came: the game's own message
                game.Server.WithWorld(w => { w.BoardActivities.RemoveAt(1); return 0; });
                game.Run("click GUI/MainUI/ActivityBoardUI/ActivityBoardList/ActivityBoardItem(Clone)#1");
                game.WaitFor("UIMsgCenter", "This activity is no longer available.");
            }
        }

        // A level-up that opens a hero (RoleBaseParam recruitLevel: Brom, a gang hero, at level 2) puts the new-hero
        // notice in the left notice box; its button reads it and the box is empty again.
        [Fact]
        public void LevelUpNoticeInLeftBox()
        {
            using (var game = new GameSession())
            {
                EnterCity(game);
                game.ChatLine("/GM 2 150 0");   // 150 experience: level 2
                game.WaitFor("GUI/MainUI/DisplayerLeftMsgBox", "A new hero can join you from your gang's barrack.");
                game.Run("click GUI/MainUI/DisplayerLeftMsgBox/Root/Button");
                Assert.DoesNotContain("Root", game.Run("show GUI/MainUI/DisplayerLeftMsgBox"));
            }
        }
    }
}
