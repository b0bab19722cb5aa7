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

        /// <summary>A list's row template, a prefab (Prefabs/UI/&lt;name&gt;) with its script; a tap on a row calls method on it (if any).</summary>
        static void RowPrefab(GameObject root, string list, string listType, string field, string rowType, string method)
        {
            var row = (GameObject)Resources.Load("Prefabs/UI/" + rowType);
            if (row.GetComponents(FindType(rowType)).Length == 0)
            {
                AddComponents(row, new[] { rowType });
                if (method != null)
                {
                    var button = (UIButtonMessage)row.AddComponent(typeof(UIButtonMessage));
                    button.target = row;
                    button.functionName = method;
                }
            }
            var c = root.transform.Find(list).GetComponent(FindType(listType));
            var blank = (GameObject)c.GetType().GetField(field).GetValue(c);
            Set(c, field, row);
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
            Camera lens = camera.GetComponent<Camera>();   // as NGUI makes it (orthographic, size 1, clip -2..2): a finger's point meets the widgets
            lens.orthographic = true;
            lens.orthographicSize = 1f;
            lens.nearClipPlane = -2f;
            lens.farClipPlane = 2f;
            Block(root, "TextTip", true, "UITextTip");
            Tap(root, "TextTip/Button", "TextTip", "OnBtnClick");
            AddComponents(root.transform.Find("TextTip/Button/Background").gameObject, new[] { "UISlicedSprite" });
            // shop: the bag's shop button opens the NPC shop
            Block(root, "ShopUI", true, "ShopView", "UIBlock Opened=False");
            Tap(root, "ItemBagUI/ShopButton", "ItemBagUI", "IsButtonA");
            // it stands right of the bag; its rows (a prefab) have cells that take bag items dropped on them (sold)
            root.transform.Find("ShopUI").localPosition = new Vector3(250f, 0f, 0f);
            RowPrefab(root, "ShopUI/List", "ShopList", "ShopItem", "ShopItem", null);
            var shopCell = ((GameObject)Resources.Load("Prefabs/UI/ShopItem")).transform.Find("ShopCell").gameObject;
            if (shopCell.GetComponents(FindType("ShopDragSlot")).Length == 0) AddComponents(shopCell, new[] { "UnityEngine.BoxCollider", "ShopDragSlot" });
            // the city's shop buildings: the crystal shop (the mystical goods, with its money panel and gold refresh), the rune
            // shop, and the gang shop (opened once its status says it is open)
            // the city units' shops are pop-ups (the city takes taps again once they close) with their close buttons
            Block(root, "CrystalShopUI", true, "CrystalShopView", "UIBlock Opened=False Stack=MidCenter");
            Child(root.transform.Find("CrystalShopUI").gameObject, "CloseBtn", "UIToggleButton ToggleUIName=CrystalShopUI");
            AddComponents(root.transform.Find("CrystalShopUI/MoneyInfo").gameObject, new[] { "MoneyInfo" });
            RowPrefab(root, "CrystalShopUI/List", "ShopList", "ShopItem", "ShopItem", null);
            Tap(root, "CrystalShopUI/Info/GoldRefreshBtn", "CrystalShopUI", "OnGoldRefresh");
            Block(root, "TattooShopUI", true, "TattooShopView", "UIBlock Opened=False Stack=MidCenter");
            Child(root.transform.Find("TattooShopUI").gameObject, "CloseBtn", "UIToggleButton ToggleUIName=TattooShopUI");
            Tap(root, "TattooShopUI/BuyBtn", "TattooShopUI", "DoBuy");
            Block(root, "TransitionShopUI", true, "TransitionShopUIView", "UIBlock Opened=False Stack=MidCenter");   // one pop-up of the
            Block(root, "AGShopUI", true, "AGShopView", "UIBlock Opened=False Stack=MidCenter");                     // stack gives way to the other
            var goodsRow = (GameObject)Resources.Load("Prefabs/UI/AGShopItem");   // the list's rows are made afresh from it
            if (goodsRow.GetComponents(FindType("ShopItem")).Length == 0) AddComponents(goodsRow, new[] { "ShopItem" });
            var goodsList = root.transform.Find("AGShopUI/List").GetComponent(FindType("AGShopList"));
            Object.DestroyImmediate((GameObject)goodsList.GetType().GetField("AGShopItem").GetValue(goodsList));
            Set(goodsList, "AGShopItem", goodsRow);
            Tap(root, "AGShopUI/BarrackBtn", "AGShopUI", "OnAGBarrack");   // the gang's barrack: its heroes for land coins
            // the shops' tabs: the goods and the buy-back list
            foreach (var shop in new[] { "ShopUI", "CrystalShopUI", "AGShopUI" })
            {
                Tap(root, shop + "/ShopBtn", shop, shop == "ShopUI" ? "SwitchTwoShop" : "SwitchShop");
                Tap(root, shop + "/RepurchaseBtn", shop, "SwitchRepurchase");
            }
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
            // VIP (the HUD's VIP button, or the recharge screen's): a page per level (a prefab panel) with its gift and
            // daily salary buttons, and the arrows that turn the pages
            Toggle(root, "MasterInfo/VipBtn", "VIPShow");
            Toggle(root, "Recharge/VipBtn", "VIPShow");
            Block(root, "VIPShow", false, "VIPShowView", "UIBlock");
            var vip = root.transform.Find("VIPShow").GetComponent<VIPShowView>();
            var vipPanel = Prefab("Prefabs/UI/VipPanel", "VipPanel");
            Tap(vipPanel, "DisableGift", "", "GetGift");
            Tap(vipPanel, "DisableSalary", "", "GetSalary");
            Point(vip, "MainInfoPanel", vipPanel);
            Object.DestroyImmediate(vip.PanelGrid);
            vip.PanelGrid = Pages(vip.PageController, null);
            Tap(root, "VIPShow/LeftBtn", "VIPShow", "OnLeft");
            Tap(root, "VIPShow/RightBtn", "VIPShow", "OnRight");
            Toggle(root, "VIPShow/CloseBtn", "VIPShow");
            // welfare (its main button): a tap on a reward claims it, the image box confirms; its close button closes it
            Toggle(root, "ButtonController/SignInFunction", "SignIn");
            Block(root, "SignIn", true, "SignInView", "UIBlock Opened=False");
            Field(root, "SignIn/List", "SignInList", "UIClose", "SignIn/UIClose");
            Field(root, "SignIn/List", "SignInList", "BtnClose", "SignIn/BtnClose");
            Tap(root, "SignIn/BtnClose", "SignIn", "CloseUI");
            Field(root, "SignIn/Box", "UIImageMsgBox", "_eventReceiver", "SignIn");
            Tap(root, "SignIn/Box/Button1", "SignIn/Box", "OnButton1Click");
            Tap(root, "SignIn/Box/Button2", "SignIn/Box", "OnButton2Click");
            // the login rewards (from the welfare list): a row (a prefab) a day with its rewards (icon and count) and its take button
            Block(root, "LogInRewardUI", false, "LogInRewardView", "UIBlock");
            RowPrefab(root, "LogInRewardUI/List", "LogInRewardList", "LogInRewardItem", "LogInRewardItem", null);
            var loginRow = (GameObject)Resources.Load("Prefabs/UI/LogInRewardItem");
            var loginDay = loginRow.GetComponent<LogInRewardItem>();
            if (loginDay.Objts[0] == null)
            {
                for (int i = 0; i < loginDay.Objts.Length; i++)
                {
                    loginDay.Objts[i] = Child(loginRow, "Reward" + i);
                    Child(loginDay.Objts[i], "Icon", "UISprite");
                    Child(loginDay.Objts[i], "Count", "UILabel");
                }
                Tap(loginRow, "Button", "", "SendGetRequest");
            }
            Toggle(root, "LogInRewardUI/CloseBtn", "LogInRewardUI");
            // the seven-day gift (pops up in the city, or from the welfare list)
            Block(root, "SevenDaysGiftUI", false, "SevenDaysGiftUI", "UIBlock");
            root.transform.Find("SevenDaysGiftUI/BuddiesTrans/Buddy");
            ItemRow(root, "SevenDaysGiftUI/Table", 4);
            // gift bags (from the welfare list): a tap on a bag shows its items in the text tip, whose button takes it
            Block(root, "GiftBagUI", false, "GiftBagView", "UIBlock");
            RowPrefab(root, "GiftBagUI/List", "GiftBagList", "GiftBagItem", "GiftBagItem", "ShowTips");
            // invite code (offered when the main city is entered): the code is typed into the field over its label
            Block(root, "InviteCode", false, "InviteCodeView", "UIBlock");
            Transform invite = root.transform.Find("InviteCode");
            ((UIInput)invite.Find("CodeInput").gameObject.AddComponent(typeof(UIInput))).label = invite.Find("CodeLabel").GetComponent<UILabel>();
            Tap(root, "InviteCode/GetGift", "InviteCode", "GetGift");
            Tap(root, "InviteCode/Cancel", "InviteCode", "CancelGift");
            // the new-player reward: its main button (counting down) opens the reward box
            AddComponents(root.transform.Find("ButtonController/GiftFunction").gameObject, new[] { "ActivityButton IsActivity=False", "NewRewardBtn" });
            Block(root, "NewRewardUI", false, "NewRewardUI", "UIBlock");
            ItemRow(root, "NewRewardUI/Table", 6);
            Tap(root, "NewRewardUI/Button", "NewRewardUI", "OnGetClick");
            var reward = root.transform.Find("NewRewardUI").GetComponent<NewRewardUI>();
            Point(reward, "Disable", reward.Button.gameObject.AddComponent<UIDisableButton>());   // the countdown turns the button itself off
            Caption(reward.Button.transform);
            // settings (its main button): sound and music switches, logout, delete role, gift code, bind phone, feedback
            Toggle(root, "btn_setting", "Setting");
            Block(root, "Setting", false, "GameSettingView", "UIBlock");
            foreach (var box in new[] { "SoundEffect", "Music", "ConsumeHint" })
            {
                var checkbox = root.transform.Find("Setting/" + box).GetComponent<UICheckbox>();
                checkbox.eventReceiver = root.transform.Find("Setting").gameObject;
                checkbox.functionName = "On" + box;
                checkbox.checkSprite = Child(checkbox.gameObject, "Checkmark", "UISprite").GetComponent<UISprite>();   // the tick
                checkbox.checkSprite.spriteName = "setting_check";
            }
            Tap(root, "Setting/BtnLogout", "Setting", "OnLogOut");
            Tap(root, "Setting/BtnRemoveRole", "Setting", "OnRemoveRole");
            Tap(root, "Setting/BtnCode", "Setting", "OnGiftCode");
            Tap(root, "Setting/BtnPhone", "Setting", "OnBindPhone");
            Tap(root, "Setting/BtnFeedBack", "Setting", "FeedBack");
            Block(root, "GiftCode", false, "GiftCode", "UIBlock");
            Tap(root, "GiftCode/Submit", "GiftCode", "OnSubmitCode");
            Tap(root, "SevenDaysGiftUI/GetGiftButton", "SevenDaysGiftUI", "OnGetGift");
            Tap(root, "SevenDaysGiftUI/Close", "SevenDaysGiftUI", "CloseUI");
            // on the seven-day gift's first close the compass icon flies in and its button (WarpCity) opens
            foreach (var part in new[] { "IconFlyin", "WarpCity" })
                if (Object.FindObjectOfType(FindType(part)) == null) Child(root, part, part);
            if (GameObject.Find("IconFlyinRoot") == null) Child(root, "IconFlyinRoot");
            // notices: the corner button of the right-hand notice box opens it; its button reads the notice
            if (root.transform.Find("WorldMap").GetComponents(FindType("WorldMapView")).Length == 0)
                Block(root, "WorldMap", true, "WorldMapView", "UIBlock Opened=False");
            AddComponents(root.transform.Find("SystemMessage").gameObject, new[] { "SystemMessageView" });
            Block(root, "DisplayerRightMsgBox", true, "DisplayerRightMsgBoxView", "UIBlock IsPopUpUI=False");   // a corner of the main screen, not a pop-up
            Tap(root, "DisplayerRightMsgBox/RightBtn", "DisplayerRightMsgBox", "OnBtn");
            Tap(root, "DisplayerRightMsgBox/Root/Button", "DisplayerRightMsgBox", "OnButtonClick");
            // the first-charge button of the HUD opens the recharge promotions (its gift) or Recharge; the promotions list
            // their rows (a prefab), show the gift's hero and its take button
            Toggle(root, "RechargeGiftBtn", "RechargeActivityUI");
            AddComponents(root.transform.Find("RechargeGiftBtn").gameObject, new[] { "RechargeGiftBtn" });
            var giftBtn = root.transform.Find("RechargeGiftBtn").GetComponent(FindType("RechargeGiftBtn"));
            Object.DestroyImmediate(((Component)giftBtn.GetType().GetField("ToggleButton").GetValue(giftBtn)).gameObject);
            Set(giftBtn, "ToggleButton", root.transform.Find("RechargeGiftBtn").GetComponent(FindType("UIToggleButton")));
            Block(root, "RechargeActivityUI", true, "RechargeActivityUIView", "UIBlock Opened=False");
            RowPrefab(root, "RechargeActivityUI/List", "RechargeActivityList", "RechargeActivityItem", "RechargeActivityItem", "OnCellClick");
            Tap(root, "RechargeActivityUI/DisBtn", "RechargeActivityUI", "OnReward");
            // treasure hunt (its main button): the three places, and the place's wheel (a picker on its cycler, which tells
            // the screen when it stops) whose one button draws and stops; the places and the wheel take turns on the full screen
            Toggle(root, "ButtonController/LotteryFunction", "LotteryUI_Main");
            Block(root, "LotteryUI_Main", false, "LotteryUI_Main", "UIBlock Stack=FullScreen");
            foreach (var place in new[] { "Hero", "Dragon", "God" }) Tap(root, "LotteryUI_Main/BtnPlace_" + place, "LotteryUI_Main", "goToPlace" + place);
            Block(root, "LotteryUI_Content", false, "LotteryUI_Content", "UIBlock Stack=FullScreen");
            var lottery = root.transform.Find("LotteryUI_Content").GetComponent(FindType("LotteryUI_Content"));
            var cycler = (IPCycler)lottery.GetType().GetField("targetCycler").GetValue(lottery);
            ((IPTextPicker)lottery.GetType().GetField("picker").GetValue(lottery)).cycler = cycler;
            cycler.notifyTarget = lottery.gameObject;
            cycler.stoppedMessage = "LotteryStopedListener";
            Tap(root, "LotteryUI_Content/BtnOne", "LotteryUI_Content", "OnOneTime");
            Tap(root, "LotteryUI_Content/BtnClose", "LotteryUI_Content", "OnClose");
            Tap(root, "LotteryUI_Content/BtnBack", "LotteryUI_Content", "OnBack");
            Tap(root, "LotteryUI_Content/DialogResult", "LotteryUI_Content", "OnContinue");
            // the notice shown on entering the city (after the seven-day gift), closed by its button
            Block(root, "ActivityBoardTextUI", true, "ActivityBoardTextUIView", "UIBlock Opened=False");
            Toggle(root, "ActivityBoardTextUI/btn_Close", "ActivityBoardTextUI");
        }
    }
}
