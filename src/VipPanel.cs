/*
 * Shows one VIP tier: its description and title, the daily salary and gift rewards, and the states
 * of the gift and salary buttons. ResetPanel stores the VIPInfo that RefreshBtnState and
 * RefreshSalary read. GetSalary and GetGift pass their requests to VIPManager.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.Core.Helper;

public class VipPanel : MonoBehaviour
{
    public UILabel FunctionDescribe;
    public UILabel VipRight;

    public UILabel spLabel;
    public UILabel coinLabel;
    public UILabel tarotLabel;
    public UILabel GiftLabel;

    public Assets.GameLogic.GameModules.VIPModule.VIPInfo VipInfo;

    public UIDisableButton DisableGift;
    public UIDisableButton DisableSalary;

    public UILabel btnGiftLabel;
    public UILabel btnSalaryLabel;

    void Start()
    {
    }

    public void ResetPanel(VIPInfo info)
    {
        // A null info returns early and keeps the previous tier on screen.
        if(info == null)
        {
            return;
        }

        VipInfo = info;

        FunctionDescribe.text = info.BasData.description;

        VipRight.text = string.Format(Localization.GetString("vip_functionTitle"), info.BasData.ID);

        RefreshBtnState();

        RefreshSalary();
    }

    public void RefreshSalary()
    {
        spLabel.text = VipInfo.SalaryData.spReward.ToString();

        coinLabel.text = WelnoRio.ShortenNumberString((uint)VipInfo.SalaryData.coinReward);

        GiftLabel.text = string.Format(Localization.GetString("vip_gift"), VipInfo.BasData.ID);
    }

    public void RefreshBtnState()
    {
        // When GetVipGift is set, the gift button is enabled with the rankUI_btn_1 label. When the
        // button is disabled, a tier above the current VIP level also shows rankUI_btn_1 and any
        // other tier shows rankUI_btn_2.
        if (VipInfo.GetVipGift)
        {
            DisableGift.EnableButton(true);

            btnGiftLabel.text = Localization.GetString("rankUI_btn_1");
        }
        else
        {
            DisableGift.EnableButton(false);

            if(VipInfo.BasData.ID > VIPManager.Instance.CurrentVipLevel)
            {
                btnGiftLabel.text = Localization.GetString("rankUI_btn_1");
            }
            else
            {
                btnGiftLabel.text = Localization.GetString("rankUI_btn_2");
            }
        }

        // The salary button follows GetVipSalary; its label always includes the tier ID.
        if (VipInfo.GetVipSalary)
        {
            DisableSalary.EnableButton(true);
        }
        else
        {
            DisableSalary.EnableButton(false);
        }

        btnSalaryLabel.text = string.Format(Localization.GetString("vip_dailyget"), VipInfo.BasData.ID);
    }

    void GetSalary()
    {
        VIPManager.Instance.GetSalary();
    }

    void GetGift()
    {
        // Requests the gift for the ID of the tier on display.
        VIPManager.Instance.GetGift(VipInfo.BasData.ID);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
