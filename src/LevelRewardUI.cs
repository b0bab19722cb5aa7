/*
 * Shows the level reward screen, with chests filled from LevelRewardModule's awards. Opening the
 * screen resets every item and sorts the awards by gold, largest first. Clicking a chest reveals
 * AwardPitchOn in that chest and the remaining awards in the others, then requests the lottery.
 * The replace button asks for confirmation at a crystal cost, and the back button returns to the
 * main city.
 */
using System;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.LevelRewardModule;
using Assets.Core;
using CProto;
using Assets.GameLogic.GameModules.Worldmap;

using UnityEngine;

public class LevelRewardUI : MonoBehaviour {

    public static LevelRewardUI Instance;

    public UILabel MsgLabel;
    public LevelRewardBox MsgBox;
    public Transform ItemsParent;

    public GameObject ReplaceBtn;
    public GameObject BackBtn;

    private List<LevelRewardItem> _items;
    private LevelRewardItem _selectedItem;
    private SQuestFinishAward _awardPitchOn;
    private SQuestFinishAward[] _awards;

	void Awake () {
        Instance = this;
    }

    void OnDestroy() {
        Instance = null;
    }
	// Use this for initialization
	void Start () {
        // Adds one entry per direct child of ItemsParent, in hierarchy order. A child without a
        // LevelRewardItem adds null.
        _items = new List<LevelRewardItem>();
        foreach (Transform transform in ItemsParent)
        {
            _items.Add(transform.gameObject.GetComponent(typeof(LevelRewardItem)) as LevelRewardItem);
        }

	}

    public void OnUIToggle(UIBlock ui) {
        if (ui.Opened) {
            NGUITools.SetActive(MsgBox.gameObject, false);
            NGUITools.SetActive(ReplaceBtn, false);
            NGUITools.SetActive(BackBtn, false);
            foreach (LevelRewardItem item in _items) {
                item.Init();
            }

            MsgLabel.text = LevelRewardModule.Instance.CurrentText;
            _awardPitchOn = LevelRewardModule.Instance.AwardPitchOn;
            _awards = LevelRewardModule.Instance.Awards;
            
            // After sorting, index 0 holds the largest gold amount, which GetGoldSpriteName and
            // the replace check rely on.
            SortAwards();
        }
        else { 
        
        }
    }

    public void ShowErrorMsg() {
        UIMsgCenter.ShowLackCrystal();
    }

    /// <summary>
    /// Highlights the item with the most gold, as picked by GoldItem, and leaves only the back
    /// button, centred.
    /// </summary>
    public void OnSelectGoldChest()
    {
        LevelRewardItem item = GoldItem();
        foreach (LevelRewardItem i in _items)
        {
            if (i == item)
            {
                i.SelectItem(true);
            }
            else
            {
                i.SelectItem(false);
            }
        }

        _selectedItem = item;
        NGUITools.SetActive(ReplaceBtn, false);
        BackBtn.transform.localPosition = new Vector3(0, -180, 0);
    }
    
    /// <summary>
    /// This method is private but can be reached by name through Unity messaging, such as
    /// LevelRewardItem's SendMessage. The chest is revealed locally before the lottery request is
    /// sent.
    /// </summary>
    private void OnClickChest(GameObject chest) {
        LevelRewardItem item = chest.GetComponent<LevelRewardItem>();
        OnOpenChest(item);

        LevelRewardModule.Instance.SendQuestLottery();
    }

