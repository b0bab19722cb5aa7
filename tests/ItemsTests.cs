using System;
using System.Linq;
using System.Text.RegularExpressions;
using CProto;
using StandInServer;
using Xunit;

namespace Tests
{
    /// <summary>Items and equipment.</summary>
    public class ItemsTests
    {
        const string UI = "GUI/MainUI/",
            Cell = UI + "ItemBagUI/BagPages/ItemBagPage(Clone)#0/Table/ItemBagCell(Clone)#", YES = "UIMsgCenter/MessageBox/BtnYes";

        /// <summary>Signs in as an account with a role (its starter items given, then set up by prepare) and enters the main city;
        /// a new role (firstBattle) plays the temporary role's first battle first, as a player does.</summary>
        static Role EnterWithRole(GameSession game, Action<World, Role> prepare = null, bool firstBattle = false)
        {
            Role role = game.Server.WithWorld(w =>
            {
                Account a = w.GetOrCreateAccount("bob@mail.test");
                a.Password = "secret1";
                Role r = w.CreateRole(a, 2, "Bobby");
                w.GiveStarterItems(r);
                if (prepare != null) prepare(w, r);
                if (firstBattle) r.Attr[World.AttrIsTempRole] = 1;
                return r;
            });
            game.SignIn("bob@mail.test");
            if (firstBattle) game.PlayFirstBattle();
            game.WaitFor(UI + "MasterInfo", "Lv. 1");
            // the master is made again when the city map is entered (12902); its attributes are read after that
            game.WaitForLog("In main city state entered.");
            return role;
        }

        /// <summary>Opens the bag and taps the cell, then the button of its tip.</summary>
        static void UseCell(GameSession game, int cell, string button)
        {
            game.Run("click " + UI + "ButtonController/BagFunction");
            game.WaitFor(Cell + cell, "[item");
            game.Run("click " + Cell + cell);
            game.WaitFor(UI + "TextTip", button);
            game.Run("click " + UI + "TextTip/Button");
        }

        /// <summary>Wears the starter sword (bag slot 0) from the bag, with the character view open beside it.</summary>
        static void WearSword(GameSession game)
        {
            UseCell(game, 0, "Equip");
            game.WaitFor(UI + "CharactorInfo/PageController/DragablePanel/PageContainer/MainInfoPanel/EquipTable/WearEquipCell(Clone)#0", "[item0001]");
            game.Run("click " + UI + "ButtonController/BagFunction");
        }

        /// <summary>Wears the sword (the inlay screen wants a worn equipment) and opens gem upgrade from the inlay screen.</summary>
        static void OpenGemUpgrade(GameSession game)
        {
            WearSword(game);
            game.Run("click " + UI + "ButtonController/ForgeFunction");
            game.WaitFor(UI + "EquipForge", "InlayButton");
            game.Run("click " + UI + "EquipForge/InlayButton");
            game.WaitFor(UI + "InlayUI", "DiamondUpgradeBtn");
            game.Run("click " + UI + "InlayUI/DiamondUpgradeBtn");
        }

        // The bag the server pushes at enter-game opens from the main bag button; the slots past the
        // role's bag size are drawn locked.
        [Fact]
        public void BagOpensWithServersSize()
        {
            using (var game = new GameSession())
            {
                EnterWithRole(game, (w, r) => r.BagSize = 24);
                game.Run("click " + UI + "ButtonController/BagFunction");
                string shown = game.WaitFor(UI + "ItemBagUI/BagPages", "[icon_lock]");
                Assert.Equal(60 - 24, Regex.Matches(shown, @"\[icon_lock\]").Count);
                Assert.Contains("[item0001]", game.Run("show " + Cell + "0"));
            }
        }

