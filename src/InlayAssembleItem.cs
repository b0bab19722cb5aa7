/*
 * Shows one upgrade row: a lower stone with its count, the exchange ratio, and the stone it
 * becomes. A button click is forwarded to the panel's static instance along with the lower stone's
 * id.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.Core;
using Assets.GameLogic.GameModules.PackModule;

public class InlayAssembleItem : MonoBehaviour
{
    public SimpleItemCell LowIconCell;
    public SimpleItemCell HiIconCell;
    public UILabel RatioLabel;
    public UIImageButton assembleBtn;

    private int nItemId;

	// Use this for initialization
	void Start ()
    {
        
	}

    public void Reset()
    { 
    }

    void OnAssembleClick()
    {
        // Needs InlayAssemblePanel to have run Start, which sets the static field.
        InlayAssemblePanel._inlayAssPanel.OnAssembleClick(nItemId);
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetData(ItemCount itemLeft, ItemCount itemRight)
    {
        LowIconCell.IconSprite.spriteName = PackObjManager.GetItemIcon(itemLeft.Item.Data.iconID);
        LowIconCell.CountLabel.text = itemLeft.Count.ToString();
        nItemId = itemLeft.Item.Data.ID;
        // The button is enabled only when the held count reaches the ratio, e.g. 7 pieces at ratio
        // 3 enable it and the label reads 3:1.
        if (itemLeft.Count < itemLeft._refineData.nextDiamExchangeRatio)
        {
            assembleBtn.enabled = false;
        }
        else
        {
            assembleBtn.enabled = true;
        }

        RatioLabel.text = itemLeft._refineData.nextDiamExchangeRatio.ToString() + ":1";

        HiIconCell.IconSprite.spriteName = PackObjManager.GetItemIcon(itemRight.Item.Data.iconID);
        HiIconCell.CountLabel.text = itemRight.Count.ToString();
    }
}
