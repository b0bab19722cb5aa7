// Stand-in for the scenes authored in the Unity editor: the item screens of MainUI (bag, character view's
// equipment panel, item use, forge, crafting, inlay, soul catching, tattoos, wings) and the buttons that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A cell table's cell template: a prefab holding the cell's script, laid out columns x rows.</summary>
        static Component CellTemplate(Transform table, string prefab, string cell, int columns, int rows)
        {
            var t = table.GetComponent(FindType("CellTable"));
            var filled = t.GetType().GetField("CellObject").GetValue(t) as GameObject;
            if (filled != null) Object.DestroyImmediate(filled);
            var go = (GameObject)Resources.Load("Prefabs/UI/" + prefab);
            go.GetComponent(FindType(cell));
            Set(t, "CellObject", go);
            Set(t, "MaxColumns", columns);
            Set(t, "MaxRows", rows);
            return t;
        }

        /// <summary>A list's row template: a prefab (named after the row's script) holding that script.</summary>
        static void RowTemplate(GameObject root, string path, string list, string field, string row)
        {
            var l = root.transform.Find(path).GetComponent(FindType(list));
            var filled = l.GetType().GetField(field).GetValue(l) as Object;
            if (filled != null) Object.DestroyImmediate(filled is Component ? ((Component)filled).gameObject : filled);
            var prefab = (GameObject)Resources.Load("Prefabs/UI/" + row);
            var c = prefab.GetComponent(FindType(row));
            Set(l, field, l.GetType().GetField(field).FieldType == typeof(GameObject) ? (object)prefab : c);
        }

        /// <summary>A button's caption label, its first label (before the reason label, which goes after it).</summary>
        static void Caption(Transform button)
        {
            Child(button.gameObject, "Label", "UILabel");
            foreach (string reason in new[] { "ReasonBG", "ReasonLabel" })
            {
                var t = button.Find(reason);
                t.parent = null;
                t.parent = button;
            }
        }

        static void ItemsContent(GameObject root)
        {
            // The bag's page template (a prefab): a table of 4 x 5 bag cells; the bag opens with the character view.
            var bagBlock = root.transform.Find("ItemBagUI").gameObject;
            Set(bagBlock.GetComponent(FindType("UIBlock")), "BindOpenUI", new[] { "CharactorInfo" });
            var bagPages = bagBlock.transform.Find("BagPages").GetComponent(FindType("CellPages"));
            Object.DestroyImmediate(bagPages.transform.Find("PageObject").gameObject);
            var bagPage = (GameObject)Resources.Load("Prefabs/UI/ItemBagPage");
            var bagTable = CellTemplate(bagPage.transform.Find("Table"), "ItemBagCell", "ItemBagCell", 4, 5);
            Set(bagPages, "PageObject", bagPage);
            // Its cells lie 100 apart, its pages 400; a cell takes a cell dragged onto it (another bag cell: a move; a
            // worn cell: taking it off); the sort button.
            Set(bagTable, "CellSizeX", 100);
            Set(bagTable, "CellSizeY", 100);
            Set(bagPages, "PageWidth", 400);
            AddComponents((GameObject)Resources.Load("Prefabs/UI/ItemBagCell"), new[] { "UnityEngine.BoxCollider", "ItemBagDropSlot" });
            Tap(root, "ItemBagUI/SortoutBtn", "ItemBagUI", "OnSortoutClick");

            // The character view's panel: its equipment table holds the six wear cells.
            var equipTable = CellTemplate(root.transform.Find("CharactorInfo/MainInfoPanel/EquipTable"), "WearEquipCell", "WearEquipCell", 2, 3);
            equipTable.GetType().GetMethod("SetCellCount").Invoke(equipTable, new object[] { 6 });

            // Item use: the role list's cells (role cells with an arrow) and the item cell template (prefabs); use, use
            // all and close buttons.
            var itemUse = root.transform.Find("ItemUseUI");
            var itemUseView = itemUse.GetComponent(FindType("ItemUseView"));
            var roleList = itemUse.Find("roleList").GetComponent(FindType("ItemUseRoleList"));
            Object.DestroyImmediate(roleList.transform.Find("host").gameObject);
            Set(roleList, "host", itemUseView);
            CellTemplate(roleList.transform.Find("CellTable"), "ItemUseRoleCell", "RoleCellItemUse", 1, 6);
            RowTemplate(root, "ItemUseUI", "ItemUseView", "cellPrefab", "ItemUseCell");
            Tap(root, "ItemUseUI/btn_use", "ItemUseUI", "OnClickUse");
            Tap(root, "ItemUseUI/btn_useOnekey", "ItemUseUI", "OnClickOnekey");
            Tap(root, "ItemUseUI/btn_Close", "ItemUseUI", "CloseUI");

            // Forge: the role list's cells and the equipment row template (prefabs); forge, forge-all and close buttons.
            CellTemplate(root.transform.Find("EquipForge/RoleList/CellTable"), "ForgeRoleCell", "IconCell", 1, 6);
            RowTemplate(root, "EquipForge/EquipList", "EquipList", "equipItem", "EquipItem");
            Tap(root, "EquipForge/ForgePanel/ForgeBtn", "EquipForge/ForgePanel", "OnForgeClick");
            Tap(root, "EquipForge/ForgePanel/OneForgeBtn", "EquipForge/ForgePanel", "OneKeyForge");
            Tap(root, "EquipForge/btn_Close", "EquipForge", "CloseUI");

            // Crafting: the role list's cells and the equipment row template (prefabs); the crafting panel's six material
            // cells and its button; the close button; the forge screen's crafting button.
            CellTemplate(root.transform.Find("EquipAssemble/RoleList/CellTable"), "AssembleRoleCell", "IconCell", 1, 6);
            RowTemplate(root, "EquipAssemble/EquipList", "AssembleEquipList", "equipItem", "AssembleEquipItem");
            var assembleTable = root.transform.Find("EquipAssemble/AssembleView/table").GetComponent(FindType("EquipAssembleTable"));
            var materials = System.Array.CreateInstance(FindType("EquipAssembleCell"), 6);
            for (int i = 0; i < 6; i++) materials.SetValue(assembleTable.transform.Find("IconCell" + (i + 1)).GetComponent(FindType("EquipAssembleCell")), i);
            Set(assembleTable, "Cells", materials);
            Tap(root, "EquipAssemble/AssembleView/table/AssembleBtn", "EquipAssemble/AssembleView", "OnAssembleEquip");
            Toggle(root, "EquipAssemble/btn_Close", "EquipAssemble");
            Tap(root, "EquipForge/AssembleButton", "EquipForge", "OpenAssembleUI");

            // Inlay: the role list's cells and the equipment row template (prefabs); the panel's four gem sockets (their
            // events go to the panel, their lock boxes tell the socket), the refine button (crystals ticked, not stones),
            // the gem box's four gem cells (a pick goes to the box); the forge screen's inlay button.
            CellTemplate(root.transform.Find("InlayUI/RoleList/CellTable"), "InlayRoleCell", "InlayRoleItem", 1, 6);
            RowTemplate(root, "InlayUI/EquipList", "InlayEquipList", "EquipItem", "InlayEquipItem");
            var inlayPanel = root.transform.Find("InlayUI/InlayPanel");
            var sockets = inlayPanel.Find("InlayItemsTran");
            for (int i = 1; i <= 4; i++)
            {
                var socket = sockets.Find("Socket" + i).gameObject;
                AddComponents(socket, new[] { "InlayItem" });
                Set(socket.GetComponent(FindType("InlayItem")), "EventReceiver", inlayPanel.gameObject);
                Tap(root, "InlayUI/InlayPanel/InlayItemsTran/Socket" + i, "InlayUI/InlayPanel/InlayItemsTran/Socket" + i, "OnDiamondClick");
                var lockBox = socket.transform.Find("CheckBox").GetComponent<UICheckbox>();
                lockBox.eventReceiver = socket;
                lockBox.functionName = "OnStateChange";
            }
            Tap(root, "InlayUI/InlayPanel/CastBtnSprite", "InlayUI/InlayPanel", "OnCastDiamond");
            inlayPanel.Find("StoneCheckBox").GetComponent<UICheckbox>().startsChecked = false;
            var gemBox = root.transform.Find("InlayUI/ShowDiamondsBox");
            for (int i = 1; i <= 4; i++)
            {
                var cell = gemBox.Find("Items/Gem" + i).gameObject;
                AddComponents(cell, new[] { "DiamondItemCell FunctionName=OnItemClick" });
                Set(cell.GetComponent(FindType("DiamondItemCell")), "EventRec", gemBox.gameObject);
            }
            Tap(root, "EquipForge/InlayButton", "EquipForge", "OpenInlayUI");

            // Gem upgrade (the inlay screen's upgrade button): the fragment rows (a prefab: a tap on the fragment opens the
            // raid, its button combines), the bag gems' cells (a pick goes to the panel) and the upgrade button.
            Tap(root, "InlayUI/DiamondUpgradeBtn", "InlayUI", "OnAssembleDiamond");
            RowTemplate(root, "DiamondUpgradeUI/PiecePanel", "PieceComPanel", "AssembleItemPrefab", "PieceComItem");
            var piece = (GameObject)Resources.Load("Prefabs/UI/PieceComItem");
            Tap(piece, "LowIcon", "", "OnPieceClick");
            Tap(piece, "ComBtn", "", "OnAssembleClick");
            Caption(piece.transform.Find("ComBtn"));
            var diamPanel = root.transform.Find("DiamondUpgradeUI/DiamPanel");
            var gemTable = CellTemplate(diamPanel.Find("Table"), "DiamondCell", "IconCell", 4, 2);
            var gemCell = ((GameObject)gemTable.GetType().GetField("CellObject").GetValue(gemTable)).GetComponent(FindType("IconCell"));
            Object.DestroyImmediate(gemCell.transform.Find("EventReceiver").gameObject);
            Set(gemCell, "EventReceiver", diamPanel.gameObject);
            Tap(root, "DiamondUpgradeUI/DiamPanel/ComBtn", "DiamondUpgradeUI/DiamPanel", "OnAssembleClick");
            Caption(diamPanel.Find("ComBtn"));

            // The raid (a full screen: it comes back after its fight): six colour tabs, the rivals' and the records' row templates (prefabs), the refresh button.
            var snatching = root.transform.Find("SnatchingUI");
            Set(snatching.GetComponent(FindType("UIBlock")), "Stack", System.Enum.Parse(FindType("UIStack+StackName"), "FullScreen"));
            var tabs = System.Array.CreateInstance(FindType("SnatchingTab"), 6);
            for (int i = 0; i < 6; i++)
            {
                var tab = Child(snatching.Find("Tabs").gameObject, "Tab" + (i + 1), "SnatchingTab").GetComponent(FindType("SnatchingTab"));
                Set(tab, "Diamond", System.Enum.ToObject(FindType("Assets.GameLogic.GameModules.InlayModule.DiamondType"), i + 1));
                tabs.SetValue(tab, i);
            }
            Set(snatching.GetComponent(FindType("SnatchingUI")), "Tabs", tabs);
            RowTemplate(root, "SnatchingUI/CompetitorList", "SnatchingCompetitorList", "CompetitorPrefab", "SnatchingCompetitor");
            RowTemplate(root, "SnatchingUI/RecordList", "SnatchingRecordList", "RecordPrefab", "SnatchingRecord");
            Tap(root, "SnatchingUI/RefreshBtn", "SnatchingUI", "OnRefreshClick");

            // Soul catching: the catchers' cells (icon and cost) in the catcher table, the works' 6 x 6 soul cells; catch
            // buttons.
            var catcher = root.transform.Find("SoulCatch/catcherView");
            catcher.Find("sprite").parent = catcher.parent;
            Set(catcher.GetComponent(FindType("CatcherView")), "_catcherIds", new[] { 1 });
            AddComponents(catcher.gameObject, new[] { "CellTable" });
            Object.DestroyImmediate(catcher.Find("CellObject").gameObject);
            var catcher1 = Child(catcher.gameObject, "Catcher1").transform;
            catcher1.Find("Icon").GetComponent<UISprite>();
            catcher1.Find("Label").GetComponent<UILabel>();
            var souls = CellTemplate(root.transform.Find("SoulCatch/soulContainerView"), "SoulCell", "SoulCell", 6, 6);
            souls.GetType().GetMethod("SetCellCount").Invoke(souls, new object[] { 36 });
            Tap(root, "SoulCatch/catchFunc", "SoulCatch", "OnCatchSoul");
            Tap(root, "SoulCatch/catchAllFunc", "SoulCatch", "OnCatchSoulAll");
            Tap(root, "SoulCatch/convertFunc", "SoulCatch", "OnConvertSoul");
            Tap(root, "SoulCatch/ToTattoo", "SoulCatch", "OnOpenTattooBag");
            // The slot right of the works takes a soul dragged onto it into the tattoo bag.
            var soulDrop = root.transform.Find("SoulCatch/soulDrop");
            AddComponents(soulDrop.gameObject, new[] { "UnityEngine.BoxCollider", "SoulForceDropSlot" });
            soulDrop.localPosition = new Vector3(250f, 0f, 0f);

            // Tattoo bag: a page of 4 x 5 tattoo cells (prefabs); one page per hero, the hero's tattoo panel first, with
            // its eight worn-tattoo cells; the upgrade button.
            var tattoo = root.transform.Find("TattooBag").GetComponent<TattooBagView>();
            var tattooPage = (GameObject)Resources.Load("Prefabs/UI/TattooBagPage");
            CellTemplate(tattooPage.transform.Find("Table"), "TattooBagCell", "TattooBagCell", 4, 5);
            Point(tattoo.BagPages, "PageObject", tattooPage);
            Object.DestroyImmediate(tattoo.PanelGrid);
            tattoo.PanelGrid = Pages(tattoo.PageController, tattoo.MainInfoPanel);
            var wornTattoos = tattoo.MainInfoPanel.AddComponent<CharactorTattooPanel>().WearTable;
            wornTattoos.cells = new WearTattooCell[8];
            for (int i = 0; i < 8; i++) wornTattoos.cells[i] = Child(wornTattoos.gameObject, "WearTattooCell" + (i + 1), "WearTattooCell").GetComponent<WearTattooCell>();
            Tap(root, "TattooBag/UpgradeBtn", "TattooBag", "OnUpgradeTattoo");
            // The upgrade slot stands left of the bag and takes a tattoo dragged onto it (its button upgrades it).
            AddComponents(tattoo.UpdateCell.gameObject, new[] { "UnityEngine.BoxCollider", "TattooUpdateDropSlot" });
            tattoo.UpdateCell.transform.localPosition = new Vector3(-250f, 0f, 0f);
            // The soul slot above it turns a tattoo dragged onto it into soul force.
            tattoo.Soul.gameObject.AddComponent<BoxCollider>();
            tattoo.Soul.transform.localPosition = new Vector3(-250f, 150f, 0f);
            Object.DestroyImmediate(tattoo.Soul.updateCell.gameObject);
            tattoo.Soul.updateCell = tattoo.UpdateCell;
            // Its money panel shows the role's soul force.
            AddComponents(root.transform.Find("TattooBag/MoneyInfo").gameObject, new[] { "MoneySoulForceInfo" });

            // Wings: five stars; copper and crystal strengthening, upgrade.
            var miracle = root.transform.Find("MiracleUI");
            var stars = new Transform[5];
            for (int i = 0; i < 5; i++) stars[i] = miracle.Find("stars/star" + (i + 1));
            Set(miracle.GetComponent(FindType("MiracleView")), "stars", stars);
            Tap(root, "MiracleUI/normalStrengthen", "MiracleUI", "OnNormalStrengthen");
            Tap(root, "MiracleUI/AdvStrengthen", "MiracleUI", "OnAdvStrengthen");
            Tap(root, "MiracleUI/upgradeButton", "MiracleUI", "OnUpgrade");
            // The wing upgrade is authored awake and closed, its view before its block: the view's change handler, made
            // in its Start, is there when the block first opens.
            var wingUpgrade = root.transform.Find("WingUpgradeUI").gameObject;
            Object.DestroyImmediate(wingUpgrade.GetComponent(FindType("UIBlock")));
            AddComponents(wingUpgrade, new[] { "UIBlock Opened=False" });
            wingUpgrade.SetActive(true);
            Tap(root, "WingUpgradeUI/upgradeButton", "WingUpgradeUI", "OnUpgrade");
            Tap(root, "WingUpgradeUI/conUpgradeButton", "WingUpgradeUI", "OnConUpgrade");

            // The main buttons of the item screens.
            Toggle(root, "ButtonController/BagFunction", "ItemBagUI");
            Toggle(root, "ButtonController/ForgeFunction", "EquipForge");
            Toggle(root, "ButtonController/TattooFunction", "SoulCatch");
            Toggle(root, "ButtonController/MiracleFunction", "MiracleUI");
        }
    }
}
