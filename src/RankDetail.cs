/*
 * Fills the army rank detail panel for one ArmyRankData and drives its gift and recruit buttons.
 * When the rank unlocks a role, ResetInfo shows the buddy panel with a resolved BarrackRole;
 * otherwise it shows the gift panel. It then writes the rank texts and stacks the non-empty
 * description rows. The barrackRole and _roleID values set there feed CheckRecruitBtn,
 * RefreshRecruitBtn and OnRecruit. GetGift sends the claim request for RankId, and OnRecruit
 * checks level, army rank and tokens before recruiting.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class RankDetail : MonoBehaviour
{
    public int RankId { get; set; }
    public UIDisableButton GiftBtn;
    public UILabel LabelName;
    public UILabel rankPriviName;
    public UILabel lbl_reputation;
    public UILabel lbl_capablity;
    public UILabel lbl_bag;
    public UILabel lbl_formation;
    public UILabel lbl_tattoo;
    public UILabel lbl_suit;
    public UILabel rankName;
    public UILabel rankCoin;
    public UILabel rankFeat;
    public UISprite spriteRank;
    public GameObject GiftDetail;
    public GameObject BuddyDetail;
    public UILabel buddyTips;
    public BuddyCell buddyCell;
    public GameObject btn_recruit;

    /// <summary>
    /// ResetInfo reads indices 0 to 5, so six entries are needed.
    /// </summary>
    public GameObject[] descItems = new GameObject[6];

    /// <summary>
    /// Null when no role was resolved; CheckRecruitBtn, RefreshRecruitBtn and OnRecruit then do
    /// nothing.
    /// </summary>
    BarrackRole barrackRole;
    uint _roleID;
    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void ResetInfo(ArmyRankData rankData)
    {
        // Without the module, the panel toggles and recruit state keep the previous rank's values,
        // and only the texts below refresh.
        if (Module<ArmyRankMod>.Instance != null)
        {
            var roleParam=Module<ArmyRankMod>.Instance.GetRoleBaseByRank(rankData.ID);
            if (roleParam != null)
            {
                _roleID = (uint)roleParam.ID;
                GiftDetail.SetActiveRecursively(false);
                BuddyDetail.SetActiveRecursively(true);
                buddyTips.text = string.Format(Localization.GetString("rankUI_recruittips"), rankData.rankName);
                var barrack = Module<BuddyManager>.Instance.Barrack;
                // The lookup tries an already recruited role, then a recruitable one, then
                // GetARRole, and keeps the first non-null result.
                barrackRole = barrack.GetRecuitedRoleByBaseID((uint)roleParam.ID);
                if (barrackRole == null)
                {
                    barrackRole = barrack.GetCanRecuitRoleByBaseID((uint)roleParam.ID);
                }
                if (barrackRole == null)
                {
                    barrackRole = barrack.GetARRole((uint)roleParam.ID);
                }
                CheckRecruitBtn();
                
                buddyCell.Reset(barrackRole);
            }
            else
            {
                GiftDetail.SetActiveRecursively(true);
                BuddyDetail.SetActiveRecursively(false);
            }
        }
        rankPriviName.text = rankData.rankName + Localization.GetString("rankUI_privilege");
        RankId = rankData.ID;
        rankName.text = rankData.rankName + Localization.GetString("rankUI_gift");
        rankCoin.text = rankData.coin.ToString();
        rankFeat.text = string.Empty;
        spriteRank.spriteName = "armyrank_"+rankData.ID.ToString();
        lbl_reputation.text = rankData.DescReputation;
        lbl_bag.text = rankData.DescBag;
        lbl_capablity.text = rankData.DescCapablity;
        lbl_formation.text = rankData.DescFormation;
        lbl_suit.text = rankData.DescArmySuite;
        lbl_tattoo.text = rankData.DescTattoo;
        // The capability text scale follows its line count: 27 for one line, 22 for two or more.
        string[] list = lbl_capablity.text.Split('\n');
        if(list.Length == 1)
            lbl_capablity.gameObject.transform.localScale = new Vector3(27,27,1);
        else
            lbl_capablity.gameObject.transform.localScale = new Vector3(22, 22, 1);

        // Visible rows stack from y 120 down in steps of 60. If rows 0, 2 and 3 have text, they
        // land at 120, 60 and 0, and the rest are hidden.
        int posY = 120;
        for (var i = 0; i < 6; i++)
        {
            // Activating each row first lets a row hidden for a previous rank reappear when it now
            // has text.
            descItems[i].SetActiveRecursively(true);
            UILabel lblTemp = descItems[i].GetComponentInChildren<UILabel>();

            if (lblTemp.text == null || lblTemp.text == string.Empty)
            {
                descItems[i].SetActiveRecursively(false);
            }
            else {
                Vector3 curPos = descItems[i].gameObject.transform.localPosition;
                descItems[i].gameObject.transform.localPosition = new Vector3( curPos.x, posY, curPos.z);
                posY -= 60;
            }
        }
    }


    #region 军衔新增兵团招募

    /// <summary>
    /// State 0 enables the button with the recruit text, and any other state disables it with the
    /// recruited text. A null role leaves the button unchanged.
    /// </summary>
    private void CheckRecruitBtn()
    {
        UIDisableButton btn = btn_recruit.GetComponent<UIDisableButton>();
        UILabel lbl = btn_recruit.GetComponentInChildren<UILabel>();
        if (barrackRole != null)
        {
            if (barrackRole.State == 0)
            {
                btn.EnableButton(true);
                lbl.text = Localization.GetString("rankUI_recruit");
            }
            else
            {
                btn.EnableButton(false);
                lbl.text = Localization.GetString("rankUI_recruited");
            }
        }
    }
    #endregion


    /// <summary>
    /// Re-reads the role by _roleID, trying recruited and then recruitable roles, and refreshes the
    /// button and cell. This is skipped when ResetInfo resolved no role.
    /// </summary>
    public void RefreshRecruitBtn()
    {
        if (barrackRole != null)
        {
            var barrack = Module<BuddyManager>.Instance.Barrack;
            barrackRole = barrack.GetRecuitedRoleByBaseID(_roleID);
            if (barrackRole == null)
            {
                barrackRole = barrack.GetCanRecuitRoleByBaseID(_roleID);
            }
            CheckRecruitBtn();
            buddyCell.Reset(barrackRole);
        }
    }

    /// <summary>
    /// With no master player it returns before sending. RankId is narrowed to ushort for the
    /// message.
    /// </summary>
    public void GetGift()
    {
        
        CProto.CMD_ARMYRANK_GETGIFTCS msg = new CProto.CMD_ARMYRANK_GETGIFTCS();
        msg.Cmd = 17052;
        Player Hero = Module<CharacterManager>.Instance.MasterPlayer();
        if (Hero == null)
        {
            return;
        }
        msg.rankID = (ushort)RankId;
        Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager.MainConnection.SendMsg(msg);
        TeachingManager teachingMgr = Module<TeachingManager>.Instance;
        // During the rank tutorial step, the prompt moves to the view's upgrade button with the
        // evaluate hint.
        if (teachingMgr.Prompt == PromptType._rank)
        {
            teachingMgr.showHorizonPrompt(ArmyRankView.Instance.upgradeBtn.gameObject, 180,showMode._right, 0, ArrowLocation.noSpecify);
            teachingMgr.setHorizonText(Localization.GetString("teach_rank_evaluate"));
        }
    }

    /// <summary>
    /// The checks stop at the first failure: with recruitLevel 30 and level 25, the level message
    /// shows even if tokens also fall short.
    /// </summary>
    void OnRecruit()
    {
        if (barrackRole == null)
        {
            return;
        }

        var hero = Module<CharacterManager>.Instance.MasterPlayer();
        var Level = (int)hero.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
        var ArmyRank = (int)hero.GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);
        var buddyToken = (int)hero.GetAttribute(CProto.CONSTANT.LIFEATT_BUDDYTOKEN);

        if (barrackRole.BaseParam.recruitLevel > Level)
        {
            UIMsgCenter.Notify(Localization.GetString("barrack_levellimit"), false);
        }
        else if (barrackRole.BaseParam.recruitArmyRank > ArmyRank) 
        {
            UIMsgCenter.Notify(Localization.GetString("barrack_armyrankunqualified"), false);
        }
        else if (barrackRole.BaseParam.recruitPrice <= buddyToken)
        {
            Module<BuddyManager>.Instance.Barrack.RecruitBuddy((uint)barrackRole.BaseParam.ID);
        }
        else
        {
            // If the player confirms, OnOpenTavern opens the tavern.
            UIMsgCenter.MsgBox(Localization.GetString("barrack_notoken"), UIMsgBox.ButtonType.YESNO,OnOpenTavern);
        }
    }

    private void OnOpenTavern(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("TavernUI");
        }
    }
}
