/*
 * Icon cell for one caught soul. Setting Soul shows the soul's item icon or blanks the cell. An
 * empty cell can't be selected or dragged, and clicking a filled cell shows its tip text.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic;

public class SoulCell : IconCell {
	
	TattooObj _soul;
	public TattooObj Soul{
		get{ return _soul; }
		set{
			_soul = value;
			// The name label stays hidden here; a soul shows only its icon.
			IconSprite.enabled = false;
			NameLabel.enabled = false;
			if( _soul != null ){
				IconSprite.enabled = true;
				IconSprite.spriteName =  PackObjManager.GetItemIcon( _soul.Data.iconID );	
			}
		}
	}
	
	public override bool IsSelectable ()
	{
		return _soul != null;
	}
	
	public override bool IsDragable ()
	{
		return _soul != null;
	}
	
	protected override void OnCellClick()
	{
		if( _soul != null )
		{
			string tip = _soul.GetTipText();
			UITextTip.Instance.ShowText( tip, null, null, null, null, false, false, false );
		}
		
		// The tip is moved to local z -201 even when no tip text was shown.
		Transform t = UITextTip.Instance.gameObject.transform;
		t.localPosition = new Vector3(t.localPosition.x,t.localPosition.y,-201);
	}
}
