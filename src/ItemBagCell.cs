/*
 * Shows one bag slot that holds a PackObject or a lock, and maps clicks and drags to item actions.
 * Reset fills the icon, quality tint and count text, while LockCell turns the slot into an unlock
 * button. A single click shows a tip through UITextTip whose button calls back OnCellDoubleClick
 * on this object. A double click runs the action that GetFitOperation picks from which views are
 * open: sell when a shop is open, equip when the master character view shows equipment, use for
 * usable types. Items flagged for destroy go through a yes/no box to DestroyItem instead.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core.Helper;

/// <summary>
/// A cell in ItemBag.
/// </summary>
public class ItemBagCell : IconCell {
	
	public UISprite QualityBG;
	public UILabel CountLabel;

	/// <summary>
	/// Set by Reset when the time check passes and the overtime text replaces the count.
	/// </summary>
	private bool _isPast = false;

	public PackObject CellObject { get; set; }
	public bool Locked { get; set; }

	/// <summary>
	/// Result of GetFitOperation, which the click handlers switch on.
	/// </summary>
	private enum OperationType
	{
		NoOperation,
		Use,
		Sell,
		Equip,
		Judge
	}


	/// <summary>
	/// Reset by specified PackObject.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void Reset(PackObject obj)
	{
		CellObject = obj;
		Locked = false;

		// An empty slot hides the icon and the count and tints the quality background with quality
		// 0.
		if(obj == null)
		{
			IconSprite.enabled = false;

			QualityBG.color = GameDefines.QualityBGColor(0);
			CountLabel.enabled = false;
		}
		else
		{
			// A position that disagrees with this cell's Index is only logged; the cell still
			// shows the object.
			if(obj.Pos != Index)
			{
				Debug.LogError("Error Item Pos.");
			}

            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(obj.Data.iconID);
            QualityBG.color = GameDefines.QualityBGColor(obj.Data.quality);

			ItemObj itemObj = obj as ItemObj;
			_isPast = false;
			// The count shows only above 1, so a stack of 3 shows "3". A single item falls through
			// to the time check, which shows the localized overtime text when CheckItemTime
			// returns true.
			if( itemObj != null && itemObj.Count > 1 )
			{
				CountLabel.enabled = true;
				CountLabel.text = itemObj.Count.ToString();
				CountLabel.enabled = true;
			}
			else if (Assets.Core.Module<ItemBag>.Instance.CheckItemTime(obj) ==true)
			{
				CountLabel.enabled = true;
				CountLabel.text = Localization.GetString("item_overtime_false");
				_isPast = true;
			}
			else
			{
				CountLabel.enabled = false;
			}
		}
	}

	/// <summary>
	/// Lock the cell
	/// </summary>
	public void LockCell()
	{
        


		// A locked cell stays selectable but not draggable, and clicking it requests an unlock of
		// this Index instead of any item action.
		Locked =true;

		IconSprite.enabled = true;
        IconSprite.spriteName = "icon_lock";
		

		CountLabel.enabled = false;
	}

	public override bool IsSelectable()
	{
		return CellObject != null || Locked;
	}

	public override bool IsDragable ()
	{
		return CellObject != null;
	}

	protected override void OnCellClick()
	{
		if( Locked == true)
		{
			ItemBagView.Instance.UnlockCell(Index);
		}
		else if(CellObject != null)
		{
			// A destroy-flagged item gets a tip whose button text is the destroy label. Returning
			// here also skips the z adjustment below.
			if (CellObject.Data.isDestroy == 1)
			{
				string tipString = CellObject.GetTipText();

				UITextTip.Instance.ShowText(tipString, Localization.GetString("item_destroy"), gameObject, "OnCellDoubleClick",null, false , false);
				return;
			}
			
			// Each tip's button targets OnCellDoubleClick on this gameObject, so confirming a tip
			// runs the same action as a double click.
			OperationType opType = GetFitOperation();
			
			if( opType == OperationType.Use)
			{
				string tipString = CellObject.GetTipText();
				UITextTip.Instance.ShowText(tipString, Localization.GetString("bag_touse"), gameObject, "OnCellDoubleClick", null, false, false);
			}
			else if( opType == OperationType.Equip)
			{
				string tipString = "";
				EquipObj equipObj = CellObject as EquipObj;
				
				// The equipment tip text is filled only while the character view is open and the
				// object is equipment; otherwise the tip text is an empty string.
				if (CharactorView.Instance && CharactorView.Instance.Opened() && equipObj != null)
				{
					int ocupation = CharactorView.Instance.GetCurrentRole ().RoleBaseInfo.ocupation;
					tipString = equipObj.GetEquipTips(ocupation);
				}
				
				UITextTip.Instance.ShowText(tipString, Localization.GetString("bag_toequip"), gameObject, "OnCellDoubleClick", equipObj, false, false);
			}
			else if( opType == OperationType.Sell)
			{
				string tipString = CellObject.GetTipText();
				UITextTip.Instance.ShowText(tipString, Localization.GetString("bag_tosell"), gameObject, "OnCellDoubleClick", null, false, false);
			}
			else if (ShopView.Instance != null && ShopView.Instance.Opened() && opType == OperationType.NoOperation)
			{
				string tipString = CellObject.GetTipText();
				
				if( CellObject != null )
				{
					tipString = tipString + "\n\n" + "[7D7D7D]" + Localization.GetString("bag_nosell");
					UITextTip.Instance.ShowText(tipString );
				}
			}
			else
			{
				string tipString = CellObject.GetTipText();
				UITextTip.Instance.ShowText(tipString );
			}
			
			
			// After each tip shown below the destroy check, the tip object's local z is set to
			// -201 while its x and y are kept.
			Transform trans = UITextTip.Instance.gameObject.transform;
			trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, -201.0f);
		}
    }

    

    /// <summary>
    /// Public route into the same action a double click performs.
    /// </summary>
    public void UseFitOperation()
    {
        OnCellDoubleClick();
    }

	private void DestroyItem()
	{
		Assets.Core.Module<ItemBag>.Instance.DestroyItem(CellObject.BaseID, CellObject.Pos);
	}
	
	/// <summary>
	/// Make cell do fit operation.
	/// </summary>
	protected override void OnCellDoubleClick()
	{
		if (Locked)
		{
			// Cell lock clicked.
			ItemBagView.Instance.UnlockCell(Index);
		}
		else


		{
			//查看是否销毁

			if (CellObject != null && CellObject.Data.isDestroy == 1)
			{
				// A destroy-flagged item skips the normal actions, and DestroyItem runs only when
				// EnsureDestroy receives a YES result.
				UIMsgCenter.MsgBox(Localization.GetString("item_destroy_tips"), UIMsgBox.ButtonType.YESNO, EnsureDestroy);
				return;
			}
            OperationType op = GetFitOperation();
            PackObject obj = CellObject;

            switch (op)
            {
                case OperationType.Use:
                    {
                        ItemObj item = obj as ItemObj;
                        if (item != null)
                        {
                            item.Use();
                        }

                    }
                    break;

                case OperationType.Equip:
                    // The occupation of the role shown in CharactorView decides CanEquip. The
                    // equip request carries this bag Index, the equipment's slot position and that
                    // role's id.
                    EquipObj equip = obj as EquipObj;
                    if (equip != null)
                    {
                        // Get current ocupation by master view.
                        int ocupation = CharactorView.Instance.GetCurrentRole().RoleBaseInfo.ocupation;

                        if (equip.CanEquip(ocupation))
                        {
                            // Send wear on msg
                            Assets.Core.Module<ItemBag>.Instance.EquipOn(Index, equip.EquipBaseData.equipPos, CharactorView.Instance.GetCurrentRole().RoleDynamicInfo.m_dwRoleID);
                        }
                    }
                    break;

                case OperationType.Sell:
                    {
                        // A sellCurrency of 0 marks an item that cannot be sold; the player gets a
                        // notification and no sell request is sent.
                        if (CellObject.Data.sellCurrency != 0)
                        {
                            Assets.Core.Module<ShopModule>.Instance.SellOperation(CellObject);
                        }
                        else
                        {
                            UIMsgCenter.Notify(Localization.GetString("bag_nosell"), false);
                        }
                    }
                    break;

                case OperationType.NoOperation:
                    break;

            }


			// After the action, if the teaching prompt is on the bag step, the prompt points at
			// the bag's close button and the view is marked as learned.
			TeachingManager tm = Assets.Core.Module<TeachingManager>.Instance;
			if( tm.Prompt == PromptType._bag)
			{
				GameObject temgo = ItemBagView.Instance.gameObject;
				if( temgo != null)
				{
					Transform t = WelnoRio.GetChildRecursively(temgo, "btn_Close");
					tm.showHorizonPrompt(t.gameObject, 130, showMode._left);
					tm.setHorizonText(Localization.GetString("teach_close"));
					ItemBagView.Instance.isLearned = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Gets fit operation.
	/// </summary>
	/// <returns>
	/// The fit operation.
	/// </returns>

	private OperationType GetFitOperation()
	{
		OperationType fitedOp = OperationType.NoOperation;
		
		// Checks run in priority order: an open shop of any of the three kinds, then equipment in
		// the master character view, then usable types. For example, equipment clicked while both
		// a shop and the master character view are open gives Sell.
		if( CellObject != null)
		{
			// To sell.
			if ( (ShopView.Instance != null && ShopView.Instance.Opened()) ||
				(CrystalShopView.Instance != null&&CrystalShopView.Instance.Opened())||
				(AGShopView.Instance != null&&AGShopView.Instance.Opened()) )
			{
				return OperationType.Sell;
			}
			
			// To wear.
			if( CharactorView.Instance != null && CharactorView.Instance.Opened()
			   && CharactorView.Instance.IsMasterView )
			{
				EquipObj equ = CellObject as EquipObj;
				
				if (equ != null)
				{
					return OperationType.Equip;
				}
			}
			
			// To use.
			switch ((PackObject.DetailType)CellObject.Data.type)
			{
			// These three detail types count as usable; any other type yields NoOperation.
			case PackObject.DetailType.UseableItem:
			case PackObject.DetailType.Package:
			case PackObject.DetailType.Blood:
				
				return OperationType.Use;
			}
		}
		
		return fitedOp;
	}

	public override void ShowDragCursor(bool show)
	{
		// Starting a drag flashes the equipment slot at the item's equipPos only in the master
		// character view. Stopping the drag clears that flash whenever the character view is open.
		base.ShowDragCursor(show);

		// Flash equiped cell when dragging in view in Charactor.
		if( show == true)
		{
			// Flash equiped cell.
            if (CharactorView.Instance && CharactorView.Instance.Opened() && CharactorView.Instance.IsMasterView)
            {
                EquipObj equipObj = CellObject as EquipObj;

                if (equipObj != null)
                {
                    int idx = equipObj.EquipBaseData.equipPos;
                    CharactorView.Instance.GetCurrentPanel().FlashEquipCell(idx, true);
                }
            }
		}
		else
		{
            if (CharactorView.Instance && CharactorView.Instance.Opened())
            {
                EquipObj equipObj = CellObject as EquipObj;

                if (equipObj != null)
                {
                    int idx = equipObj.EquipBaseData.equipPos;
                    CharactorView.Instance.GetCurrentPanel().FlashEquipCell(idx, false);
                }
            }

		}

		// Flash BG when dragging in view in Shop.
		if( show == true)
		{
			// Flash BG
			if (ShopView.Instance && ShopView.Instance.Opened())
			{
				// The shop background flashes for the duration of a drag while the shop view is
				// open.
				ShopView.Instance.FlashBG(true);
			}
		}
		else
		{
			// Cancel flash BG
			if (ShopView.Instance && ShopView.Instance.Opened())
			{
				ShopView.Instance.FlashBG(false);
			}

		}
	}

	private void EnsureDestroy(UIMsgBox.Result result)
	{
		// Any result other than YES leaves the item in place.
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			DestroyItem();
		}
	}
}
