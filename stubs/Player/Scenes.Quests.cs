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

        static void QuestsContent(GameObject root)
        {
            // NPC dialogue: the quest rows (template "Quest", kept when the rows are cleared), a quest's text and its
            // accept / hand-in button
            var talk = QuestBlock(root, "InteractiveUI", "UIBlock", "InteractiveUI");
            var table = Child(talk, "table", "AcceptableList");
            Set(table.GetComponent(FindType("AcceptableList")), "Host", talk);
            var row = Child(table, "Quest", "QuestItem");
            Child(row, "Label", "UILabel");
            Child(row, "questState", "UISprite");
            Set(table.GetComponent(FindType("AcceptableList")), "questItem", row);
            var view = talk.GetComponent(FindType("InteractiveUI"));
            Set(view, "table", table);
            var info = Child(talk, "info");
            Set(view, "info", info);
            foreach (var label in new[] { "questDesc", "questAccept", "questTarget" }) Child(info, label, "UILabel");
            Set(Child(info, "AcceptBtn", "AcceptQuest").GetComponent(FindType("AcceptQuest")), "host", talk);
            Set(view, "FunctionButtons", System.Array.CreateInstance(FindType("UIToggleButton"), 0));

            // the quest board of building 5: five rows at most, a quest's detail with its accept button
            var board = QuestBlock(root, "BulletinBoardUI", "UIBlock", "BulletinBoard");
            var list = Child(board, "questList", "RandomQuestList");
            var boardRow = Child(list, "questItem");
            Child(Child(boardRow, "QuestItem", "RandomQuest", "UIButtonMessage"), "Label", "UILabel");
            Child(boardRow, "Button", "UIDisableButton");
            Set(list.GetComponent(FindType("RandomQuestList")), "questItem", boardRow);
            Set(list.GetComponent(FindType("RandomQuestList")), "Host", board);
            boardRow.SetActive(false);
            var bb = board.GetComponent(FindType("BulletinBoard"));
            Set(bb, "questList", list.GetComponent(FindType("RandomQuestList")));
            Tap(root, "BulletinBoardUI/detail/AcceptBtn", "BulletinBoardUI", "OnAccept");
        }

        /// <summary>The main city's NPCs: unit id = building id; a click walks there and opens the unit's block.</summary>
        static void QuestsCity(GameObject root)
        {
            var npcs = Child(Child(root, "Logic"), "NPCs");
            foreach (var (name, unit, block) in new[] { ("Elder", 1, "InteractiveUI"), ("Captain", 2, "InteractiveUI"), ("Board", 5, "BulletinBoardUI") })
                Child(npcs, name, "UnityEngine.BoxCollider", "InteractiveNPC UnitID=" + unit + " InteractiveUIName=" + block + " Name=npc_" + name.ToLower());
        }
    }
}
