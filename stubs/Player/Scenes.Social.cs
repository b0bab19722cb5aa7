// Stand-in for the scenes authored in the Unity editor: the chat, friends, guild and arena blocks of MainUI
// and the main-UI buttons that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A UI block under root with its components; awake at load when open is false (it closes itself in Start).</summary>
        static void Block(GameObject root, string name, bool awake, params string[] components)
        {
            var go = root.transform.Find(name).gameObject;
            if (!awake) go.SetActive(false);
            AddComponents(go, components);
        }

        /// <summary>A list's row template: a prefab in the editor (Resources), not a row left under the list.</summary>
        static GameObject RowPrefab(GameObject root, string path, string component, string field)
        {
            var list = root.transform.Find(path).GetComponent(FindType(component));
            var f = list.GetType().GetField(field);
            var filled = f.GetValue(list);
            if (filled is GameObject) Object.DestroyImmediate((GameObject)filled);
            f.SetValue(list, Resources.Load("Prefabs/UI/" + field, f.FieldType));
            return f.GetValue(list) as GameObject;
        }

        static void SocialContent(GameObject root)
        {
            // chat: the ticker (ChatManager reads ChatView every frame, so the chat block wakes at load)
            AddComponents(root.transform.Find("ChatTable").gameObject, new[] { "ChatUITable" });
            Tap(root, "ChatTable", "ChatTable", "OpenChatWindow");
            Block(root, "ChatUI", true, "UIBlock Opened=False", "ChatView");
            Tap(root, "ChatUI/Send", "ChatUI", "SendMsg");
            Tap(root, "ChatUI/btn_Close", "ChatUI", "CloseUI");
            RowPrefab(root, "ChatTable", "ChatUITable", "ChatTextItem");
            RowPrefab(root, "ChatUI/textList", "ChatUIList", "ChatTextItem");
            // the ticker ChatView names is the main screen's, not a second one inside the chat block
            var view = root.transform.Find("ChatUI").GetComponent(FindType("ChatView"));
            Object.DestroyImmediate(root.transform.Find("ChatUI/table").gameObject);
            Set(view, "table", root.transform.Find("ChatTable").GetComponent(FindType("ChatUITable")));
            // the send channel's drop-down (localized keys; the trumpet needs one in the bag) and the channel tabs
            var popup = root.transform.Find("ChatUI/popupList").GetComponent<UIPopupList>();
            popup.items.AddRange(new[] { "chat_worldchannel", "chat_teamchannel", "chat_trumpet" });
            popup.isLocalized = true;
            popup.textLabel = popup.transform.Find("Label").GetComponent<UILabel>();
            popup.selection = "chat_worldchannel";
            foreach (string tab in new[] { "All", "World", "System", "Team", "Person" })
            {
                root.transform.Find("ChatUI/AnchorTop/" + tab + "/Background").GetComponent<UISlicedSprite>();
                Tap(root, "ChatUI/AnchorTop/" + tab, "ChatUI", "OnChannelClick");
            }
            Object.DestroyImmediate(root.transform.Find("ChatUI/SelectedSprite").gameObject);
            var all = root.transform.Find("ChatUI/AnchorTop/All/Background").GetComponent<UISlicedSprite>();
            all.spriteName = "tactics_itemHL";
            Set(view, "SelectedSprite", all);
            // the trumpet: its box (opened by the server's answer to a trumpet used from the bag) and the banner over the city
            Block(root, "TrumpetUI", false, "UIBlock", "TrumpetUI");
            Tap(root, "TrumpetUI/Submit", "TrumpetUI", "OnSubmit");
            Tap(root, "TrumpetUI/Close", "TrumpetUI", "OnClose");
            AddComponents(root.transform.Find("Trumpet").gameObject, new[] { "Trumpet" });
            // the ping test a chat GM command opens: its start and stop buttons
            Block(root, "NetWorkTestUI", false, "UIBlock", "NetWorkTestUIView");
            Tap(root, "NetWorkTestUI/StartBtn", "NetWorkTestUI", "StartaTest");
            Tap(root, "NetWorkTestUI/StopBtn", "NetWorkTestUI", "StopTest");
            // the menu a tap on a player's row opens: a template button, cloned for each further entry
            Block(root, "RelationshipTip", true, "UIRelationshipTip");
            var tip = (UIRelationshipTip)root.transform.Find("RelationshipTip").GetComponent(typeof(UIRelationshipTip));
            tip.Button.transform.parent = tip.Panel.transform;
            Object.DestroyImmediate(tip.ButtonText.gameObject);
            tip.ButtonText = tip.Button.transform.Find("Label").GetComponent<UILabel>();
            Tap(root, "RelationshipTip/Panel/Button", "RelationshipTip", "OnBtnClick");
            // friends: the add box takes a name
            Toggle(root, "btn_friend", "RelationshipUI");
            Block(root, "RelationshipUI", false, "UIBlock", "RelationshipUI");
            Tap(root, "RelationshipUI/AddBtn", "RelationshipUI", "OnAdd");
            Tap(root, "RelationshipUI/relationshipBox/OK", "RelationshipUI/relationshipBox", "OnOK");
            RowPrefab(root, "RelationshipUI/playerList", "RelationshipList", "RelationshipItem");
            // its tabs (friends first), the nearby players' button
            string[] tabs = { "Friends", "RecentContacts", "Enemies", "Blacklist" }, titles = { "Friends", "Recent", "Enemies", "Blacklist" };
            for (int i = 0; i < tabs.Length; i++)
            {
                root.transform.Find("RelationshipUI/titleTrans/" + tabs[i] + "/Label").GetComponent<UILabel>().text = titles[i];
                Tap(root, "RelationshipUI/titleTrans/" + tabs[i], "RelationshipUI", "Refresh" + tabs[i]);
            }
            Field(root, "RelationshipUI", "RelationshipUI", "SelectedBtn", "RelationshipUI/titleTrans/Friends");
            Tap(root, "RelationshipUI/FindBtn", "RelationshipUI", "OnFind");
            Block(root, "PlayersNearby", false, "UIBlock", "PlayersNearbyView");
            RowPrefab(root, "PlayersNearby", "PlayersNearbyView", "PlayersNearbyItem");
            // the player window a nearby player's row opens: its add-friend and whisper buttons (the character view's) show captions
            Caption(root.transform.Find("CharactorInfo/BtnLeaveTeam"));
            Caption(root.transform.Find("CharactorInfo/TrainBtn"));
            // guild: list, create form, donation box
            Toggle(root, "btn_armygroup", "ArmyGroupUI");
            // the list and the create form take turns on the full-screen stack: the list is kept under the form
            AddComponents(root.transform.Find("FullScreenStack").gameObject, new[] { "UIStack Name=FullScreen" });
            Block(root, "ArmyGroupUI", false, "UIBlock Stack=FullScreen KeepInStack=True", "ArmyGroupUIView");
            Block(root, "ArmyGroupInfo", false, "UIBlock Stack=FullScreen", "AGInfoView");
            RowPrefab(root, "ArmyGroupUI/AGList", "ArmyGroupUIList", "ArmyGroupItem");
            RowPrefab(root, "ArmyGroupUI/ManagerList", "AGManagerList", "AGManagerItem");
            Block(root, "ContributionUI", false, "UIBlock", "ContributionUIView");
            Tap(root, "ArmyGroupUI/CreateBtn", "ArmyGroupUI", "CreateAG");
            Tap(root, "ArmyGroupUI/DonateBtn", "ArmyGroupUI", "DonateAG");
            Tap(root, "ArmyGroupInfo/OK", "ArmyGroupInfo", "Verify");
            // the guild name is typed into the field over the name box and shows on NameLabel
            Transform info = root.transform.Find("ArmyGroupInfo");
            ((UIInput)info.Find("NameBox").gameObject.AddComponent(typeof(UIInput))).label = info.Find("NameLabel").GetComponent<UILabel>();
            Tap(root, "ContributionUI/OK", "ContributionUI", "OnOK");
            // a guild's row: its join button applies; the own guild's pages: the tabs along the top (list, members, welfare,
            // bag, record), the applications, the guild's info (the leader edits it) and leaving
            var guildRow = (GameObject)Resources.Load("Prefabs/UI/ArmyGroupItem", typeof(GameObject));
            AddComponents(guildRow, new[] { "ArmyGroupItem" });
            Tap(guildRow, "disBtn", "", "ApplyAG");
            string[] guildTabs = { "ListTab", "MemberTab", "WelfareTab", "BagTab", "RecordTab" }, methods = { "OnAGList", "OnMemberList", "OpenAGWelfare", "OpenAGBag", "OpenAGRecord" };
            // welfare: a cell for each of the ten guild buffs; awake at load, so the cells have started before it first opens
            var cells = System.Array.CreateInstance(FindType("AGWelfareCell"), 10);
            for (int i = 0; i < 10; i++) cells.SetValue(Child(root.transform.Find("AGWelfareUI").gameObject, "Cell" + (i + 1), "AGWelfareCell").GetComponent(FindType("AGWelfareCell")), i);
            Block(root, "AGWelfareUI", true, "UIBlock Stack=FullScreen Opened=False", "AGWelfareView");
            Set(root.transform.Find("AGWelfareUI").GetComponent(FindType("AGWelfareView")), "Cells", cells);
            Block(root, "ArmyGroupBag", false, "UIBlock Stack=FullScreen", "ArmyGroupBagView");
            Block(root, "ArmyGroupActivity", false, "UIBlock Stack=FullScreen", "ArmyGroupActivityView");
            foreach (string page in new[] { "ArmyGroupUI/Top2", "AGWelfareUI", "ArmyGroupBag", "ArmyGroupActivity" })
                for (int i = 0; i < guildTabs.Length; i++)
                    Tap(root, page + "/" + guildTabs[i], page.Split('/')[0], page != "ArmyGroupUI/Top2" || i > 1 ? methods[i] : i == 0 ? "OpenAGList" : "OpenAGMemberInfo");
            Tap(root, "ArmyGroupUI/DisableApplyBtn", "ArmyGroupUI", "OpenApplyInfo");
            Tap(root, "ArmyGroupUI/DisableCancleBtn", "ArmyGroupUI", "CancelAG");
            Tap(root, "ArmyGroupUI/State2/InfoBtn", "ArmyGroupUI", "OpenAGInfo");
            foreach (string box in new[] { "Declaration", "Notice" })
                ((UIInput)info.Find(box + "Box").gameObject.AddComponent(typeof(UIInput))).label = info.Find(box + "Label").GetComponent<UILabel>();
            // the bag: a member's row hands out land coins; the amount is typed, OK gives it
            var nameRow = RowPrefab(root, "ArmyGroupBag/List", "AGNameList", "AGNameItem");
            AddComponents(nameRow, new[] { "AGNameItem" });
            Tap(nameRow, "DisableBtn", "", "DistributeGoods");
            ((UIInput)root.transform.Find("ArmyGroupBag/State2/CountBox").gameObject.AddComponent(typeof(UIInput))).label =
                root.transform.Find("ArmyGroupBag/DistributeLabel").GetComponent<UILabel>();
            Tap(root, "ArmyGroupBag/State2/OK", "ArmyGroupBag", "Verify");
            Tap(root, "ArmyGroupBag/State2/Cancel", "ArmyGroupBag", "Cancel");
            RowPrefab(root, "ArmyGroupActivity/ActList", "ArmyGroupActivityList", "ActItemObj");
            // the applications: a row's buttons accept or refuse
            Block(root, "ApplyForIUI", false, "UIBlock", "ApplyForView");
            var applicant = RowPrefab(root, "ApplyForIUI/List", "ApplyForList", "ApplyForItem");
            AddComponents(applicant, new[] { "ApplyForItem" });
            Tap(applicant, "AgreeBtn", "", "AgreeApplyFor");
            Tap(applicant, "RefuseBtn", "", "RefuseApplyFor");
            Tap(root, "ApplyForIUI/RejectAllBtn", "ApplyForIUI", "RejectAll");
            Tap(root, "ApplyForIUI/CloseBtn", "ApplyForIUI", "Close");
            // an invitation (its notice in the right-hand box opens it): join or decline
            Block(root, "AGInviteUI", false, "UIBlock", "AGInviteUIView");
            Tap(root, "AGInviteUI/OK", "AGInviteUI", "EnJoin");
            Tap(root, "AGInviteUI/Cancel", "AGInviteUI", "CloseUI");
            // arena: the rank list (TopUI) and the player's place and records (ArenaUI) share the block; full screen:
            // a challenge's fight closes it and it comes back, refreshed, after the fight; a record row is a radio checkbox,
            // unchecked until tapped (a tap asks for its fight's replay)
            Toggle(root, "btn_arena", "ArenaUI");
            Block(root, "ArenaUI", false, "UIBlock Stack=FullScreen", "ArenaUI", "TopUI");
            RowPrefab(root, "ArenaUI/topListObj", "TopList", "HeroInfoPrefab");
            AddComponents(RowPrefab(root, "ArenaUI/recordList", "RecordList", "recordPrefab"), new[] { "UICheckbox startsChecked=False" });
        }

        /// <summary>The guild territory war on the world map: the bid box over a map, the bidding screen's list and rules.</summary>
        static void TerritoryContent(GameObject root)
        {
            AddComponents(root.transform.Find("WorldMap/CompeteBox").gameObject, new[] { "CompeteBiddingBox" });
            Tap(root, "WorldMap/CompeteBox/OK", "WorldMap/CompeteBox", "OnOK");
            Toggle(root, "WorldMap/BiddingBtn", "BiddingUI");
            Tap(root, "WorldMap/CloseBtn", "WorldMap", "CloseWorldMap");
            Block(root, "BiddingUI", false, "UIBlock", "BiddingView");
            Tap(root, "BiddingUI/Tab1", "BiddingUI", "SwitchState1");
            RowPrefab(root, "BiddingUI/List", "BiddingList", "BiddingItem");
            // a map's bar stays over its tile: the stand-in's tiles lie in no camera's view
            ((GameObject)Resources.Load("Prefabs/WorldMapBar")).GetComponent<UIFollowTarget>().disableIfInvisible = false;
            // the battle's HUD (the battlefield game play's dungeon UI): the ranking lives in the table the result opens
            Block(root, "PVPAGBattleUI", false, "UIBlock", "PVPAGBattleUIView");
            root.transform.Find("PVPAGBattleUI/List").parent = root.transform.Find("PVPAGBattleUI/InfoTable");
            RowPrefab(root, "PVPAGBattleUI/BuffCtl", "PVPBuffController", "PVPBuff");
            RowPrefab(root, "PVPAGBattleUI/InfoTable/List", "AGBattleInfoList", "AGBattleInfoItem");
            Tap(root, "PVPAGBattleUI/InfoTable/CloseBtn", "PVPAGBattleUI", "CloseInfoTable");
            // the battle's advice: a button opens it, a tap on it closes it
            AddComponents(root.transform.Find("PVPAGBattleUI/ExplainTable").gameObject, new[] { "AGBattleAdvise" });
            Tap(root, "PVPAGBattleUI/ExplainBtn", "PVPAGBattleUI", "OpenExplainTable");
            Tap(root, "PVPAGBattleUI/ExplainTable", "PVPAGBattleUI", "CloseExplainTable");
            // the mark over a fortress or castle node: the two guilds' names and counts while both stand there
            var mark = (GameObject)Resources.Load("Prefabs/AGInfoForNode");
            var info = (AGNodeInfo)mark.AddComponent(typeof(AGNodeInfo));
            mark.AddComponent(typeof(UIFollowTarget));
            foreach (Component part in new Component[] { info.meName, info.meCount, info.cpName, info.cpCount })
                part.transform.parent = info.battleObject.transform;
            // another fighter on the field: a player's figure on its node
            var player = (GameObject)Resources.Load("Prefabs/Template/Events/PlayerWidget");
            AddComponents(player, new[] { "UnityEngine.CharacterController", "MotionControl", "CharacterBarHUD", "PlayerEvent" });
            Host.Authored(player);
            // the war's maps: a dungeon's node map whose node 2 is the castle and node 3 a fortress
            foreach (string scene in new[] { "CheckerMap0102", "CheckerMap0103", "CheckerMap0111" })
            {
                Table[scene] = new string[0];
                Content[scene] = map =>
                {
                    CheckerMap(map);
                    foreach (var node in map.GetComponentsInChildren<LinkNode>())
                        node.MarkedPvPEvent = node.nodeId == 2 ? LinkNode.MarkedEvent.PvpCastle : node.nodeId == 3 ? LinkNode.MarkedEvent.PvpFortress : LinkNode.MarkedEvent.Normal;
                };
            }
        }
    }
}
