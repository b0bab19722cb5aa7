// Stand-in for the scenes authored in the Unity editor: the daily-goal, handbook and invite-code blocks of MainUI and the
// buttons that open them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RewardsContent(GameObject root)
        {
            // daily goals (its main button): pages (a prefab) of goal cells (a prefab), the reward cells, the bar's
            // marks and labels
            Toggle(root, "ButtonController/DailyGoalFunction", "DailyGoalUI");
            Block(root, "DailyGoalUI", false, "DailyGoalUI", "UIBlock");
            Transform goals = root.transform.Find("DailyGoalUI");
            var cell = (GameObject)Resources.Load("Prefabs/UI/GoalItem");
            if (cell.GetComponents(FindType("GoalItem")).Length == 0) AddComponents(cell, new[] { "UnityEngine.BoxCollider", "GoalItem" });
            var page = (GameObject)Resources.Load("Prefabs/UI/GoalPage");
            if (page.transform.Find("Table").GetComponents(FindType("GoalTable")).Length == 0)
            {
                AddComponents(page.transform.Find("Table").gameObject, new[] { "GoalTable MaxColumns=2 MaxRows=3" });
                Object.DestroyImmediate(page.transform.Find("Table/CellObject").gameObject);   // the blank filled in for the field
                Set(page.transform.Find("Table").GetComponent(FindType("GoalTable")), "CellObject", cell);
            }
            Component pages = goals.Find("Pages").GetComponent(FindType("GoalPages"));
            Object.DestroyImmediate(goals.Find("Pages/PageObject").gameObject);   // the blank filled in for the field
            Set(pages, "PageObject", page);
            Child(goals.Find("Rewards").gameObject, "Reward1", "GoalRewardCell");
            Child(goals.Find("ActivityLabels").gameObject, "Label1", "UILabel");
            Child(goals.Find("CheckSprites").gameObject, "Check1", "UISprite");
            // the handbook (the city's WarpCity button): sixteen feature cells, one per BibleType
            Block(root, "BibleUI", false, "BibleUIView", "UIBlock");
            Component panel = root.transform.Find("BibleUI/FunctionPanel").GetComponent(FindType("BiblePanel"));
            var cells = System.Array.CreateInstance(FindType("BibleCell"), 16);
            for (int i = 0; i < 16; i++) cells.SetValue(Child(panel.gameObject, "Cell" + i, "BibleCell").GetComponent(FindType("BibleCell")), i);
            Set(panel, "cells", cells);
            // the role's own invite code (from the welfare list): the code, the friends brought in, four gift cells whose
            // buttons take the gift
            Block(root, "InviteFriendsUI", false, "InviteFriendsUIView", "UIBlock");
            Component invite = root.transform.Find("InviteFriendsUI").GetComponent(FindType("InviteFriendsUIView"));
            var giftCells = System.Array.CreateInstance(FindType("InviteGiftCell"), 4);
            for (int i = 0; i < 4; i++)
            {
                giftCells.SetValue(Child(invite.gameObject, "Cell" + i, "InviteGiftCell").GetComponent(FindType("InviteGiftCell")), i);
                Tap(root, "InviteFriendsUI/Cell" + i + "/DisBtn", "InviteFriendsUI/Cell" + i, "GetGift");
            }
            Set(invite, "Cells", giftCells);
            Child(invite.gameObject, "btn_Close", "UIToggleButton ToggleUIName=InviteFriendsUI");
        }
    }
}
