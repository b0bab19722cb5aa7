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
        }
    }
}
