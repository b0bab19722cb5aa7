/*
 * Builds the tactics list as child rows of this object, creating or destroying children so there
 * is one per tactic. The layout follows TacticsView's current type. Type A keeps the existing
 * selection by tactic ID. Type B always selects the first row and reserves one extra row for the
 * locked next tactic. After filling the rows it asks the view to refresh the detail panel.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.Core.Helper;

public class TacticsList: MonoBehaviour {
    public GameObject TacticsItem;

    public void InitialList(Tactics[] tacticses){
        if (TacticsView.Instance != null){
            switch (TacticsView.Instance.tacticsType)
            {
                case TacticsModule.TacticsType.TypeA:
                    RefreshTypeA(tacticses);
                    break;
                case TacticsModule.TacticsType.TypeB:
                    RefreshTypeB(tacticses);
                    break;
                default:
                    break;
            }
        }
    }

    private void RefreshTypeA(Tactics[] tacticses)
    {
        // Children are sized before being filled, because rows are looked up by child index.
        ResetTacticsCount(tacticses.GetLength(0));//初始化战法条目

        int index = 0;
        foreach (Tactics tactics in tacticses)
        {
            if (tactics != null)
            {
                TacticsItem obj = transform.GetChild(index).GetComponent<TacticsItem>();
                obj.ShowTactics(tactics);

                // The row whose tactic ID matches the stored selection is selected again, so a
                // data refresh keeps the player's choice. With no stored selection, the first row
                // is selected.
                if (TacticsView.SelectedTacticsItem != null)
                {
                    if (obj.Tactics.ID != TacticsView.SelectedTacticsItem.Tactics.ID)
                    {
                        obj.SelectTactics(false);
                    }
                    else
                    {
                        obj.SelectTactics(true);
                    }
                }
                else
                {
                    obj.SelectTactics(index == 0);
                }
                index++;
            }
        }
        TacticsView.Instance.RefreshTactics();
    }

    private void RefreshTypeB(Tactics[] tacticses)
    {
        // One extra child is reserved for the next-tactic row that RefreshNextItem fills.
        ResetTacticsCount(tacticses.GetLength(0) + 1);//初始化战法条目
        if (tacticses.GetLength(0) == 0)
        {
            TacticsView.Instance.TacticsInfo.ResetTacticsInfo();
        }

        int index = 0;
        foreach (Tactics tactics in tacticses)
        {
            if (tactics != null)
            {
                TacticsItem obj = transform.GetChild(index).GetComponent<TacticsItem>();
                obj.ShowTactics(tactics);

                obj.SelectTactics(index == 0);

                index++;
            }
        }
        TacticsView.Instance.RefreshTactics();
        // index now equals the number of rows filled, which is the child index of the reserved
        // slot.
        RefreshNextItem(index);
    }
    /// <summary>
    /// 重置战法列表条目
    /// </summary>
    /// <param name="count">战法数量</param>
    private void ResetTacticsCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject obj = NGUITools.AddChild(gameObject, TacticsItem);
			// childCount already includes the new child, so rows sit 85 units apart starting at 0:
			// the first at 0, the second at -85, the third at -170.
			obj.transform.localPosition = new Vector3(0,-85*(transform.childCount-1),0);
        }
        while (count < transform.childCount)
        {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate lowers childCount at once, and the loop condition depends on that.
            DestroyImmediate(obj);
        }
		UIDraggablePanel draggPanel = this.gameObject.GetComponent<UIDraggablePanel> ();
		draggPanel.ResetPosition ();
    }
    public void RefreshTacticsItem(Tactics tactics)
    {
        TacticsItem[] sub = transform.GetComponentsInChildren<TacticsItem>();
        foreach (TacticsItem item in sub)
        {
            // Only the first matching row is redrawn.
            if (item.Tactics == tactics)
            {
                item.ShowTactics(tactics);
                return;
            }
        }
    }
    public void RefreshNextItem(int index)
    {
        Tactics tactics = TacticsView.Instance.GetNextTactics();
        if (tactics != null)
        {
            TacticsItem next = transform.GetChild(index).GetComponent<TacticsItem>();
            next.CheckerSprite.enabled = false;
            next.ShowNextTactics(tactics);
            // The locked row is selected only when it is the only row (index 0). The disabled
            // background is then set again over any selection highlight.
            next.SelectTactics(index == 0);
            next.BGSprite.spriteName = next.DisableBG;
        }
        else
        {
            // With no next tactic, the reserved last child is removed.
            GameObject sub = transform.GetChild(transform.childCount - 1).gameObject;
            DestroyImmediate(sub);
        }
    }
}
