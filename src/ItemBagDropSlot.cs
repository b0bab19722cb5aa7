using UnityEngine;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets;

public class ItemBagDropSlot : IconDropSlot
{
	private ItemBagCell _cell;

	private void Start()
	{
		_cell = GetComponent<ItemBagCell>();
	}
	/// <summary>
	/// Bag cells accept other unlocked bag cells and worn gear; the equip drop area (no
	/// ItemBagCell) accepts only worn gear. Shop cells are never accepted here, though OnDropedIn
	/// handles them.
	/// </summary>
	protected override bool CanDropIn(IconCell cell)
	{
		bool canDrop = false;

		// Make sure when drop on bag. 
		// Item can be dropped when cell isn't itself or isn't lock.
		// Equip can be dropped whenever lock or not.
		if (_cell)
		{
			if (cell is ItemBagCell)
			{
				canDrop = (cell != _cell && _cell.Locked == false);
			}
			else if (cell is WearEquipCell)
			{
				canDrop = _cell.Locked == false;
			}
		}
		// Make sure when drop on equip cell. 
		else 
		{
			if (cell is WearEquipCell)
			{
				canDrop = true;
			}
		}

		return canDrop;
	}

	protected override void OnDropedIn(IconCell cell)
	{
		if (_cell)
		{
			if (cell is ItemBagCell)
			{
				if (cell != _cell && _cell.Locked == false)
				{
					// Indices are cast to byte, so bag positions are assumed to fit in 0 to 255.
					Assets.Core.Module<ItemBag>.Instance.MoveItem((byte)cell.Index, (byte)_cell.Index);
				}
			}
			else if (cell is WearEquipCell)
			{
				// For a locked target slot -1 is passed instead of its index, the same value the
				// equip area uses below.
				Assets.Core.Module<ItemBag>.Instance.EquipOff(_cell.Locked ? -1 : _cell.Index, cell.Index, CharactorView.Instance.GetCurrentRole ().RoleDynamicInfo.m_dwRoleID);
			}
            else if (cell is ShopCell)     //商城购买
            {
                ShopCell temcell = cell as ShopCell;
                Commodity temCommodity = Assets.Core.Module<ShopModule>.Instance.GetCommodity(temcell.CellObject);
                Assets.Core.Module<ShopModule>.Instance.BuyOperation(temCommodity);
            }

		}
		// Make sure drop on equipment cell.
		else
		{
			if( cell is WearEquipCell )
			{
                Assets.Core.Module<ItemBag>.Instance.EquipOff(-1, cell.Index, CharactorView.Instance.GetCurrentRole().RoleDynamicInfo.m_dwRoleID);
			}
			else if (cell is ShopCell)     //商城购买
			{
				ShopCell temcell = cell as ShopCell;
                Commodity temCommodity = Assets.Core.Module<ShopModule>.Instance.GetCommodity(temcell.CellObject);
                Assets.Core.Module<ShopModule>.Instance.BuyOperation(temCommodity);
			}
		}

	}
}
