/*
 * Implements a selectable, draggable icon slot. A static SelectedCell holds the selected cell, and
 * Select keeps it and the background sprite in sync while telling EventReceiver the index. OnClick
 * selects the cell; when UseDoubleClick is on, it waits 0.25 s before firing OnCellClick so that a
 * second click can become OnCellDoubleClick instead. OnPress and OnDrag report press and drag
 * state to the shared DragController, and subclasses can gate this through IsDragable and
 * IsSelectable.
 */
using UnityEngine;
using System;
/// <summary>
/// Icon cell.
/// </summary>
public class IconCell : MonoBehaviour {
	
	public string NormalBG;
	
	public string SelectedBG;

	public string DropBG;
			
	public UISprite BGSprite;
	
	public UISprite IconSprite;
	
	public UILabel NameLabel;

	public static IconCell SelectedCell;

	public GameObject EventReceiver;

	public int Index { get; set; }

	public bool DirectDrag = true;

	public bool UseDoubleClick = true;

	private bool _enableDrag = true;

	private bool _cancelClick = false;

	private bool _delayClicked = false;

	public virtual void Select(bool selected)
	{	
		if (selected)
		{
			BGSprite.spriteName = SelectedBG;
			SelectedCell = this;

			if (EventReceiver)
			{
				EventReceiver.SendMessage("OnCellSelected", Index, SendMessageOptions.DontRequireReceiver);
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

	public virtual void ShowDropBG(bool show)
	{
		if (show)
		{
			BGSprite.spriteName = DropBG;
		}
		else if (SelectedCell == this)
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
		// Returning early when the state is unchanged skips the collider toggle and the deselect.
		if (IconSprite.enabled == show) return;
		IconSprite.enabled = show;
		if (NameLabel) NameLabel.enabled = show;
		
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		if (boxCollider) boxCollider.enabled = show;
		
		if (!show)
		{
			Select(false);
		}
	}
	
	void OnClick()
	{
		if (_cancelClick)
		{
			return;
		}
		
		if (IsSelectable())
		{
			if (SelectedCell != this)
			{
				if (SelectedCell) SelectedCell.Select(false);
				this.Select(true);
			}
		}
		
		if (UseDoubleClick)
		{
			// A second click within 0.25 s finds _delayClicked still set and clears it, so the
			// pending DelayClick does nothing and the double-click fires instead.
			if (_delayClicked)
			{
				_delayClicked = false;
				OnCellDoubleClick();
			}
			else
			{	
				_delayClicked = true;
				Invoke("DelayClick", 0.25F);
			}
		}
		else
		{
			OnCellClick();
		}
	}

	void DelayClick()
	{
		if (_delayClicked)
		{
			_delayClicked = false;
			OnCellClick();
		}
	}

	protected virtual void OnCellClick()
	{
	}
	
	protected virtual void OnCellDoubleClick()
	{
		return;
	}

	protected void OnPress(bool isDown)
	{
		// Each press first re-enables the drag-panel component, which CancelDrag(true) may have
		// turned off.
		CancelDrag(false);
		
		if (isDown)
		{
			_cancelClick = false;
			
			if (IsDragable())
			{
				DragController.SetPressed(true, this);
			}
		}
		else
		{
			// Release clears both the pressed cell and any dragged cell in DragController.
			DragController.SetPressed(false, null);
			DragController.DragedCell = null;
		}
	}
	
	public virtual bool IsDragable()
	{
		return _enableDrag;
	}
	
	public virtual bool IsSelectable()
	{
		return IconSprite.enabled;
	}

	public void EnableDrag(bool enable)
	{
		_enableDrag = enable;
		// Disabled drag is shown by dimming the icon to 30% alpha.
		if (enable) IconSprite.alpha = 1f;
		else IconSprite.alpha = 0.3f;
	}

	public void OnDrag()
	{
		if (!IconSprite.enabled) return;
		DragController.SetPressed(false, null);
		
		// With DirectDrag off, dragging only clears the pressed state and never sets a dragged
		// cell.
		if (DirectDrag && IsDragable())
		{
			DragController.DragedCell = this;
		}
	}
	
	public void CancelDrag(bool cancel)
	{
		UIDragPanelContents dragPanelContent = GetComponent<UIDragPanelContents>();
		if (dragPanelContent) dragPanelContent.enabled = !cancel;
	}
	
	public void CancelClick(bool cancel)
	{
		_cancelClick = cancel;
	}

	public virtual void ShowDragCursor(bool show)
	{
		if (show)
		{
			UICursor.Set(IconSprite.atlas, IconSprite.spriteName);
		}
		else
		{
			UICursor.Clear();
		}
	}
}
