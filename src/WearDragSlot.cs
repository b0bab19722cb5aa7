/*
 * Drop slot for worn equipment. It reports that no cell can drop in, and on a drop it runs the fit
 * operation of an item-bag cell holding equipment.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ItemBagModule;

public class WearDragSlot : IconDropSlot 
{
    private WearEquipCell _cell;

    private void Start()
    {
        _cell = GetComponent<WearEquipCell>();
    }

    protected override bool CanDropIn(IconCell cell)
    {
        return false;
    }

    protected override void OnDropedIn(IconCell cell)
    {
        // Other cells, and bag cells without an EquipObj, are ignored.
        var bagCell = cell as ItemBagCell;
        if (bagCell)
        {
            var packObj = bagCell.CellObject as EquipObj;
            if (packObj != null)
            {
                bagCell.UseFitOperation();
            }
        }
    }
}
