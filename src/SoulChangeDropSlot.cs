/*
 * Drop target that takes a tattoo dragged from the tattoo bag and converts it through
 * TattooModule, using its bag position.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.TattooModule;

public class SoulChangeDropSlot : IconDropSlot {
	
	public TattooUpdateCell updateCell;
	
	protected override bool CanDropIn(IconCell cell){
		return cell != null && cell is TattooBagCell;
	}
	
	protected override void OnDropedIn(IconCell cell){
		TattooBagCell tc = cell as TattooBagCell;
		if( tc ){
			// If the same object is loaded in the update cell, that cell is cleared first so it no
			// longer holds the item being converted.
			if( tc.CellObject == updateCell.CellObject )
				updateCell.Reset(null);
			Module<TattooModule>.Instance.DoConvertTattoo( tc.CellObject.Pos );
		}
	}
}
