/*
 * Shows the seven-day reward panel from data held by SevenDaysGiftManager. On open, it copies the
 * manager's buddies, gifts, current day and claimed flag into fields. It then draws four gift
 * cells, the day sprite and its indicator, a row of buddy entries and the claim button. On close,
 * if no quest has been accepted or submitted, it may add a compass fly-in icon once and open it in
 * FunctionView. It also opens the activity board text panel when that text has not been shown and
 * the game is not in BattleState.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.ActivityBoardModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.SevenDaysGiftModule;
using Assets.GameLogic.Data;
using Assets.Core;
using Assets.Core.Helper;
using UnityEngine;
using CProto;

public class SevenDaysGiftUI : MonoBehaviour
{

    /// <summary>
    /// Cleared in OnDestroy, so the handle is null once the panel is gone.
    /// </summary>
    public static SevenDaysGiftUI Instance;
    public UISprite Day;
    public CellTable Table;
    public UIDisableButton GetGiftButton;
    public Transform BuddiesTrans;
    public UISprite HLSprite;
    public Transform Indicator;

    //Data
    SevenDaysBuddy[] _buddies;
    SevenDaysGift[] _gifts;
    int _day;
    bool _giftGotten;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    void Start()
    {
    }

    public bool Opened()
    {
        UIBlock ui = gameObject.GetComponent<UIBlock>();
        return ui.Opened;
    }

    public void CloseUI()
    {
        MainUI.Instance.ShowUIBlock(gameObject.name, false);
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            _buddies = SevenDaysGiftManager.Instance.Buddies;
            _gifts = SevenDaysGiftManager.Instance.Gifts;
            _day = SevenDaysGiftManager.Instance.Day;
            _giftGotten = SevenDaysGiftManager.Instance.GiftGotten;
            RefreshView();
        }
        else
        {
            // ShowViewFirstTime is cleared only when both quest counts are zero and FunctionView
            // exists; otherwise the same check runs again on a later close.
            if (SevenDaysGiftManager.Instance.ShowViewFirstTime)
            {
                if (QuestModule.Instance.QuestMgr.submittedCount == 0 && QuestModule.Instance.QuestMgr.acceptQuestCount == 0
                    && FunctionView.Instance != null)
                {
                    SevenDaysGiftManager.Instance.ShowViewFirstTime = false;
                    IconFlyin.Instance.AddIcon(null, IconFlyin.FlyTarget.Compass, true);
                    FunctionView.Instance.DoOpen(IconFlyin.FlyTarget.Compass);
                }
            }
            if (!ActivityBoardManager.Instance.HasShowedText)
            {
                string stateName = Assets.Core.StateManager.Instance.CurrentStateName;
                // The board text panel opens only outside BattleState and only if it is not
                // already open; a missing block counts as closed.
                if (stateName != "BattleState")
                {
                    UIBlock blk = MainUI.Instance.GetUIBlock("ActivityBoardTextUI");
                    if (blk == null || !blk.Opened)
                    {
                        MainUI.Instance.ShowUIBlock("ActivityBoardTextUI", true);
                    }
                }
            }
        }
    }

    public void RefreshView()
    {
        // There are always four cells, and gift i fills cell i. A cell is reset to empty when the
        // array is null or too short, or when its entry is null.
        int gridCount = 4;
        Table.SetCellCount(gridCount);
        for (int i = 0; i < gridCount; i++)
        {
            SimpleItemCell cell = Table.GetCell(i) as SimpleItemCell;
            PackObject obj = null;
            if (_gifts != null && _gifts.Length > i && _gifts[i] != null)
            {
                // Item ID and count are narrowed to short and byte by unchecked casts, so values
                // beyond those ranges wrap.
                obj = PackObjManager.Instance.CreatePackObj((short)_gifts[i].m_dwItemID, (byte)_gifts[i].m_dwNum);
            }
            else
            {
                obj = null;
            }
            cell.Reset(obj);
        }

        // The day number is used directly as the sprite name; for example, day 3 uses sprite "3".
        Day.spriteName = _day.ToString();
        Vector3 pos = Indicator.localPosition;
        // The indicator moves 84.5 units per day, starting from day 1: day 1 is at x 0 and day 3
        // at x 169.
        pos.x = (_day - 1) * 84.5f;
        Indicator.localPosition = pos;


        RefreshBuddies();
        // The button is enabled only while the gift is still unclaimed.
        EnableGetGiftButton(!_giftGotten);
    }

    void RefreshBuddies()
    {


        // The first child is the template and is also reused as the entry for buddy 0; it is
        // hidden when there are no buddies.
        GameObject buddyTemplate = BuddiesTrans.GetChild(0).gameObject;
        HLSprite.enabled = false;
        if (_buddies.Length < 1)
        {
            NGUITools.SetActive(buddyTemplate, false);
            return;
        }

        Transform template = buddyTemplate.transform;

        for (int i = 0; i < _buddies.Length; i++)
        {
            SevenDaysBuddy buddy = _buddies[i];
            Transform buddyObj = null;
            // Existing children are reused in order; missing ones are cloned from the template
            // under the same parent.
            if (BuddiesTrans.childCount > i)
            {
                buddyObj = BuddiesTrans.GetChild(i);
            }
            else
            {
                GameObject obj = Instantiate(buddyTemplate) as GameObject;
                buddyObj = obj.transform;
                buddyObj.parent = buddyTemplate.transform.parent;
            }
            Vector3 pos = template.localPosition;
            // Entries are spaced 336.5 units apart along x, so the third entry (i = 2) sits at
            // 673. Each keeps the template's y, z and scale.
            pos.x = i * 336.5f;
            buddyObj.localPosition = pos;
            buddyObj.localScale = template.localScale;
            RoleBaseParam player = CharacterManager.Instance.GetPlayerData((short)buddy.m_dwBuddyBaseID);
            SimpleBuddyCell buddyCell = buddyObj.GetComponentInChildren<SimpleBuddyCell>() as SimpleBuddyCell;
            buddyCell.Reset(player);
            UILabel desc = buddyObj.GetComponentInChildren<UILabel>() as UILabel;
            desc.text = WelnoRio.ConvertToString(buddy.m_aszBuddyDesc);
        }

        // A second pass places HLSprite on the buddy whose day matches the current day. If several
        // match, the last one wins; if none do, it stays hidden.
        for (int i = 0; i < _buddies.Length; i++)
        {
            SevenDaysBuddy buddy = _buddies[i];
            SimpleBuddyCell buddyCell = BuddiesTrans.GetChild(i).GetComponentInChildren<SimpleBuddyCell>() as SimpleBuddyCell;
            if (_day == buddy.m_dwBuddyDay)
            {
                HLSprite.enabled = true;
                HLSprite.transform.parent = buddyCell.transform;
                HLSprite.transform.localPosition = Vector3.zero;
            }
        }

        // remove junk items
        while (BuddiesTrans.childCount > _buddies.Length)
        {
            GameObject obj = BuddiesTrans.GetChild(BuddiesTrans.childCount - 1).gameObject;
            obj.transform.parent = null;
            GameObject.Destroy(obj);
        }


    }

    void Update()
    {

    }

    public void EnableGetGiftButton(bool enable)
    {
        // The button's state is changed only when it differs; the label text is set either way.
        UILabel lb = GetGiftButton.GetComponentInChildren(typeof(UILabel)) as UILabel;
        if (enable)
        {
            if (!GetGiftButton.Enabled)
            {
                GetGiftButton.EnableButton(enable);
            }
            lb.text = Localization.GetString("sevendays_gift_get");

        }
        else
        {
            if (GetGiftButton.Enabled)
            {
                GetGiftButton.EnableButton(enable);
            }
            lb.text = Localization.GetString("sevendays_gift_tomorrow");
        }
    }

    void OnGetGift()
    {
        SevenDaysGiftManager.Instance.RequestGetGift();
    }
}
