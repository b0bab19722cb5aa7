/*
 * Shows the current soul catcher. It sets the main sprite from TattooModule's current catcher id,
 * brightens the icon of the cell whose position in _catcherIds matches that id and dims the
 * others, and writes each catcher's cost into its cell label. Cells of the CellTable found in
 * Start are matched to _catcherIds by child order.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.TattooModule;

public class CatcherView : MonoBehaviour
{
	public int[] _catcherIds;
	public UISprite sprite;
	
	CellTable _cellTable;
	
	void Start ()
	{
		_cellTable = GetComponent<CellTable>();	
	}
	
	public void RefreshView()
	{ 
		int id = Module<TattooModule>.Instance.CurrentCatcher;
		// This is -1 when the current id is not in _catcherIds, and then no icon is highlighted.
		int index = GetIndexById( id );
		sprite.spriteName = "soulcatcher" + id;
		
		int ind = 0;
		foreach( Transform t in _cellTable.transform )
		{
			Transform tt = t.Find("Icon");
			if( tt != null )
				HighlightIcon( tt.GetComponent<UISprite>(), ind == index );
			
			Transform b = t.Find("Label");
			if( b != null )
			{ 
				SoulCatcherData d = Module<TattooModule>.Instance.GetCatcherData( _catcherIds[ind] );
				if( d != null )
					b.GetComponent<UILabel>().text = d.cost.ToString();
			}
			++ind;
		}
	}
	
	public int GetIndexById( int id )
	{
		int ind = 0;
		foreach( int i in _catcherIds )
		{
			if( i == id )
				return ind;
			++ind;
		}
		
		return -1;
	}
	
	static void HighlightIcon( UISprite icon, bool enable )
	{
		if( icon != null )
			icon.color = enable ? Color.white : new Color(0.2f,0.2f,0.2f);		
	}
}
