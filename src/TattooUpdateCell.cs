/*
 * Upgrade slot that mirrors the tattoo held by another cell, either a bag cell or a worn cell (its
 * client). Reset re-resets that client with its own object, copies the object and cell type, shows
 * the icon, and moves the bgHL highlight from the old client to the new one through SetClientCell.
 * A null client, or a client with no object, clears the slot. Every Reset ends by asking
 * TattooBagView to refresh its need label. Clicking the slot clears it, and the slot can be
 * neither selected nor dragged.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PackModule;

public class TattooUpdateCell : IconCell
{
	public UISprite Bg;
	public GameObject EffectPrefab;

	public PackObject CellObject { get; set; }
	public TattooBagView.CellType CellType { get; set; }

	IconCell _clientCell;

	void Start()
	{
		Bg.enabled = false;
		IconSprite.enabled = false;
	}

	public void RefreshIconCell()
	{
		// Re-reads the current client, so the slot follows any change to that client's object.
		Reset(this._clientCell);
	}

	public void Reset(IconCell clientCell = null)
	{
		PackObject obj = null;
		TattooBagView.CellType type = TattooBagView.CellType.BagCell;

		// Reset(null) matches neither type, so obj stays null and the slot is cleared.
		if (clientCell is TattooBagCell)
		{
			TattooBagCell cell = clientCell as TattooBagCell;
			// Unity's bool conversion also rejects a destroyed cell.
			if (cell)
			{
				obj = cell.CellObject;
				// Redraws the client with its own object before the slot copies it.
				cell.Reset(obj);
			}
		}
		else if (clientCell is WearTattooCell)
		{
			WearTattooCell cell = clientCell as WearTattooCell;
			if (cell)
			{
				obj = cell.CellObject;
				type = TattooBagView.CellType.WearCell;
				cell.Reset(obj);
			}
		}

		if (obj != null)
		{
			SetClientCell(clientCell);
			CellType = type;
			this.CellObject = obj;

			Bg.enabled = true;
			IconSprite.enabled = true;
			IconSprite.spriteName = PackObjManager.GetItemIcon(this.CellObject.Data.iconID);
		}
		else
		{
			SetClientCell(null);
			Bg.enabled = false;
			IconSprite.enabled = false;
			this.CellObject = null;
		}

		TattooBagView.Instance.RefreshNeedLabel();
	}

	public override bool IsSelectable()
	{
		return false;
	}

	public override bool IsDragable()
	{
		return false;
	}
	
	public void ShowEffect()
	{	
		// The effect is parented here and given this object's layer so it renders with the slot.
		// Its local transform is reset so it sits at the slot's center at unit scale.
		GameObject EffectObject = Object.Instantiate(EffectPrefab) as  GameObject;
		
		EffectObject.transform.parent = transform;
		WelnoRio.SetLayer(EffectObject, this.gameObject.layer);
		EffectObject.transform.localPosition = Vector3.zero;
		EffectObject.transform.localScale = Vector3.one;
	}

	
	protected override void OnCellClick()
	{
		this.Reset(null);
	}
	
	void SetClientCell(IconCell cell)
	{
		// Turning off the old client's highlight before lighting the new one keeps at most one
		// client highlighted by this slot.
		if (_clientCell != null)
		{
			if (_clientCell is TattooBagCell)
			{
				(_clientCell as TattooBagCell).bgHL.enabled = false;
			}
			else if (_clientCell is WearTattooCell)
			{
				(_clientCell as WearTattooCell).bgHL.enabled = false;
			}
			_clientCell = null;
		}
		if (cell != null)
		{
			if (cell is TattooBagCell)
			{
				(cell as TattooBagCell).bgHL.enabled = true;
			}
			else if (cell is WearTattooCell)
			{
				(cell as WearTattooCell).bgHL.enabled = true;
			}
			_clientCell = cell;
		}
	}
}
