/*
 * Icon cell for one slot of the tattoo bag. Reset shows a tattoo's icon, quality-coloured name and
 * level, or clears the slot, and LockCell shows a lock instead. Clicking a locked cell asks
 * TattooBagView to unlock it. Clicking a filled cell shows its tip with a button that calls the
 * same handler as a double-click, and a double-click wears the tattoo on the role chosen in
 * TattooBagView.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic;


public class TattooBagCell : IconCell
{
	public UISprite bgHL;
	public UILabel level;
	
	public PackObject CellObject
	{
		get;
		set;
	}
	
	public bool Locked
	{ 
		get;
		set;
	}
	
	void Awake(){
		bgHL.enabled = false;
		level.enabled = false;
	}
	
	public void Reset( PackObject obj ){
		CellObject = obj;
		Locked = false;
		if( obj == null ){
			IconSprite.enabled = false;
			NameLabel.enabled = false;
			level.enabled = false;
		}
		else{
			//Check
			if( obj.Pos != Index )
				Debug.LogError("Error Item Pos.");
			//RefreshUI.
			IconSprite.enabled = true;
			IconSprite.spriteName =  PackObjManager.GetItemIcon( obj.Data.iconID );
			
			// The object is read as a TattooObj for its description, quality colour and level.
			TattooObj tobj = obj as TattooObj;
			
			NameLabel.enabled = true;
			NameLabel.text = tobj.ExData.desc;
			NameLabel.color = GameDefines.QualityTextColor( tobj.Data.quality );
			
			level.enabled = true;
			level.text = string.Format( "Lv.{0}", tobj.Level );
		}
	}
	
	public override bool IsSelectable ()
	{
		// Locked cells stay selectable while empty, so a click can still reach the unlock request.
		return CellObject != null || Locked;
	}
	
	public override bool IsDragable ()
	{
		return CellObject != null;
	}
	
	public void LockCell(){
		Locked = true;
		IconSprite.enabled = true;
		IconSprite.spriteName =  "icon_lock";
		NameLabel.enabled = false;
		level.enabled = false;
	}
	
	protected override void OnCellClick()
	{ 
		if( Locked )
		{
			TattooBagView.Instance.UnlockCell( Index );
		}
		else 
		{
			if( CellObject != null )
			{
				UITextTip ui = UITextTip.Instance;
				string tip = CellObject.GetTipText();
				// The tip's button sends OnCellDoubleClick to this cell, so it wears the tattoo
				// just like a double-click.
				ui.ShowText( tip, 
						Localization.GetString("role_tattooon")
						, gameObject, "OnCellDoubleClick" );
				
				Transform t = UITextTip.Instance.gameObject.transform;
				t.localPosition = new Vector3(t.localPosition.x,t.localPosition.y,-201);
			}
		}
	}

	protected override void OnCellDoubleClick()
	{ 
		if( Locked )
		{
			TattooBagView.Instance.UnlockCell( Index );
		}
		else
		{
			Player role = TattooBagView.Instance.GetCurrentRole();
			if( role != null )
			{ 
				// If the role has no free tattoo slot, nothing happens and no message is shown.
				if( role.TattooContainer.GetEmptyCount() == 0 ) return;
				
				//Unique check.
				PackObject[] tts = role.TattooContainer.Objects;
				TattooObj att = CellObject as TattooObj;
				string error = null;
				// A role may wear one tattoo per attribute. If a worn tattoo and this one share
				// the same Attribute, a warning is shown and nothing is worn.
				foreach( PackObject t in tts ){
					TattooObj tat = t as TattooObj;
					if( tat != null && att != null && tat.Attribute == att.Attribute )
					{
						error = Localization.GetString("tattoo_tattoo_duplicated_attrib");
						break;
					}
				}
				
				if( error != null )
				{ 
					UIMsgCenter.Warning( error );
				}
				else
				{ 
					// Moves this bag index into the role's empty position from GetEmptyPos, then
					// clears the update cell.
					Module<TattooModule>.Instance.TattooBag.TattooOn( Index, role.TattooContainer.GetEmptyPos(), role.RoleDynamicInfo.m_dwRoleID);
					TattooUpdateCell cell = TattooBagView.Instance.UpdateCell;
					cell.Reset( null );				
				}
			}
		}
	}
}
