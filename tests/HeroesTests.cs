using System;
using System.Linq;
using CProto;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Heroes and growth: character info, barrack, tavern, formation, practice, tactics and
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

        static void EnterCity(GameSession game, int level = 16)
        {
            game.SignIn("bob@mail.test");
            game.WaitFor(UI + "MasterInfo", "Lv. " + level);
            // the city map is entered after the master shows (the master is made again then); act after that
            game.WaitForLog("In main city state entered.");
        }

        static T Read<T>(GameSession game, Func<World, T> f) { return game.Server.WithWorld(f); }

        /// <summary>Taps the button that opens the barrack or its tab, then the first hero there (Selene), and its
        /// button once it reads label: recruit (200 hero tokens) or join the team.</summary>
        static void TapFirstHero(GameSession game, string tab, string label)
        {
            game.Run("click " + tab);
            game.WaitFor(FirstHero, "Selene");
            game.Run("click " + FirstHero);
            game.WaitFor(Barrack + "BuddyInfo/BtnLabel", label);
            game.Run("click " + Barrack + "BuddyInfo/_btnOperator");
        }

        // The character button shows the role's page with its row's strength, intelligence and skill; a hero
        // recruited and joined has the next page with its row's values, reached by a swipe; the detail button opens the
        // page's attribute detail.
        [Fact]
        public void CharacterInfoShowsHeroAndDetail()
        {
            using (var game = new GameSession())
            {
                GiveRole(game, r => r.Attr[World.AttrBuddyToken] = 200);
                EnterCity(game);
                TapFirstHero(game, UI + "btn_team", "Recruit");
                TapFirstHero(game, Barrack + "RecruitedBtn", "Join team");
                game.WaitFor(Barrack + "BuddyInfo/BtnLabel", "Leave team");
                game.Run("click " + UI + "btn_character");
                const string Pages = UI + "CharactorInfo/PageController/DragablePanel/PageContainer/";
                string shown = game.WaitFor(Pages + "MainInfoPanel", "Bobby");
                Assert.Contains("OcupationName  \"Warrior\"", shown);
                Assert.Contains("Strength  \"20\"", shown);
                Assert.Contains("Strength  \"10\"", game.WaitFor(Pages + "MainInfoPanel(Clone)", "Selene"));
                game.Run("drag " + Pages + "MainInfoPanel(Clone) " + Pages + "MainInfoPanel");   // a swipe to the left
                game.WaitFor(UI + "CharactorInfo/PageController/PageBar/Grid/Dot(Clone)", "[Highlight]");
                game.Run("click " + Pages + "MainInfoPanel(Clone)/DetailBtn");
                Assert.Contains("PhyAtt  \"20\"", game.WaitFor(UI + "CharactorDetail", "Selene"));
            }
        }

        // Picking a hero in the barrack and recruiting it pays its price in hero tokens.
        [Fact]
        public void BarrackRecruitsHero()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Attr[World.AttrBuddyToken] = 250);
                EnterCity(game);
                TapFirstHero(game, UI + "btn_team", "Recruit");
                game.WaitFor(Barrack + "BuddyInfo/MyToken", "\"50\"");   // not the 250 it showed before
                Assert.Equal(8u, Read(game, w => role.Buddies.Single().BaseId));
            }
        }

        // A recruited hero's button joins the team, then leaves it; dismissing asks first and refunds tokens.
        [Fact]
        public void BarrackJoinLeaveDismiss()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Buddies.Add(new Buddy { RoleId = 50001, BaseId = 8 }));
                EnterCity(game);
                game.Run("click " + UI + "btn_team");
                game.WaitFor(FirstHero, "Gareth");   // the heroes still to recruit
                TapFirstHero(game, Barrack + "RecruitedBtn", "Join team");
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
                TapFirstHero(game, UI + "btn_team", "Recruit");
                game.WaitFor(Notice, "Not enough hero tokens. Go to the tavern?");
                game.Run("click " + YES);
                game.WaitFor(UI + "TavernUI", "Free draws left: 1");
                Assert.Empty(Read(game, w => role.Buddies.ToList()));
            }
        }

        // The tavern, opened from the barrack, draws for free once and adds the tokens won, which the card turned shows.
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
                game.Run("wait 1.2");   // their deal's move ends
                game.Run("click " + UI + "TavernUI/Card2");   // the card turned shows the tokens won
                Assert.Contains("Label  \"" + tokens + "\"", game.WaitFor(UI + "TavernUI/Card2", "[tavern_card_front]"));
            }
        }

        // The second formation opens with its formation tactic at level 10, reached here by the GM's experience
        // (the level-up asks for the tactics again); checking it and applying it makes it the role's active formation. The
        // team's hero dragged onto its second seat sits there, also when the screen is opened again.
        [Fact]
        public void FormationApply()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => { r.Level = 9; r.Buddies.Add(new Buddy { RoleId = 50001, BaseId = 8, InTeam = true }); });
                EnterCity(game, 9);
                Func<int> asked = () => game.Server.ReceivedCommands.Count(c => c == (ushort)COMMAND.CMD_TACTICS_INFO);
                int before = asked();
                game.ChatLine("/GM 2 4500 0");
                game.WaitFor(UI + "MasterInfo/Level", "Lv. 10");
                for (int i = 0; i < 50 && asked() == before; i++) game.Run("wait 0.2");   // the level-up's tactics answer opens it
                game.Run("wait 0.2");
                game.Run("click " + UI + "btn_formation");
                game.WaitFor(UI + "FormationUI/formationField/formationName", "Arrow");
                game.Run("click " + UI + "FormationUI/formationList/FormationItem(Clone)#1");
                game.WaitFor(UI + "FormationUI/formationField/formationName", "Wall");
                game.Run("click " + UI + "FormationUI/applyCollider");
                Assert.True(game.Server.WaitForCommand(Handlers.FormationApply, TimeSpan.FromSeconds(5)));
                game.Run("wait 0.5");
                Assert.Equal((ushort)2, Read(game, w => role.ActiveFormation));
                const string Seat = UI + "FormationUI/formationField/CellTable/FormationIconCell(Clone)#3";   // cell 3: the second seat
                game.Run("drag " + UI + "BuddyTeamUI/TeamTable/TeamBuddyCell(Clone) " + Seat);
                Assert.True(game.Server.WaitForCommand(Handlers.FormationModify, TimeSpan.FromSeconds(5)));
                game.Run("click " + UI + "FormationUI/btn_Close");
                game.Run("click " + UI + "btn_formation");
                game.WaitFor(Seat, "buddy_008(Clone)");   // Selene's figure
                Assert.Equal(50001u, Read(game, w => role.Formations[2].RoleIds[1]));
                game.Dispose();   // quit with the formation screen open: its view goes before the UI camera
                Assert.DoesNotContain("Exception", game.Log);
            }
        }

        // Training from the character screen in the crystal mode: asked first, then trained and paid. The training
        // screen outlives the character screen and closes by its own button.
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
                uint gained = Read(game, w => role.Attr[World.AttrStrengthAddV]);   // strength is its base and what it gained
                Assert.Equal(20 + gained, Read(game, w => role.Attr[World.AttrStrength]));
                game.WaitFor(UI + "PracticeUI/courage/maxLabel", "[FFFFFF]20[-][00FF00]+" + gained);
                game.Run("click " + UI + "btn_character");
                game.Run("click " + UI + "PracticeUI/btn_Close");
                game.WaitFor(UI + "PracticeUI", "no active object");
            }
        }

        // The Dan mode's check: without Dans in the bag nothing is sent and the game says so; with the GM's two Dans it
        // trains for one.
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
                game.ChatLine("/GM 12 4003 2");
                Assert.True(game.Server.WaitForCommand(IDDefine.CMD_GMCS_ID, TimeSpan.FromSeconds(5)));
                game.Run("wait 0.5");
                game.Run("click " + UI + "PracticeUI/btnTrain");
                game.WaitFor(Notice, "Civilian training: strength +");
                game.WaitFor(UI + "PracticeUI/DanCount", "Dans: 1");
            }
        }

        /// <summary>Lights the first star from the tactics screen with the role's 100 feats.</summary>
        static void LightFirstStar(GameSession game)
        {
            game.Run("click " + UI + "btn_skill");
            game.WaitFor(UI + "Tactics/StarManager/Have", "100");
            game.Run("click " + UI + "Tactics/StarManager/StarMap1(Clone)/node1");
            game.WaitFor(Notice, "Star lit");
        }

        // Lighting the next star of the first tactics spends feats and lights it; lacking the feats for the
        // second, the game offers crystals instead (feats / 150) and Yes lights it for them. On the formation tactics' tab
        // the star map gives way to the info panel, whose upgrade button, still in the cooldown the upgrades started,
        // offers to end it for a crystal and then upgrades the formation tactic; tab A brings the star map back.
        [Fact]
        public void TacticsLightsStar()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => { r.Attr[World.AttrContribution] = 100; r.Gold = 5; });   // feats (GM add_merit)
                EnterCity(game);
                LightFirstStar(game);
                game.WaitFor(UI + "Tactics/StarManager/Have", "0");
                game.Run("click " + UI + "Tactics/StarManager/StarMap1(Clone)/node2");
                game.WaitFor(Notice, "Not enough feats. Spend 2 crystal instead?");
                game.Run("click " + YES);
                game.WaitFor(UI + "MasterInfo/Money", "3");
                Assert.Equal(2u, Read(game, w => role.Tactics[1]));
                game.Run("click " + UI + "Tactics/typeBBg");
                game.WaitFor(UI + "Tactics/TacticsInfo/TacticsName", "Formation tactic 1");
                Assert.DoesNotContain("StarManager", game.Run("show " + UI + "Tactics"));
                game.Run("click " + UI + "Tactics/TacticsInfo/UpdateBtn");
                game.WaitFor(Notice, "Still cooling down. Spend 1 crystal to finish now?");
                game.Run("click " + YES);
                game.WaitFor(Notice, "Cooldown cleared");
                game.WaitFor(UI + "MasterInfo/Money", "2");
                game.Run("click " + UI + "Tactics/TacticsInfo/UpdateBtn");
                game.WaitFor(Notice, "Not enough feats. Spend 1 crystal instead?");
                game.Run("click " + YES);
                game.WaitFor(UI + "Tactics/TacticsInfo/TacticsLevel", "Lv.1");
                Assert.Equal(1u, Read(game, w => role.Tactics[11]));
                game.Run("click " + UI + "Tactics/typeABg");
                game.WaitFor(UI + "Tactics/StarManager/StarMap1(Clone)/node3", "star_point");
            }
        }

        // The formation tactics' tab lists the role's formation tactics and, under a lock, the next one to come.
        [Fact]
        public void TacticsTabShowsNextFormation()
        {
            using (var game = new GameSession())
            {
                GiveRole(game);
                EnterCity(game);
                game.Run("click " + UI + "btn_skill");
                game.WaitFor(UI + "Tactics/StarManager/Have", "0");
                game.Run("click " + UI + "Tactics/typeBBg");
                string next = game.WaitFor(UI + "Tactics/TacticsList/TacticsItem(Clone)#3", "[tactics_lock]");
                Assert.Contains("\"Formation tactic 4\"", next);
            }
        }

        // The army rank screen pays the reached rank's gift once.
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

        /// <summary>Opens the army rank screen's promotion steps and takes the exam of the next rank.</summary>
        static void TakeExam(GameSession game)
        {
            game.Run("click " + UI + "btn_armyrank");
            game.Run("click " + UI + "ArmyRankUI/upgradeBtn");
            game.Run("click " + UI + "UpgradeRankUI/btn_exam");
            game.Run("click " + UI + "RankTestUI/_btnExam");
        }

        // Promotion: with the next rank's requirements met (a lit star, main attribute 20) the exam passes; the
        // test is a fight in the rank's test map, and won it brings the role back to the steps, where the promotion makes
        // it a Corporal.
        [Fact]
        public void ArmyRankPromotion()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game, r => r.Attr[World.AttrContribution] = 100);
                EnterCity(game);
                LightFirstStar(game);
                game.Run("click " + UI + "btn_skill");
                TakeExam(game);
                game.WaitFor(UI + "RankTestUI/spritePass", "[armyrank_pass]");
                game.Run("click " + UI + "RankTestUI/btn_Close");
                game.Run("click " + UI + "UpgradeRankUI/btn_test");
                const string Map = "CheckerMap0031";
                game.WaitFor(Map + "/EventRoot", "Event_1_3102");
                game.Run("drag " + Map + "/Link/Node/Node1 " + Map + "/Link/Node/Node2");
                game.WaitFor(UI + "FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click " + UI + "FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor(Notice, "Test passed!");
                game.WaitFor(UI + "UpgradeRankUI/btn_test/passUI", "[armyrank_pass]");
                game.Run("click " + UI + "UpgradeRankUI/btn_upgrade");
                game.WaitFor(UI + "MasterInfo/armyRank", "Corporal");
                Assert.Equal(1u, Read(game, w => role.Attr[World.AttrArmyRank]));
            }
        }

        // The exam scores the share of the requirements met: without the star it fails at 50, shows the missing star,
        // and the role stays at the exam's step.
        [Fact]
        public void ArmyRankExamWithoutStar()
        {
            using (var game = new GameSession())
            {
                Role role = GiveRole(game);
                EnterCity(game);
                TakeExam(game);
                game.WaitFor(UI + "RankTestUI/spritePass", "[armyrank_failed]");
                Assert.Contains("score  \"50\"", game.Run("show " + UI + "RankTestUI"));
                string missing = game.Run("show " + UI + "RankTestUI/table/PageController/DragablePanel/PageContainer/RankExamPage(Clone)/item1");
                Assert.Contains("\"Stars lit\"", missing);
                Assert.Contains("[armyrank_unqualified]", missing);
                Assert.Equal(0, Read(game, w => role.ArmyRankStep));
            }
        }
    }
}
