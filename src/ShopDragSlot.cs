/*
 * Drop target on a shop cell that sells a dragged inventory item.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;



public class ShopDragSlot : IconDropSlot
{
    private ShopCell _cell;

    private void Start()
    {
        _cell = GetComponent<ShopCell>();
    }

    protected override bool CanDropIn(IconCell cell)
    {
        // Accepts every drop; the type check is made in OnDropedIn.
        bool ret = true;
        return ret;
    }

    protected override void OnDropedIn(IconCell cell)
    {
        ItemBagCell shopcell = cell as ItemBagCell;
        // Only an ItemBagCell source starts a sale; any other cell is ignored.
        if (shopcell)
        {
            ShopModule.Instance.SellOperation(shopcell.CellObject);
        }
    }
}
