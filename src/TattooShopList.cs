/*
 * Builds the shop list. ResetTattooCount sizes the child rows to the array length, then
 * InitialList fills the rows with the non-null commodities and selects the first.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
public class TattooShopList : MonoBehaviour {

    public GameObject TattooShopItem;
    public void InitialList(Commodity[] tattoos)
    {
        // The row count follows the array length including null entries, while index advances only
        // for non-null ones.
        ResetTattooCount(tattoos.GetLength(0));
        int index = 0;
        foreach (Commodity comm in tattoos)
        {
            if (comm != null)
            {
                TattooShopItem item = (transform.GetChild(index)).GetComponent<TattooShopItem>();
                item.ShowItem(comm);
                // Only the first filled row is selected, and every other row is explicitly
                // restyled as unselected.
                item.SelectTattoo(index == 0);
                index++;
            }
        }
    }
    void ResetTattooCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(this.gameObject, this.TattooShopItem);
            // Each new row is placed 85 units below the one before it, so the fourth child sits at
            // -255.
            go.transform.localPosition = new Vector3(0, -85 * (transform.childCount - 1), 0);
        }

        while (count < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            GameObject.DestroyImmediate(go);
        }
        UIDraggablePanel panel = GetComponent<UIDraggablePanel>();
        // The scroll position is reset after the rows are added or removed.
        panel.ResetPosition();
    }

}