        // Wear: the sword tapped in the bag goes onto the master's weapon slot and leaves the bag, also for a new
        // role whose first battle replaced the master it started with (the old master released its containers at once).
        [Fact]
        public void SwordFromBagIsWorn()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, firstBattle: true);
                WearSword(game);
                Assert.Equal(1, game.Server.WithWorld(w => (int)role.WornBy(role.RoleId)[0].BaseId));
                Assert.DoesNotContain("[item0001]", game.Run("show " + Cell + "0"));
            }
        }

        // Drag and sort: a bag cell dragged onto an empty one moves there; the worn sword dragged onto a bag cell
        // is taken off into it; the sort button closes the gaps again.
        [Fact]
        public void BagCellsDragAndSort()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                WearSword(game);
                game.Run("click " + UI + "ButtonController/BagFunction");
                game.WaitFor(Cell + "1", "[item0002]");
                game.Run("drag " + Cell + "1 " + Cell + "10");
                game.WaitFor(Cell + "10", "[item0002]");
                game.Run("drag " + UI + "CharactorInfo/PageController/DragablePanel/PageContainer/MainInfoPanel/EquipTable/WearEquipCell(Clone)#0 " + Cell + "12");
                game.WaitFor(Cell + "12", "[item0001]");
                game.Run("click " + UI + "ItemBagUI/SortoutBtn");
                game.WaitFor(Cell + "0", "[item0001]");
                game.WaitFor(Cell + "1", "[item0002]");
                Assert.Null(game.Server.WithWorld(w => role.WornBy(role.RoleId)[0]));
            }
        }

        // Extend: a locked slot bought with crystals, after the game's question, opens.
        [Fact]
        public void LockedSlotIsBought()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Gold = 10);
                game.Run("click " + UI + "ButtonController/BagFunction");
                const string locked = UI + "ItemBagUI/BagPages/ItemBagPage(Clone)#1/Table/ItemBagCell(Clone)#0";   // slot 20
                game.WaitFor(locked, "[icon_lock]");
                game.Run("drag " + locked + " " + UI + "ItemBagUI/BagPages/ItemBagPage(Clone)#0/Table/ItemBagCell(Clone)#0");   // a swipe to its page
                game.Run("click " + locked);
                game.WaitFor("UIMsgCenter/MessageBox", "Unlock 1 slots for 2 crystals?");
                game.Run("click " + YES);
                game.Run("wait 1");
                Assert.DoesNotContain("[icon_lock]", game.Run("show " + locked));
                Assert.Equal(21, game.Server.WithWorld(w => (int)role.BagSize));
            }
        }

        // Destroy: an item marked destroyable is destroyed after the game's question.
        [Fact]
        public void DestroyableItemIsDestroyed()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => w.Place(r.Bag, r.BagSize, 11, 1));
                UseCell(game, 8, "Destroy");
                game.WaitFor("UIMsgCenter/MessageBox", "Destroy this item?");
                game.Run("click " + YES);
                game.Run("wait 1");
                Assert.DoesNotContain("[item0011]", game.Run("show " + Cell + "8"));
                Assert.Equal(0, game.Server.WithWorld(w => World.CountOf(role, 11)));
            }
        }

        // A tonic used from the bag opens the item use screen; using it on the master raises its three
        // attributes.
        [Fact]
        public void TonicRaisesMastersAttributes()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                UseCell(game, 7, "Use");
                game.WaitFor(UI + "ItemUseUI", "Target: ");
                game.Run("click " + UI + "ItemUseUI/btn_use");
                game.WaitFor(UI + "ItemUseUI/lbl_targetInfo", "Strength 15  Intelligence 13  Skill 22");   // an archer's 10, 10, 20 and the tonic's 5, 3, 2
                Assert.Equal(1, game.Server.WithWorld(w => World.CountOf(role, 10)));
            }
        }

        // Gift box: the traveller's gift used from the bag opens into its potions and ore, each shown as got.
        [Fact]
        public void GiftBoxOpensIntoItems()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                UseCell(game, 2, "Use");
                game.WaitFor("UIMsgCenter", "Got Healing Potion x2.");
                game.WaitFor("UIMsgCenter", "Got Iron Ore x1.");
                Assert.DoesNotContain("[item0003]", game.Run("show " + Cell + "2"));
                Assert.Equal(new[] { 0, 5, 3 }, game.Server.WithWorld(w => new[] { World.CountOf(role, 3), World.CountOf(role, 2), World.CountOf(role, 5) }));
            }
        }

        // The forge raises the bag's sword a level for copper, and a second forge in the same visit one more.
        [Fact]
        public void ForgeRaisesLevel()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                game.Run("click " + UI + "ButtonController/ForgeFunction");
                game.WaitFor(UI + "EquipForge/ForgePanel", "Iron Sword    [D7CA00]Lv. 0");
                game.Run("click " + UI + "EquipForge/ForgePanel/ForgeBtn");
                game.WaitFor(UI + "EquipForge/ForgePanel", "Iron Sword    [D7CA00]Lv. 1");
                game.Run("click " + UI + "EquipForge/ForgePanel/ForgeBtn");
                game.WaitFor(UI + "EquipForge/ForgePanel", "Iron Sword    [D7CA00]Lv. 2");
                game.WaitFor(UI + "MasterInfo/Coin", "850");
                Assert.Equal(1000u - 50 - 100, game.Server.WithWorld(w => role.Copper));
            }
        }

        // The forge's own check: too little copper shows the game's warning and sends nothing.
        [Fact]
        public void ForgeWithTooLittleCopperWarns()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Copper = 10);
                game.Run("click " + UI + "ButtonController/ForgeFunction");
                game.WaitFor(UI + "EquipForge/ForgePanel", "Iron Sword    [D7CA00]Lv. 0");
                game.Run("click " + UI + "EquipForge/ForgePanel/ForgeBtn");
                game.WaitFor("UIMsgCenter", "Not enough copper to forge.");
                Assert.DoesNotContain(Handlers.EquipForge, game.Server.ReceivedCommands);
            }
        }

        // The worn sword and its drawing open crafting from the forge; crafting turns it into the steel sword. A
        // second sword (GM) for the second drawing: crafting, closed and opened again, lists it and pays its two missing
        // ore in crystals.
        [Fact]
        public void DrawingCraftsWornSword()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => { w.Place(r.Bag, r.BagSize, 6, 1); r.Gold = 20; });
                WearSword(game);
                game.Run("click " + UI + "ButtonController/ForgeFunction");
                game.Run("click " + UI + "EquipForge/AssembleButton");
                game.WaitFor(UI + "EquipAssemble/AssembleView/table/IconCell1", "2/2");
                game.Run("click " + UI + "EquipAssemble/AssembleView/table/AssembleBtn");
                game.WaitFor("UIMsgCenter", "Crafted!");
                Assert.Equal(7, game.Server.WithWorld(w => (int)role.WornBy(role.RoleId)[0].BaseId));
                game.ChatLine("/GM 12 1 1");
                game.Run("click " + UI + "ButtonController/BagFunction");
                game.WaitFor(Cell + "0", "[item0001]");
                game.Run("click " + UI + "EquipAssemble/btn_Close");
                game.Run("click " + UI + "EquipForge/AssembleButton");
                game.WaitFor(UI + "EquipAssemble/AssembleView/table/IconCell1", "0/2");
                game.Run("click " + UI + "EquipAssemble/AssembleView/table/AssembleBtn");
                game.WaitFor("UIMsgCenter/MessageBox", "Pay 20 crystals for the missing materials?");
                game.Run("click " + YES);
                game.WaitFor(UI + "MasterInfo/Money", "\"0\"");
                Assert.Equal(7, game.Server.WithWorld(w => (int)role.Bag[0].BaseId));
            }
        }

        // The inlay screen (forge's inlay button) opens two sockets of the worn sword and sets a ruby in each; with
        // the first locked, a refine for crystals gives the second a new value and keeps the first's.
        [Fact]
        public void RubyIsSetInOpenedSocket()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Gold = 100);
                WearSword(game);
                game.Run("click " + UI + "ButtonController/ForgeFunction");
                game.WaitFor(UI + "EquipForge", "InlayButton");
                game.Run("click " + UI + "EquipForge/InlayButton");
                const string socket = UI + "InlayUI/InlayPanel/InlayItemsTran/Socket";
                for (int i = 1; i <= 2; i++)
                {
                    game.WaitFor(socket + i, "[lock]");
                    game.Run("click " + socket + i);
                    game.WaitFor("UIMsgCenter/MessageBox", "Open a new gem socket for " + 20 * i + " crystals?");
                    game.Run("click " + YES);
                    game.Run("wait 0.5");
                    game.Run("click " + socket + i);
                    game.WaitFor(UI + "InlayUI/ShowDiamondsBox/Items/Gem1", "[item0004]");
                    game.Run("click " + UI + "InlayUI/ShowDiamondsBox/Items/Gem1");
                    game.WaitFor("UIMsgCenter/MessageBox", "Set this gem?");
                    game.Run("click " + YES);
                    game.WaitFor(socket + i, "[diam_green]");
                }
                Assert.Equal(4u, game.Server.WithWorld(w => role.WornBy(role.RoleId)[0].Sockets[0].Gem));
                game.Run("click " + socket + "1/CheckBox");
                game.Run("click " + UI + "InlayUI/InlayPanel/CastBtnSprite");
                game.WaitFor("UIMsgCenter/MessageBox", "Refining costs 20. Refine?");
                game.Run("click " + YES);
                game.WaitFor(UI + "MasterInfo/Money", "\"20\"");
                int[] attack = game.Server.WithWorld(w => role.WornBy(role.RoleId)[0].Sockets.ConvertAll(g => g.Attack + 100 * g.Lock).ToArray());
                game.WaitFor(socket + "2", "Physical attack +" + attack[1]);
                Assert.Contains("Physical attack +5", game.Run("show " + socket + "1"));
                Assert.Equal(105, attack[0]);     // locked, as it was
            }
        }

        // Gem upgrade: three rubies of the bag become a sapphire.
        [Fact]
        public void RubiesUpgradeToSapphire()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => w.Place(r.Bag, r.BagSize, 4, 1));
                OpenGemUpgrade(game);
                const string panel = UI + "DiamondUpgradeUI/DiamPanel";
                game.WaitFor(panel + "/ComBtn", "Combine");
                game.Run("click " + panel + "/ComBtn");
                game.WaitFor("UIMsgCenter", "Gems upgraded!");
                game.WaitFor(panel + "/Table/DiamondCell(Clone)#1", "\"1\"");
                Assert.Equal(new[] { 0, 1 }, game.Server.WithWorld(w => new[] { World.CountOf(role, 4), World.CountOf(role, 12) }));
            }
        }

        // The inlay screen's gem upgrade combines five of the seven starter green fragments into a ruby; a tap on
        // the fragment opens the raid, which lists the rival holding green ones; the raid's fight is won and takes one.
        [Fact]
        public void RaidTakesFragment()
        {
            using (var game = new GameSession())
            {
                Role eve = null;
                Role role = EnterWithRole(game, (w, r) =>
                {
                    eve = w.CreateRole(w.GetOrCreateAccount("eve@mail.test"), 1, "Eve");
                    eve.Pieces[0] = 3;
                });
                OpenGemUpgrade(game);
                const string green = UI + "DiamondUpgradeUI/PiecePanel/AssembleItemsTran/PieceComItem(Clone)#0";
                game.WaitFor(green, "\"7\"");
                game.Run("click " + green + "/ComBtn");
                game.WaitFor("UIMsgCenter", "Fragments combined into a gem!");
                game.WaitFor(green, "\"2\"");
                Assert.Equal(3, game.Server.WithWorld(w => World.CountOf(role, 4)));
                game.Run("click " + green + "/LowIcon");
                game.WaitFor(UI + "SnatchingUI/CompetitorList", "Eve");
                game.Run("click " + UI + "SnatchingUI/CompetitorList/SnatchingCompetitor(Clone)");
                game.WaitForLog("Battle result shown.");   // the page as the fight ends, not the one a just-opened fight screen shows for a frame
                game.WaitFor(UI + "FightUI/BattleResult/WinContent", "btn_OK");
                game.Run("click " + UI + "FightUI/BattleResult/WinContent/btn_OK");
                game.WaitFor("UIMsgCenter", "You won and took 1 fragment(s) of Green gem!");
                game.WaitFor(UI + "SnatchingUI/RecordList", "You beat Eve and took 1 fragment(s) of Green gem");
                Assert.Equal(new[] { 3, 2 }, game.Server.WithWorld(w => new[] { role.Pieces[0], eve.Pieces[0] }));
            }
        }

        // The soul works catch a soul for copper; it shows in the works' first cell.
        [Fact]
        public void CatcherCatchesSoul()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                game.Run("click " + UI + "ButtonController/TattooFunction");
                game.WaitFor(UI + "SoulCatch/catcherView", "\"100\"");
                game.Run("click " + UI + "SoulCatch/catchFunc");
                game.WaitFor(UI + "SoulCatch/soulContainerView/SoulCell(Clone)#0", "[item0008]");
                game.WaitFor("UIMsgCenter", "Caught [");
                Assert.Equal(1000u - 100, game.Server.WithWorld(w => role.Copper));
            }
        }

        // The raid's own check: with no raids left, a tap on a rival shows the game's warning and starts no fight.
        [Fact]
        public void RaidWithNoneLeftWarns()
        {
            using (var game = new GameSession())
            {
                EnterWithRole(game, (w, r) =>
                {
                    r.Robs = World.MaxRobs;
                    w.CreateRole(w.GetOrCreateAccount("eve@mail.test"), 1, "Eve").Pieces[0] = 3;
                });
                OpenGemUpgrade(game);
                game.WaitFor(UI + "DiamondUpgradeUI/PiecePanel/AssembleItemsTran", "greenpiece");
                game.Run("click " + UI + "DiamondUpgradeUI/PiecePanel/AssembleItemsTran/PieceComItem(Clone)#0/LowIcon");
                game.WaitFor(UI + "SnatchingUI/CompetitorList", "Eve");
                game.Run("click " + UI + "SnatchingUI/CompetitorList/SnatchingCompetitor(Clone)");
                game.WaitFor("UIMsgCenter", "No raids left today.");
                Assert.DoesNotContain((ushort)COMMAND.CMD_ROB_FIGHT, game.Server.ReceivedCommands);
            }
        }

        // The soul works open the tattoo bag; its rune is put on the master from its tip; a second rune of the
        // same kind is refused with the game's warning and stays in the bag. A new role's master, made anew after its
        // first battle, is sent its worn tattoos (their slots) again.
        [Fact]
        public void RuneIsPutOnOnce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => w.Place(r.TattooBag, r.TattooBagSize, 8, 1), firstBattle: true);
                game.Run("click " + UI + "ButtonController/TattooFunction");
                game.WaitFor(UI + "SoulCatch/catcherView", "\"100\"");
                game.Run("click " + UI + "SoulCatch/ToTattoo");
                const string bag = UI + "TattooBag/BagPages/TattooBagPage(Clone)#0/Table/TattooBagCell(Clone)#";
                const string worn = UI + "TattooBag/PageController/DragablePanel/PageContainer/MainInfoPanel/WearTable/WearTattooCell1";
                game.WaitFor(bag + "1", "[item0008]");
                game.Run("click " + bag + "0");
                game.WaitFor(UI + "TextTip", "Put on");
                game.Run("click " + UI + "TextTip/Button");
                game.WaitFor(worn, "[item0008]");
                game.Run("click " + bag + "1");     // a double tap puts on at once (the first rune's tip is still fading)
                game.Run("click " + bag + "1");
                game.WaitFor("UIMsgCenter", "A tattoo of this kind is worn already.");
                Assert.Equal(new[] { 8, 8 }, game.Server.WithWorld(w => new[] { (int)role.TattoosOf(role.RoleId)[0].BaseId, (int)role.TattooBag[1].BaseId }));
            }
        }

        // Upgrade: a tattoo dragged from the tattoo bag onto the upgrade slot takes the role's soul force and
        // goes up a level.
        [Fact]
        public void TattooDraggedOntoUpgradeSlotLevelsUp()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Attr[(int)CONSTANT.LIFEATT_SOULFORCE] = 60);
                game.Run("click " + UI + "ButtonController/TattooFunction");
                game.WaitFor(UI + "SoulCatch/catcherView", "\"100\"");
                game.Run("click " + UI + "SoulCatch/ToTattoo");
                const string cell = UI + "TattooBag/BagPages/TattooBagPage(Clone)#0/Table/TattooBagCell(Clone)#0";
                game.WaitFor(cell, "[item0008]");
                game.Run("drag " + cell + " " + UI + "TattooBag/UpdateCell");
                game.WaitFor(UI + "TattooBag/NeedLabel", "Needs 50 soul force");
                game.Run("click " + UI + "TattooBag/UpgradeBtn");
                game.WaitFor("UIMsgCenter", "The tattoo grew a level!");
                game.WaitFor(UI + "TattooBag/NeedLabel", "Needs 100 soul force");
                game.Run("click " + cell);
                game.WaitFor(UI + "TextTip", "(Lv.2)");
                Assert.Equal(new[] { 2, 10 }, game.Server.WithWorld(w => new[] { (int)role.TattooBag[0].Level, (int)role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE] }));
            }
        }

        // Soul to tattoo: a caught soul dragged from the works onto the tattoo bag's slot becomes a tattoo there.
        [Fact]
        public void SoulDraggedIntoTattooBag()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Souls[0] = 8);
                game.Run("click " + UI + "ButtonController/TattooFunction");
                const string soul = UI + "SoulCatch/soulContainerView/SoulCell(Clone)#0";
                game.WaitFor(soul, "[item0008]");
                game.Run("drag " + soul + " " + UI + "SoulCatch/soulDrop");
                game.Run("click " + UI + "SoulCatch/ToTattoo");
                game.WaitFor(UI + "TattooBag/BagPages/TattooBagPage(Clone)#0/Table/TattooBagCell(Clone)#1", "[item0008]");
                Assert.DoesNotContain("[item0008]", game.Run("show " + soul));
                Assert.Equal(new[] { 0, 8 }, game.Server.WithWorld(w => new[] { (int)role.Souls[0], (int)role.TattooBag[1].BaseId }));
            }
        }

        // Tattoo to soul force: a tattoo dragged from the tattoo bag onto the soul slot turns into its soul force.
        // Extend: the tattoo bag's second locked slot is bought with the crystals the game quotes for both.
        [Fact]
        public void TattooDraggedOntoSoulBecomesSoulForce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => r.Gold = 7);
                game.Run("click " + UI + "ButtonController/TattooFunction");
                game.WaitFor(UI + "SoulCatch/catcherView", "\"100\"");
                game.Run("click " + UI + "SoulCatch/ToTattoo");
                const string cell = UI + "TattooBag/BagPages/TattooBagPage(Clone)#0/Table/TattooBagCell(Clone)#0";
                game.WaitFor(cell, "[item0008]");
                game.Run("drag " + cell + " " + UI + "TattooBag/Soul");
                game.WaitFor(UI + "TattooBag/MoneyInfo/SoulForce", "\"100\"");
                Assert.DoesNotContain("[item0008]", game.Run("show " + cell));
                Assert.Equal(100, game.Server.WithWorld(w => (int)role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE]));
                const string locked = UI + "TattooBag/BagPages/TattooBagPage(Clone)#0/Table/TattooBagCell(Clone)#6";
                game.Run("click " + locked);
                game.WaitFor("UIMsgCenter/MessageBox", "Unlock 2 slots for 6 crystals?");
                game.Run("click " + YES);
                game.WaitFor(UI + "MasterInfo/Money", "\"1\"");
                Assert.DoesNotContain("[icon_lock]", game.Run("show " + locked));
                Assert.Equal(7, game.Server.WithWorld(w => (int)role.TattooBagSize));
            }
        }

        // Convert: after the game's question, the works' caught souls all turn into soul force.
        [Fact]
        public void CaughtSoulsTurnIntoSoulForce()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => { r.Souls[0] = 8; r.Souls[1] = 3011; });
                game.Run("click " + UI + "ButtonController/TattooFunction");
                game.WaitFor(UI + "SoulCatch/soulContainerView/SoulCell(Clone)#1", "[item");
                game.Run("click " + UI + "SoulCatch/convertFunc");
                game.WaitFor("UIMsgCenter/MessageBox", "Turn every caught soul into soul force?");
                game.Run("click " + YES);
                game.WaitFor("UIMsgCenter", "The souls gave 200 soul force.");
                Assert.DoesNotContain("[item", game.Run("show " + UI + "SoulCatch/soulContainerView"));
                Assert.Equal(new[] { 200, 0 }, game.Server.WithWorld(w => new[] { (int)role.Attr[(int)CONSTANT.LIFEATT_SOULFORCE], role.Souls.Count(x => x != 0) }));
            }
        }

        // The wing screen strengthens the wing with copper; it gains its first star.
        [Fact]
        public void WingGainsStar()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game);
                game.Run("click " + UI + "ButtonController/MiracleFunction");
                game.WaitFor(UI + "MiracleUI", "Wing of Dawn");
                game.Run("click " + UI + "MiracleUI/normalStrengthen");
                game.WaitFor(UI + "MiracleUI/stars", "star1");
                Assert.Equal(1, game.Server.WithWorld(w => (int)role.WingStar));
            }
        }
        // Upgrade: at five stars the wing screen opens its upgrade, where feathers add merit; the merit that fills
        // the luck bar makes the next wing.
        [Fact]
        public void WingUpgradesToNextWing()
        {
            using (var game = new GameSession())
            {
                Role role = EnterWithRole(game, (w, r) => { r.WingStar = 5; r.WingMerit = 80; });
                game.Run("click " + UI + "ButtonController/MiracleFunction");
                game.WaitFor(UI + "MiracleUI", "upgradeButton");
                game.Run("click " + UI + "MiracleUI/upgradeButton");
                game.WaitFor(UI + "WingUpgradeUI", "Wing of Dusk");
                game.Run("click " + UI + "WingUpgradeUI/upgradeButton");
                game.WaitFor("UIMsgCenter", "The wing gained 10 merit!");
                game.WaitFor(UI + "WingUpgradeUI/rationText", "90.00%");
                game.Run("click " + UI + "WingUpgradeUI/upgradeButton");
                game.WaitFor(UI + "WingUpgradeUI", "succBox");
                Assert.Equal(new[] { 2, 1 }, game.Server.WithWorld(w => new[] { (int)role.WingId, World.CountOf(role, 9) }));
            }
        }
    }
}
