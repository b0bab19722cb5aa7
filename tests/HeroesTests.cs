using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Heroes and growth (issue 10): character info, barrack, tavern, formation, practice, tactics and
    /// army rank, each opened from the main city.</summary>
    public class HeroesTests
    {
        const string UI = "GUI/MainUI/", Notice = "UIMsgCenter", YES = "UIMsgCenter/MessageBox/BtnYes";
        const string Barrack = UI + "BarrackUI/", FirstHero = Barrack + "BarrackPages/BarrackPage(Clone)/Table/BarrackCell(Clone)";

        /// <summary>A role of level 16 with training caps of 100, given what setup adds.</summary>
        static Role GiveRole(GameSession game, Action<Role> setup = null)
        {
            return game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 1, "Bobby");
                r.Level = 16;
                r.Attr[12] = r.Attr[13] = r.Attr[14] = 100;   // LIFEATT_STRENGTH_MAX .. SKILL_MAX
                if (setup != null) setup(r);
                return r;
            });
        }

        static void EnterCity(GameSession game)
        {
            game.SignIn("bob@mail.test");
            game.WaitFor(UI + "MasterInfo", "Lv. 16");
            // the city map is entered after the master shows (the master is made again then); act after that
            game.WaitForLog("In main city state entered.");
        }

        static T Read<T>(GameSession game, Func<World, T> f) { return game.Server.WithWorld(f); }

        // Job 9: the character button shows the hero's page; its detail button opens the attribute detail.
        [Fact]
        public void CharacterInfoShowsHeroAndDetail()
        {
            using (var game = new GameSession())
            {
                GiveRole(game);
                EnterCity(game);
                game.Run("click " + UI + "btn_character");
                const string Panel = UI + "CharactorInfo/PageController/DragablePanel/PageContainer/MainInfoPanel";
                string shown = game.WaitFor(Panel, "Bobby");
                Assert.Contains("\"Warrior\"", shown);
                game.Run("click " + Panel + "/DetailBtn");
                game.WaitFor(UI + "CharactorDetail/Name", "Warrior");
            }
        }

        // Job 10: picking a hero in the barrack and recruiting it pays its price in hero tokens.
        [Fact]
        public void BarrackRecruitsHero()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Attr[World.AttrBuddyToken] = 250);
                EnterCity(game);
                game.Run("click " + UI + "btn_team");
                game.WaitFor(FirstHero, "Selene");
                game.Run("click " + FirstHero);
                game.WaitFor(Barrack + "BuddyInfo/BtnLabel", "Recruit");
                game.Run("click " + Barrack + "BuddyInfo/_btnOperator");
                game.WaitFor(Barrack + "BuddyInfo/MyToken", "50");
                Assert.Equal(8u, Read(game, w => role.Buddies.Single().BaseId));
            }
        }

        // Job 10: a recruited hero's button joins the team, then leaves it; dismissing asks first and refunds tokens.
        [Fact]
        public void BarrackJoinLeaveDismiss()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Buddies.Add(new Buddy { RoleId = 50001, BaseId = 8 }));
                EnterCity(game);
                game.Run("click " + UI + "btn_team");
                game.WaitFor(FirstHero, "Gareth");   // the heroes still to recruit
                game.Run("click " + Barrack + "RecruitedBtn");
                game.WaitFor(FirstHero, "Selene");
                game.Run("click " + FirstHero);
                game.WaitFor(Barrack + "BuddyInfo/BtnLabel", "Join team");
                game.Run("click " + Barrack + "BuddyInfo/_btnOperator");
                game.WaitFor(Barrack + "BuddyInfo/BtnLabel", "Leave team");
                Assert.True(Read(game, w => role.Buddies[0].InTeam));
                game.Run("click " + Barrack + "BuddyInfo/_btnOperator");
                game.WaitFor(Notice, "Selene[-] left the team");
                game.Run("click " + Barrack + "BuddyInfo/_btnDel");
                game.WaitFor(Notice, "Dismiss Selene? You get back 100 hero tokens.");
                game.Run("click " + YES);
                game.WaitFor(Barrack + "BuddyInfo/MyToken", "100");
                Assert.Empty(Read(game, w => role.Buddies.ToList()));
            }
        }

        // The recruit check: too few hero tokens asks to go to the tavern instead of recruiting.
        [Fact]
        public void BarrackRecruitWithoutTokensOffersTavern()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Attr[World.AttrBuddyToken] = 120);
                EnterCity(game);
                game.Run("click " + UI + "btn_team");
                game.WaitFor(FirstHero, "Selene");
                game.Run("click " + FirstHero);
                game.WaitFor(Barrack + "BuddyInfo/BtnLabel", "Recruit");
                game.Run("click " + Barrack + "BuddyInfo/_btnOperator");
                game.WaitFor(Notice, "Not enough hero tokens. Go to the tavern?");
                game.Run("click " + YES);
                game.WaitFor(UI + "TavernUI", "Free draws left: 1");
                Assert.Empty(Read(game, w => role.Buddies.ToList()));
            }
        }

        // Job 11: the tavern, opened from the barrack, draws for free once and adds the tokens won.
        [Fact]
        public void TavernFreeDraw()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game);
                EnterCity(game);
                game.Run("click " + UI + "btn_team");
                game.WaitFor(FirstHero, "Selene");   // the heroes are ready: the button now opens the tavern
                game.Run("click " + Barrack + "TavernBtn");
                game.WaitFor(UI + "TavernUI/FreeLabel", "Free draws left: 1");
                game.Run("click " + UI + "TavernUI/BtnOpen");
                game.WaitFor(UI + "TavernUI/FreeLabel", "Next free draw in");
                uint tokens = Read(game, w => role.Attr[World.AttrBuddyToken]);
                Assert.True(tokens > 0);
                game.WaitFor(UI + "TavernUI/MyToken", tokens.ToString());
                game.WaitFor(UI + "TavernUI/Card4", "[tavern_card_back]");   // the cards are dealt face down, the last one too
            }
        }

        // Job 12: checking another formation and applying it makes it the role's active formation.
        [Fact]
        public void FormationApply()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => { Handlers.OpenFormation(r, 1); Handlers.OpenFormation(r, 2); r.ActiveFormation = 2; });
                EnterCity(game);
                game.Run("click " + UI + "btn_formation");
                game.WaitFor(UI + "FormationUI/formationField/formationName", "Wall");
                game.Run("click " + UI + "FormationUI/formationList/FormationItem(Clone)");
                game.WaitFor(UI + "FormationUI/formationField/formationName", "Arrow");
                game.Run("click " + UI + "FormationUI/applyCollider");
                Assert.True(game.Server.WaitForCommand(Handlers.FormationApply, TimeSpan.FromSeconds(5)));
                game.Run("wait 0.5");
                Assert.Equal((ushort)1, Read(game, w => role.ActiveFormation));
            }
        }

        // Job 13: training from the character screen in the crystal mode: asked first, then trained and paid.
        [Fact]
        public void PracticeTrainsForCrystal()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Gold = 20);
                EnterCity(game);
                game.Run("click " + UI + "btn_character");
                game.Run("click " + UI + "CharactorInfo/TrainBtn");
                game.WaitFor(UI + "PracticeUI/Mode2", "Craftsman");
                game.WaitFor(UI + "PracticeUI/courage", "[00FF00]+");   // the hero's attributes are shown
                game.Run("click " + UI + "PracticeUI/Mode2");
                game.Run("click " + UI + "PracticeUI/btnTrain");
                game.WaitFor(Notice, "Spend 5 crystal to train?");
                game.Run("click " + YES);
                game.WaitFor(Notice, "Craftsman training: strength +");
                Assert.Equal(15u, Read(game, w => role.Gold));
            }
        }

        // The Dan mode's check: without Dans in the bag nothing is sent and the game says so.
        [Fact]
        public void PracticeWithoutDans()
        {
            using (var game = new GameSession())
            {
                GiveRole(game);
                EnterCity(game);
                game.Run("click " + UI + "btn_character");
                game.Run("click " + UI + "CharactorInfo/TrainBtn");
                game.WaitFor(UI + "PracticeUI/Mode1", "Civilian");
                game.WaitFor(UI + "PracticeUI/courage", "[00FF00]+");   // the hero's attributes are shown
                game.Run("click " + UI + "PracticeUI/Mode1");
                game.Run("click " + UI + "PracticeUI/btnTrain");
                game.WaitFor(Notice, "Not enough Dans to train");
                Assert.DoesNotContain(Handlers.PracticeRefresh, game.Server.ReceivedCommands);
            }
        }

        // Job 14: lighting the next star of the first tactics spends feats and lights it.
        [Fact]
        public void TacticsLightsStar()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Attr[38] = 500);   // LIFEATT_CONTRIBUTION: feats
                EnterCity(game);
                game.Run("click " + UI + "btn_skill");
                game.WaitFor(UI + "Tactics/StarManager/Have", "500");
                game.Run("click " + UI + "Tactics/StarManager/StarMap1(Clone)/node1");
                game.WaitFor(Notice, "Star lit");
                game.WaitFor(UI + "Tactics/StarManager/Have", "400");
                Assert.Equal(1u, Read(game, w => role.Tactics[1]));
            }
        }

        // Job 15: the army rank screen pays the reached rank's gift once.
        [Fact]
        public void ArmyRankGift()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Copper = 0);
                EnterCity(game);
                game.Run("click " + UI + "btn_armyrank");
                const string Rank0 = UI + "ArmyRankUI/PageController/DragablePanel/PageContainer/0";
                game.WaitFor(Rank0 + "/rankCoin", "100");
                game.Run("click " + Rank0 + "/GiftBtn");
                game.WaitFor(Notice, "Rank pay received");
                game.WaitFor(Rank0 + "/LabelName", "Received");
                Assert.Equal(100u, Read(game, w => role.Copper));
            }
        }
    }
}
