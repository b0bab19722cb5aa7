/*
 * Subclass of SimpleItemCell that gives the first-charge gift panel its own item-cell type with an
 * overridden click handler.
 */
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;

public class FirstChargeGiftItemCell : SimpleItemCell {
	protected override void OnCellClick()
	{
		if( CellObject != null ) 
		{
				
		}
	}
}
