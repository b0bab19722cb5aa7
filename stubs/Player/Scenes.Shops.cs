// Stand-in for the scenes authored in the Unity editor: the shop, mall, recharge, welfare, settings and notice
// blocks of MainUI and the buttons that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A cell table of one row of item cells (its cell is a prefab).</summary>
        static void ItemRow(GameObject root, string path, int columns)
        {
            var table = root.transform.Find(path).GetComponent(FindType("CellTable"));
            Set(table, "MaxColumns", columns);
            Set(table, "MaxRows", 1);
            var cell = (GameObject)Resources.Load("Prefabs/UI/SimpleItemCell");
            if (cell.GetComponents(FindType("SimpleItemCell")).Length == 0) AddComponents(cell, new[] { "SimpleItemCell" });
            var blank = (GameObject)table.GetType().GetField("CellObject").GetValue(table);
            Set(table, "CellObject", cell);
            if (blank != null) Object.DestroyImmediate(blank);
        }

        /// <summary>A script's GameObject field set to the object at path (not the blank child made for it, which goes).</summary>
        static void Field(GameObject root, string owner, string type, string field, string path)
        {
            var c = root.transform.Find(owner).GetComponent(FindType(type));
            var blank = (GameObject)c.GetType().GetField(field).GetValue(c);
            Set(c, field, root.transform.Find(path).gameObject);
            if (blank != null) Object.DestroyImmediate(blank);
        }

        static void ShopsContent(GameObject root)
        {
            // the UI camera tracks presses and drags of icon cells; the text tip shows a cell's text and its button
            GameObject camera = GameObject.Find("/GUI/UICamera");
            if (camera.GetComponents(FindType("DragController")).Length == 0) AddComponents(camera, new[] { "DragController" });
            Block(root, "TextTip", true, "UITextTip");
            Tap(root, "TextTip/Button", "TextTip", "OnBtnClick");
            AddComponents(root.transform.Find("TextTip/Button/Background").gameObject, new[] { "UISlicedSprite" });
            // shop: the bag's shop button opens the NPC shop
            Block(root, "ShopUI", true, "ShopView", "UIBlock Opened=False");
            Tap(root, "ItemBagUI/ShopButton", "ItemBagUI", "IsButtonA");
            // mall: a page (a prefab) shows four goods
            var page = (GameObject)Resources.Load("Prefabs/UI/MallPanel");
            var panel = page.AddComponent(FindType("MallPanel"));
            var goods = System.Array.CreateInstance(FindType("MallShowItem"), 4);
            for (int i = 0; i < 4; i++) goods.SetValue(Child(page, "Goods" + i, "MallShowItem").GetComponent(FindType("MallShowItem")), i);
            Set(panel, "ShowItems", goods);
            Toggle(root, "btn_mall", "MallUI");
            Block(root, "MallUI", true, "MallUIView", "UIBlock Opened=False");
            Set(root.transform.Find("MallUI").GetComponent(FindType("MallUIView")), "MainInfoPanel", page);
            Object.DestroyImmediate(root.transform.Find("MallUI/MainInfoPanel").gameObject);   // the blank filled in for the field
            // recharge (opened by the HUD's crystal icon): a tap on a product orders it through the pay SDK (IAP)
            Block(root, "Recharge", true, "RechargeView", "UIBlock Opened=False");
            Tap(root, "Recharge/List/RechargeShopItem", "Recharge/List/RechargeShopItem", "BuyProduct");
            if (Object.FindObjectOfType(FindType("IAP")) == null) Child(root, "IAP", "IAP");
            // welfare (its main button): a tap on a reward claims it, the image box confirms
            Toggle(root, "ButtonController/SignInFunction", "SignIn");
            Block(root, "SignIn", true, "SignInView", "UIBlock Opened=False");
            Field(root, "SignIn/List", "SignInList", "UIClose", "SignIn/UIClose");
            Field(root, "SignIn/List", "SignInList", "BtnClose", "SignIn/BtnClose");
            Field(root, "SignIn/Box", "UIImageMsgBox", "_eventReceiver", "SignIn");
            Tap(root, "SignIn/Box/Button1", "SignIn/Box", "OnButton1Click");
            Tap(root, "SignIn/Box/Button2", "SignIn/Box", "OnButton2Click");
            // the seven-day gift (pops up in the city, or from the welfare list)
            Block(root, "SevenDaysGiftUI", false, "SevenDaysGiftUI", "UIBlock");
            root.transform.Find("SevenDaysGiftUI/BuddiesTrans/Buddy");
            ItemRow(root, "SevenDaysGiftUI/Table", 4);
            Tap(root, "SevenDaysGiftUI/GetGiftButton", "SevenDaysGiftUI", "OnGetGift");
        }
    }
}
