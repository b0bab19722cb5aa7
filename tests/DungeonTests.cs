using System;
using System.Linq;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Dungeon exploration and the level-up reward chest.</summary>
    public class DungeonTests
    {
        const string Map = "GUI/MainUI/WorldMap", Dungeon = "CheckerMap0002";

        /// <summary>Login → main city with a role of the given level (the world map's sign-in of QuestsTests).</summary>
        static Role EnterCity(GameSession game, uint level = 1, Action<Role> setup = null) { return QuestsTests.EnterCity(game, level, setup); }

        /// <summary>City → the airship's world map → the Old Road's tile → enter: the dungeon's node map with its monster.</summary>
        internal static void EnterDungeon(GameSession game)
        {
            game.WaitFor("MainCity/Logic/NPCs", "Airship");
            game.Run("click MainCity/Logic/NPCs/Airship");
            game.WaitForLog("Player state");   // the map has set its tiles up and put the airship on the city's
            game.Run("click " + Map + "/MapTile2");
            game.WaitFor(Map + "/tipsUp", "Old Road");
            game.Run("click " + Map + "/EnterBtn");
            game.WaitFor(Dungeon + "/EventRoot", "Event_1_202");   // the Old Road's monster, on node 2
            game.WaitFor(Dungeon, "Checker");                     // the party on the entry node
        }

        // Into the Old Road from the world map (12902 → 13016); a swipe right walks the party to node 2 (12910),
        // whose monster is touched (13017) and fought (13018 → 13019, 13600): a new role loses to the Bandit Chief, who stays
        // on his node. Revived with a Phoenix Feather (12952) and at level 5 (GM commands), the party meets him again on its
        // way back from node 3 and beats him; the dungeon comes back without him, and its button takes the party to the city.
        [Fact]
        public void WalkFightAndGoBack()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                EnterDungeon(game);
                game.Run("drag " + Dungeon + "/Link/Node/Node1 " + Dungeon + "/Link/Node/Node2");   // a swipe from node 1 to node 2
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/LoseContent", "btn_OK");
                game.Run("click GUI/MainUI/FightUI/BattleResult/LoseContent/btn_OK");
                game.WaitFor("GUI/MainUI/CountDownUI", "funcQuickRevive");
                game.ChatLine("/GM 12 3101 1");
                game.Run("wait 3.5");
                game.Run("type GUI/MainUI/ChatUI/input /GM 2 2000 0");
                game.Run("click GUI/MainUI/ChatUI/Send");
                game.WaitFor("GUI/MainUI/MasterInfo/Level", "Lv. 5");
                game.Run("click GUI/MainUI/CountDownUI/funcQuickRevive");
                game.WaitFor("GUI/MainUI/CountDownUI", "no active object");
                game.Run("drag " + Dungeon + "/Link/Node/Node2 " + Dungeon + "/Link/Node/Node3");
                game.WaitForLog("Current Node: 3");
                game.DragUntilLog(Dungeon + "/Link/Node/Node3", Dungeon + "/Link/Node/Node2", "Current Node: 2");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                Assert.Equal(2u, game.Server.WithWorld(w => role.NodeId));
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor(Dungeon, "Checker");
                Assert.DoesNotContain("Event_1_202", game.Run("show " + Dungeon + "/EventRoot"));
                Assert.True(game.Server.WithWorld(w => role.BeatenEvents.Contains(202u)));
                game.WaitFor("GUI/MainUI/WarpCity", "Back to City");
                game.Run("click GUI/MainUI/WarpCity");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                Assert.Equal(game.Server.WithWorld(w => w.MainCityMapId), game.Server.WithWorld(w => role.MapId));
            }
        }

        // The Bandit Chief is too strong for a new role: the lost fight grounds the party with the revive countdown (12951);
        // reviving without the revive item asks to pay its crystal price, and without the crystals the game says so and
        // sends nothing. When the countdown ends (12951 state 1, sub-state 0) the party walks again, the monster still on its node.
        [Fact]
        public void ReviveWithoutCrystals()
        {
            using (var game = new GameSession())
            {
                Role role = EnterCity(game);
                EnterDungeon(game);
                game.Run("drag " + Dungeon + "/Link/Node/Node1 " + Dungeon + "/Link/Node/Node2");   // a swipe from node 1 to node 2
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/LoseContent", "btn_OK");
                game.Run("click GUI/MainUI/FightUI/BattleResult/LoseContent/btn_OK");
                Assert.Contains("countdown_revive", game.WaitFor("GUI/MainUI/CountDownUI", "funcQuickRevive"));
                game.Run("click GUI/MainUI/CountDownUI/funcQuickRevive");
                game.WaitFor("UIMsgCenter/MessageBox", "No Phoenix Feather in the bag: revive for 5 crystals?");
                game.Run("click UIMsgCenter/MessageBox/BtnYes");
                game.WaitFor("UIMsgCenter", "Not enough crystals to buy a Phoenix Feather.");
                Assert.True(game.Server.WithWorld(w => role.DungeonDead));
                game.WaitFor("GUI/MainUI/CountDownUI", "no active object");
                Assert.Contains("Event_1_202", game.Run("show " + Dungeon + "/EventRoot"));
                game.Run("drag " + Dungeon + "/Link/Node/Node2 " + Dungeon + "/Link/Node/Node1");
                game.WaitForLog("Current Node: 1");
                Assert.Equal(1u, game.Server.WithWorld(w => role.NodeId));
            }
        }

        // A quest done on entering a dungeon (scouting the Old Road) earns the level-up chest (14520): after the
        // congratulation, the chest opened shows the drawn silver 500 and pays it (14520); changing it for the gold one
        // without crystals (14521 → 4) asks the game's recharge question; back leads to the city.
        [Fact]
        public void LevelRewardChest()
        {
            const string Chest = "GUI/MainUI/LevelRewardUI";
            using (var game = new GameSession())
            {
                EnterCity(game, 1, r => r.Quests[2] = 0);
                EnterDungeon(game);
                game.WaitFor(Chest + "/MsgLabel", "Level reward chest");
                game.Run("click " + Chest + "/ItemsParent/Chest1");
                Assert.Contains("\"500\"", game.WaitFor(Chest + "/ItemsParent/Chest1", "levelreward_silver"));
                game.WaitFor("GUI/MainUI/MasterInfo/Coin", "\"1500\"");
                game.Run("click " + Chest + "/ReplaceBtn");
                game.WaitFor(Chest + "/MsgBox", "Pay 10 crystals to change it for the gold chest?");
                game.Run("click " + Chest + "/MsgBox/YesBtn");
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough crystals. Recharge now?");
                game.Run("click UIMsgCenter/MessageBox/BtnNo");
                game.Run("click " + Chest + "/BackBtn");
                game.WaitFor("UIMsgCenter", "500 coins are yours.");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
            }
        }

        // An elite picked in the list (the world map's black hole) warps into its map's dungeon (game play 2), where
        // the boss advice opens with the map's BossAdviseData row; its chest opens on the elite (13019) and the
        // fight is pushed (13600); back in the city the server marks the beaten elite done (12907 stat 0): the list no
        // longer enters it.
        [Fact]
        public void EliteRun()
        {
            const string Elite = "CheckerMap0011", List = "GUI/MainUI/EliteDungeonUI";
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 1, r => { r.ClearedMaps.Add(2); r.ClearedMaps.Add(3); });
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitFor(Map, "blackhold");
                game.Run("click " + Map + "/blackhole");
                game.WaitFor(List, "Rebel Vanguard");
                game.Run("click " + List + "/eliteDragCont/itemList/eliteTex1/item1");
                game.WaitFor(Elite + "/EventRoot", "Event_2_1102");   // the elite's chest on node 2
                game.WaitFor("GUI/MainUI/BossAdvise", "Boss Advice");
                game.Run("click GUI/MainUI/BossAdvise");
                game.WaitFor("GUI/MainUI/RecommendBossUI/BossTips", "The pack leader bites hard");
                game.Run("click GUI/MainUI/RecommendBossUI/CloseBtn");
                game.Run("drag " + Elite + "/Link/Node/Node1 " + Elite + "/Link/Node/Node2");
                game.WaitFor("GUI/MainUI/FightUI/BattleResult/WinContent", "icn_money");
                game.Run("click GUI/MainUI/FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor("GUI/MainUI/WarpCity", "Back to City");
                game.Run("click GUI/MainUI/WarpCity");
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                int warps = game.Server.ReceivedCommands.Count(c => c == Ids.WorldMapWarp);
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitFor(Map, "blackhold");
                game.Run("click " + Map + "/blackhole");
                game.WaitFor(List + "/eliteDragCont/itemList/eliteTex2", "Rebel Vanguard");   // the chapter's page made anew
                game.Run("click " + List + "/eliteDragCont/itemList/eliteTex2/item1");
                game.Run("wait 1");
                Assert.Equal(warps, game.Server.ReceivedCommands.Count(c => c == Ids.WorldMapWarp));
                Assert.Equal(game.Server.WithWorld(w => w.MainCityMapId), game.Server.WithWorld(w => role.MapId));
            }
        }

        // An elite wants 5 stamina: with less the game asks to buy stamina and nothing is sent.
        [Fact]
        public void EliteWithoutStamina()
        {
            const string List = "GUI/MainUI/EliteDungeonUI";
            using (var game = new GameSession())
            {
                Role role = EnterCity(game, 1, r => { r.ClearedMaps.Add(2); r.ClearedMaps.Add(3); r.Attr[World.AttrSp] = 3; });
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.Run("click MainCity/Logic/NPCs/Airship");
                game.WaitFor(Map, "blackhold");
                game.Run("click " + Map + "/blackhole");
                game.WaitFor(List + "/eliteDragCont/itemList/eliteTex1", "Rebel Vanguard");
                game.Run("click " + List + "/eliteDragCont/itemList/eliteTex1/item1");
                game.WaitFor("UIMsgCenter/MessageBox", "Not enough stamina for the sweep. Buy stamina?");
                Assert.Equal(1, game.Server.ReceivedCommands.Count(c => c == Ids.WorldMapWarp));   // the login's warp to the city only
            }
        }
    }
}
