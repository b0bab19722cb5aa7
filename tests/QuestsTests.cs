using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Quests and NPC dialogue, the world map, dungeons, the Babel tower and timed activities (issue 14).</summary>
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

        // Job 43: the activity list from its main button (14600) shows each activity's state and hours; entering one
        // the role's level is below (12902 with the activity → 14601 result 5) shows the game's level message.
        [Fact]
        public void ActivityListAndTooLowLevel()
        {
            using (var game = new GameSession())
            {
                EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                string list = game.WaitFor(Activities, "World Boss");
                Assert.Contains("All day", list);
                Assert.Contains("19:30 - 20:00", list);
                game.Run("click " + Activities + "/ActItem(Clone)#1");
                game.WaitFor("UIMsgCenter", "Reach level 10 to join this activity.");
            }
        }

        // Job 43: the rewards of missed activities from the activity list's button (14606): the world boss's last run is
        // over; its free reward (14607) pays money and experience and the row shows it taken.
        [Fact]
        public void DelayedActivityReward()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor("GUI/MainUI/Activity", "DelayedRewardBtn");   // shown once the list of missed ones is back
                game.Run("click GUI/MainUI/Activity/DelayedRewardBtn");
                string row = game.WaitFor("GUI/MainUI/ActivityDelayedReward", "World Boss(19:30 - 20:00)");
                Assert.Contains("Ended", row);
                Assert.Contains("Coins*500", row);   // the perfect reward
                game.Run("click GUI/MainUI/ActivityDelayedReward/FreeBtn");
                game.WaitFor("UIMsgCenter", "You got 100 Coins.");
                game.WaitFor("GUI/MainUI/ActivityDelayedReward", "Reward taken");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1100\"");
                Assert.True(game.Server.WithWorld(w => role.DelayedRewardsTaken.Contains(2u)));
            }
        }

        // Job 43: the world boss's results from the activity list once its boss is beaten (14600 start state 2 → 14605):
        // the top five by damage, the final strike and the role's own rank and money.
        [Fact]
        public void WorldBossResults()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, 10, r => r.BossDamage = 5000);
                game.Server.WithWorld(w =>
                {
                    Role rival = w.CreateRole(w.GetOrCreateAccount("rival@mail.test"), 1, "Rivala");
                    rival.BossDamage = 8000;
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

        // Job 43: the world boss entered from the activity list while it runs (12902 → 14601, its map's boss event, the
        // ranking 12954) shows the boss (BossInfo); it is fought on its node (13018 → 13600) and the ranking shows the
        // role's damage live.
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
            }
        }

        // Job 42: the Babel tower from the activity list (15101); its floor's fight (15103) is played as a battle
        // (13600), and after it the tower comes back with the win dialog and the next floor.
        [Fact]
        public void BabelFloorFight()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                game.Run("click GUI/MainUI/btn_activity");
                game.WaitFor(Activities, "Tower of Babel");
                game.Run("click " + Activities + "/ActItem(Clone)");
                game.WaitFor(Babel + "/NameLabel", "Floor 1");
                game.Run("click " + Babel + "/FightBtn");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor(Babel + "/WinPanelObj", "Tower Guard of floor 1 is beaten!");
                game.WaitFor(Babel + "/MyRecordLabel", "Best: floor 1");
                Assert.Equal(2, game.Server.WithWorld(w => role.TowerFloor));
            }
        }

        /// <summary>City → the airship opens the world map → the Old Road's tile → its sweep panel.</summary>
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

        // Job 39: the world map from the airship (12901 tiles), a cleared map's sweep (12906): start spends 5 stamina,
        // the gains show, finishing pays them to the role.
        [Fact]
        public void SweepClearedMap()
        {
            using (var game = new GameSession())
            {
                EnterCity(game, 1, r => r.ClearedMaps.Add(2));   // the Old Road was cleared before
                OpenSweep(game);
                game.Run("click " + Map + "/AutoDoAll/btnStart");
                game.WaitFor(Map + "/AutoDoAll/coin", "\"20\"");
                game.WaitFor("GUI/MainUI/MasterInfo/Strenth", "\"95\"");
                game.WaitFor(Map + "/AutoDoAll", "btnFinish");   // shown once the sweep's countdown has run out
                game.Run("click " + Map + "/AutoDoAll/btnFinish");
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1020\"");
            }
        }

        // Job 39: travel on the world map to another city (a map without a dungeon, 12901 type 1): its tile's tips, Enter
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

        // Job 39: the elite dungeons from the world map's black hole (12907 tells which elite maps are open and playable):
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
                Assert.Equal(11u, game.Server.WithWorld(w => role.MapId));   // the Wolf Den's map (the dungeon is job 40's)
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
