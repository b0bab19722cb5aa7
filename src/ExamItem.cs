/*
 * Fills one row of the army rank exam list from an ArmyRankExamItem and reacts to the row's
 * advance click. SetData lets SetItemName pick the name layout, shows the need and current counts,
 * and marks the row passed or unqualified. It also asks GetUpgradeIcon for the result icon, which
 * stores in _advanceFun the action for that result type. OnAdvance runs that action only while the
 * result sprite reads unqualified. Clear hides and blanks a slot that has no data.
 */
using UnityEngine;
using CProto;

public class ExamItem : MonoBehaviour 
{
    /// <summary>
    /// Pair for the two-line name: the up label carries the formatted requirement and the down
    /// label an explanation. Each branch of SetItemName shows either this pair or the single
    /// itemName label.
    /// </summary>
    public UILabel itemNameUp;
    public UILabel itemNameDown;
    public UILabel itemName;
    public UILabel itemCount;
    public UILabel itemNeed;
    public UISprite iconResult;
    public UISprite iconAdvance;
    /// <summary>
    /// Set by GetUpgradeIcon during SetData and run by OnAdvance; Clear does not reset it.
    /// </summary>
    OnClickAdvance _advanceFun;

    // Use this for initialization
	void Start () 
    {
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void SetData(ArmyRankExamItem itemData)
    {
        SetItemName(itemData);
        itemNeed.text = itemData.m_nNeedCount.ToString();
        itemCount.text = itemData.m_nCurrentCount.ToString();
        // A row passes when the current count reaches the need: 5 of 5 passes, while 3 of 5 shows
        // the unqualified sprite that OnAdvance checks.
        bool bPass = itemData.m_nCurrentCount >= itemData.m_nNeedCount;
        // Both icons are reactivated because Clear hides them when a slot is left empty.
        iconResult.gameObject.SetActiveRecursively(true);
        iconAdvance.gameObject.SetActiveRecursively(true);
        if (bPass)
        {
            iconResult.spriteName = "check_Point";
        }
        else
        {
            iconResult.spriteName = "armyrank_unqualified";
        }
        // Besides returning the sprite name, this call replaces _advanceFun, so the row's click
        // action follows the last SetData.
        iconAdvance.spriteName = GetUpgradeIcon((CONSTANT)itemData.m_nResultItem);
    }
    /// <summary>
    /// Blanking iconResult.spriteName also disables OnAdvance for the slot, since the sprite no
    /// longer equals the unqualified name.
    /// </summary>
    public void Clear()
    {
        itemNameDown.gameObject.SetActiveRecursively(false);
        itemNameUp.gameObject.SetActiveRecursively(false);
        itemName.gameObject.SetActiveRecursively(false);
        itemNeed.text = string.Empty;
        itemCount.text = string.Empty;
        iconResult.spriteName = string.Empty;
        iconResult.gameObject.SetActiveRecursively(false);
        iconAdvance.gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// An unmet row runs the action GetUpgradeIcon chose; a passed or cleared row ignores the
    /// click.
    /// </summary>
    void OnAdvance()
    {
        if (_advanceFun != null && iconResult.spriteName == "armyrank_unqualified")
        {
            _advanceFun();
        }
    }

    public delegate void OnClickAdvance();

    /// <summary>
    /// Maps a numeric color grade to a localized color word. Unknown grades give an empty string.
    /// </summary>
    string GetColorName(uint nColorValue)
    {
        string result=string.Empty;
        switch ((CONSTANT)nColorValue)
        {
            case CONSTANT.SC_COLOR_GREEN: result= Localization.GetString("color_green"); break;
            case CONSTANT.SC_COLOR_BLUE: result = Localization.GetString("color_blue"); break;
            case CONSTANT.SC_COLOR_PURPLE: result = Localization.GetString("color_purple"); break;
            case CONSTANT.SC_COLOR_GOLDEN: result = Localization.GetString("color_golden"); break;
            case CONSTANT.SC_COLOR_GOD: result = Localization.GetString("color_god"); break;
        }
        return result;
    }
    /// <summary>
    /// Same mapping as GetColorName but with equipment keys. It adds orange and blood, has no god
    /// grade, and gives an empty string for unknown grades.
    /// </summary>
    string GetEquipColorName(uint nColorValue)
    {
        string result = string.Empty;
        switch ((CONSTANT)nColorValue)
        {
            case CONSTANT.SC_COLOR_GREEN: result = Localization.GetString("color_equip_green"); break;
            case CONSTANT.SC_COLOR_BLUE: result = Localization.GetString("color_equip_blue"); break;
            case CONSTANT.SC_COLOR_PURPLE: result = Localization.GetString("color_equip_purple"); break;
            case CONSTANT.SC_COLOR_GOLDEN: result = Localization.GetString("color_equip_golden"); break;
            case CONSTANT.SC_COLOR_ORANGE: result = Localization.GetString("color_equip_orange"); break;
            case CONSTANT.SC_COLOR_BLOOD: result = Localization.GetString("color_equip_blood"); break;
        }
        return result;
    }
    /// <summary>
    /// Returns the sprite for the result type and stores the matching click action in _advanceFun.
    /// A type with no case gives an empty icon and assigns no action.
    /// </summary>
    string GetUpgradeIcon(CONSTANT resulItem)
    {
        string icon = string.Empty;
        switch (resulItem)
        {
                //装备升级
            case CONSTANT.SC_RANK_RESULT_FORGE:
                _advanceFun = delegate {MainUI.Instance.ToggleUIBlock("EquipForge");};
                icon = "main_equipupgrade";
                break;
                //兵团等级
            case CONSTANT.SC_RANK_RESULT_STAR:
                icon = "main_skill";
                _advanceFun = delegate { MainUI.Instance.ToggleUIBlock("Tactics"); };
                break;
                //角色修炼等级
            case CONSTANT.SC_RANK_RESULT_ATTR:
                icon = "main_character";
                _advanceFun = delegate {
                    MainUI.Instance.ToggleUIBlock("CharactorInfo");
                    MainUI.Instance.ToggleUIBlock("PracticeUI");
                };
                break;
                //神将
            case CONSTANT.SC_RANK_RESULT_PRESTIGE:
                icon="";
                break;
                //兵团开启数
            case CONSTANT.SC_RANK_RESULT_BUDDY:
                icon = "main_armygroup";
                _advanceFun = delegate {MainUI.Instance.ToggleUIBlock("BarrackUI");};
                break;
                //战魂升级
            case CONSTANT.SC_RANK_RESULT_TATTO:
                icon = "main_soulstamp";
                _advanceFun = delegate { MainUI.Instance.ToggleUIBlock("TattooBag"); };
                break;
            case CONSTANT.SC_RANK_RESULT_EQUIP:
                icon = "eliteEntrance";
                // The world map and elite dungeon UI are shown only while the player is in the
                // main city; elsewhere the click does nothing.
                _advanceFun = delegate 
                {
                    if (Assets.Core.Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.InMainCity())
                    {
                        MainUI.Instance.ShowUIBlock("WorldMap", true);
                        MainUI.Instance.ShowUIBlock("EliteDungeonUI", true);
                    }
                };
                break;
                //刺青
            case CONSTANT.SC_RANK_RESULT_LEVEL:
                icon = "main_feedback";
                // The empty delegate keeps _advanceFun non-null, so a click on an unmet row of
                // this type is accepted and has no effect.
                _advanceFun = delegate {  };
                break;
        }
        return icon;
    }
    /// <summary>
    /// Chooses the single label or the up/down pair from the numeric result type and color, then
    /// fills the text. Values outside 1 to 8 match no branch and leave the labels as an earlier
    /// call set them.
    /// </summary>
    void SetItemName(ArmyRankExamItem itemData)
    {
        if (itemData.m_nResultItem >= 1u && itemData.m_nResultItem <= 4u)
        {
            itemNameDown.gameObject.SetActiveRecursively(false);
            itemNameUp.gameObject.SetActiveRecursively(false);
            itemName.gameObject.SetActiveRecursively(true);
            // The key is built from the number: a result type of 3 reads rankUI_exam_item_name_3.
            itemName.text = Localization.GetString("rankUI_exam_item_name_" + itemData.m_nResultItem.ToString());
        }
        else if(itemData.m_nResultItem==8u)
        {
            itemNameDown.gameObject.SetActiveRecursively(false);
            itemNameUp.gameObject.SetActiveRecursively(false);
            itemName.gameObject.SetActiveRecursively(true);
            itemName.text = Localization.GetString("rankUI_exam_item_name_level");
            
        }
        else if (itemData.m_nResultItem == 5u)
        {
            
            // Color 4 gets a fixed single-line name. Other colors format GetColorName into the
            // buddy template and add an explanation line.
            if (itemData.m_nColor == 4u)
            {
                itemNameDown.gameObject.SetActiveRecursively(false);
                itemNameUp.gameObject.SetActiveRecursively(false);
                itemName.gameObject.SetActiveRecursively(true);
                itemName.text = Localization.GetString("rankUI_exam_item_name_buddy_god");
            }
            else
            {
                itemNameDown.gameObject.SetActiveRecursively(true);
                itemNameUp.gameObject.SetActiveRecursively(true);
                itemName.gameObject.SetActiveRecursively(false);
                itemNameUp.text = string.Format(Localization.GetString("rankUI_exam_item_name_buddy"), GetColorName(itemData.m_nColor));
                itemNameDown.text = Localization.GetString("rankUI_exam_item_name_buddy_explain");
            }
        }
        else if (itemData.m_nResultItem == 6u)
        {
            // Color 3 shows the tattoo text on one line; other colors put the same text in the up
            // label and add an explanation. The template gets the color word and m_nLevel as its
            // first two arguments.
            if (itemData.m_nColor == 3u)
            {
                itemNameDown.gameObject.SetActiveRecursively(false);
                itemNameUp.gameObject.SetActiveRecursively(false);
                itemName.gameObject.SetActiveRecursively(true);
                itemName.text = string.Format(Localization.GetString("rankUI_exam_item_name_tatto"), GetColorName(itemData.m_nColor),itemData.m_nLevel);
            }
            else
            {
                itemNameDown.gameObject.SetActiveRecursively(true);
                itemNameUp.gameObject.SetActiveRecursively(true);
                itemName.gameObject.SetActiveRecursively(false);
                itemNameUp.text = string.Format(Localization.GetString("rankUI_exam_item_name_tatto"), GetColorName(itemData.m_nColor), itemData.m_nLevel);
                itemNameDown.text = Localization.GetString("rankUI_exam_item_name_tatto_explain");
            }
            
          
        }
        else if (itemData.m_nResultItem == 7u)
        {
            // Color 5 is the single-line case here. The color word comes from the equipment map,
            // which also names the orange and blood grades.
            if (itemData.m_nColor == 5u)
            {
                itemNameDown.gameObject.SetActiveRecursively(false);
                itemNameUp.gameObject.SetActiveRecursively(false);
                itemName.gameObject.SetActiveRecursively(true);
                itemName.text = string.Format(Localization.GetString("rankUI_exam_item_name_equip"), GetEquipColorName(itemData.m_nColor), itemData.m_nLevel);
            }
            else
            {
                itemNameDown.gameObject.SetActiveRecursively(true);
                itemNameUp.gameObject.SetActiveRecursively(true);
                itemName.gameObject.SetActiveRecursively(false);
                itemNameUp.text = string.Format(Localization.GetString("rankUI_exam_item_name_equip"), GetEquipColorName(itemData.m_nColor),itemData.m_nLevel);
                itemNameDown.text = Localization.GetString("rankUI_exam_item_name_equip_explain");
            }
        }
    }
}
