using System;
using System.Linq;
using CProto;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Chat, friends, guilds, the territory war and the arena, each opened from the main city.</summary>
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

        /// <summary>Bobby (level 30) leads the guild Dragons, set up further by setup, and opens its pages from the city.</summary>
        static Gang OpenOwnGuild(GameSession game, Action<World, Gang> setup)
        {
            Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30);
            Gang dragons = game.Server.WithWorld(w =>
            {
                Gang g = w.CreateGang(bob, "Dragons");
                setup(w, g);
                return g;
            });
            EnterCity(game, "bob@mail.test", "30");
            game.Run("click " + UI + "btn_armygroup");
            return dragons;
        }

        /// <summary>Taps path and lets the game run until waitPath shows what.</summary>
        static string Tap(GameSession game, string path, string waitPath, string what)
        {
            game.Run("click " + path);
            return game.WaitFor(waitPath, what);
        }

        /// <summary>Signs in at the login screen and enters the main city.</summary>
        static void EnterCity(GameSession game, string account, string level = "1")
        {
            game.SignIn(account);
            game.WaitFor(UI + "MasterInfo", "Lv. " + level);
            game.WaitForLog("In main city state entered.");
        }

        // A line said on the world channel comes back from the chat port to everyone on it; an empty
        // line is refused with the chat's own notice; the guild channel (the drop-down) is refused outside a guild.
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
                game.Run("click " + UI + "ChatUI/popupList");
                game.Run("click " + UI + "ChatUI/popupList/Drop-down List/chat_teamchannel");
                game.Run("wait 3");   // the chat's own pause between lines
                game.Run("type " + UI + "ChatUI/input hello guild");
                game.Run("click " + UI + "ChatUI/Send");
                game.WaitFor(UI + "ChatUI/textList", "You are not in a guild.");
                game.Run("click " + UI + "ChatUI/btn_Close");   // closed by its own button, the chat button opens it again
                Tap(game, UI + "ChatTable", UI + "ChatUI", "Send");
            }
        }

        // The trumpet: one used from the bag opens its box (12220); what is typed there shows on the banner.
        [Fact]
        public void TrumpetFromBag()
        {
            using (var game = new GameSession())
            {
                Role bob = GiveRole(game, "bob@mail.test", "Bobby");
                int slot = game.Server.WithWorld(w => w.Place(bob.Bag, bob.BagSize, 3201, 1)[0]);   // as /GM 12 3201 1 gives it
                string Cell = UI + "ItemBagUI/BagPages/ItemBagPage(Clone)#0/Table/ItemBagCell(Clone)#" + slot;
                EnterCity(game, "bob@mail.test");
                Tap(game, UI + "ButtonController/BagFunction", Cell, "item3201");
                Tap(game, Cell, UI + "TextTip", "Trumpet");
                Tap(game, UI + "TextTip/Button", UI + "TrumpetUI", "input");
                game.Run("type " + UI + "TrumpetUI/input Hear me");
                Tap(game, UI + "TrumpetUI/Submit", UI + "Trumpet", "[Bobby]:[FEFA92]Hear me");
                Assert.Contains((ushort)CONSTANT.USE_TRUMPETSC, game.Server.Sent.Select(r => r.Cmd));
                Assert.Equal(0, game.Server.WithWorld(w => World.CountOf(bob, 3201)));
            }
        }

        // Adding a friend by name from the friends panel; an unknown name gets the game's message.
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
                // the enemies tab: an enemy added there leaves the friends; its row's menu removes it
                game.Run("click " + UI + "RelationshipUI/titleTrans/Enemies");
                game.Run("click " + UI + "RelationshipUI/AddBtn");
                game.Run("type " + UI + "RelationshipUI/relationshipBox/NameInput Cidney");
                Tap(game, UI + "RelationshipUI/relationshipBox/OK", UI + "RelationshipUI/playerList", "Cidney");
                Tap(game, UI + "RelationshipUI/playerList/RelationshipItem(Clone)", UI + "RelationshipTip/Panel", "Remove");
                game.Run("click " + UI + "RelationshipTip/Panel/Button(Clone)");
                Assert.True(game.Server.WaitForCommand((ushort)GAME_CMD.MSG_RELATION_OPCS, TimeSpan.FromSeconds(10)));
                game.Run("wait 1");
                Assert.DoesNotContain("Cidney", game.Run("show " + UI + "RelationshipUI/playerList"));
                Assert.True(game.Server.WithWorld(w => bob.Relations[0].Count == 0 && bob.Relations[1].Count == 0));
                // Cidney, online and in none of the lists: her row among the nearby players opens her window with its captions
                using (var cid = new GameSession(server: game.Server))
                {
                    EnterCity(cid, "cid@mail.test");
                    game.Run("click " + UI + "RelationshipUI/titleTrans/Friends");   // the find button is the friends tab's
                    Tap(game, UI + "RelationshipUI/FindBtn", UI + "PlayersNearby", "Cidney");
                    Tap(game, UI + "PlayersNearby/PlayersNearbyItem(Clone)", UI + "CharactorInfo/BtnLeaveTeam", "Add friend");
                    Assert.Contains("Whisper", game.Run("show " + UI + "CharactorInfo/TrainBtn"));
                }
            }
        }

        // The leader accepts an application from the applications screen; the member's row menu makes the new
        // member an officer.
        [Fact]
        public void GuildAcceptAndPromote()
        {
            using (var game = new GameSession())
            {
                Role cid = GiveRole(game, "cid@mail.test", "Cidney");
                Gang dragons = OpenOwnGuild(game, (w, g) => g.Applicants.Add(cid.RoleId));   // Cidney's application (her tap on its join button)
                game.WaitFor(UI + "ArmyGroupUI/ApplyLabel", "Applications(1)");
                Tap(game, UI + "ArmyGroupUI/DisableApplyBtn", UI + "ApplyForIUI", "Cidney");
                Tap(game, UI + "ApplyForIUI/List/ApplyForItem(Clone)/AgreeBtn", Notice, "The application is accepted.");
                game.Run("click " + UI + "ApplyForIUI/CloseBtn");
                Tap(game, UI + "ArmyGroupUI/Top2/MemberTab", UI + "ArmyGroupUI/ManagerList", "Cidney");
                Tap(game, UI + "ArmyGroupUI/ManagerList/AGManagerItem(Clone)#1", UI + "RelationshipTip/Panel", "Make officer");
                Tap(game, UI + "RelationshipTip/Panel/Button(Clone)", Notice + "/MessageBox", "Make Cidney an officer?");
                Tap(game, Notice + "/MessageBox/BtnYes", UI + "ArmyGroupUI/ManagerList", "Officer");
                Assert.Equal(new[] { cid.RoleId }, game.Server.WithWorld(w => dragons.Officers.ToArray()));
                Assert.Equal(dragons.Id, game.Server.WithWorld(w => cid.Attr[World.AttrGangId]));
            }
        }

        // Founding a guild from the guild panel costs its copper; without a name the form's own
        // warning shows and nothing is sent. The role plays its first battle first, as a new role does (the
        // master it started with is replaced then), and its guild page shows it.
        [Fact]
        public void GuildCreate()
        {
            using (var game = new GameSession())
            {
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30, copper: 1500000);
                game.Server.WithWorld(w => bob.Attr[World.AttrIsTempRole] = 1);
                game.SignIn("bob@mail.test");
                game.PlayFirstBattle();
                game.WaitFor("MainCity/Logic/NPCs", "Airship");
                game.WaitFor(UI + "MasterInfo/Coin", "1500k");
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
                Assert.Equal(500020u, game.Server.WithWorld(w => bob.Copper));
            }
        }

        // A donation of julong (what /GM 12 3202 n's tokens give) raises the guild's reputation; reaching the next
        // perk's (GangBuffData) raises its level, which the welfare page shows with that perk open.
        [Fact]
        public void GuildDonationRaisesLevel()
        {
            using (var game = new GameSession())
            {
                OpenOwnGuild(game, (w, g) => w.FindRole("Bobby").Attr[World.AttrJulong] = 150);
                game.WaitFor(UI + "ArmyGroupUI/ManagerList", "Bobby");
                game.Run("click " + UI + "ArmyGroupUI/DonateBtn");
                game.Run("type " + UI + "ContributionUI/CountInput 150");
                Tap(game, UI + "ContributionUI/OK", Notice, "Thank you for your donation.");
                game.Run("click " + UI + "btn_armygroup");   // opened again, the guild's page is asked for anew
                Tap(game, UI + "btn_armygroup", UI + "ArmyGroupUI/Top2", "WelfareTab");
                Tap(game, UI + "ArmyGroupUI/Top2/WelfareTab", UI + "AGWelfareUI/CurrentLevel", "\"2\"");
                Assert.Contains("Quest Zeal 1", game.Run("show " + UI + "AGWelfareUI/Cell2"));
            }
        }

        // The arena's rank list; tapping a rival challenges them, and the winner takes the higher place, which the
        // arena shows when the fight's win page is closed. Tapping the record replays that fight (13507).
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
                game.WaitForLog("Battle result shown.");   // the page as the fight ends, not the one a just-opened fight screen shows for a frame
                game.WaitFor(UI + "FightUI/BattleResult/WinContent", "btn_OK");
                Tap(game, UI + "FightUI/BattleResult/WinContent/btn_OK", UI + "ArenaUI/recordList", "You beat Cidney.");
                Assert.Contains("RankLabel  \"1\"", game.Run("show " + UI + "ArenaUI"));
                Assert.Equal(1, game.Server.WithWorld(w => (int)bob.ArenaRank));
                Assert.Equal("Bobby", game.Server.WithWorld(w => cid.ArenaRecords[0].Rival));
                game.WaitFor("MainCity/ArenaPlayerRoot", "Bobby");   // the city's statue, the arena's first
                // a record asks for its fight's replay when tapped, not when listed; the replay changes no place, challenge or record
                Assert.DoesNotContain((ushort)ARENA_MSG.MSG_ARENA_LOOKUP_RECORD_CS, game.Server.ReceivedCommands);
                game.ClickUntilLog(UI + "ArenaUI/recordList/recordPrefab(Clone)", "Battle result shown.");
                game.WaitFor(UI + "FightUI/BattleResult/WinContent", "btn_OK");
                string arena = Tap(game, UI + "FightUI/BattleResult/WinContent/btn_OK", UI + "ArenaUI", "You beat Cidney.");
                Assert.Contains("CountLabel  \"4\"", arena);
                Assert.Equal("1 4 1", game.Server.WithWorld(w => bob.ArenaRank + " " + bob.ArenaLeft + " " + bob.ArenaRecords.Count));
            }
        }

        // A guild leader opens the guild battle from the handbook; the world map in its PvP mode offers a map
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

        // On the server's clock: when a round's fight is over the holder's guild bag has the map's land coins
        // (GangbidData.daDi); the leader hands some to a member from the bag screen.
        [Fact]
        public void TerritoryPaysHolderAndBagHandsOut()
        {
            using (var game = new GameSession())
            {
                Gang dragons = OpenOwnGuild(game, (w, g) =>
                {
                    w.Territories[10103].Owner = g.Id;
                    w.TerritoryStart = DateTime.UtcNow.AddSeconds(-(w.BidSeconds + w.FightSeconds + 1));   // the round now rests
                });
                Role bob = game.Server.WithWorld(w => w.FindRole("Bobby"));
                game.WaitFor(UI + "ArmyGroupUI/ManagerList", "Bobby");   // the guild's own page, once the server's list is in
                Tap(game, UI + "ArmyGroupUI/Top2/BagTab", UI + "ArmyGroupBag/AGDistributeLabel", "20");
                game.Run("click " + UI + "ArmyGroupBag/List/AGNameItem(Clone)/DisableBtn");
                game.Run("type " + UI + "ArmyGroupBag/State2/CountBox 25");
                Tap(game, UI + "ArmyGroupBag/State2/OK", Notice, "The guild does not hold that many land coins.");
                game.Run("type " + UI + "ArmyGroupBag/State2/CountBox 5");
                Tap(game, UI + "ArmyGroupBag/State2/OK", Notice, "5 land coins handed to Bobby.");
                game.WaitFor(UI + "ArmyGroupBag/AGDistributeLabel", "15");
                Assert.Equal(5u, game.Server.WithWorld(w => bob.Attr[(int)CONSTANT.LIFEATT_DADI]));
                Assert.Equal(2, game.Server.WithWorld(w => w.TerritoryState));
            }
        }

        // The fight: with the war fighting, the challenger's member enters its map from the world map (its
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

        // The castle taken, its countdown (0) shows zero on the battle screen, never
        // below.
        [Fact]
        public void TerritoryBattleCountdownStopsAtZero()
        {
            const string Hud = "GUI/MainUI/PVPAGBattleUI", Map = "CheckerMap0103/Link/Node/Node";
            using (var game = new GameSession())
            {
                Role cid = GiveRole(game, "cid@mail.test", "Cidney", level: 30);
                Role bob = GiveRole(game, "bob@mail.test", "Bobby", level: 30);
                game.Server.WithWorld(w =>
                {
                    w.TerritoryState = 1;
                    Territory t = w.Territories[10103];
                    t.Owner = w.CreateGang(cid, "Wolves").Id;
                    t.Challenger = w.CreateGang(bob, "Dragons").Id;
                    t.Bid = 250;
                    return t;
                });
                EnterCity(game, "bob@mail.test", "30");
                game.Run("click " + UI + "WarpCity");
                game.WaitFor(UI + "BibleUI/FunctionPanel/Cell8", "Guild Battle");
                game.Run("click " + UI + "BibleUI/FunctionPanel/Cell8");
                game.WaitFor("GUI/CharacterHUDRoot", "BattleIcon  [attack]");
                game.Run("click " + UI + "WorldMap/MapTile3");
                game.WaitFor("CheckerMap0103/Checker", "Appearance");
                game.Run("drag " + Map + "1 " + Map + "2");
                game.WaitFor(Hud + "/CastleLabel", "Castle: Dragons");
                game.Run("wait 2");
                Assert.Contains("\"00:00:00\"", game.Run("show " + Hud + "/TimeCountdown"));
            }
        }
    }
}
