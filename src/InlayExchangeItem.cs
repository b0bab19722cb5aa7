/*
 * One row of the gem exchange panel, showing a gem type, the amount owned and its exchange ratio.
 * Its two buttons forward exchange requests to the panel's static instance: a single exchange at
 * once, or a full exchange after a yes/no confirmation.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;

public class InlayExchangeItem : MonoBehaviour
{
	public SimpleItemCell ItemCell;
	public UILabel RatioLabel;
	public UIImageButton SingleBtn;
	public UIImageButton AllBtn;
	
	private int nItemId;
	private string strName;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	void OnSingleClick()
	{
		// A second argument of 0 requests a single exchange.
		InlayExchangePanel._exchangeInst.OnExchangeClick(nItemId, 0);
    }
	
	void OnAllClick()
	{
		// Passing this gameObject makes it the receiver of the box's result, which OnMsgBoxResult
		// handles.
		UIMsgCenter.MsgBox( string.Format(Localization.instance.Get("inlay_exchangestone_all"), strName)  , UIMsgBox.ButtonType.YESNO, gameObject, null, null, null, null);
	}
	
	private void OnMsgBoxResult(UIMsgBox.Result result)
	{
		if (result.ResultID == UIMsgBox.ResultID.YES)
		{
			InlayExchangePanel._exchangeInst.OnExchangeClick(nItemId, 1);
		}
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	public void SetData(ItemCount item)
	{
		strName = item.Item.Data.name;
		nItemId = item.Item.Data.ID;
        ItemCell.IconSprite.spriteName = PackObjManager.GetItemIcon(item.Item.Data.iconID);
        ItemCell.CountLabel.text =  item.Count.ToString();
		
		// Both buttons are enabled only when the owned count reaches the ratio denominator; with a
		// denominator of 5, a count of 4 disables them.
		if (item.Count < item._refineData.exchangeStoneRatioDenominator)
        {
			SingleBtn.enabled = false;
			AllBtn.enabled = false;
		}
        else
        {
			SingleBtn.enabled = true;
            AllBtn.enabled = true;
        }
		// Shows the ratio as denominator:ratio, for example "5:1".
		RatioLabel.text = item._refineData.exchangeStoneRatioDenominator.ToString() + ":" + item._refineData.exchangeStoneRatio.ToString();
	}
}
