/*
 * Keeps one ShopItem child per commodity array slot and fills them in order. After resizing, it
 * resets the draggable panel.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;

public class ShopList : MonoBehaviour
{
    public GameObject ShopItem;

    public void InitialList(Commodity[] comms)
    {
        // The child count uses the array length, null slots included. Nulls are skipped without
        // advancing i, so later commodities move up, and ShopCell.Index records the child position
        // rather than the array position.
        ResetCommCount(comms.GetLength(0));

        int i = 0;
        foreach (Commodity comm in comms)
        {
            if (comm != null)
            {
                ShopItem item = this.transform.GetChild(i).GetComponent<ShopItem>();
                item.ShowItem(comm);
				item.ShopCell.Index = i;
                i++;
            }
        }
    }

    private void ResetCommCount(int count)
    {
        while (this.transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(this.gameObject, this.ShopItem);
            // Rows are spaced 85 units downward: the second child sits at y = -85.
            go.transform.localPosition = new Vector3(0, -85 * (this.transform.childCount-1), 0);
        }

        while (count < this.transform.childCount)
        {
            GameObject go = this.transform.GetChild(this.transform.childCount - 1).gameObject;
            DestroyImmediate(go);
        }
        // Requires a UIDraggablePanel on the same GameObject, whose position is reset after the
        // child count changes.
        UIDraggablePanel panel = this.GetComponent<UIDraggablePanel>();
        panel.ResetPosition();
    }
}
