/*
 * Panel for entering an invite code and claiming its reward item. On open it shows the reward's
 * icon and quality colour, looked up from InviteCodeModule.Invitegiftid. GetGift sends the typed
 * code; CancelGift asks for confirmation, then sends an empty code and hides the panel. Closing
 * the panel clears InviteCodeModule.InviteOpen and calls SevenDaysGiftManager.OnSceneLoaded with
 * CheckerMap.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.InviteCodeModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.SevenDaysGiftModule;
using Assets.GameLogic;
using Assets.Core;

public class InviteCodeView : MonoBehaviour {

    public UILabel CodeLabel;
    public UISprite Icon;
    public UISprite QualityBg;

    /// <summary>
    /// Cached by RefreshInfo and read by ShowTips, which therefore needs an earlier RefreshInfo
    /// that found item data.
    /// </summary>
    private Assets.GameLogic.Data.ItemData _data;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnUIToggle(UIBlock ui)
    {
		if (ui.Opened)
        {
            RefreshInfo();
        }
        else 
        {
			InviteCodeModule.Instance.InviteOpen = false;
			SevenDaysGiftManager.Instance.OnSceneLoaded("CheckerMap");
		}
	}

    void ShowTips()
	{
        string strTit = "[ffff00]" + _data.description;

        UITextTip.Instance.ShowText(strTit, null, null, null);
    }

    void GetGift()
    {
        // The code is upper-cased before sending, so abc12 goes out as ABC12. An empty label shows
        // a notice instead.
        if (!string.IsNullOrEmpty(CodeLabel.text))
        {
            InviteCodeModule.Instance.GetInvitedGift(CodeLabel.text.ToUpper());
        }
        else {
            UIMsgCenter.Notify(Localization.GetString("invitegift_giftcodenull"), false);
        }
    }

    void RefreshInfo()
    {
        Assets.GameLogic.Data.ItemData data = PackObjManager.Instance.GetItemData((short)InviteCodeModule.Instance.Invitegiftid);
        // If the id has no item data, the icon, background and _data keep their previous values.
        if (data != null)
        {
            _data = data;
            Icon.spriteName = PackObjManager.GetItemIcon(data.iconID);
            QualityBg.color = GameDefines.QualityBGColor(data.quality);
        }
    }

    private void CancelGift()
    { 
         UIMsgCenter.MsgBox(Localization.GetString("invitegift_giftcodecancel"), UIMsgBox.ButtonType.YESNO, EnsureCancle);
    }

    void EnsureCancle(UIMsgBox.Result result)
    {
        // Only YES acts: an empty code goes to GetInvitedGift, then the InviteCode block is
        // hidden. Any other result does nothing.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            InviteCodeModule.Instance.GetInvitedGift(string.Empty);

            MainUI.Instance.ShowUIBlock("InviteCode", false);
        }
    }


	// Update is called once per frame
	void Update () {
	
	}

    public bool Opened()
    {
        UIBlock ui = this.GetComponent<UIBlock>();

        return ui.Opened;
    }
}
