using System;
using System.Linq;
using CProto;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Chat, friends, guilds and the arena (issue 16), each opened from the main city.</summary>
    public class SocialTests
    {
        const string UI = "GUI/MainUI/", Notice = "UIMsgCenter";

        static Role GiveRole(GameSession game, string account, string name, uint level = 1, uint copper = 1000)
        {
            return game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount(account);
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, name);
                r.Level = level;
                r.Copper = copper;
                return r;
            });
        }

        /// <summary>Signs in at the login screen and enters the main city.</summary>
        static void EnterCity(GameSession game, string account, string level = "1")
        {
            game.SignIn(account);
            game.WaitFor(UI + "MasterInfo", "Lv. " + level);
            game.WaitForLog("In main city state entered.");
        }

        // Job 47: a line said on the world channel comes back from the chat port to everyone on it; an empty
        // line is refused with the chat's own notice.
        [Fact]
        public void ChatWorldChannel()
        {
            using (var game = new GameSession())
            {
                GiveRole(game, "bob@mail.test", "Bobby");
                EnterCity(game, "bob@mail.test");
                game.Run("click " + UI + "ChatTable");
                game.Run("click " + UI + "ChatUI/Send");
                game.WaitFor(UI + "ChatUI/textList", "Enter some text first.");
                game.Run("type " + UI + "ChatUI/input hello all");
                game.Run("click " + UI + "ChatUI/Send");
                game.WaitFor(UI + "ChatUI/textList", "Bobby: hello all");
                Assert.Contains(game.Server.Sent, r => r.Channel == Channel.Chat && r.Cmd == IDDefine.CHAT_MESSAGESC_ID);
            }
        }

        // Job 48: adding a friend by name from the friends panel; an unknown name gets the game's message.
        [Fact]
        public void FriendsAddByName()
        {
            using (var game = new GameSession())
            {
                Role bob = GiveRole(game, "bob@mail.test", "Bobby");
                GiveRole(game, "cid@mail.test", "Cidney");
                EnterCity(game, "bob@mail.test");
                game.Run("click " + UI + "btn_friend");
                game.WaitFor(UI + "RelationshipUI", "AddBtn");
                game.Run("click " + UI + "RelationshipUI/AddBtn");
                game.WaitFor(UI + "RelationshipUI/relationshipBox", "NameInput");
                game.Run("type " + UI + "RelationshipUI/relationshipBox/NameInput Nobody");
                game.Run("click " + UI + "RelationshipUI/relationshipBox/OK");
                game.WaitFor(Notice, "There is no such player.");
                game.Run("click " + Notice + "/MessageBox/BtnYes");
                game.Run("click " + UI + "RelationshipUI/AddBtn");
                game.WaitFor(UI + "RelationshipUI/relationshipBox", "NameInput");
                game.Run("type " + UI + "RelationshipUI/relationshipBox/NameInput Cidney");
                game.Run("click " + UI + "RelationshipUI/relationshipBox/OK");
                game.WaitFor(UI + "RelationshipUI/playerList", "Cidney");
                Assert.Single(game.Server.WithWorld(w => bob.Relations[0].ToList()));
            }
        }

        // Job 45: founding a guild from the guild panel costs its copper; without a name the form's own
        // warning shows and nothing is sent.
        [Fact]
        public void GuildCreate()
        {
            using (var game = new GameSession())
            {
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30, copper: 1500000);
                EnterCity(game, "bob@mail.test", "30");
                game.Run("click " + UI + "btn_armygroup");
                game.Run("click " + UI + "ArmyGroupUI/CreateBtn");
                game.Run("click " + UI + "ArmyGroupInfo/OK");
                game.WaitFor(Notice, "Founding a guild needs level 30");
                Assert.DoesNotContain((ushort)CON_SSIDDEF.CMD_SSID_GANG_CREATECS, game.Server.ReceivedCommands);
                game.Run("type " + UI + "ArmyGroupInfo/NameBox Dragons");
                game.Run("click " + UI + "ArmyGroupInfo/OK");
                game.WaitFor(Notice, "Your guild is founded.");
                game.WaitFor(UI + "ArmyGroupUI/ManagerList", "Bobby");
                Assert.Equal("Dragons", game.Server.WithWorld(w => w.GangOf(bob).Name));
                Assert.Equal(500000u, game.Server.WithWorld(w => bob.Copper));
            }
        }

        // Job 44: the arena's rank list; tapping a rival challenges them, and the winner takes the higher place.
        [Fact]
        public void ArenaChallenge()
        {
            using (var game = new GameSession())
            {
                Role cid = GiveRole(game, "cid@mail.test", "Cidney");
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 5);
                EnterCity(game, "bob@mail.test", "5");
                game.Run("click " + UI + "btn_arena");
                game.WaitFor(UI + "ArenaUI/topListObj", "Cidney");
                game.Run("click " + UI + "ArenaUI/topListObj/HeroInfoPrefab(Clone)");
                Assert.True(game.Server.WaitForCommand((ushort)ARENA_MSG.MSG_DO_ARENA_PK_CS, TimeSpan.FromSeconds(10)));
                Assert.Equal(1, game.Server.WithWorld(w => (int)bob.ArenaRank));
                Assert.Equal("Bobby", game.Server.WithWorld(w => cid.ArenaRecords[0].Rival));
            }
        }

        // Job 46: a guild leader opens the guild battle from the handbook; the world map in its PvP mode offers a map
        // another guild holds; a bid its julong can't pay gets the game's notice, a bid it can is paid and listed.
        [Fact]
        public void TerritoryBid()
        {
            const string Hud = "GUI/CharacterHUDRoot";
            using (var game = new GameSession())
            {
                Role cid = GiveRole(game, "cid@mail.test", "Cidney", level: 30);
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30);
                Gang dragons = game.Server.WithWorld(w =>
                {
                    w.Territories[10103].Owner = w.CreateGang(cid, "Wolves").Id;
                    Gang g = w.CreateGang(bob, "Dragons");
                    g.Julong = 500;
                    return g;
                });
                EnterCity(game, "bob@mail.test", "30");
                game.Run("click " + UI + "WarpCity");
                game.WaitFor(UI + "BibleUI/FunctionPanel/Cell8", "Guild Battle");
                game.Run("click " + UI + "BibleUI/FunctionPanel/Cell8");
                game.WaitFor(Hud, "Misty Vale");   // the bars over the maps the guild may bid for
                game.Run("click " + UI + "WorldMap/MapTile3");
                game.WaitFor(UI + "WorldMap/CompeteBox/BidLabel", "200");
                game.Run("type " + UI + "WorldMap/CompeteBox/CountInput 900");
                game.Run("click " + UI + "WorldMap/CompeteBox/OK");
                game.WaitFor(Notice, "the guild must hold that many julong");
                game.Run("type " + UI + "WorldMap/CompeteBox/CountInput 250");
                game.Run("click " + UI + "WorldMap/CompeteBox/OK");
                game.WaitFor(Notice, "Your bid is placed.");
                game.WaitFor(Hud, "JulongLabel  \"250\"");
                game.Run("click " + UI + "WorldMap/BiddingBtn");
                game.Run("click " + UI + "BiddingUI/Tab1");
                string row = game.WaitFor(UI + "BiddingUI/List", "Defend  \"Wolves\"");
                Assert.Contains("Attack  \"Dragons\"", row);
                Assert.Equal(250, game.Server.WithWorld(w => dragons.Julong));
            }
        }

        // Job 46, the fight: with the war fighting, the challenger's member enters its map from the world map (its
        // advice on the battle screen); stepping onto the castle, where the holder's guard stands, brings the field's
        // supplies and buffs, the castle shows both guilds, and as many attackers as guards take it: the castle changes
        // hands, the result lists the ranking, and closing it leads back to the city.
        [Fact]
        public void TerritoryBattle()
        {
            const string Hud = "GUI/MainUI/PVPAGBattleUI", Map = "CheckerMap0103/Link/Node/Node";
            using (var game = new GameSession())
            {
                Role cid = GiveRole(game, "cid@mail.test", "Cidney", level: 30);
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30);
                uint dragons = game.Server.WithWorld(w =>
                {
                    w.TerritoryState = 1;
                    Territory t = w.Territories[10103];
                    t.Owner = w.CreateGang(cid, "Wolves").Id;
                    t.Challenger = w.CreateGang(bob, "Dragons").Id;
                    t.Bid = 250;
                    cid.MapId = 10103;   // the Wolves' leader guards the castle (node 2)
                    cid.NodeId = 2;
                    return t.Challenger;
                });
                EnterCity(game, "bob@mail.test", "30");
                game.Run("click " + UI + "WarpCity");
                game.WaitFor(UI + "BibleUI/FunctionPanel/Cell8", "Guild Battle");
                game.Run("click " + UI + "BibleUI/FunctionPanel/Cell8");
                game.WaitFor("GUI/CharacterHUDRoot", "BattleIcon  [attack]");   // the bar over the map the guild attacks
                game.Run("click " + UI + "WorldMap/MapTile3");
                game.WaitFor("CheckerMap0103/Checker", "Appearance");   // the party on the entry node
                game.Run("click " + Hud + "/ExplainBtn");
                game.WaitFor(Hud + "/ExplainTable/CastleLabel", "Hold the castle node");
                game.Run("click " + Hud + "/ExplainTable");
                game.Run("drag " + Map + "1 " + Map + "2");
                game.WaitFor(Hud + "/FoodLabel", "(-1/s)");   // the bid's 250 supplies, one used a second by the one attacker
                game.WaitFor(Hud + "/BuffCtl", "fightbuff_garrison");
                game.WaitFor(Hud + "/CastleLabel", "Castle: Dragons");
                game.WaitFor("GUI/CharacterHUDRoot/AGNodesInfoRoot", "cpName  \"Wolves\"");   // the castle: Bobby meets Cidney
                game.WaitFor(Hud + "/InfoTable/List", "Bobby");
                Assert.Equal(dragons, game.Server.WithWorld(w => w.Territories[10103].Owner));
                game.Run("click " + Hud + "/InfoTable/CloseBtn");   // closing the result leaves the field
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                Assert.Equal(game.Server.WithWorld(w => w.MainCityMapId), game.Server.WithWorld(w => bob.MapId));
            }
        }
    }
}
