using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Quests and NPC dialogue, the world map, dungeons, the Babel tower and timed activities.</summary>
    public class QuestsTests
    {
        const string Talk = "GUI/MainUI/InteractiveUI", Activities = "GUI/MainUI/Activity/ActList", Babel = "GUI/MainUI/BabelUI",
            Map = "GUI/MainUI/WorldMap";

        /// <summary>Login → main city with a role of the given level.</summary>
        internal static Role EnterCity(GameSession game, uint level = 1, Action<Role> setup = null)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("qa@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Questa");
                r.Level = level;
                setup?.Invoke(r);
                return r;
            });
            game.SignIn("qa@mail.test");
            game.WaitFor("GUI/MainUI/MasterInfo", "Lv. " + level);
            game.WaitForLog("In main city state entered.");
            return role;
        }

        // The airship is no NPC (its world map opens and closes, the city takes taps again); talk to the elder
        // (14501), read his quest and accept it (14503): the quest list shows it; its target is the captain: talking to
        // him offers it to hand in (14505), the award reaches the role's money and his talk offers his next quest.
        [Fact]
        public void AcceptQuestAndHandItIn()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("MainCity/Logic/NPCs", "Elder");
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitFor(Map, "CloseBtn");
                game.Run("wait 1");   // the camera turns to the airship first
                game.Run("click " + Map + "/CloseBtn");
                game.Run("click MainCity/Logic/NPCs/Elder");
                game.WaitFor(Talk + "/table", "A Word with the Captain");
                game.Run("wait 1");   // the camera turns to the NPC first
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.WaitFor(Talk + "/info", "The captain at the gate wants a word with you.");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("UIMsgCenter", "Captain Mira");
                game.Run("click GUI/MainUI/btn_quest");
                string list = game.WaitFor("GUI/MainUI/QuestUI", "The captain is still waiting at the gate.");
                Assert.Contains("MainTitle  \"A Word with the Captain\"", list);
                game.Run("click GUI/MainUI/QuestUI/btn_Close");
                game.Run("click MainCity/Logic/NPCs/Captain");
                game.WaitFor(Talk + "/table", "[question]");   // the hand-in mark
                game.Run("wait 1");
                game.Run("click " + Talk + "/table/Quest(Clone)");
                game.Run("click " + Talk + "/info/AcceptBtn");
                game.WaitFor("UIMsgCenter", "[questaccomplish]");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1200\"");
                game.WaitFor(Talk + "/table", "Scout the Old Road");   // the captain's next quest, told with the hand-in (14502)
                Assert.True(game.Server.WithWorld(w => role.SubmittedQuests.Contains(1u) && !role.Quests.ContainsKey(1u)));
            }
        }

        // The quest board (building 5): a quest taken there (14503) shows on the board as taken and is handed in
        // from its detail (14505); a star draw without crystals shows the game's recharge question; a reset (14510) draws
        // the board anew; the close button gives the city back.
        [Fact]
        public void QuestBoard()
        {
            const string Board = "GUI/MainUI/BulletinBoardUI", Row = Board + "/questList/RandomQuestItem(Clone)";
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("MainCity/Logic/NPCs", "Board");
                game.Run("click MainCity/Logic/NPCs/Board");
                game.WaitFor(Board, "The Elder's Letter");
                game.Run("click " + Row + "/QuestItem");
                game.Run("click " + Board + "/detail/AcceptBtn");
                game.WaitFor(Row + "/QuestItem", "Background");   // the taken quest's mark
                Assert.True(game.Server.WithWorld(w => role.Quests.ContainsKey(101u)));
                game.Run("click " + Row + "/QuestItem");
                game.Run("click " + Board + "/detail/AcceptBtn");
                for (int i = 0; i < 50 && !game.Server.WithWorld(w => role.SubmittedQuests.Contains(101u)); i++) game.Run("wait 0.2");
                Assert.True(game.Server.WithWorld(w => role.SubmittedQuests.Contains(101u)));
                game.Run("click " + Row + "#1/Button");
                game.WaitFor("UIMsgCenter/MessageBox", "Drawing the stars again costs 10 gold, and you have too little. Recharge?");
                game.Run("click UIMsgCenter/MessageBox/BtnNo");
                game.Run("click " + Board + "/ResetBtn");
                game.WaitFor(Board + "/ResetCountLabel", "Resets left: 8");
                Assert.DoesNotContain(101u, game.Server.WithWorld(w => role.SubmittedQuests.ToArray()));   // it may be taken again
                game.Run("click " + Board + "/CloseBtn");
                game.Run("click MainCity/Logic/NPCs/Elder");
                game.WaitFor(Talk + "/table", "A Word with the Captain");
            }
        }

        // The activity list from its main button (14600) shows each activity's state and hours: the timed ones run
        // every hour (at 19:10 the world boss next runs 19:30 - 20:00, the lord boss 19:15 - 19:30); entering one the
        // role's level is below (12902 with the activity → 14601 result 5) shows the game's level message. When a run
        // begins, the list shows it open.
        [Fact]
        public void ActivityListAndTooLowLevel()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(19).AddMinutes(10));
                EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                string list = game.WaitFor(Activities, "Lord Boss");
                Assert.Contains("All day", list);
                Assert.Contains("19:30 - 20:00", list);
                Assert.Contains("19:15 - 19:30", list);
                game.Run("click " + Activities + "/ActItem(Clone)#1");
                game.WaitFor("UIMsgCenter", "Reach level 10 to join this activity.");
                game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(19).AddMinutes(16));
                game.WaitFor(Activities + "/ActItem(Clone)#6", "Open now");   // the lord boss's run began: told on the next heartbeat (14602)
            }
        }

        // The rewards of missed activities from the activity list's button (14606): the world boss's last run is
        // over; its free reward (14607) pays money and experience and the row shows it taken; its close button closes it.
        [Fact]
        public void DelayedActivityReward()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(20).AddMinutes(10));
                Role role = EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor("GUI/MainUI/Activity", "World Boss");   // opened (its button is hidden until the list of missed ones is back)
                game.WaitFor("GUI/MainUI/Activity", "DelayedRewardBtn");
                game.Run("click GUI/MainUI/Activity/DelayedRewardBtn");
                string row = game.WaitFor("GUI/MainUI/ActivityDelayedReward", "World Boss(19:30 - 20:00)");
                Assert.Contains("Ended", row);
                Assert.Contains("Coins*500", row);   // the perfect reward
                game.Run("click GUI/MainUI/ActivityDelayedReward/FreeBtn");
                game.WaitFor("UIMsgCenter", "You got 100 Coins.");
                game.WaitFor("GUI/MainUI/ActivityDelayedReward", "Reward taken");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1100\"");
                Assert.True(game.Server.WithWorld(w => role.DelayedRewardsTaken.Contains(2u)));
                game.Run("click GUI/MainUI/ActivityDelayedReward/btn_Close");
                game.WaitFor("GUI/MainUI/ActivityDelayedReward", "no active object");
            }
        }

        // The world boss's results from the activity list once its boss is beaten (14600 start state 2 → 14605):
        // the top five by damage, the final strike and the role's own rank and money.
        [Fact]
        public void WorldBossResults()
        {
            using (var game = new GameSession())
            {
                game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(12).AddMinutes(10));   // its last run 11:30 - 12:00
                DateTime run = DateTime.Today.AddHours(11.5);
                EnterCity(game, 10, r => { r.BossDamage = 5000; r.BossMap = 21; r.BossRun = run; });
                game.Server.WithWorld(w =>
                {
                    Role rival = w.CreateRole(w.GetOrCreateAccount("rival@mail.test"), 1, "Rivala");
                    rival.BossDamage = 8000;
                    rival.BossMap = 21;
                    rival.BossRun = run;
                    Role old = w.CreateRole(w.GetOrCreateAccount("old@mail.test"), 1, "Oldie");   // an earlier run's
                    old.BossDamage = 9000;
                    old.BossMap = 21;
                    old.BossRun = run.AddHours(-1);
                    return rival;
                });
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor(Activities, "World Boss");
                game.Run("click " + Activities + "/ActItem(Clone)#1");
                string ranks = game.WaitFor("GUI/MainUI/KillBossRankUI", "Final strike: Rivala");
                Assert.Matches("Top1\\s+Ranking\\s+\"1\"\\s+Name\\s+\"Rivala\"\\s+Reward1\\s+\"800\"", ranks);
                Assert.Matches("SelfItem\\s+Ranking\\s+\"2\"\\s+Name\\s+\"Questa\"\\s+Reward1\\s+\"500\"", ranks);
                Assert.Matches("Top3\\s+Ranking\\s+\"-\"", ranks);   // an empty place
            }
        }

        // The world boss entered from the activity list while it runs (12902 → 14601, its map's boss event, the
        // ranking 12954) shows the boss (BossInfo); it is fought on its node (13018 → 13019, 13600) and the ranking shows the
        // role's damage live. The boss stays: the party walks back a node and on to it again for a second fight.
        [Fact]
        public void WorldBossFight()
        {
            const string Peak = "CheckerMap0021", Ranking = "GUI/MainUI/PVPWorldBossUI/List";
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 10);
                game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(19.75));   // 19:45, the boss's half hour
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor(Activities, "World Boss");
                game.Run("click " + Activities + "/ActItem(Clone)#1");
                game.WaitFor(Peak + "/EventRoot", "Event_1_2102");
                game.WaitForLog("Dungeon state entered.");
                game.WaitFor("GUI/MainUI/PVPWorldBossUI/BossInfo", "Frost Dragon");
                game.Run("drag " + Peak + "/Link/Node/Node1 " + Peak + "/Link/Node/Node2");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                string row = game.WaitFor(Ranking, "Questa");
                Assert.Matches("Rank\\s+\"1\"\\s+Hurt\\s+\"40\"\\s+HurtPer\\s+\"100%\"", row);
                Assert.Equal(40u, game.Server.WithWorld(w => role.BossDamage));
                game.DragUntilLog(Peak + "/Link/Node/Node2", Peak + "/Link/Node/Node1", "Current Node: 1");
                game.DragUntilLog(Peak + "/Link/Node/Node1", Peak + "/Link/Node/Node2", "Current Node: 2");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor(Ranking, "\"80\"");
                Assert.Equal(80u, game.Server.WithWorld(w => role.BossDamage));
            }
        }

        /// <summary>At the given minute of the stand-in's clock: city → the activity list → the activity of that row entered
        /// (12902 → 14601) with its map's screen (that part shown); its map's monster on node 2 is fought and won.</summary>
        static Role PlayActivity(GameSession game, uint level, int minute, int row, string map, string ui, string part)
        {
            game.Server.WithWorld(w => w.Now = DateTime.Today.AddHours(12).AddMinutes(minute));
            Role role = EnterCity(game, level);
            game.Run("click GUI/MainUI/btn_activity");
            game.WaitFor(Activities, "Lord Boss");
            game.Run("click " + Activities + "/ActItem(Clone)#" + row);
            game.WaitFor(map + "/EventRoot", "Event_1_");
            game.WaitFor("GUI/MainUI/" + ui, part);
            game.Run("drag " + map + "/Link/Node/Node1 " + map + "/Link/Node/Node2");
            game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
            game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
            return role;
        }

        // The crystal war (the stand-in runs it at :00 - :15 each hour) shows its ranking on entering (12953, the
        // role not in it yet); its guardian beaten, the crystals are the role's mine coins and the ranking shows them.
        [Fact]
        public void CrystalWar()
        {
            using (var game = new GameSession())
            {
                Role role = PlayActivity(game, 20, 5, 2, "CheckerMap0023", "PVPCrystalUI", "selfRank");
                string ranking = game.WaitFor("GUI/MainUI/PVPCrystalUI/Rank1", "Questa");
                Assert.Matches("name\\s+\"Questa\"\\s+rank\\s+\"1\"\\s+minecoin\\s+\"10\"\\s+streak\\s+\"1\"", ranking);
                Assert.Equal(10u, game.Server.WithWorld(w => role.Attr[(int)CProto.CONSTANT.LIFEATT_MINECOIN]));
            }
        }

        // The lord boss (at :15 - :30) shows its map's screen with the rest of its run (12956: 10 minutes at :20);
        // the lord beaten, the kill's screen (12951 reason 11) leads back to the city. The gang boss asks for a gang; with
        // the guild founded after that fight (its perks are there), the gang boss's win pays money; then its row in the
        // guild's activity page shows the results and the game's "already beaten" (14601 result 6), with no warp; in the next
        // hour's run the boss is fought again.
        [Fact]
        public void LordBossAndGangBoss()
        {
            const string Win = "GUI/MainUI/FightUI/BattleResult/WinContent";
            using (var game = new GameSession())
            {
                Role role = PlayActivity(game, 30, 20, 6, "CheckerMap0022", "PVPLordBossUI", "TimeLabel  \"00:");   // the countdown (10 minutes at most)
                game.WaitFor("GUI/MainUI/KillLordBossUI", "WarpCityBtn");
                game.Run("click GUI/MainUI/KillLordBossUI/WarpCityBtn");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.Run("click GUI/MainUI/btn_activity");
                game.Run("click " + Activities + "/ActItem(Clone)#5");
                game.WaitFor("UIMsgCenter", "Join a gang first.");
                game.ChatLine("/GM 0 1000000 0");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "1000k");
                game.Run("click GUI/MainUI/btn_armygroup");
                game.Run("click GUI/MainUI/ArmyGroupUI/CreateBtn");
                game.Run("type GUI/MainUI/ArmyGroupInfo/NameBox Dragons");
                game.Run("click GUI/MainUI/ArmyGroupInfo/OK");
                game.WaitFor("GUI/MainUI/ArmyGroupUI/ManagerList", "Questa");
                game.Run("click GUI/MainUI/btn_armygroup");   // closed, the activity list is back
                game.Run("click " + Activities + "/ActItem(Clone)#5");
                game.WaitFor("CheckerMap0025/EventRoot", "Event_1_");
                game.WaitForLog("Dungeon state entered.");
                uint copper = game.Server.WithWorld(w => role.Copper);
                game.Run("drag CheckerMap0025/Link/Node/Node1 CheckerMap0025/Link/Node/Node2");
                game.WaitFor(Win, "icn_money");
                Assert.Contains("Amount  \"20\"", game.Run("show " + Win));
                Assert.Equal(copper + 20, game.Server.WithWorld(w => role.Copper));
                game.Run("click " + Win + "/btn_OK");
                game.WaitFor("GUI/MainUI/WarpCity", "Back to City");
                game.Run("click GUI/MainUI/WarpCity");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.WaitFor("GUI/MainUI/ArmyGroupUI/Top2", "RecordTab");   // the guild's page, opened before the fight, is back
                game.Run("click GUI/MainUI/ArmyGroupUI/Top2/RecordTab");
                game.WaitFor("GUI/MainUI/ArmyGroupActivity/ActList", "Boss beaten");
                game.Run("click GUI/MainUI/ArmyGroupActivity/ActList/ActItemObj(Clone)");
                game.WaitFor("UIMsgCenter", "The boss is already beaten.");
                game.WaitFor("GUI/MainUI/KillBossRankUI", "Questa");
                Assert.Equal(game.Server.WithWorld(w => w.MainCityMapId), game.Server.WithWorld(w => role.MapId));
                game.Server.WithWorld(w => w.Now = w.Now.Value.AddHours(1));   // the next hour's run: its boss is back
                game.Run("click GUI/MainUI/KillBossRankUI/btn_Close");   // the guild's page is back: closed and opened again
                game.Run("click GUI/MainUI/btn_armygroup");
                game.Run("click GUI/MainUI/btn_armygroup");
                game.WaitFor("GUI/MainUI/ArmyGroupUI/Top2", "RecordTab");
                game.Run("click GUI/MainUI/ArmyGroupUI/Top2/RecordTab");
                game.WaitFor("GUI/MainUI/ArmyGroupActivity/ActList", "Gang Boss");
                game.Run("click GUI/MainUI/ArmyGroupActivity/ActList/ActItemObj(Clone)");
                game.WaitFor("CheckerMap0025/EventRoot", "Event_1_");
            }
        }

        /// <summary>City → the activity list → the Babel tower (15101) on its first floor.</summary>
        static void OpenBabel(GameSession game)
        {
            game.Run("click GUI/MainUI/btn_activity");
            game.WaitFor(Activities, "Tower of Babel");
            game.Run("click " + Activities + "/ActItem(Clone)");
            game.WaitFor(Babel + "/NameLabel", "Floor 1");
        }

        /// <summary>The tower's fight (15103, played as a 13600 battle) until its win shows, closed.</summary>
        static void FightFloor(GameSession game)
        {
            game.ClickUntilLog(Babel + "/FightBtn", "Battle result shown.");
            game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "btn_OK");
            game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
        }

        // Auto climb (15104) before a block of five floors is cleared is refused with the game's message. The
        // tower's floors are fought (15103) one after another; beating floor 5 earns its block's gem. A reset
        // (15102) costs the crystals the screen asks (100) and brings the role back to floor 1, where the first floor
        // cell is marked: a tap takes the gem (15106, a Ruby); auto climb (15104) takes the role past the cleared block
        // to floor 6. The ranking (15107) shows the role's best floor.
        [Fact]
        public void BabelClimbGemResetAutoAndRank()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 30, r => r.Gold = 100);
                OpenBabel(game);
                game.Run("click " + Babel + "/AutoBtn");
                game.WaitFor("UIMsgCenter", "Auto climb goes only through the blocks of five floors you have cleared.");
                for (int floor = 1; floor <= 5; floor++)
                {
                    FightFloor(game);
                    game.WaitFor(Babel + "/WinPanelObj", "of floor " + floor + " is beaten!");
                    game.Run("click " + Babel + "/WinPanelObj/CloseBtn");
                }
                game.Run("click " + Babel + "/ResetBtn");
                game.WaitFor("UIMsgCenter/MessageBox", "Reset the tower to floor 1 for 100 crystals?");
                game.Run("click UIMsgCenter/MessageBox/BtnYes");
                game.WaitFor(Babel + "/NameLabel", "Floor 1");
                game.WaitFor("GUI/MainUI/MasterInfo/Money", "\"0\"");
                string cell = Babel + "/FloorList/PageController/DragablePanel/PageContainer/BabelFloorPanel(Clone)/Cell1";
                game.WaitFor(cell, "RewardMark");
                game.Run("click " + cell);
                game.WaitFor("UIMsgCenter", "Reward received.");
                Assert.Equal(3, game.Server.WithWorld(w => World.CountOf(role, World.TowerGem)));   // the starter's two and this one
                game.Run("click " + Babel + "/AutoBtn");
                game.WaitFor(Babel + "/NameLabel", "Floor 6");
                game.Run("click " + Babel + "/RankBtn");
                string rank = game.WaitFor("GUI/MainUI/BabelRankUI/SelfItem", "Questa");
                Assert.Contains("RecordLabel  \"Floor 5\"", rank);
                Assert.Equal(1, game.Server.WithWorld(w => role.TowerResets));
            }
        }

        /// <summary>City → the airship opens the world map → the Old Road's tile with its tips, then its sweep panel.</summary>
        static void OpenSweep(GameSession game)
        {
            game.WaitFor("MainCity/Logic/NPCs", "Airship");
            game.Run("click MainCity/Logic/NPCs/Airship");
            game.WaitFor(Map, "MapTile2");
            game.Run("wait 1");   // the map sets its tiles up
            game.Run("click " + Map + "/MapTile2");
            game.WaitFor(Map + "/tipsUp", "Old Road");
            game.Run("click " + Map + "/AutoDoAllUpBtn");
            game.WaitFor(Map + "/AutoDoAll", "btnStart");
        }

        // Beating the Old Road's boss clears it (12905: it can be swept, 12903: the Misty Vale opens); back on the
        // world map (12901) its sweep (12906) starts for 5 stamina, the gains show and finishing pays them to the role;
        // the sweep panel closed, the Misty Vale is entered.
        [Fact]
        public void BeatBossThenSweep()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 10);   // strong enough for the Bandit Chief (level 5)
                DungeonTests.EnterDungeon(game);
                game.Run("drag CheckerMap0002/Link/Node/Node1 CheckerMap0002/Link/Node/Node2");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor("GUI/MainUI/WarpCity", "Back to City");
                game.Run("click GUI/MainUI/WarpCity");
                OpenSweep(game);
                game.Run("click " + Map + "/AutoDoAll/btnStart");
                game.WaitFor(Map + "/AutoDoAll/coin", "\"20\"");
                game.WaitFor("GUI/MainUI/MasterInfo/Strenth", "\"95\"");
                game.WaitFor(Map + "/AutoDoAll", "btnFinish");   // shown once the sweep's countdown has run out
                game.Run("click " + Map + "/AutoDoAll/btnFinish");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1120\"");   // the boss's 100 and the sweep's 20
                game.Run("click " + Map + "/AutoDoAll/btnClose");   // the sweep panel closed, the map's tiles take taps again
                game.Run("click " + Map + "/MapTile3");
                game.WaitFor(Map + "/tipsUp", "Misty Vale");   // open now
                game.Run("click " + Map + "/EnterBtn");
                game.WaitFor("CheckerMap0003/EventRoot", "Event_1_302");
                Assert.Equal(new uint[] { 2 }, game.Server.WithWorld(w => role.ClearedMaps.ToArray()));
            }
        }

        // Travel on the world map to another city (a map without a dungeon, 12901 type 1): its tile's tips, Enter
        // flies the airship there and zooms in (the tweens call the view back), the warp (12902) moves the role and the
        // city is entered anew, and the map closes.
        [Fact]
        public void TravelToAnotherCity()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitForLog("Player state");   // the map has set its tiles up and put the airship on the city's
                game.Run("click " + Map + "/MapTile4");
                game.WaitFor(Map + "/tipsUp", "A port city on the eastern coast.");
                game.Run("click " + Map + "/EnterBtn");
                game.WaitFor(Map, "no active object");
                Assert.Equal(2, game.Log.Split("In main city state entered.").Length - 1);
                Assert.Equal(4u, game.Server.WithWorld(w => role.MapId));
            }
        }

        // The elite dungeons from the world map's black hole (12907 tells which elite maps are open and playable):
        // the chapter's page shows its monster groups; picking one warps to its map (12902).
        [Fact]
        public void EliteDungeonList()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 1, r => { r.ClearedMaps.Add(2); r.ClearedMaps.Add(3); });   // the Wolf Den is open
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitFor(Map, "blackhold");   // the black hole's effect: elite dungeons are open
                game.Run("click " + Map + "/blackhole");
                string page = game.WaitFor("GUI/MainUI/EliteDungeonUI", "Rebel Vanguard");
                Assert.Contains("The Wild North", page);   // the chapter's title
                game.Run("click GUI/MainUI/EliteDungeonUI/eliteDragCont/itemList/eliteTex1/item1");
                for (int i = 0; i < 50 && game.Server.WithWorld(w => role.MapId) != 11; i++) game.Run("wait 0.2");
                Assert.Equal(11u, game.Server.WithWorld(w => role.MapId));   // the Wolf Den's map
            }
        }

        // Too little stamina for a sweep: the game's own question to buy stamina, and nothing is sent.
        [Fact]
        public void SweepWithoutStamina()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 1, r => { r.ClearedMaps.Add(2); r.Attr[World.AttrSp] = 3; });
                OpenSweep(game);
                game.Run("click " + Map + "/AutoDoAll/btnStart");
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough stamina for the sweep. Buy stamina?");
                Assert.Equal(0u, game.Server.WithWorld(w => role.SweepMap));
            }
        }
    }
}
