using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Daily goals and the handbook, the welfare chest and the invite code.</summary>
    public class RewardsTests
    {

        /// <summary>Logs in with an account that has a role and enters the main city; the role as the server keeps it.</summary>
        static Role EnterCity(GameSession game, Action<World, Role> setUp = null)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Bobby");
                if (setUp != null) setUp(w, r);
                return r;
            });
            game.SignIn("bob@mail.test");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. 1");
            game.WaitForLog("In main city state entered.");
            return role;
        }

        // Taking the salary in the welfare screen counts the goal "Sign in today" (CMD_ENLIVEN_QUEST_COMPLETESC);
        // its points reach the first activity reward, which goes to the bag. A gang member's salary (12305) is
        // listed with the day's rewards and taken once.
        [Fact]
        public void DailyGoalRewardGoesToBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, (w, r) => w.CreateGang(r, "Wolves"));
                game.Run("click GUI/MainUI/ButtonController/SignInFunction");
                game.WaitFor("GUI/MainUI/SignIn/List", "Daily salary");
                game.Run("click GUI/MainUI/SignIn/List/SignInItem");
                game.Run("click GUI/MainUI/SignIn/Box/Button1");
                game.WaitFor("UIMsgCenter", "Salary taken.");
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem(Clone)#5", "Take it");
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#5");
                game.Run("click GUI/MainUI/SignIn/Box/Button1");
                game.WaitFor("GUI/MainUI/SignIn/List/SignInItem(Clone)#5", "Taken");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"3000\"");
                game.Run("click GUI/MainUI/SignIn/BtnClose");
                game.Run("click GUI/MainUI/ButtonController/DailyGoalFunction");
                game.WaitFor("GUI/MainUI/DailyGoalUI/EnlivenLabel", "10/100");
                game.Run("click GUI/MainUI/DailyGoalUI/Rewards/Reward1");
                game.WaitFor("UIMsgCenter", "Activity reward taken.");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
            }
        }

        // The welfare chest costs the crystals the game quotes (10, then 20): the server takes them; the third
        // (30) is more than is left, and the game says so without asking the server.
        [Fact]
        public void WelfareChestTakesQuotedCrystals()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, (w, r) => r.Gold = 30);
                game.Run("click GUI/MainUI/ButtonController/SignInFunction");
                game.WaitFor("GUI/MainUI/SignIn/List", "Welfare chest");
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#1");
                foreach (string price in new[] { "10", "20", "30" })
                {
                    game.WaitFor("GUI/MainUI/SignIn/Box/GoldLabel", price);
                    game.Run("click GUI/MainUI/SignIn/Box/Button1");
                }
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough crystal. Recharge now?");
                Assert.Equal(0u, game.Server.WithWorld(w => role.Gold));
                Assert.Equal(2, game.Server.ReceivedCommands.Count(c => c == (ushort)CProto.MsgCode.MSG_BENEFIT_GETCS));
            }
        }

        // The role's own invite code screen (from the welfare list) shows its code and the friends it brought in
        // (12301); a gift whose friends are in goes to the bag once (12303).
        [Fact]
        public void InviterGiftTakenOnce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, (w, r) => r.Invitees = 1);   // a friend came in with its code (InviteCodeFromFriendGivesGift)
                game.Run("click GUI/MainUI/ButtonController/SignInFunction");
                game.WaitFor("GUI/MainUI/SignIn/List", "Invite friends");
                game.Run("click GUI/MainUI/SignIn/List/SignInItem(Clone)#4");
                game.WaitFor("GUI/MainUI/InviteFriendsUI/InviteCode", World.InviteCodeOf(role));
                game.WaitFor("GUI/MainUI/InviteFriendsUI/InviteCount", "Friends invited: 1");
                game.Run("click GUI/MainUI/InviteFriendsUI/Cell0/DisBtn");
                game.WaitFor("GUI/MainUI/InviteFriendsUI/Cell0/BtnLabel", "Taken");
                game.Run("click GUI/MainUI/InviteFriendsUI/Cell0/DisBtn");   // taken: refused
                game.Run("click GUI/MainUI/InviteFriendsUI/Cell1/DisBtn");   // three friends needed
                game.Run("wait 1");
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
                Assert.Equal(0, game.Server.WithWorld(w => World.CountOf(role, 3004)));
            }
        }

        // The handbook (the city's WarpCity button) shows the features open at the role's level; an open one
        // launches its screen (the forge shows the bag's sword), a locked one says so.
        [Fact]
        public void HandbookLaunchesOpenFeature()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, (w, r) => w.GiveStarterItems(r));
                game.Run("click GUI/MainUI/WarpCity");
                game.WaitFor("GUI/MainUI/BibleUI/FunctionPanel/Cell0", "Forge");
                game.Run("click GUI/MainUI/BibleUI/FunctionPanel/Cell15");
                game.WaitFor("UIMsgCenter", "This feature is not open yet.");
                game.Run("click GUI/MainUI/BibleUI/FunctionPanel/Cell0");
                game.WaitFor("GUI/MainUI/EquipForge/ForgePanel", "Iron Sword");
            }
        }
    }
}