    /// <summary>
    /// Gives the selected item AwardPitchOn and the other items the remaining awards in order,
    /// skipping AwardPitchOn. For example, with awards A(300), B(200), C(100), B pitched on and the
    /// middle item selected: item 0 gets A and i becomes 1, and item 1 gets B. Item 2 sees that
    /// _awards[1] is B, so i moves to 2 and it gets C.
    /// </summary>
    private void OnOpenChest(LevelRewardItem chest) {

        _selectedItem = chest;

        int i = 0;
        string spriteName = null;
        foreach (LevelRewardItem item in _items)
        {
            if (item == _selectedItem)
            {
                spriteName = GetGoldSpriteName(_awardPitchOn, _awards);
                item.Open(spriteName, _awardPitchOn.m_uiGlod, true);
            }
            else {
                if (_awards[i] == _awardPitchOn) {
                    i++;
                }

                spriteName = GetGoldSpriteName(_awards[i], _awards);
                item.Open(spriteName, _awards[i].m_uiGlod, false);
                i++;
            }
        }

        Boolean replaceable = _awardPitchOn != _awards[0]; // 如果不是金箱子，皆可替换
        NGUITools.SetActive(ReplaceBtn, replaceable);
        NGUITools.SetActive(BackBtn, true);
        // When replace is shown, the two buttons sit at x -120 and 120. Otherwise the back button
        // is centred at x 0.
        if (replaceable) {
            ReplaceBtn.transform.localPosition = new Vector3(-120, -180, 0);
            BackBtn.transform.localPosition = new Vector3(120, -180, 0);
        }
        else {
            BackBtn.transform.localPosition = new Vector3(0, -180, 0);
        }
    }

    private void OnReplaceReward() {
        NGUITools.SetActive(MsgBox.gameObject, true);
        
        string str = string.Format(Localization.GetString("quest_reward_replace_msg"), 
            LevelRewardModule.Instance.CurrentCrystalAmount);

        MsgBox.SetContent("head0024", str,
            RequestLotteryChange);
    }

    private void OnBackToMainCity() { 
        WorldmapModule.Instance.WarpMainCity();
        MainUI.Instance.ShowUIBlock("LevelRewardUI", false);

        // Requires _selectedItem to have been set by OnOpenChest or OnSelectGoldChest.
        string str = string.Format(Localization.GetString("quest_reward_succ"), _selectedItem.GoldAmount);
        UIMsgCenter.Notify(str, false);

    }

    private void RequestLotteryChange() { 
        LevelRewardModule.Instance.SendQuestLotteryChange();
    }



    /// <summary>
    /// Chooses the sprite by the award's position in the sorted array: 0 gold, 1 silver, 2 cuprum.
    /// It returns null if there are fewer than three awards or the award is not among the first
    /// three.
    /// </summary>
    private string GetGoldSpriteName(SQuestFinishAward award, SQuestFinishAward[] awards)
    {
        if (awards.Length < 3)
        { 
            return null;
        }

        string spriteName = null;
        if (award == awards[0])
        {
            spriteName = "levelreward_gold";
        }
        if (award == awards[1])
        {
            spriteName = "levelreward_silver";
        }
        if (award == awards[2])
        {
            spriteName = "levelreward_cuprum";
        }
        return spriteName;
    }

    

    /// <summary>
    /// Stable insertion sort by m_uiGlod, descending. For example, [100, 300, 200] becomes [300,
    /// 200, 100], and equal amounts keep their order.
    /// </summary>
    private void SortAwards() { 
        int len = _awards.Length;
        for (int i = 1; i < len; ++i)
        {
            SQuestFinishAward award = _awards[i];
            int j = i;
            for (; j > 0 && _awards[j - 1].m_uiGlod < award.m_uiGlod; --j)
                _awards[j] = _awards[j - 1];

            _awards[j] = award;
        }
    }

    /// <summary>
    /// Returns the item with the highest GoldAmount among the first three, and on a tie the later
    /// index wins. For example, amounts 50, 50, 20 pick item 1. Requires at least three items.
    /// </summary>
    private LevelRewardItem GoldItem() {
        LevelRewardItem item = _items[0];

        if (item.GoldAmount > _items[1].GoldAmount)
        {
            if (item.GoldAmount > _items[2].GoldAmount)
            {

            }
            else {
                item = _items[2];
            }
        }
        else
        {
            if (_items[1].GoldAmount > _items[2].GoldAmount) {
                item = _items[1];
            }
            else {
                item = _items[2];
            }
        }

        return item;

    }
	
	// Update is called once per frame
	void Update () {
	}

    void OnMsgBoxResult(UIMsgBox.Result result) { 
    
    }
}
