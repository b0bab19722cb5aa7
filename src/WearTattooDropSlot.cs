/*
 * Drop target on a worn slot. With a WearTattooCell on the same object, it accepts another worn
 * cell or any bag cell while this slot is unlocked. Without one, it accepts only worn cells,
 * although OnDropedIn then does nothing. A worn-to-worn drop sends DoMoveTattoo. A bag drop first
 * checks for duplicate attributes, then sends TattooOn. Each successful drop clears the upgrade
 * slot.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.Core;

public class WearTattooDropSlot : IconDropSlot
{
	WearTattooCell _cell;
	
	void Start()
	{
		_cell = GetComponent<WearTattooCell>();
	}

	protected override bool CanDropIn(IconCell cell)
	{
		bool flag = false;

		if (_cell)
		{
			if (cell is WearTattooCell)
			{
				// Dropping a cell on itself is refused.
				flag = (cell != _cell) && !_cell.Locked;
			}
			else if (cell is TattooBagCell)
			{
				flag = !_cell.Locked;
			}
		}
		else
		{
			if (cell is WearTattooCell)
			{
				flag = true;
			}
		}
		
		return flag;
	}

	protected override void OnDropedIn(IconCell cell)
	{
		uint roleId = TattooBagView.Instance.GetCurrentRole().RoleDynamicInfo.m_dwRoleID;
		
		TattooModule tattooModule = Module<TattooModule>.Instance;
		
		if (_cell)
		{
			if (cell is WearTattooCell)
			{
				if (cell != _cell && !_cell.Locked)
				{
					tattooModule.DoMoveTattoo((byte)cell.Index, (byte)_cell.Index, roleId);
					
					TattooUpdateCell updatecell = TattooBagView.Instance.UpdateCell;
					updatecell.Reset(null);
				}
			}
			else if (cell is TattooBagCell)
			{
				Player mainPlayer = TattooBagView.Instance.GetCurrentRole();
				if(mainPlayer != null)
				{
					// The first worn tattoo with the same Attribute decides. It is allowed only if
					// it is the tattoo already in this slot, which is then replaced. For example,
					// with worn attributes [A, B], dropping an A onto the slot holding A succeeds,
					// while dropping it onto the slot holding B warns.
					PackObject[] objects = mainPlayer.TattooContainer.Objects;
					
					TattooObj tattoo = ((cell as TattooBagCell).CellObject) as TattooObj;
					TattooObj tattooDrop = _cell.CellObject as TattooObj;
					string resultMsg = null;
					foreach (PackObject item in objects)
					{
						TattooObj itemObject = item as TattooObj;
						if (itemObject != null)
						{
							if (itemObject.Attribute == tattoo.Attribute)
							{
								if (itemObject != tattooDrop) resultMsg = Localization.GetString("tattoo_tattoo_duplicated_attrib");
								// The loop stops at the first match, so later worn tattoos are not
								// checked.
								break;
							}
						}
					}
					
					if (resultMsg != null)
					{
						UIMsgCenter.Warning(resultMsg);
					}
					else
					{
						tattooModule.TattooBag.TattooOn(cell.Index, _cell.Locked ? (-1) : _cell.Index, roleId);
						
						TattooUpdateCell updatecell = TattooBagView.Instance.UpdateCell;
						updatecell.Reset(null);
					}
				}
			}
		}
	}
}
