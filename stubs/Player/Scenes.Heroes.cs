// Stand-in for the scenes authored in the Unity editor: what the hero screens of MainUI hold inside (character
// pages, barrack, tavern, formation, practice, tactics, army rank), the prefabs their lists copy, and the buttons
// wired in them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A prefab (blank art) holding the given scripts; a script's field pointing outside the prefab is
        /// set by the caller, so the child made for it is dropped.</summary>
        static GameObject Prefab(string path, params string[] components)
        {
            var go = (GameObject)Resources.Load(path);
            AddComponents(go, components);
            return go;
        }

        /// <summary>Points a script's field at value, dropping the placeholder child made for it.</summary>
        static void Point(Component c, string field, Object value)
        {
            var f = c.GetType().GetField(field);
            var old = f.GetValue(c) as Object;
            if (old != null) Object.DestroyImmediate(old is Component oc ? oc.gameObject : (GameObject)old);
            f.SetValue(c, value);
        }

        /// <summary>A paged list: the pages are the children of the container (a UIGrid centred on one child) inside
        /// the dragged panel; first holds the first page (the template the code copies). The container is what its
        /// centring moves (the draggable panel it finds first is its own), so the controller watches that one.</summary>
        static GameObject Pages(ScrollPageController pages, GameObject first)
        {
            GameObject container = pages.PageContainer.gameObject;
            container.transform.parent = pages.DragablePanel.transform;
            pages.DragablePanel = container.GetComponent<UIDraggablePanel>();
            container.AddComponent<UIGrid>();
            if (first != null) first.transform.parent = container.transform;
            return container;
        }

        /// <summary>A cell table of columns × rows copying the cell prefab.</summary>
        static CellTable Cells(GameObject go, GameObject cell, int columns, int rows)
        {
            var table = go.GetComponent<CellTable>() ?? go.AddComponent<CellTable>();
            Point(table, "CellObject", cell);
            table.MaxColumns = columns;
            table.MaxRows = rows;
            return table;
        }

        static void HeroesContent(GameObject root)
        {
            // presses on icon cells go to the drag controller of the UI camera
            var uiCamera = GameObject.Find("GUI/UICamera");
            if (uiCamera.GetComponent<DragController>() == null) uiCamera.AddComponent<DragController>();
            // the advice lines of the growth screens
            if (root.GetComponent<RecommendManager>() == null) root.AddComponent<RecommendManager>();

            // character info: one page per hero, the hero's panel first (a finger on a page drags the pages); the panel's
            // detail button, training
            var charactor = root.transform.Find("CharactorInfo").GetComponent<CharactorView>();
            Object.DestroyImmediate(charactor.PanelGrid);
            charactor.PanelGrid = Pages(charactor.PageController, charactor.MainInfoPanel);
            charactor.MainInfoPanel.AddComponent<CharactorPanel>();
            charactor.MainInfoPanel.AddComponent<UIDragPanelContents>().draggablePanel = charactor.PageController.DragablePanel;
            const string panel = "CharactorInfo/PageController/DragablePanel/PageContainer/MainInfoPanel";
            Tap(root, panel + "/DetailBtn", panel, "OnPropertyDetail");
            Tap(root, "CharactorInfo/TrainBtn", panel, "OpenPracticeUI");
            Tap(root, "CharactorInfo/BtnLeaveTeam", "CharactorInfo", "OpenAttributeboard");
            Tap(root, "CharactorInfo/CloseBtn", "CharactorInfo", "CloseView");

            // barrack: pages of hero cells, the tabs, the hero's detail with recruit/join/leave and dismiss
            var barrack = root.transform.Find("BarrackUI").GetComponent<BarrackView>();
            var barrackCell = Prefab("Prefabs/UI/BarrackCell", "BarrackCell");
            Point(barrackCell.GetComponent<BarrackCell>(), "Barrack", barrack);
            var barrackPage = Prefab("Prefabs/UI/BarrackPage");
            Cells(barrackPage.transform.Find("Table").gameObject, barrackCell, 4, 2);
            Point(barrack.BarrackPages, "PageObject", barrackPage);
            Pages(barrack.PageController, null);
            Point(barrack, "BtnFunction", barrack.TavernBtn.AddComponent(FindType("UIToggleButton")));   // opens the tavern
            Tap(root, "BarrackUI/CanRecruitBtn", "BarrackUI", "OnCanRecruitClick");
            Tap(root, "BarrackUI/RecruitedBtn", "BarrackUI", "OnRecruitedClick");
            foreach (var button in new[] { "_btnOperator", "_btnDel" }) barrack.BuddyInfo.transform.Find(button).gameObject.AddComponent<BoxCollider>();
            Tap(root, "BarrackUI/BuddyInfo/_btnOperator", "BarrackUI/BuddyInfo", "OnOperate");
            Tap(root, "BarrackUI/BuddyInfo/_btnDel", "BarrackUI/BuddyInfo", "OnDel");

            // tavern: a card's own move (the deal) and scale (the turn) tell it when they end
            for (int i = 0; i < Assets.GameLogic.GameModules.BuddyModule.Tavern.MaxCardCount; i++)
            {
                var card = root.transform.Find("TavernUI/Card" + i).gameObject.AddComponent<TarotCard>();
                Tween(card.transform, "", "TweenPosition", "OnTweenPosOver");
                Tween(card.transform, "", "TweenScale", "OnTweenScaleOver");
                Point(card, "TweenPosition", card.GetComponent<TweenPosition>());
                Point(card, "TweenScale", card.GetComponent<TweenScale>());
            }

            // practice: the four modes (cells under the block that tell it which was picked), the train and close buttons
            var practice = root.transform.Find("PracticeUI").GetComponent<Practice>();
            var modes = new[] { Practice.PracticeMode.Dan1, Practice.PracticeMode.Normal, Practice.PracticeMode.Dan2, Practice.PracticeMode.Dream };
            for (int i = 0; i < modes.Length; i++)
            {
                var mode = practice.transform.Find("Mode" + (i + 1)).gameObject.AddComponent<ModeCell>();
                mode.practiceMode = modes[i];
                Point(mode, "managerTarget", practice.gameObject);
                practice.AllMode[i] = mode;
            }
            Tap(root, "PracticeUI/btnTrain", "PracticeUI", "PracticeRole");
            Child(practice.gameObject, "btn_Close", "UIToggleButton ToggleUIName=PracticeUI");

            // formation: it opens and closes with the team's list beside it; the list's item prefab (a radio checkbox),
            // the apply button
            var formation = root.transform.Find("FormationUI").GetComponent<FormationView>();
            var formationBlock = formation.GetComponent<UIBlock>();
            formationBlock.BindOpenUI = formationBlock.BindCloseUI = new[] { "BuddyTeamUI" };
            Point(formation.formationList, "FormationItemPrefab", Prefab("Prefabs/UI/FormationItem", "UICheckbox startsChecked=False"));
            Tap(root, "FormationUI/applyCollider", "FormationUI/formationList", "ApplyFormation");
            Toggle(root, "FormationUI/btn_Close", "FormationUI");
            // the team's list (left of the field): a cell per team place, a finger drags its hero onto a seat of the
            // field's 3 × 3 cells (each takes a hero dropped on it; its sheet and band have their materials)
            root.transform.Find("BuddyTeamUI").localPosition = new Vector3(-400f, 0f, 0f);
            var team = Cells(root.transform.Find("BuddyTeamUI/TeamTable").gameObject, Prefab("Prefabs/UI/TeamBuddyCell", "UnityEngine.BoxCollider", "TeamBuddyCell"), 1, Assets.GameLogic.GameModules.BuddyModule.BuddyTeam.MaxTeamBuddyCount);
            team.ShowEmptySlot = true;
            team.CellSizeY = 100;
            var seat = Prefab("Prefabs/UI/FormationIconCell", "UnityEngine.BoxCollider", "FormationIconCell", "FormationIconDropSlot").GetComponent<FormationIconCell>();
            foreach (var part in new[] { seat.sheet, seat.band }) part.AddComponent<MeshRenderer>();
            foreach (var m in new[] { "sheetNormal", "sheetHili", "bandNormal", "bandHili" }) Set(seat, m, new Material { name = m });
            var field = Cells(formation.formationField.transform.Find("CellTable").gameObject, seat.gameObject, 3, 3);
            field.CellSizeX = field.CellSizeY = 100;
            field.SetCellCount(9);

            // tactics: the list's item prefab, one star map prefab per tactics (ten nodes, node1 first); the tabs of the
            // star tactics (A, the star map) and the formation tactics (B, the info panel), the info panel's upgrade button
            var tactics = root.transform.Find("Tactics").GetComponent<TacticsView>();
            Point(tactics, "Star", tactics.StarManager.gameObject);
            Point(tactics, "TacticsInfoObj", tactics.TacticsInfo.gameObject);
            Tap(root, "Tactics/typeABg", "Tactics", "ChangeTypeAList");
            Tap(root, "Tactics/typeBBg", "Tactics", "ChangeTypeBList");
            Tap(root, "Tactics/TacticsInfo/UpdateBtn", "Tactics", "OnUpgradeClick");
            Point(tactics.TacticsList, "TacticsItem", Prefab("Prefabs/UI/TacticsItem", "TacticsItem"));
            StarManager stars = tactics.StarManager;
            Object.DestroyImmediate(stars.CurrentStarNode.gameObject);
            stars.CurrentStarNode = null;
            for (int i = 0; i < stars.Prefabs.Length; i++)
            {
                var map = Prefab("Prefabs/UI/StarMap" + (i + 1), "StarMap").GetComponent<StarMap>();
                for (int n = 0; n < map.Nodes.Length; n++)
                    map.Nodes[n] = (StarNode)map.transform.Find("node" + (n + 1)).gameObject.AddComponent(typeof(StarNode));
                stars.Prefabs[i] = map.gameObject;
            }

            // army rank: a page per rank from the detail prefab, a bar icon per rank beside the first
            var rank = root.transform.Find("ArmyRankUI").GetComponent<ArmyRankView>();
            var rankDetail = Prefab("Prefabs/UI/RankDetail", "RankDetail");
            var detail = rankDetail.GetComponent<RankDetail>();
            for (int i = 0; i < detail.descItems.Length; i++) detail.descItems[i] = rankDetail.transform.Find("desc" + (i + 1)).gameObject;
            Point(detail.buddyCell, "Barrack", barrack);
            var gift = detail.GiftBtn.gameObject.AddComponent<UIButtonMessage>();
            gift.target = rankDetail;
            gift.functionName = "GetGift";
            Point(rank, "rankDetailPrefab", rankDetail);
            Object.DestroyImmediate(rank.PanelGrid);
            rank.PanelGrid = Pages(rank.PageController, null);
            rank.rankBarItem.AddComponent<RankBarItem>();
            rank.rankBarItem.transform.parent = rank.transform.Find("RankBar");
            Toggle(root, "ArmyRankUI/upgradeBtn", "UpgradeRankUI");

            // promotion: the steps exam, test and promotion (each takes taps only while it is the current step); the
            // exam screen's button, its result table (pages of three rows) and the test map
            foreach (var step in new[] { "btn_exam OnOpenExam", "btn_test OnTestClick", "btn_upgrade OnUpgradeClick" })
                Tap(root, "UpgradeRankUI/" + step.Split(' ')[0], "UpgradeRankUI", step.Split(' ')[1]);
            Toggle(root, "UpgradeRankUI/btn_Close", "UpgradeRankUI");
            Tap(root, "RankTestUI/_btnExam", "RankTestUI", "BeginExamBody");
            Tap(root, "RankTestUI/btn_Close", "RankTestUI", "OnCloseClick");
            var table = root.transform.Find("RankTestUI").GetComponent<RankTestView>().table;
            var examPage = Prefab("Prefabs/UI/RankExamPage", "ItemGrp");
            for (int i = 0; i < 3; i++) examPage.GetComponent<ItemGrp>().items[i] = (ExamItem)examPage.transform.Find("item" + (i + 1)).gameObject.AddComponent(typeof(ExamItem));
            Point(table, "examPrefab", examPage);
            Point(table, "uiGrid", Pages(table.PageController, null).GetComponent<UIGrid>());
            Table["CheckerMap0031"] = new string[0];
            Content["CheckerMap0031"] = CheckerMap;
        }
    }
}
