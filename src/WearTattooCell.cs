/*
 * One worn-tattoo slot of the current role. Reset compares the slot's Index with the role's
 * TattooContainer capacity. Within capacity the slot shows the tattoo's icon, its description in
 * quality color, its level and its attribute bonus, or blanks everything if empty; beyond capacity
 * it shows a lock icon. A click opens a tip with a take-off label, and a double click sends
 * TattooOff for this index and clears the upgrade slot. A locked slot can be selected but not
 * dragged.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;

public class WearTattooCell : IconCell
{
	public UILabel LevelLabel;
	public UILabel levelTattoo;
	public UISprite bgHL;

	public PackObject CellObject { get; set; }
	public bool Locked { get; set; }

	int _levelLimit;

	static int _originLevel = 20; 

	void Awake()
	{
		bgHL.enabled = false;
		levelTattoo.enabled = false;
	}

	public void Reset(PackObject obj)
	{
		// For example, Index 2 gives 2 * 5 + 20 = 30.
		_levelLimit = Index * 5 + _originLevel;
		
		Player mainPlayer = TattooBagView.Instance.GetCurrentRole();
		// Without a current role, the cell keeps its previous state.
		if(mainPlayer != null)
		{
			PackObjContainer tattooContainer = mainPlayer.TattooContainer;
			
			if (Index < tattooContainer.Capacity)
			{
				this.CellObject = obj;
				Locked = false;
				if (obj == null)
				{
					IconSprite.enabled = false;
					NameLabel.enabled = false;
					levelTattoo.enabled = false;
					LevelLabel.enabled = false;
				}
				else
				{
					// A position mismatch is only logged; the object is still displayed.
					if (obj.Pos != Index)
					{
						Debug.LogError("Error Item Pos.");
					}
					IconSprite.enabled = true;
					IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
					TattooObj tattoo = obj as TattooObj;
					NameLabel.enabled = true;
					NameLabel.text = tattoo.ExData.desc;
					NameLabel.color = GameDefines.QualityTextColor(tattoo.Data.quality);
					levelTattoo.enabled = true;
					levelTattoo.text = string.Format("Lv.{0}",tattoo.Level);					
					LevelLabel.enabled = true;
					LevelLabel.text = string.Format("+{0}",tattoo.GetAttribValue());
				}
			}
			else
			{
				this.CellObject = null;
				LockCell(_levelLimit);
			}
		}
		
	}

	public override bool IsSelectable()
	{
		// An empty unlocked slot is neither selectable nor draggable; a locked one is selectable
		// only.
		return (CellObject != null) || Locked;
	}

	public override bool IsDragable()
	{
		return (CellObject != null);
	}

	void LockCell(int levelLimit)
	{
		Locked = true;
		IconSprite.enabled = true;
		IconSprite.spriteName = "tactics_lock";

		NameLabel.enabled = false;
		levelTattoo.enabled = false;
	}

	protected override void OnCellClick()
	{
		if (CellObject != null)
		{
			string tip = CellObject.GetTipText();

			// The tip is given this object and the name OnCellDoubleClick as the target of its
			// button.
			UITextTip.Instance.ShowText(tip, Localization.GetString("role_tattoooff"), this.gameObject, "OnCellDoubleClick");
		}
	}

	protected override void OnCellDoubleClick()
	{
		if (CellObject != null)
		{
			uint id = TattooBagView.Instance.GetCurrentRole().RoleDynamicInfo.m_dwRoleID;
			Module<Assets.GameLogic.GameModules.TattooModule.TattooModule>.Instance.TattooBag.TattooOff(-1, Index, id);

			// The upgrade slot is cleared because it may be showing the tattoo that was just
			// removed.
			TattooUpdateCell cell = TattooBagView.Instance.UpdateCell;
			cell.Reset(null);
		}
	}
}
