// Stand-in for the scenes authored in the Unity editor: the world map's flight into a dungeon and the dungeon scenes
// (CheckerMapNNNN: the node map, the party that walks it, the camera that follows it).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void DungeonContent(GameObject root)
        {
            // the airship's flight ends in RefreshAirShipState (the camera zooms), the zoom in RefreshAnimation (the warp)
            var map = root.transform.Find("WorldMap");
            var view = map.GetComponent<WorldMapView>();
            foreach (var (tween, method) in new (UITweener, string)[] { (view.PlayerTW, "RefreshAirShipState"), (view.CameraTW, "RefreshAnimation") })
            {
                tween.enabled = false;
                tween.eventReceiver = map.gameObject;
                tween.callWhenFinished = method;
            }
            Set(root.transform.Find("QuickQuest").GetComponent(FindType("QuickQuestController")), "shake", new AnimationCurve());
            // the HUD camera draws only its own layer (the name and life bars): a touch on the map is no touch on the HUD
            var hud = GameObject.FindGameObjectWithTag("HUDCamera").camera;
            hud.cullingMask = 1 << hud.gameObject.layer;
            // the camera effects' keeper (WarpCity fades the screen out with it) lives as long as the game
            if (Object.FindObjectOfType(typeof(IppManager)) == null) Root("IppManager", "IppManager", "NotDestroyObject").tag = "NotDestroy";
            // the touch pad a dungeon is walked with (awake and off until a dungeon turns it on) and its direction arrows
            Child(root, "VirtualPadIndicator", "VirtualPadIndicator");
            Child(root, "VirtualPad", "VirtualPad");
            // a monster event's figure on the map and its mark under the party
            // (the figure is made from the monster group's model: the widget holds no appearance of its own);
            // event figures lie on their own layer, which a tap on the map looks for (not the UI's)
            var widget = (GameObject)Resources.Load("Prefabs/Template/Events/MonsterWidget");
            AddComponents(widget, new[] { "UnityEngine.CharacterController", "MotionControl", "CharacterBarHUD", "MonsterEvent" });
            widget.layer = LayerMask.NameToLayer("EventWidget");
            Host.Authored(widget);
            AddComponents((GameObject)Resources.Load("Prefabs/Template/Events/MonsterGizmo"), new[] { "SurfaceEvent" });
            // a treasure chest event (an elite map's monster waits in one) and its mark
            AddComponents((GameObject)Resources.Load("Prefabs/Template/Events/TreasureWidget"), new[] { "UnityEngine.BoxCollider", "TreasureEvent" });
            AddComponents((GameObject)Resources.Load("Prefabs/Template/Events/TreasureGizmo"), new[] { "SurfaceEvent" });
            // the boss advice button of an elite dungeon (game play 2) and the advice it opens
            Child(root, "BossAdvise", "UnityEngine.BoxCollider", "BossAdvise");
            Block(root, "RecommendBossUI", true, "RecommendBossUIView", "UIBlock Opened=False");
            Tap(root, "RecommendBossUI/CloseBtn", "RecommendBossUI", "CloseUI");
            // the world boss's damage ranking (the top right of its map): its rows are made from a prefab
            Block(root, "PVPWorldBossUI", true, "PVPWorldBossUIView", "UIBlock Opened=False");   // awake: its Start listens for the ranking
            var ranking = root.transform.Find("PVPWorldBossUI").GetComponent<PVPWorldBossUIView>().List;
            AddComponents(ranking.gameObject, new[] { "UIPanel" });
            var row = (GameObject)Resources.Load("Prefabs/UI/HurtRankingItem");
            AddComponents(row, new[] { "UnityEngine.BoxCollider", "HurtRankingItem" });
            Point(ranking, "HurtRankingItem", row);
            Child(root.transform.Find("PVPWorldBossUI").gameObject, "BossInfo", "BossInfo");   // the boss's name and life
            // the countdown of a fallen party, with its quick revive
            Block(root, "CountDownUI", true, "CountDownView", "UIBlock Opened=False");
            Tap(root, "CountDownUI/funcQuickRevive", "CountDownUI", "OnQuickRevive");
            // the level-up chest: the congratulation first, then three chests to open (each tells the screen it was
            // chosen), the box that asks before changing for the gold chest, the change and back buttons
            Block(root, "LevelRewardCongratulation", false, "UIBlock Stack=MidCenter", "LevelRewardCongratulation DisappearTime=1");
            Block(root, "LevelRewardUI", true, "LevelRewardUI", "UIBlock Stack=MidCenter Opened=False");   // awake: its Start lists the chests
            var chests = root.transform.Find("LevelRewardUI/ItemsParent").gameObject;
            for (int i = 1; i <= 3; i++)
                Point(Child(chests, "Chest" + i, "LevelRewardItem FunctionName=OnClickChest").GetComponent<LevelRewardItem>(), "Target", root.transform.Find("LevelRewardUI").gameObject);
            Tap(root, "LevelRewardUI/ReplaceBtn", "LevelRewardUI", "OnReplaceReward");
            Tap(root, "LevelRewardUI/BackBtn", "LevelRewardUI", "OnBackToMainCity");
            Tap(root, "LevelRewardUI/MsgBox/YesBtn", "LevelRewardUI/MsgBox", "OnBoxYesClick");
            Tap(root, "LevelRewardUI/MsgBox/NoBtn", "LevelRewardUI/MsgBox", "OnBoxNoClick");
            foreach (string scene in new[] { "CheckerMap0002", "CheckerMap0003", "CheckerMap0011", "CheckerMap0021" })
            {
                Table[scene] = new string[0];
                Content[scene] = CheckerMap;
            }
        }

        /// <summary>An object drawn with its material (nodes, paths and arrows get their draw order).</summary>
        static GameObject Drawn(GameObject go)
        {
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = go.name };
            return go;
        }

        /// <summary>A dungeon map: three nodes in a row (1 - 2 - 3) joined by paths, the party, and the camera that
        /// looks down on them and drives the dungeon by the pad.</summary>
        static void CheckerMap(GameObject root)
        {
            Child(root, "HoverTeam", "TeamController");
            var link = Child(root, "Link", "LinkMap");
            var paths = Child(link, "Path");
            var nodes = Child(link, "Node");
            for (int i = 1; i <= 3; i++)
            {
                var node = Child(nodes, "Node" + i, "UnityEngine.BoxCollider", "LinkNode nodeId=" + i);
                node.layer = LayerMask.NameToLayer("LinkPath");
                node.transform.position = new Vector3(4f * (i - 1), 0f, 0f);
                var ln = node.GetComponent<LinkNode>();
                ln.BattleScene = "BattleScene_posuichengzhan";
                ln.neighborIds = i == 1 ? new[] { 2 } : i == 3 ? new[] { 2 } : new[] { 1, 3 };
                Drawn(ln.nodeTween.gameObject);
                foreach (var side in new[] { ln.left, ln.right, ln.up, ln.down }) Drawn(Child(side.gameObject, "Arrow"));
                if (i < 3) Drawn(Drawn(Child(paths, "Path" + i + (i + 1))).AddComponent<LinkPath>().highlight.gameObject);
            }
            var camera = Root("Main Camera", "UnityEngine.Camera", "DungeonController");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(4f, 10f, 0f);
            camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        }
    }
}
