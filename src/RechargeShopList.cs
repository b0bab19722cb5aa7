/*
 * Keeps one child item under this object for each product, then fills the children in list order.
 * ResetProductCount first adds or destroys children to match the count and resets the draggable
 * panel's position. InitialList then resets child i from the i-th non-null product.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using System.Collections.Generic;

public class RechargeShopList : MonoBehaviour
{
    public GameObject RechargeShopItem;

    public void InitialList(List<RechargeShopProduct> products)
    {
        this.ResetProductCount(products.Count);

        int i = 0;
        // Null entries are skipped without advancing i. For example, [A, null, B] fills children 0
        // and 1 with A and B, and child 2 keeps whatever it showed before.
        foreach (RechargeShopProduct product in products)
        {
            if (product != null)
            {
                RechargeShopItem rechargeItem = this.transform.GetChild(i).GetComponent<RechargeShopItem>();
                rechargeItem.Reset(product);
                ++i;
            }
        }
    }

    void ResetProductCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject itemObject = NGUITools.AddChild(gameObject, RechargeShopItem);
            // childCount already includes the new item, so the items are stacked at y = 0, -100,
            // -200 and so on.
            itemObject.transform.localPosition = new Vector3(0, -100 * (transform.childCount - 1), 0);

        }

        while (count < transform.childCount)
        {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate makes childCount drop at once; a deferred Destroy would leave the
            // count unchanged and the loop would never end.
            DestroyImmediate(obj);
        }

        UIDraggablePanel panel = GetComponent<UIDraggablePanel>();

        panel.ResetPosition();
    }
}
