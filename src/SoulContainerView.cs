/*
 * Fills the soul grid from TattooModule's SoulWorks, either all at once or one cell by position.
 * It also finds the first occupied cell for the teaching arrow.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.GameLogic.GameModules.PackModule;

public class SoulContainerView : MonoBehaviour {
	CellTable _cellTable;
	
	void Start(){
		_cellTable = GetComponent<CellTable>();
	}
	
	public void RefreshView(){
		SoulWorks works = Module<TattooModule>.Instance.SoulWorksInst;
		if( works != null && _cellTable != null )
		{
			// RefreshView walks a fixed 36 slots, while GetFirstSoulCell walks the table's
			// MaxCellCount. Cells that are not a SoulCell are skipped.
			int SoulCapaciy = 36;
			 for( int i = 0; i < SoulCapaciy; ++i )
			{
				SoulCell cell = _cellTable.GetCell( i ) as SoulCell;
				if(cell != null)
					cell.Soul = works[i];
			}
		}
	}
	
	public void RefreshCell( TattooObj soul ){
		// A soul's Pos is used directly as its cell index.
		SoulCell cell = GetSoulCell( soul.Pos );
		if( cell != null )
			cell.Soul = soul;
	}
	
	public SoulCell GetSoulCell( byte i ){
		return _cellTable.GetCell(i) as SoulCell;
	}
	
	public SoulCell GetFirstSoulCell(){
		int count = _cellTable.MaxCellCount;
		for( int i = 0; i < count; ++i )
		{
			SoulCell cell = _cellTable.GetCell(i) as SoulCell;
			if( cell != null && cell.Soul != null )
				return cell;
		}
		return null;
	}
}
