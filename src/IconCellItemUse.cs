/*
 * Drives one clickable icon cell: it swaps its background sprite between normal, selected and
 * drop-target looks, and keeps one selected cell shared by every instance through a static field.
 * It tells single clicks from double clicks with a 0.25-second delayed Invoke. Subclasses override
 * OnCellClick and OnCellDoubleClick to act. OnPress re-enables panel dragging on each press and
 * clears the click-cancel flag on press down.
 */
using UnityEngine;
using Assets.GameLogic.Data;
using Assets.Core;
using Assets.GameLogic;

/// <summary>
/// Single icon cell.
/// </summary>

public class IconCellItemUse : MonoBehaviour {
	
	/// <summary>
	/// Sprite names that Select and ShowDropBG assign to BGSprite.
	/// </summary>
	public string NormalBG;
	public string SelectedBG;
	public string DropBG;
	
	public UISprite BGSprite;
	public UISprite IconSprite;
	public UILabel NameLabel;

	public int Index { get; set; }

	/// <summary>
	/// Shared by all cells. Select(true) sets it, and Select(false) clears it only while it still
	/// points at this cell.
	/// </summary>
	public static IconCellItemUse SelectedCell;

	public GameObject EventReceiver;

	private bool _cancelClick = false;
	private bool _delayClicked = false;

	public bool DirectDrag = true;

	public bool UseDoubleClick = true;

	// Is this icon enabled drag
	private bool _enableDrag = true;
	
	public virtual void Select(bool selected)
	{
		if(selected)
		{
			BGSprite.spriteName = SelectedBG;
			SelectedCell = this;
			
			// Call OnSelected method of EventReceiver
			if (EventReceiver)
			{
				EventReceiver.SendMessage("OnCellSelected", this, SendMessageOptions.DontRequireReceiver);
			}
		} 
		else 
		{
			BGSprite.spriteName = NormalBG;
			if (SelectedCell == this)
			{
				SelectedCell = null;
			}
		}
	}
	
	/// <summary>
	/// Turning the drop look off restores the selected sprite if this cell is SelectedCell,
	/// otherwise the normal one.
	/// </summary>
	public virtual void ShowDropBG(bool show)
	{
		if(show)
		{
			BGSprite.spriteName = DropBG;
		}
		else if(SelectedCell == this)
		{
			BGSprite.spriteName = SelectedBG;
		}
		else
		{
			BGSprite.spriteName = NormalBG;
		}
	}
	
	public void Show(bool show)
	{
		// Returns early when the cell is already in the requested state. Hiding also deselects, so
		// a hidden cell cannot stay SelectedCell.
		if (IconSprite.enabled == show) return;
		IconSprite.enabled = show;
		if (NameLabel)
		{
			NameLabel.enabled = show;
		}
		BoxCollider colli = GetComponent<BoxCollider>();
		if (colli)
		{
			colli.enabled = show;
		}

		if (!show)
		{
			Select(false);
		}
	}

	private void OnClick()
	{
		if (_cancelClick == true)
		{
			return;
		}

		{
			// The previous cell is deselected here; Select(true) itself only repaints this cell
			// and overwrites SelectedCell.
			if (IsSelectable() == true && SelectedCell != this)
			{
				if (SelectedCell)
				{
					SelectedCell.Select(false);
				}
				
				Select(true);
			}
			
			// A first click arms _delayClicked and schedules DelayClick. A second click within
			// 0.25 s clears the flag and fires OnCellDoubleClick, so the pending DelayClick finds
			// the flag false and does nothing.
			if (UseDoubleClick == true)
			{
				if (_delayClicked == true)
				{
					_delayClicked = false;
					
					OnCellDoubleClick();
				}
				else
				{
					_delayClicked = true;
					Invoke("DelayClick", 0.25f);
				}
			}
			else
			{
				OnCellClick();
			}

		}
	}

	/// <summary>
	/// make cell Single click .
	/// </summary>
	private void DelayClick()
	{
		// Runs 0.25 s after a first click and fires the single click only if no second click
		// cleared the flag meanwhile.
		if (_delayClicked == true)
		{
			_delayClicked = false;
			OnCellClick();
		}
	}
	
	protected virtual void OnCellClick()
	{
		// override this method
	}
	
	protected virtual void OnCellDoubleClick()
	{
		// override this method
	}
	
	/// <summary>
	/// Callback of unity3d. When cell is preesed.
	/// </summary>
	protected void OnPress(bool isDown)
	{
		// On press down this undoes any earlier CancelClick(true), so cancelling affects only the
		// click that ends the current press.
		CancelDrag(false);
		
		if (isDown)
		{
			_cancelClick = false;
		}
	}

	

	public virtual bool IsDragable()
	{
		return _enableDrag;
	}

	public virtual bool IsSelectable()
	{
		// A hidden cell, whose icon sprite is disabled, cannot be selected.
		return IconSprite.enabled;
	}

	public void EnableDrag(bool enable)
	{
		_enableDrag = enable;
		
		if (enable == true)
		{
			IconSprite.alpha = 1.0f;
		}
		else
		{
			// Disabled drag is shown by dimming the icon to 30% opacity.
			IconSprite.alpha = 0.3f;
		}
	}

	public void OnDrag()
	{
		if (IconSprite.enabled == false)
		{
			return;
		}
	}

	/// <summary>
	/// Cancel drag function.
	/// </summary>
	/// <param name='cancel'>
	/// Cancel.
	/// </param>
	public void CancelDrag(bool cancel)
	{
		UIDragPanelContents panContent = GetComponent<UIDragPanelContents>();

		if(panContent)
		{
			panContent.enabled = !cancel;
		}
	}

	/// <summary>
	/// Cancel click function.
	/// </summary>
	/// <param name='cancel'>
	/// Cancel.
	/// </param>
	public void CancelClick(bool cancel)
	{
		_cancelClick = cancel;
	}

	public virtual void ShowDragCursor(bool show)
	{
		if (show)
		{
			// The drag cursor reuses this cell's icon sprite from the same atlas.
			UICursor.Set(IconSprite.atlas, IconSprite.spriteName);
		}
		else
		{
			UICursor.Clear();
		}
	}
}
