// Stand-in for the scenes authored in the Unity editor: the fight screen's buttons and tween callbacks in MainUI,
// and the temporary role's cut-scene (the "CG" UI scene).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A battle scene's camera (the result screen plays its clip "jingtou3").</summary>
        static void BattleSceneContent(GameObject root)
        {
            Root("Main Camera", "UnityEngine.Camera", "UnityEngine.Animation").tag = "MainCamera";
        }

        /// <summary>A main-city unit's name bar: its InteractiveBar sits on a child of the spawned bar, whose
        /// parent InteractiveUnit destroys with the unit (were it on the spawned bar, the HUD root would go, and
        /// the characters of a later battle would get no life bars).</summary>
        static void HudBarPrefab(string path, GameObject prefab)
        {
            if (path == "Prefabs/InteractiveBar") AddComponents(prefab.transform.Find("BarRoot").gameObject, new[] { "InteractiveBar" });
        }

        static void BattleContent(GameObject root)
        {
            // FightUI: speed and skip buttons; the result's pages (win, loss with its advice list, prize) sit in
            // BattleResult, which the screen hides when it opens; their OK buttons. The result background's slide ends in
            // ResultBGShown, the win title's scale in ResultIconShown (the rewards and OK appear).
            Transform fight = root.transform.Find("FightUI");
            Transform result = fight.Find("BattleResult");
            foreach (string page in new[] { "WinContent", "LoseContent", "PrizeContent" }) fight.Find(page).parent = result;
            fight.Find("_promptList").parent = result.Find("LoseContent");
            Tap(root, "FightUI/accelerateBtn", "FightUI", "OnAccelerate");
            Tap(root, "FightUI/resultBtn", "FightUI", "OnQuickEnd");
            Tap(root, "FightUI/BattleResult/WinContent/btn_OK", "FightUI", "onWinClose");
            Tap(root, "FightUI/BattleResult/LoseContent/btn_OK", "FightUI", "OnFightOver");
            // the win page's three reward slots: an icon with its amount
            var view = fight.GetComponent(FindType("FightView"));
            var icons = new UISprite[3];
            var amounts = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                icons[i] = (UISprite)Child(result.Find("WinContent").gameObject, "Award" + i, "UISprite").GetComponent(typeof(UISprite));
                amounts[i] = (UILabel)Child(icons[i].gameObject, "Amount", "UILabel").GetComponent(typeof(UILabel));
            }
            Set(view, "awardIcons", icons);
            Set(view, "awardLabels", amounts);
            // the loss advice list makes its rows from a prefab (a row is a radio checkbox, unchecked until tapped)
            var list = result.Find("LoseContent/_promptList").GetComponent(FindType("PromptList"));
            foreach (string field in new[] { "failPromptPrefab", "rankEffectPrefab" })
                UnityEngine.Object.DestroyImmediate(list.transform.Find(field).gameObject);
            var row = (GameObject)Resources.Load("Prefabs/UI/FailPrompt");
            AddComponents(row, new[] { "UICheckbox startsChecked=False" });
            Set(list, "failPromptPrefab", row);
            Set(list, "rankEffectPrefab", Resources.Load("Prefabs/Effect/RankEffect"));
            Tween(fight, "ResultBG", "TweenPosition", "ResultBGShown");
            Tween(fight, "WinTitle", "TweenScale", "ResultIconShown");
        }

        /// <summary>A tween on the object at path under ui that calls method on ui when it finishes.</summary>
        static void Tween(Transform ui, string path, string tween, string method)
        {
            var t = (UITweener)ui.Find(path).gameObject.AddComponent(FindType(tween));
            t.enabled = false;
            t.eventReceiver = ui.gameObject;
            t.callWhenFinished = method;
        }

        /// <summary>The cut-scene before the temporary role's first battle: CGController plays the "cg" graph on
        /// CGScene, which goes away at its end or by the skip button; the battle waits for it.</summary>
        static void CGContent(GameObject root)
        {
            var scene = Child(root, "CGScene");
            // the stage objects, panels and subtitle label the graph finds by name
            foreach (string name in ("CGAnchor Root bgPanel bomb6 leftHand rightHand subtitle obj12 obj13 obj14 obj15 obj21 obj22 obj23 obj24 obj25 obj26 " +
                "obj27 obj28 obj34 obj36 obj51 obj61 obj610 obj62 obj63 obj64 obj65 obj66 obj68 obj69 obj71 obj72 obj73 obj74 obj75 obj76 obj77 obj78 obj81 " +
                "obj82 panel31 panel61 panel62 panel64 scene1 scene2 scene3 scene5 scene6 scene7 scene8").Split(' '))
                Child(scene, name);
            AddComponents(scene, new[] { "CGController", "CGScript" });
            Tap(root, "CGScene/skipBtn", "CGScene", "OnSkip");
        }
    }
}
