/*
 * Handles one quest slot on a BulletinBoard, with questIdx indexing the board's questInfoList. A
 * click shows that quest's details, and Inquiry starts a paid star refresh. The refresh costs 10
 * gold, or 40 when the quest's m_star is 4. checkMoney then offers a recharge box when gold is
 * short, asks for confirmation while the board's notifyUseMoney is set, or requests the refresh
 * directly.
 */
using UnityEngine;
using CProto;
using Debug = UnityEngine.Debug;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

public class RandomQuest : MonoBehaviour
{
   
    
    public GameObject host;
    public short questIdx = 0;


	// Use this for initialization
	void Start() 
    {
	
	}
	
	// Update is called once per frame
	void Update() 
    {
	
	}

    public void OnClick()
    {
        BulletinBoard item = host.GetComponent<BulletinBoard>();
        if (item != null)
        {
            item.showQuestDetail(questIdx);
        }
	}
    public void Inquiry() {
        BulletinBoard item = host.GetComponent<BulletinBoard>();
        SimpleQuestInfo questInfo = item.questInfoList[questIdx];
        int cost = 10;
        if (questInfo.m_star == 4)
        {
            cost = 40;
        }
        checkMoney(cost);
    }
    /// <summary>
    /// A YES with the box's check ticked turns off notifyUseMoney, so later refreshes on this board
    /// skip the confirmation; the refresh is requested either way.
    /// </summary>
    private void EnsureUseMoney(UIMsgBox.Result result)
    {
        BulletinBoard itemBoard = host.GetComponent<BulletinBoard>();
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (result.Checked && itemBoard != null)
            {
                itemBoard.notifyUseMoney = false;
            }
            itemBoard.requestRefreshStar(questIdx);
        }
    }

    protected void checkMoney(int iCost)
    {
        BulletinBoard itemBoard = host.GetComponent<BulletinBoard>();
        Player owner = Module<CharacterManager>.Instance.MasterPlayer();
        string dec = string.Empty;
        string Encharge = string.Empty;
        dec = string.Format(Localization.GetString("quest_refreshstarmoney"), iCost);
        Encharge = string.Format(Localization.GetString("quest_refreshNotEnoughMoney"), iCost);
        // Gold is checked before the confirmation setting, so a short balance always leads to the
        // recharge prompt instead of a refresh.
        if (owner.GetAttribute(CONSTANT.LIFEATT_GOLD) < iCost)
        {
            UIMsgCenter.MsgBox(Encharge,
                               UIMsgBox.ButtonType.YESNO,
                               new UIMsgBox.OnMsgBoxResult(itemBoard.EnchargeMoney),
                               false,
                               Localization.GetString("consume_encharge"));
        }
        else if (itemBoard != null && itemBoard.notifyUseMoney)
        {
            UIMsgCenter.MsgBox(dec,
                               UIMsgBox.ButtonType.YESNO_CHECK,
                               new UIMsgBox.OnMsgBoxResult(EnsureUseMoney),
                               null);
        }
        else
        {
            itemBoard.requestRefreshStar(questIdx);
        }
    }
}
