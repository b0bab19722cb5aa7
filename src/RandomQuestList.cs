/*
 * Builds the on-screen list of random quests from the BulletinBoard component on Host. refresh
 * instantiates one questItem copy per board entry, at most five, stacked 85 units apart. It fills
 * each row with the quest name, the star icons and up to two award slots, and sets a background
 * tint and button state from the quest's acceptance and status. reset asks the board to show its
 * list, destroys the current rows and rebuilds them. refresh also sets the board's reset button
 * and its remaining-resets label from the board's reset count and the VIP refreshActivity value.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class RandomQuestList : MonoBehaviour {

	public GameObject questItem;
    public GameObject Host;

	// Use this for initialization
	void Start () {
        // Called once at start. showValue later reads GetQuestBuff from the same manager for the
        // experience label.
        Assets.Core.Module<ArmyGroupManager>.Instance.OnWelfareBuff();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void clear()
	{
		// Unity's Destroy is deferred to the end of the frame, so the child count stays fixed
		// during this loop, and the old rows still exist when refresh adds new ones in the same
		// call.
		for ( int i = 0; i < transform.GetChildCount(); ++i )
		{
			GameObject go = transform.GetChild(i).gameObject;
			if( go != null )
			{
				Destroy( go );
			}
		}
	}

	public void reset()
	{

		// showList runs before the rows are rebuilt, so refresh reads the board after it.
		BulletinBoard bb = Host.GetComponent<BulletinBoard>();
        bb.showList();
		clear();
		refresh();
	}

    void showValue(Transform iconTran,string iconName,Transform labelTran,uint num)
    {
        if (iconTran != null)
        {
            UISprite iconSprite = iconTran.gameObject.GetComponent<UISprite>();
            iconSprite.spriteName = iconName;
        }
        if (labelTran != null)
        {
            UILabel iconLabel = labelTran.gameObject.GetComponent<UILabel>();
            string text = num.ToString();
            // Values above 100000 are shown in units of ten thousand with integer division. For
            // example, 250000 becomes "25" plus the localized ten-thousand suffix, while 100000
            // itself stays "100000".
            if (num > 100000)
            {
                text = (num / 10000).ToString() + Localization.GetString("ten_thousand");
            }
            // Only the experience award gets the gang's quest buff text appended in parentheses,
            // looked up by the master player's gang ID; a null buff leaves the number alone.
            if (iconName == "icn_exp")
            {
                GameObject master = Assets.Core.Module<CharacterManager>.Instance.Master;
                if (master != null)
                {
                    Player owner = master.GetComponent<Player>();
                    int gangID = (int)owner.GetAttribute(CProto.CONSTANT.LIFEATT_GANG_ID);
                    string extraInfo = Assets.Core.Module<ArmyGroupManager>.Instance.GetQuestBuff(gangID);
                    if (extraInfo != null)
                    {
                        text = text + "(" + extraInfo + ")";
                    }

                }
            }
            iconLabel.text =text ;
        }
        

       
    }

    public void showAward(CProto.QuestAward qa,Transform questInfoTran)
    {
        // i is the next free award slot, matching children named awardIcon{i} and awardLabel{i}.
        // Experience and money each take a slot when positive, while contribution and reputation
        // take one only while i is below 3, so at most two slots are filled. Example: experience
        // 0, money 50, contribution 10 and reputation 5 put money in slot 1 and contribution in
        // slot 2, and reputation is not shown.
        int i = 1;
        
        if (qa.m_experience > 0)
        {
            string iconTranS = "awardIcon" + i;
            Transform iconTran = questInfoTran.FindChild(iconTranS);
            string labelTranS = "awardLabel" + i;
            Transform labelTran = questInfoTran.FindChild(labelTranS);
            showValue(iconTran, "icn_exp", labelTran, qa.m_experience);
            i++;
        }
        
        if (qa.m_money > 0)
        {
            string iconTranS = "awardIcon" + i;
            Transform iconTran = questInfoTran.FindChild(iconTranS);
            string labelTranS = "awardLabel" + i;
            Transform labelTran = questInfoTran.FindChild(labelTranS);
            showValue(iconTran, "icn_money", labelTran, qa.m_money);
            i++;
        }

        if (i < 3 && qa.m_contribution > 0)
        {
            string iconTranS = "awardIcon" + i;
            Transform iconTran = questInfoTran.FindChild(iconTranS);
            string labelTranS = "awardLabel" + i;
            Transform labelTran = questInfoTran.FindChild(labelTranS);
            showValue(iconTran, "risk", labelTran, qa.m_contribution);
            i++;
        }

        if (i < 3 && qa.m_reputation > 0)
        {
            string iconTranS = "awardIcon" + i;
            Transform iconTran = questInfoTran.FindChild(iconTranS);
            string labelTranS = "awardLabel" + i;
            Transform labelTran = questInfoTran.FindChild(labelTranS);
            showValue(iconTran, "icn_money", labelTran, qa.m_reputation);
            i++;
        }
    }
    

	public void refresh()
	{
		BulletinBoard bb = Host.GetComponent<BulletinBoard>();
        // Caps the rows at five, so a board with 8 quests shows only its first 5.
        short maxCount = bb.questInfoList.Count < 5 ? (short)bb.questInfoList.Count : (short)5;
		for(short i = 0; i < maxCount; ++i )
		{
			GameObject gameQuestItem = Object.Instantiate(questItem) as GameObject;
			if(gameQuestItem != null )
			{
				Transform questItemTran = gameQuestItem.transform;
				// Each row keeps the prefab's local position shifted down 85 units per index, so
				// row 2 sits 170 units lower.
				Vector3 vec = questItemTran.localPosition + new Vector3(0.0f, -85.0f * i, 0.0f);
				// Local scale and rotation are saved before reparenting and written back
				// afterwards, because setting parent keeps the world transform and would otherwise
				// change the local values.
				Vector3 locVec = questItemTran.localScale;
				Quaternion rot = questItemTran.localRotation;
				questItemTran.parent = gameObject.transform;;
				questItemTran.localPosition = vec;
				questItemTran.localScale = locVec;
				questItemTran.localRotation = rot;
				RandomQuest rq = gameQuestItem.GetComponentInChildren<RandomQuest>();
				// The row's RandomQuest receives its index into questInfoList and the host.
				rq.questIdx = i;
				rq.host = Host;
				QuestData data = Assets.Core.Module<QuestDataManager>.Instance.GetQuestData((short)bb.questInfoList[i].m_dwQuestID);
				Transform questData = questItemTran.FindChild("QuestItem");
				Transform labelTrans = questData.FindChild("Label");
				UILabel questText = labelTrans.GetComponent<UILabel>();
				questText.text = data.name;
				
				UIButtonMessage btnMsg = gameQuestItem.GetComponentInChildren<UIButtonMessage>();
				btnMsg.target = questData.gameObject;

				Transform questButton = questItemTran.FindChild("Button");
				UIDisableButton button = questButton.gameObject.GetComponent<UIDisableButton>();
				// A quest already rated 5 stars has its button disabled.
				if (bb.questInfoList[i].m_star == 5)
				{
					button.EnableButton(false, null);
				}
				else
				{
					button.EnableButton(true, null);
				}
				

				QuestManager qm = Assets.Core.Module<QuestModule>.Instance.QuestMgr;

				// The three state checks run in order, and each later match overwrites the earlier
				// tint, so status 5 ends with its own tint even for an accepted or accomplished
				// quest. Each match also disables the button.
				if (qm.isAcceptedQuest(bb.questInfoList[i].m_dwQuestID))
				{
					button.EnableButton(false, null);
					Transform bkTran = questData.FindChild("Background");
					UISlicedSprite bk = bkTran.gameObject.GetComponent<UISlicedSprite>();
					bk.color = Color.gray;
				}

				if (qm.isAccomplishedQuest(bb.questInfoList[i].m_dwQuestID))
				{
					button.EnableButton(false, null);
					Transform bkTran = questData.FindChild("Background");
					UISlicedSprite bk = bkTran.gameObject.GetComponent<UISlicedSprite>();
					bk.color = new Color(0.5803f, 0.9333f, 0.7098f, 0.9254f);
				}

                if (bb.questInfoList[i].m_bQuestStatus == 5)
                {
                    button.EnableButton(false, null);
                    Transform bkTran = questData.FindChild("Background");
                    UISlicedSprite bk = bkTran.gameObject.GetComponent<UISlicedSprite>();
                    bk.color = new Color(0.5f, 0.65625f, 0.957f, 0.9375f);
                }

				// Stars above the quest's rating are hidden. With m_star 3, star4 and star5 are
				// deactivated; with 5, none are.
				for(ushort j = bb.questInfoList[i].m_star ; j < 5; ++j )
				{
					string starName = "star" + (j + 1).ToString();
					Transform obj = questData.FindChild(starName);
					if( obj != null )
					{
						obj.gameObject.SetActiveRecursively(false);
					}
				}
                showAward(bb.questInfoList[i].m_QuestAward, questData);
			}
		}
        // When checkResetBtn returns false, both the reset button and the count label are hidden.
        bool btnac = bb.checkResetBtn();
        UIDisableButton button1 = bb.ResetBtn.GetComponent<UIDisableButton>();
        button1.EnableButton(btnac, null);
        if (!btnac)
        {

            bb.ShowResetBtn(false);
            bb.ResetCountLabel.SetActiveRecursively(false);
        }
        else
        {
            // A VIP refreshActivity of 0 also hides them. Otherwise the label shows 9 minus
            // resetCount, so 4 resets used shows 5, and the button is hidden once resetCount
            // reaches 9.
            int refresh = Assets.Core.Module<Assets.GameLogic.GameModules.VIPModule.VIPManager>.Instance.CurrentVipInfo.BasData.refreshActivity;
            if (refresh != 0)
            {
                bb.ResetCountLabel.SetActiveRecursively(true);
                UILabel resetCount = bb.ResetCountLabel.GetComponent<UILabel>();
                resetCount.text = string.Format(Localization.GetString("quest_reset_count"), (9 - bb.resetCount));
                if (bb.resetCount >= 9)
                {
                    bb.ShowResetBtn(false);

                }
                else
                {
                    bb.ShowResetBtn(true);

                }
            }
            else if (refresh == 0)
            {
                bb.ShowResetBtn(false);
                bb.ResetCountLabel.SetActiveRecursively(false);
            }
        }
	}
}
