using System;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Daily goals and the handbook (issue 13, jobs 36 and 37).</summary>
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

        // Job 36: the daily goals show today's goals and points; a reward whose points are reached goes to the bag.
        [Fact]
        public void DailyGoalRewardGoesToBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, (w, r) => r.GoalsDone[1] = 1);
                int before = game.Server.WithWorld(w => World.CountOf(role, 3001));
                game.Run("click GUI/MainUI/ButtonController/DailyGoalFunction");
                game.WaitFor("GUI/MainUI/DailyGoalUI/EnlivenLabel", "10/100");
                game.WaitFor("GUI/MainUI/DailyGoalUI/Pages", "Sign in today");
                game.Run("click GUI/MainUI/DailyGoalUI/Rewards/Reward1");
                game.WaitFor("UIMsgCenter", "Activity reward taken.");
                Assert.Equal(before + 1, game.Server.WithWorld(w => World.CountOf(role, 3001)));
            }
        }

        // Job 37: the handbook (the city's WarpCity button) shows the features open at the role's level; an open one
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
