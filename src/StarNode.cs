/*
 * One node of a star map. Reset sets the node's index and state (1 opened, 2 next, 3 not yet
 * reached), choosing highlighted or plain sprites; only state 2 shows the ShowNext marker and gets
 * the wide click collider. Clicking a state 2 or 3 node sets the map's GoalLevel from the node
 * index and calls OpenNode, which asks TacticsView to upgrade and advances the tactics tutorial.
 * Clicking an opened node only shows a tip.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;
using Assets.Core.Helper;
public class StarNode : MonoBehaviour
{
    public UISlicedSprite PointBg;

    public UISlicedSprite LineBg;

    public BoxCollider Collider;

    public GameObject ShowNext;

    public GameObject Lighten;

    private int _nodeIndex;

    public int State;

    public int NodeIndex
    {
        get { return _nodeIndex; }
    }

    void Awake()
    {
        // Both markers start hidden until Reset decides the state.
        ShowNext.SetActiveRecursively(false);
        Lighten.SetActiveRecursively(false);
    }

    void Start()
    {

    }

    void OnClick()
    {
        Debug.Log("点击效果");
        if (State == 2)
        {
            // GoalLevel is PreLevel * 10 + index, so node 5 on a tier 2 map gives 25.
            TacticsView.Instance.StarManager.CurrentStarMap.GoalLevel = TacticsView.Instance.StarManager.CurrentStarMap.PreLevel * 10 + _nodeIndex;
            OpenNode();
        }
        else if (State == 1)
        {
            string str = Localization.GetString("tactics_state1");
            UITextTip.Instance.ShowText(str);
        }
        else
        {
            // Any state other than 1 and 2, including 3, takes the same path as state 2.
            TacticsView.Instance.StarManager.CurrentStarMap.GoalLevel = TacticsView.Instance.StarManager.CurrentStarMap.PreLevel * 10 + _nodeIndex;
            OpenNode();
        }
    }

    public void OpenNode()
    {
        TacticsView.Instance.OnUpgradeStar();

        TeachingManager teaching = Module<TeachingManager>.Instance;
        // In the tactics tutorial with view type TypeA, the prompt moves to btn_Close and the
        // tutorial advances.
        if (teaching.Prompt == PromptType._tactics && TacticsView.Instance.tacticsType == TacticsModule.TacticsType.TypeA)
        {
            GameObject obj = WelnoRio.GetChildRecursively(TacticsView.Instance.gameObject, "btn_Close").gameObject;
            Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(obj, 130, showMode._left, 0);
            teaching.setHorizonText(Localization.GetString("teach_close"));
            teaching.UpdatePrompt();
        }
    }

    public void Reset(int state, int index)
    {
        _nodeIndex = index;
        // Lighten is hidden here for every state.
        Lighten.SetActiveRecursively(false);
        State = state;

        switch (State)
        {
            case 1:
                PointBg.spriteName = "star_pointHL";
                LineBg.spriteName = "star_lineHL";
                Lighten.SetActiveRecursively(false);
                ShowNext.SetActiveRecursively(false);
                ResetCollider(false);
                break;
            case 2:
                PointBg.spriteName = "star_point";
                LineBg.spriteName = "star_line";
                Lighten.SetActiveRecursively(false);
                ShowNext.SetActiveRecursively(true);
                ResetCollider(true);

                // The state 2 node places the manager's effect label beside itself, so the label
                // follows the next node.
                TacticsView.Instance.StarManager.ResetLabel(transform);
                break;
            case 3:
                PointBg.spriteName = "star_point";
                LineBg.spriteName = "star_line";
                Lighten.SetActiveRecursively(false);
                ShowNext.SetActiveRecursively(false);
                ResetCollider(false);
                break;
            // States outside 1 to 3 keep the earlier sprites and collider.
            default:
                break;
        }
    }

    /// <summary>
    /// The collider is fetched from the GameObject rather than from the Collider field; the next
    /// node gets a 200 by 200 box and all others a 60 by 60 box.
    /// </summary>
    private void ResetCollider(bool para)
    {
        BoxCollider box = this.gameObject.GetComponent<BoxCollider>();
        if (para)
        {
            box.size = new Vector3(200, 200, 10);
        }
        else
        {
            box.size = new Vector3(60, 60, 1);
        }
    }
    void Update()
    {
    }
}
