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

        static void ItemsContent(GameObject root)
        {
            // The bag's page template (a prefab): a table of 4 x 5 bag cells; the bag opens with the character view.
            var bagBlock = root.transform.Find("ItemBagUI").gameObject;
            Set(bagBlock.GetComponent(FindType("UIBlock")), "BindOpenUI", new[] { "CharactorInfo" });
            var bagPages = bagBlock.transform.Find("BagPages").GetComponent(FindType("CellPages"));
            Object.DestroyImmediate(bagPages.transform.Find("PageObject").gameObject);
            var bagPage = (GameObject)Resources.Load("Prefabs/UI/ItemBagPage");
            CellTemplate(bagPage.transform.Find("Table"), "ItemBagCell", "ItemBagCell", 4, 5);
            Set(bagPages, "PageObject", bagPage);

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
            Object.DestroyImmediate(itemUse.Find("cellPrefab").gameObject);
            Set(itemUseView, "cellPrefab", ((GameObject)Resources.Load("Prefabs/UI/ItemUseCell")).GetComponent(FindType("ItemUseCell")));
            Tap(root, "ItemUseUI/btn_use", "ItemUseUI", "OnClickUse");
            Tap(root, "ItemUseUI/btn_useOnekey", "ItemUseUI", "OnClickOnekey");
            Tap(root, "ItemUseUI/btn_Close", "ItemUseUI", "CloseUI");

            // The advice texts of the forge and tattoo screens.
            AddComponents(root.transform.Find("RecommendManager").gameObject, new[] { "RecommendManager" });
            // Forge: the role list's cells and the equipment row template (prefabs); forge, forge-all and close buttons.
            CellTemplate(root.transform.Find("EquipForge/RoleList/CellTable"), "ForgeRoleCell", "IconCell", 1, 6);
            RowPrefab(root, "EquipForge/EquipList", "EquipList", "equipItem");
            Resources.Load<GameObject>("Prefabs/UI/equipItem").GetComponent(FindType("EquipItem"));
            Tap(root, "EquipForge/ForgePanel/ForgeBtn", "EquipForge/ForgePanel", "OnForgeClick");
            Tap(root, "EquipForge/ForgePanel/OneForgeBtn", "EquipForge/ForgePanel", "OneKeyForge");
            Tap(root, "EquipForge/btn_Close", "EquipForge", "CloseUI");

            // The main buttons of the item screens.
            Toggle(root, "ButtonController/BagFunction", "ItemBagUI");
            Toggle(root, "ButtonController/ForgeFunction", "EquipForge");
            Toggle(root, "ButtonController/TattooFunction", "SoulCatch");
            Toggle(root, "ButtonController/MiracleFunction", "MiracleUI");
        }
    }
}
