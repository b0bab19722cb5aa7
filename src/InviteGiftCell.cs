/*
 * One invite reward slot. It shows the item icon, quality colour and invite-count condition, and
 * sets its button state and caption from two flags sent by InviteFriendsUIView.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.InviteCodeModule;
using Assets.GameLogic;
using Assets.Core;

public class InviteGiftCell : MonoBehaviour {

    public UILabel DescribeLabel;
    public UISprite Icon;
    public UISprite QualityBg;
    public UIDisableButton DisBtn;
    public UILabel BtnLabel;

    /// <summary>
    /// Slot index passed to GetInviteGift when the button triggers GetGift.
    /// </summary>
    private int _index;

    private ItemData _data;
	// Use this for initialization
	void Start () {
	
	}
	
	public void ResetCell(int index,int id,int count,bool isget,bool iscan)
    {
        ItemData data = PackObjManager.Instance.GetItemData((short)id);
        // Without item data, the icon, text and _index stay as before, but the button state below
        // is still updated.
        if (data != null)
        {
            _data = data;
            _index = index;
            Icon.spriteName = PackObjManager.GetItemIcon(data.iconID);
            QualityBg.color = GameDefines.QualityBGColor(data.quality);
            DescribeLabel.text = string.Format(Localization.GetString("invitegift_invitecondition"), count);
        }

        // The button is enabled only when both flags are true. If iscan is true, the caption is
        // signin_stateed when isget is false and signin_giftget when isget is true. If iscan is
        // false, the caption is signin_giftget and the button is disabled.
        if (isget&&iscan)
        {
            DisBtn.EnableButton(true, null);
        }
        else
        {
            DisBtn.EnableButton(false, null);
        }

        if (!isget&&iscan)
        {
            BtnLabel.text = Localization.GetString("signin_stateed");
        }
        else
        {
            BtnLabel.text = Localization.GetString("signin_giftget");
        }
    }

    private void GetGift()
    {
        InviteCodeModule.Instance.GetInviteGift(_index);
    }
	
	/// <summary>
	/// Needs _data from an earlier ResetCell call that found item data.
	/// </summary>
	void OnClick () {
        string strTit = "[ffff00]" + _data.description;

        UITextTip.Instance.ShowText(strTit, null, null, null);
	}

}
