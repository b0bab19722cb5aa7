// Stand-in for the scenes authored in the Unity editor: the NPC dialogue and quest board blocks of MainUI, and the
// NPC units of the main city that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A UI block under MainUI: the block and its view, built inactive (it wakes when first opened).</summary>
        static GameObject QuestBlock(GameObject root, string name, params string[] components)
        {
            var block = Child(root, name, components);
            block.SetActive(false);
            return block;
        }

        /// <summary>The part of that name under parent (the one a view's field already names, or a new one) with these components.</summary>
        static GameObject QuestPart(GameObject parent, string name, params string[] components)
        {
            var go = parent.transform.Find(name).gameObject;
            AddComponents(go, components);
            return go;
        }

        static void QuestsContent(GameObject root)
        {
            // NPC dialogue: the quest rows (template "Quest", kept when the rows are cleared), a quest's text and its
            // accept / hand-in button
            // the dialogues are pop-ups of the middle stack: while one is shown the city takes no taps
            var stack = root.transform.Find("MidCenterStack").gameObject;
            if (stack.GetComponents(FindType("UIStack")).Length == 0) AddComponents(stack, new[] { "UIStack Name=MidCenter" });
            var talk = QuestBlock(root, "InteractiveUI", "UIBlock Stack=MidCenter", "InteractiveUI");
            var table = QuestPart(talk, "table", "AcceptableList");
            Set(table.GetComponent(FindType("AcceptableList")), "Host", talk);
            var row = Child(table, "Quest", "QuestItem");
            Child(row, "Label", "UILabel");
            Child(row, "questState", "UISprite");
            Set(table.GetComponent(FindType("AcceptableList")), "questItem", row);
            var view = talk.GetComponent(FindType("InteractiveUI"));
            var info = QuestPart(talk, "info");
            foreach (var label in new[] { "questDesc", "questAccept", "questTarget" }) Child(info, label, "UILabel");
            Set(Child(info, "AcceptBtn", "AcceptQuest").GetComponent(FindType("AcceptQuest")), "host", talk);
            Set(view, "FunctionButtons", System.Array.CreateInstance(FindType("UIToggleButton"), 0));
            // four award slots: icon and amount
            var icons = System.Array.CreateInstance(FindType("UISprite"), 4);
            var amounts = System.Array.CreateInstance(FindType("UILabel"), 4);
            for (int i = 0; i < 4; i++)
            {
                icons.SetValue(Child(info, "awardIcon" + (i + 1), "UISprite").GetComponent(FindType("UISprite")), i);
                amounts.SetValue(Child(info, "awardLabel" + (i + 1), "UILabel").GetComponent(FindType("UILabel")), i);
            }
            Set(view, "awardIcons", icons);
            Set(view, "awardLabels", amounts);

            // the guide's hint arrow that the dialogue points at its buttons with
            var teaching = root.transform.Find("Teaching").gameObject;
            foreach (var guide in new[] { "Teaching", "GuideModalStateManager" })
                if (teaching.GetComponents(FindType(guide)).Length == 0) AddComponents(teaching, new[] { guide });
            Point(teaching.GetComponent<GuideModalStateManager>(), "Teach", teaching.GetComponent<Teaching>()._uiObject);   // the mask goes with the hint

            // the quest board of building 5: five rows at most, a quest's detail with its accept button
            var board = QuestBlock(root, "BulletinBoardUI", "UIBlock Stack=MidCenter", "BulletinBoard");
            var list = QuestPart(board, "questList", "RandomQuestList");
            var boardRow = Prefab("Prefabs/UI/RandomQuestItem");   // the row prefab (the list's reset clears all its children)
            Child(Child(boardRow, "QuestItem", "RandomQuest", "UIButtonMessage"), "Label", "UILabel");
            Child(boardRow, "Button", "UIDisableButton");
            Point(list.GetComponent<RandomQuestList>(), "questItem", boardRow);
            Point(list.GetComponent<RandomQuestList>(), "Host", board);
            var bb = board.GetComponent<BulletinBoard>();
            Set(bb, "questList", list.GetComponent(FindType("RandomQuestList")));
            foreach (var label in new[] { "detailName", "detailDesc", "detailTarget" }) Point(bb, label, Child(bb.detail, label, "UILabel").GetComponent<UILabel>());
            Tap(root, "BulletinBoardUI/detail/AcceptBtn", "BulletinBoardUI", "OnAccept");
            // a row's star button draws its stars again; the board's reset and close buttons
            Tap(boardRow, "Button", "QuestItem", "Inquiry");
            Tap(root, "BulletinBoardUI/ResetBtn", "BulletinBoardUI", "OnReset");
            Child(board, "CloseBtn", "UIToggleButton ToggleUIName=BulletinBoardUI");

            // the quest list from its main button: a row per accepted quest (a radio checkbox with its titles and state
            // mark), the chosen quest's text, target and awards
            Child(root, "btn_quest", "UIToggleButton ToggleUIName=QuestUI");
            var questUI = QuestBlock(root, "QuestUI", "UIBlock Stack=MidCenter", "QuestUI").GetComponent<QuestUI>();
            var questRow = Prefab("Prefabs/UI/QuestListItem", "UnityEngine.BoxCollider", "UICheckbox");
            foreach (var part in new[] { "SubTitle UILabel", "MainTitle UILabel", "questState UISprite", "Background UISprite" })
                Child(questRow, part.Split(' ')[0], part.Split(' ')[1]);
            Point(questUI.questList, "QuestItemPrefab", questRow);
            Point(questUI.questList, "Host", questUI.gameObject);
            foreach (var label in new[] { "questDesc", "questTarget" }) Child(questUI.gameObject, label, "UILabel");
            questUI.awardIcons = new UISprite[4];
            questUI.awardLabels = new UILabel[4];
            for (int i = 0; i < 4; i++)
            {
                questUI.awardIcons[i] = Child(questUI.gameObject, "awardIcon" + (i + 1), "UISprite").GetComponent<UISprite>();
                questUI.awardLabels[i] = Child(questUI.gameObject, "awardLabel" + (i + 1), "UILabel").GetComponent<UILabel>();
            }
            Child(questUI.gameObject, "btn_Close", "UIToggleButton ToggleUIName=QuestUI");
            ActivityContent(root);
            WorldMapContent(root);
        }

        /// <summary>The activity list (from its main button) and the Babel tower screen it opens.</summary>
        static void ActivityContent(GameObject root)
        {
            Child(root, "btn_activity", "ActivityButton IsActivity=True");
            var activity = QuestBlock(root, "Activity", "ActivityView", "UIBlock");
            Point(activity.GetComponent<ActivityView>().ActList, "ActItemObj", Prefab("Prefabs/UI/ActItem", "ActItem"));
            // the rewards of missed activities, from the list's button: a row per activity, the free reward for all, the close
            Tap(root, "Activity/DelayedRewardBtn", "Activity", "OnDelayedRewardClick");
            var delayed = QuestBlock(root, "ActivityDelayedReward", "DelayedRewardView", "UIBlock Stack=FullScreen");
            var rewardRow = Prefab("Prefabs/UI/DelayedRewardActivityItem", "DelayedRewardActivityItem");
            var rewards = rewardRow.GetComponent<DelayedRewardActivityItem>().Rewards = new UILabel[4];
            for (int i = 0; i < rewards.Length; i++) rewards[i] = Child(rewardRow, "Reward" + (i + 1), "UILabel").GetComponent<UILabel>();
            Point(delayed.GetComponent<DelayedRewardView>().DelayedRewardList, "ActItemObj", rewardRow);
            Tap(root, "ActivityDelayedReward/FreeBtn", "ActivityDelayedReward", "OnFreeClick");
            Child(delayed, "btn_Close", "UIToggleButton ToggleUIName=ActivityDelayedReward");
            // a boss activity's results once it is over: the top five, the role's own row, the final strike, the close
            var bossRank = QuestBlock(root, "KillBossRankUI", "KillBossRankUIView", "UIBlock Stack=FullScreen").GetComponent<KillBossRankUIView>();
            for (int i = 0; i < bossRank.Top5.Length; i++) bossRank.Top5[i] = Child(bossRank.gameObject, "Top" + (i + 1), "KillBossRankItem").GetComponent<KillBossRankItem>();
            Child(bossRank.gameObject, "btn_Close", "UIToggleButton ToggleUIName=KillBossRankUI");
            // the lord boss's map: its icon and countdown (awake: its Start listens for the countdown), the way to the boss
            // and the call for help; the kill's screen leads back to the city
            Child(root, "PVPLordBossUI", "PVPLordBossUIView", "UIBlock Opened=False");
            Tap(root, "PVPLordBossUI/NaviBtn", "PVPLordBossUI", "OnNaviBoss");
            Tap(root, "PVPLordBossUI/SeekHelpBtn", "PVPLordBossUI", "OnSeekHelp");
            QuestBlock(root, "KillLordBossUI", "UIBlock Stack=FullScreen", "KillLordBossUIView");
            Tap(root, "KillLordBossUI/WarpCityBtn", "KillLordBossUI", "OnWarpCity");
            // the crystal war's map: the top five by mine coins and the role's own row (awake: its Start listens for them)
            var crystal = Child(root, "PVPCrystalUI", "PVPCrystalUIView", "UIBlock Opened=False").GetComponent<PVPCrystalUIView>();
            crystal.rankList = new CrystalRankItem[5];
            for (int i = 0; i < crystal.rankList.Length; i++) crystal.rankList[i] = Child(crystal.gameObject, "Rank" + (i + 1), "CrystalRankItem").GetComponent<CrystalRankItem>();
            foreach (string scene in new[] { "CheckerMap0022", "CheckerMap0023", "CheckerMap0024", "CheckerMap0025" })
            {
                Table[scene] = new string[0];
                Content[scene] = CheckerMap;
            }

            // the tower: four pages of five floors, the current floor's boss, the fight / reset / rank buttons, the
            // revive and win dialogs
            var babel = QuestBlock(root, "BabelUI", "BabelUIView", "UIBlock Stack=FullScreen");
            var view = babel.GetComponent<BabelUIView>();
            var floorPanel = Prefab("Prefabs/UI/BabelFloorPanel", "BabelFloorPanel").GetComponent<BabelFloorPanel>();
            for (int i = 0; i < floorPanel.Cells.Length; i++)
                floorPanel.Cells[i] = Child(floorPanel.gameObject, "Cell" + (i + 1), "BabelFloorCell").GetComponent<BabelFloorCell>();
            Point(view.FloorList, "MainInfoPanel", floorPanel.gameObject);
            Object.DestroyImmediate(view.FloorList.PanelGrid);
            view.FloorList.PanelGrid = Pages(view.FloorList.PageController, null);
            for (int i = 0; i < view.Hearts.Length; i++) view.Hearts[i] = Child(babel, "Heart" + (i + 1));
            Point(view, "RevivePanel", view.RevivePanelObj.AddComponent<BabelRevivePanel>());
            Point(view, "WinPanel", view.WinPanelObj.AddComponent<BabelWinPanel>());
            Tap(root, "BabelUI/FightBtn", "BabelUI", "RequestFight");
            Tap(root, "BabelUI/AutoBtn", "BabelUI", "AutoBattleBabel");
            Tap(root, "BabelUI/ResetBtn", "BabelUI", "ResetBabel");
            Tap(root, "BabelUI/RankBtn", "BabelUI", "OpenRankUI");
            Child(babel, "btn_Close", "UIToggleButton ToggleUIName=BabelUI");
            // the tower's ranking: a row per role (made from the row prefab) and the role's own row, its close button
            var rank = QuestBlock(root, "BabelRankUI", "UIBlock Stack=FullScreen", "BabelRankUIView").GetComponent<BabelRankUIView>();
            Point(rank.List, "BabelRankTheme", Prefab("Prefabs/UI/BabelRankTheme", "BabelRankTheme"));
            Child(rank.gameObject, "btn_Close", "UIToggleButton ToggleUIName=BabelRankUI");
            Tap(root, "BabelUI/RevivePanelObj/ReviveBtn", "BabelUI/RevivePanelObj", "OnRevive");
            Tap(root, "BabelUI/WinPanelObj/CloseBtn", "BabelUI/WinPanelObj", "OnClose");
        }

        /// <summary>The world map the airship opens: the main city's tile and one tile per map of WorldMapData, the tips
        /// of the chosen map, the enter and sweep buttons and the sweep panel.</summary>
        static void WorldMapContent(GameObject root)
        {
            Child(root, "QuickQuest", "QuickQuestController");   // the HUD's quest tracker
            var block = Child(root, "WorldMap", "WorldMapView", "UIBlock Stack=MidCenter Opened=False");   // awake and closed: the notices ask for its view; a pop-up: the city takes no taps under it
            var view = block.GetComponent<WorldMapView>();
            // the airship's flight to the chosen tile, then the camera's zoom onto it: each tween calls the view when done
            foreach (var (field, go, call) in new[] { ("PlayerTW", view.AirShipMap, "RefreshAirShipState"), ("CameraTW", view.CameraMap.gameObject, "RefreshAnimation") })
            {
                var tween = go.AddComponent<TweenPosition>();
                tween.enabled = false;
                tween.eventReceiver = block;
                tween.callWhenFinished = call;
                Point(view, field, tween);
            }
            Point(view, "PlayerScale", view.AirShipMap.AddComponent<TweenScale>());
            view.PlayerScale.enabled = false;
            int[] maps = { 0, 2, 3, 4, 11 };
            for (int i = 0; i < maps.Length; i++)
            {
                var tile = Child(block, "MapTile" + maps[i], "UnityEngine.MeshRenderer", "WorldMapTile mapID=" + maps[i]).GetComponent<WorldMapTile>();
                Point(tile, "managerTarget", block);
                view.MapTiles[i] = tile;
            }
            for (int i = 0; i < view.MeshGroup.Length; i++) view.MeshGroup[i] = view.MapTiles[Mathf.Min(i, maps.Length - 1)].gameObject.AddComponent<MeshCollider>();
            Point(view, "_currentSelectedMapTile", null);   // none chosen yet
            Child(block, "Point0");   // where the airship lands on the main city
            // the elite dungeons' entry on the map (a black hole), locked while a sweep runs
            Point(view, "blackHole", Child(block, "blackhole", "UnityEngine.MeshRenderer", "UnityEngine.MeshCollider", "EliteCopyTile"));
            Child(view.blackHole, "blackhold");   // its effect, shown while the elite dungeons are open
            foreach (var tips in new[] { view.tipsUp, view.tipsDown }) Point(tips.AddComponent<WorldMapTips>(), "worldMapView", view);
            var sweep = view.AutoDoAll.AddComponent<AutoBattle>();
            Point(sweep, "worldMapView", view);
            Point(sweep, "AutoDoAll", view.AutoDoAll);
            foreach (var button in new[] { sweep.btnStart, sweep.btnAccelerate, sweep.btnStop, sweep.btnFinish, sweep.btnClose }) button.AddComponent<BoxCollider>();
            var monsters = sweep.monster.AddComponent<MonsterTable>();
            for (int i = 0; i < monsters.monsters.Length; i++) monsters.monsters[i] = Child(sweep.monster, "Monster" + i, "UILabel").GetComponent<UILabel>();
            for (int i = 0; i < sweep.ItemObjects.Length; i++) sweep.ItemObjects[i] = Child(view.AutoDoAll, "IconCell" + i, "GainCell").GetComponent<GainCell>();
            // the elite dungeons the black hole opens: a chapter's page of five monster groups (the page template is
            // copied onto the drag panel's list)
            var elite = Child(root, "EliteDungeonUI", "UIPanel", "UIDraggablePanel", "EliteDungeonView", "UIBlock Stack=FullScreen Opened=False");   // its page list starts before the block closes
            var eliteView = elite.GetComponent<EliteDungeonView>();
            AddComponents(eliteView.eliteDragCont.itemProfab, new[] { "EliteChapterView" });
            var page = eliteView.eliteDragCont.itemProfab.GetComponent<EliteChapterView>();
            foreach (var tex in new[] { page.tex1, page.tex2, page.tex3, page.tex4, page.tex5 }) tex.material = new Material(Shader.Find("Unlit/Transparent Colored (SoftClip)"));
            foreach (var button in new[] { eliteView._AutoBtn, eliteView._ResetBtn }) button.AddComponent<BoxCollider>();
            Tap(root, "WorldMap/EnterBtn", "WorldMap", "OnEnterMap");
            Tap(root, "WorldMap/AutoDoAllUpBtn", "WorldMap", "OnAutoDoAll");
            Tap(root, "WorldMap/AutoDoAllDownBtn", "WorldMap", "OnAutoDoAll");
            Tap(root, "WorldMap/AutoDoAll/btnStart", "WorldMap", "AutoBattleStart");
            Tap(root, "WorldMap/AutoDoAll/btnFinish", "WorldMap", "AutoBattleFinish");
            Tap(root, "WorldMap/AutoDoAll/btnStop", "WorldMap", "AutoBattleEnd");
            Tap(root, "WorldMap/AutoDoAll/btnAccelerate", "WorldMap", "AutoBattleAccelerate");
            Tap(root, "WorldMap/AutoDoAll/btnClose", "WorldMap", "CloseAutoBattle");
        }

        /// <summary>The main city's NPCs: unit id = building id; a click walks there and opens the unit's block.</summary>
        static void QuestsCity(GameObject root)
        {
            // the city's camera: it looks at a unit that is talked to, and turns taps into walks and talks
            Root("Main Camera", "UnityEngine.Camera", "CameraController", "MainCityInputController").tag = "MainCamera";
            // the ground the role walks on and appears on (its top at height 0)
            var ground = Child(root, "Ground", "UnityEngine.BoxCollider");
            ground.tag = "CityGround";
            var box = ground.GetComponent<BoxCollider>();
            box.size = new Vector3(200f, 1f, 200f);
            box.center = new Vector3(0f, -0.5f, 0f);
            // the NPCs stand around the spot where the role appears, within talking distance
            // the NPCs of a building (BuildingData) talk through the server (InteractiveNPC); the airship and the shops are
            // plain units that open their screen
            var npcs = Child(Child(root, "Logic"), "NPCs");
            foreach (var (name, unit, block, x, z) in new[] { ("Elder", 1, "InteractiveUI", 1f, 0f), ("Captain", 2, "InteractiveUI", -1f, 0f), ("Board", 5, "BulletinBoardUI", 0f, 1f), ("Airship", 6, "WorldMap", 0f, -1f),
                ("Mystic", 3, "CrystalShopUI", -1f, 1f), ("Runes", 4, "TattooShopUI", 1f, 1f), ("Gang", 7, "TransitionShopUI", -1f, -1f) })
                Child(npcs, name, "UnityEngine.BoxCollider", (unit == 1 || unit == 2 || unit == 5 ? "InteractiveNPC" : "InteractiveUnit") + " UnitID=" + unit + " InteractiveUIName=" + block + " Name=npc_" + name.ToLower())
                    .transform.position = new Vector3(x, 0.5f, z);
            var hall = npcs.transform.Find("Gang").GetComponent(FindType("InteractiveUnit"));   // a hall: its screen opens once the camera looks up at it
            Set(hall, "LookAtType", System.Enum.Parse(FindType("InteractiveUnit+LookAtTypeEnm"), "LookUp"));
        }
    }
}
