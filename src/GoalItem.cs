/*
 * One cell of the daily-quest list, showing a quest in a colored panel when it is available or a
 * gray one when it is not. Reset takes the server's quest record, reloads static quest data when
 * the cell's quest changes, updates the completion count, and rebinds the click action. OnClick
 * then runs that action through a ClickFunction built from the quest's UI name.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.DailyGoalModule;

public class GoalItem : MonoBehaviour 
{
    public UISprite ColoredIcon;
    public UILabel ColoredTitle;
    public UILabel ColoredEnlivenValue;
    public UILabel ColoredTimes;
    public UISprite Tag;

    public UISprite GrayIcon;
    public UILabel GrayTitle;
    public UILabel GrayEnlivenValue;
    public UILabel GrayTimes;

    public GameObject ColoredPanel;
    public GameObject GrayPanel;

    private Assets.GameLogic.Data.DailyEnlivenQuestData _data;
    private bool _eliteDungeon = false;
    private OnClickHandler _fireOnClickHandler = null;
    /// <summary>
    /// True until the first Reset, so static data is loaded before _data is read.
    /// </summary>
    bool _init = true;

    private delegate void OnClickHandler();

    public void Reset(SDailyQuest item)
	{
        // Static data is loaded on the first Reset and again whenever the cell is reused for a
        // different quest ID.
        if (_init || _data.ID != (short)item.m_uiID)
        {
            _data = Module<DailyGoalManager>.Instance.GetQuestData((short)item.m_uiID);
            ColoredTitle.text = _data.name;
            GrayTitle.text = _data.name;
            // The colored panel shows the activity reward; the gray one shows the required level
            // instead.
            ColoredEnlivenValue.text = "+" + _data.value + Localization.GetString("dailygoal_enliven");
            GrayEnlivenValue.text = "LV" + _data.level + Localization.GetString("dailygoal_open");
            ColoredIcon.spriteName = _data.icon;
            GrayIcon.spriteName = _data.icon;

            _init = false;
        }

		// Only m_uiAvailable == 1 counts as available; any other value shows the gray panel.
		bool bAvailable = item.m_uiAvailable == 1;
        if (bAvailable)
        {
            ColoredTimes.text = item.m_uiHasCompNums + "/" + item.m_uiCompNums;
            // When the done count reaches the total, the count is hidden and the Tag is shown. So
            // 3/3 shows the Tag, while 2/3 shows the count.
            ColoredTimes.enabled = item.m_uiHasCompNums < item.m_uiCompNums;
            Tag.enabled = item.m_uiHasCompNums >= item.m_uiCompNums;
		}
		else
        {
            GrayTimes.text = item.m_uiHasCompNums + "/" + item.m_uiCompNums;
            Tag.enabled = false;
		}
		
        // Disabling the collider keeps unavailable quests from receiving clicks.
        GetComponent<BoxCollider>().enabled = bAvailable;
        NGUITools.SetActive(ColoredPanel, bAvailable);
        NGUITools.SetActive(GrayPanel, !bAvailable);

        // 绑定点击事件
        BindOnClickHandler();
	}

    // 处理点击，打开相应的功能项
	void OnClick()
	{
        if (_fireOnClickHandler != null)
        {
            _fireOnClickHandler();
        }
	}

    private void BindOnClickHandler()
    {
        // A new ClickFunction is created on each bind, carrying the quest's UI name for handlers
        // that open a block.
        ClickFunction cf = new ClickFunction(_data.uiName);

        // Quest IDs with a special action get their own handler; any other ID just opens the named
        // UI. For example, ID 14 walks to unit 6 through OnEliteDungeon.
        switch (_data.ID)
        {
            case 3:
                _fireOnClickHandler = new OnClickHandler(cf.OnAutoBattle);
                break;
            case 4:
                _fireOnClickHandler = new OnClickHandler(cf.OnBuySP);
                break;
            case 13:
                _fireOnClickHandler = new OnClickHandler(cf.OnSolomonTreasure);
                break;
            case 14:
                _fireOnClickHandler = new OnClickHandler(cf.OnEliteDungeon);
                break;
            case 16:
                _fireOnClickHandler = new OnClickHandler(cf.OnFireBoss);
                break;
            case 17:
                _fireOnClickHandler = new OnClickHandler(cf.OnBadBoss);
                break;
            case 18:
                _fireOnClickHandler = new OnClickHandler(cf.OnCrystalWar);
                break;
            case 20:
                _fireOnClickHandler = new OnClickHandler(cf.OnAGBoss);
                break;
            case 21:
                _fireOnClickHandler = new OnClickHandler(cf.OnBulletinBoard);
                break;
            default:
                _fireOnClickHandler = new OnClickHandler(cf.OpenUI);
                break;
        }
    }
}
