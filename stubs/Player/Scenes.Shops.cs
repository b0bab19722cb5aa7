// Stand-in for the scenes authored in the Unity editor: the shop, mall, recharge, welfare, settings and notice
// blocks of MainUI and the buttons that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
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
        }
    }
}
