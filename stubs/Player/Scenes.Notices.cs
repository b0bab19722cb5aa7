// Stand-in for the scenes authored in the Unity editor: the drama stage of MainUI (BlackUI), the guide on the bag
// button, the left notice box and the activity board.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void NoticesContent(GameObject root)
        {
            // the story stage: a tap on it goes to the drama's next line
            Block(root, "BlackUI", false, "BlackUI", "UIBlock");
            Tap(root, "BlackUI/Stage", "BlackUI", "doNextInstruction");
            AddComponents(Child(root.transform.Find("BlackUI/Stage").gameObject, "Plane"), new[] { "UnityEngine.MeshRenderer" });
            // the guide's hint: its text under the arrow
            Child(root.transform.Find("Teaching/_uiObject").gameObject, "Label", "UILabel");
            // the NPC dialogue's close button (after a hand-in the dialogue stays until closed)
            Tap(root, "InteractiveUI/btn_Close", "InteractiveUI", "closeInteractive");
            AddComponents(root.transform.Find("ButtonController/BagFunction").gameObject, new[] { "BagController" });
            // the bag's pages are the children of its page controller's container (centred on one page) in the dragged panel
            var bag = root.transform.Find("ItemBagUI").GetComponent<ItemBagView>();
            Point(bag.PageController, "PageContainer", bag.BagPages.gameObject.AddComponent<UICenterOnChild>());
            Point(bag.PageController, "DragablePanel", bag.BagPages.GetComponent<UIDraggablePanel>());
            Child(bag.gameObject, "btn_Close", "UIToggleButton ToggleUIName=ItemBagUI");

            // the left notice box (a corner of the main screen): its button reads the notice
            Block(root, "DisplayerLeftMsgBox", true, "DisplayerLeftMsgBoxView", "UIBlock IsPopUpUI=False");
            Tap(root, "DisplayerLeftMsgBox/Root/Button", "DisplayerLeftMsgBox", "OnButtonClick");

            // the activity board: its HUD button opens the loading block, which opens the board once the game data is
            // there; the board's rows and text blocks are prefabs
            Child(root, "btn_activityboard", "ActivityBoardBtn", "UIToggleButton ToggleUIName=TransitionActivityBoardUI");
            Block(root, "TransitionActivityBoardUI", false, "TransitionActivityBoardUIView", "UIBlock");
            Block(root, "ActivityBoardUI", false, "ActivityBoardUIView", "UIBlock");
            Point(root.transform.Find("ActivityBoardUI/ActivityBoardList").GetComponent(FindType("ActivityBoardList")), "ActivityBoardItem",
                Prefab("Prefabs/UI/ActivityBoardItem", "ActivityBoardItem"));
            Point(root.transform.Find("ActivityBoardUI/ContentList").GetComponent(FindType("ContentList")), "ContentItem",
                Prefab("Prefabs/UI/ContentItem", "ContentItem"));
            // an award block's four reward cells and its take button
            var content = (GameObject)Resources.Load("Prefabs/UI/ContentItem");
            Component contentItem = content.GetComponent(FindType("ContentItem"));
            if (content.transform.Find("CellsObjt").childCount == 0)
            {
                var contentCells = System.Array.CreateInstance(FindType("ContentCell"), 4);
                for (int i = 0; i < 4; i++)
                    contentCells.SetValue(Child(content.transform.Find("CellsObjt").gameObject, "Cell" + i, "ContentCell").GetComponent(FindType("ContentCell")), i);
                Set(contentItem, "Cells", contentCells);
                Tap(content, "Btn", "", "GetReward");
            }
        }
    }
}
