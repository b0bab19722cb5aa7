/*
 * Quest window controller and shared singleton. Opening it resets the detail area and has
 * `QuestList` rebuild the quest list. The list calls back into `showQuestDetailInfo` when an entry
 * is chosen. That method fills the description, target and up to four currency-style reward slots,
 * plus a table of item rewards. It also sets a checkbox that records which quest is tracked for
 * pathfinding. `QuestList` also reads `showQuestHandle` to mark each entry's completion state.
 */
using UnityEngine;

using CProto;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules;

using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.Data;

using Assets.GameLogic.GameModules.DataModule;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;


using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class QuestUI : MonoBehaviour {

   // 单例对象。
    public static QuestUI Instance;

    public UILabel[] awardLabels;      //奖励文字信息

    public UISprite[] awardIcons;      //奖励图标信息
	
    public CellTable itemTable;        //道具奖励

    public QuestList questList;        //任务列表
	
	public GameObject awardText;
	
	public GameObject questTargetIcon;

    //寻路相关
    private short lookforQuestID;

    public UICheckbox lookforBox;


    //任务状态相关处理
    private ShowQuestHandle _showQuestHandle = new ShowQuestHandle();

    private Quest selectQuest;


    public short LookforQuestID
    {
        get { return lookforQuestID; }
        set { lookforQuestID = value; }
    }

    public ShowQuestHandle showQuestHandle
    {
        get { return _showQuestHandle; }
    }



	void Awake () {
        Instance = this;
	}
	
    void Start()
    {
        Module<ArmyGroupManager>.Instance.OnWelfareBuff();
    }

	/// <summary>
	/// On open, the details are cleared first, then the list is rebuilt; closing does nothing.
	/// </summary>
	void OnUIToggle(UIBlock ui)
	{
        if (ui.Opened)
        {
            QuestManager qMgr = Module<QuestModule>.Instance.QuestMgr;

            //首先初始化ui
            initUI();

            showQuestInfo(qMgr);
           
        }
        else
        { 
        
        }
	}


    private void initUI()
    {
        awardText.active = false;
        questTargetIcon.active = false;
        _showQuestHandle.setUIlabelText(this.gameObject, "questDesc", string.Empty);
        Vector3 descoffset = calcLabelOffset("questDesc");

        Vector3 targetoffset = calcLabelOffset("questDesc");
        targetoffset.x = descoffset.x;

        _showQuestHandle.setUIlabelText(this.gameObject, "questTarget", "  ");
        _showQuestHandle.setUIlabelText(this.gameObject, "awardLabel", string.Empty);

        // The award icon and label arrays are indexed 0..3 here and in `showQuestDetailInfo`, so
        // each needs at least four entries.
        for (int i = 0; i < 4; i++)
        {
            awardIcons[i].enabled = false;
            awardLabels[i].enabled = false;
        }

        itemTable.gameObject.SetActiveRecursively(false);
        questList.init();

        lookforBox.gameObject.SetActiveRecursively(false);
    }

    private void showQuestInfo(QuestManager qMgr)
    {
        questList.RefreshList();

    }

    /// <summary>
    /// 显示任务详细信息
    /// </summary>
    /// <param name="quest"></param>
    public void showQuestDetailInfo(Quest quest)
    {
        
		awardText.active = true;
		questTargetIcon.active = true;
        //任务描述 再屏幕上的坐标位置，为避免重复确定，先把它确定了
        QuestData detailann = quest.QuestDataObject;
        // The description text is the name of the talk message whose ID is the quest's step-info
        // ID.
        TalkMessageData detailtalk = Module<TalkMessageManager>.Instance.GetTalkMessageData(detailann.QuestStepInfoID);
        string targetdesc =  quest.Target.getTarget();

        _showQuestHandle.setUIlabelText(this.gameObject, "questDesc", detailtalk.name);
        Vector3 descoffset = calcLabelOffset("questDesc");

        Vector3 targetoffset = calcLabelOffset("questDesc");
        targetoffset.x = descoffset.x;

        //任务目标
        _showQuestHandle.setUIlabelText(this.gameObject, "questTarget", "  " + targetdesc);

        //清空道具显示
        itemTable.gameObject.SetActiveRecursively(false);

        //显示奖励信息
        int count = 0;
        //经验
        if (quest.Award.m_experience > 0)
        {
            awardIcons[count].enabled = true;
            awardLabels[count].enabled = true;

            awardIcons[count].spriteName = "icn_exp";
            GameObject master = Module<CharacterManager>.Instance.Master;
            string text = quest.Award.m_experience.ToString();
            if(master != null)
            {
                Player p = master.GetComponent<Player>();
                int ID = (int)p.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
                string ret = Module<ArmyGroupManager>.Instance.GetQuestBuff(ID);
                // The group buff text is appended in brackets only for military-theme quests, and
                // only when the manager returns one for the player's gang ID.
                if (ret != null && quest.QuestDataObject.theme == (int)Quest.QuestType.qtMilitary)
                    text = text + "(" + ret + ")";
            }
            awardLabels[count].text = text;
            count++;
        }

        //金钱
        if (quest.Award.m_money > 0)
        {
            awardIcons[count].enabled = true;
            awardLabels[count].enabled = true;

            awardIcons[count].spriteName = "icn_money";
            awardLabels[count].text = quest.Award.m_money.ToString();
            count++;
        }

        if (quest.Award.m_contribution > 0)
        {
            awardIcons[count].enabled = true;
            awardLabels[count].enabled = true;

            awardIcons[count].spriteName = "risk";
            awardLabels[count].text = quest.Award.m_contribution.ToString();
            count++;
        }

        if (quest.Award.m_reputation > 0)
        {
            awardIcons[count].enabled = true;
            awardLabels[count].enabled = true;

            awardIcons[count].spriteName = "icn_money";
            awardLabels[count].text = quest.Award.m_reputation.ToString();
            count++;
        }

        //剰余的区域隐藏
        for (int i = count; i < 4; i++)
        {
            awardIcons[i].enabled = false;
            awardLabels[i].enabled = false;
        }


        //道具
        if (quest.Award.m_AwardItem_arraylen < 1)
        {
            itemTable.gameObject.SetActiveRecursively(false);
        }
        else
        {
            itemTable.gameObject.SetActiveRecursively(true);

            int i = 0;

            // Each award item becomes a pack object in the matching cell.
            for (; i < quest.Award.m_AwardItem_arraylen; i++)
            {
                SimpleItemCell cell = itemTable.GetCell(i) as SimpleItemCell;

                PackObject obj = Module<PackObjManager>.Instance.CreatePackObj(
                                    (short)quest.Award.m_AwardItem[i].m_wBaseID,
                                    quest.Award.m_AwardItem[i].m_bCount);

                if ((obj != null) && (cell != null))
                {
                    cell.Reset(obj);
                }
                else
                {
                    // At the first cell or item that cannot be made, the table is cut to the cells
                    // filled so far; e.g. with 3 items and a failure at the second, the count is
                    // 1.
                    itemTable.SetCellCount(i);
                    break;
                }
            }
            // Reached only when every item was placed, so the count equals the array length.
            if (i >= quest.Award.m_AwardItem_arraylen)
            {
                itemTable.SetCellCount(i);
            }
        }

        selectQuest = quest;

        //非日常显示一个寻路
        if (quest.QuestDataObject.theme != (int)Quest.QuestType.qtroutine)
        {
            lookforBox.gameObject.SetActiveRecursively(true);
            if (lookforQuestID == quest.QuestDataObject.ID)
            {
                lookforBox.isChecked = true;
            }
            else
            {
                lookforBox.isChecked = false;
            }
        }
        else
        {
            lookforBox.gameObject.SetActiveRecursively(false);
        }

    }


    /// <summary>
    /// 计算标签偏移值(现在文本只处理单行的情况)
    /// </summary>
    /// <param name="labelName"></param>
    protected Vector3 calcLabelOffset(string labelName)
    {
        // Returns the zero vector when no child with that name is found.
        Vector3 pos = new Vector3(0 , 0);

        Transform trans = Assets.Core.Helper.WelnoRio.GetChildRecursively(this.gameObject, labelName);

        if (trans != null)
        {
            pos = trans.localPosition;

            Vector3 scale = trans.localScale;   //缩放系数

            UILabel lbl = trans.gameObject.GetComponent<UILabel>();
            Vector3 rLableSize = (Vector3)lbl.relativeSize;

            rLableSize.y *= scale.y;

            // Moves the position down by the label's scaled height minus one. For example, y 100
            // with one line at scale 20 gives 100 − (20 − 1) = 81.
            pos.y -= (float)(rLableSize.y - 1);
        } 

        return pos;
    }


    /// <summary>
    /// Does nothing when no child with that name exists.
    /// </summary>
    protected void setWidgetPosition(string widgetName, Vector3 offset)
    {
        Transform trans = Assets.Core.Helper.WelnoRio.GetChildRecursively(this.gameObject, widgetName);

        if (trans != null)
        {
            trans.localPosition = offset;
        }
    }


    //选择寻路处理
    private void OnSetLookfor()
    {
        if (lookforBox.isChecked)
        {
            if(selectQuest != null)
                lookforQuestID = selectQuest.QuestDataObject.ID;
        }
        else
        {
            if (lookforQuestID == selectQuest.QuestDataObject.ID)
                lookforQuestID = 0;
        }
    }

    private void OnDestroy()
    {
        Instance = null;
    }

}
