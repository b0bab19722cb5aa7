/*
 * A list cell that shows one barrack role: its quality colour, icon, short name, star row and one
 * of three states (a recruit price, in barrack, or in team). The static Selected field holds the
 * one highlighted cell for all instances. OnCellClick moves the selection between cells, and
 * Select switches the highlight and sends the role to Barrack.BuddyInfo. BarrackView calls Reset
 * when it rebuilds its pages, and passing null blanks a cell. While the barrack teaching prompt is
 * active, a click also moves the teaching pointer.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.TeachingModule;


public class BarrackCell : IconCell
{
    public UISprite QualityBG;
    public UISlicedSprite HightLight;
    public UILabel Name;
    public UISprite Icon;
    public GameObject PriceRoot;
    public UILabel Price;
    public UISprite InBarrack;
    public UISprite InTeam;
    public UISprite PriceIcon;
    public CellTable Stars;
    public BarrackView Barrack;
    public UILabel unlockRank;

    /// <summary>
    /// Shared by every cell, so at most one cell is highlighted at a time. Select(false) clears it
    /// when the cell being deselected is the current one.
    /// </summary>
    public static BarrackCell Selected;

    private BarrackRole _role;

    /// <summary>
    /// Returns 0 for an empty cell, meaning one whose last Reset received null.
    /// </summary>
    public uint RoleID
    {
        get
        {
            if (_role != null)
            {
                return _role.RoleID;
            }
            return 0;
        }
    }

    /// <summary>
    /// Fills the cell from a role. A null role blanks the quality colour, price, state marks,
    /// highlight and stars.
    /// </summary>
    public void Reset(BarrackRole role)
    {
        _role = role;
        if (role != null)
        {
            // roleType is shifted down by one, so roleType 1 gives index 0, the same colour an
            // empty cell uses.
            QualityBG.color = GameDefines.QualityBGColor(role.BaseParam.roleType - 1);
            Icon.spriteName = CharacterManager.GetCharacterIcon(role.BaseParam.iconID);
            Name.text = role.BaseParam.shortName;
            if (role.BaseParam.starRank > 0)
            {
                Stars.gameObject.SetActiveRecursively(true);
                Stars.SetCellCount(role.BaseParam.starRank);
            }
            else
            {
                Stars.gameObject.SetActiveRecursively(false);
            }
            // Hidden first. It is shown again only for a role that is not recruited when the
            // player's army rank is below the required rank.
            unlockRank.enabled = false;
            if (role.State == BarrackRole.RoleState.NotRecruited)
            {
                InTeam.enabled = false;
                InBarrack.enabled = false;
                PriceRoot.SetActiveRecursively(true);
                Price.text = role.BaseParam.recruitPrice.ToString();
                // The BuddyManager IsAG flag picks which currency sprite appears beside the
                // recruit price.
                if (Module<BuddyManager>.Instance.IsAG)
                {
                    PriceIcon.spriteName = "blazon";
                }
                else
                {
                    PriceIcon.spriteName = "callup";
                }
                Player player = Module<CharacterManager>.Instance.MasterPlayer();
                if (player != null)
                {
                    int ankRank = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);
                    // With army rank 3 and a recruitArmyRank of 5, for example, the price is
                    // hidden and the unlock text names rank 5 instead.
                    if (ankRank < role.BaseParam.recruitArmyRank)
                    {
                        PriceRoot.SetActiveRecursively(false);
                        unlockRank.enabled = true;
                        Assets.GameLogic.Data.ArmyRankData rankData = ArmyRankDataManager.Instance.GetData((short)role.BaseParam.recruitArmyRank);
                        if (rankData != null)
                        {
                            unlockRank.text = string.Format(Localization.GetString("barrack_armyrank"), rankData.rankName);
                            unlockRank.enabled = true;
                        }
                    }
                }
            }
            else if (role.State == BarrackRole.RoleState.InBarrack)
            {
                PriceRoot.SetActiveRecursively(false);
                InBarrack.enabled = true;
                InTeam.enabled = false;
            }
            else
            {
                PriceRoot.SetActiveRecursively(false);
                InBarrack.enabled = false;
                InTeam.enabled = true;
            }
            // The selection belongs to the cell object, not the role. When the selected cell is
            // refilled, the info panel is pushed again so it follows the role the cell now shows.
            if (Selected == this)
            {
                Barrack.BuddyInfo.ShowBuddyInfo(_role);
            }
        }
        else
        {
            QualityBG.color = GameDefines.QualityBGColor(0);
            PriceRoot.SetActiveRecursively(false);
            InBarrack.enabled = false;
            InTeam.enabled = false;
            HightLight.enabled = false;
            unlockRank.enabled = false;
            Stars.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// A click on the cell that is already selected does nothing, and that includes skipping the
    /// teaching step.
    /// </summary>
    protected override void OnCellClick()
    {
        if (Selected != this)
        {
            if (Selected != this)
            {
                if (Selected != null)
                {
                    // The old cell is deselected first. Its Select(false) clears the info panel,
                    // and Select(true) then fills it with this cell's role.
                    Selected.Select(false);
                }
                Selected = this;
                this.Select(true);
            }

            //升级辅助
            TeachingManager teachingManager = Module<TeachingManager>.Instance;
            // Teaching step. If this cell is the teaching target, the pointer moves to OperateBtn
            // with the recruit hint. Otherwise it goes back to the first cell under the same
            // parent with the select hint.
            if (teachingManager.Prompt == PromptType._barrack)
            {
                if (this.gameObject == teachingManager.TargetObject)
                {
                    GameObject barrackObj = BarrackView.Instance.gameObject;
                    if (barrackObj != null)
                    {
                        Transform childTransform = WelnoRio.GetChildRecursively(barrackObj, "OperateBtn");
                        if (childTransform != null)
                        {
                            teachingManager.showHorizonPrompt(childTransform.gameObject, 170, showMode._right);
                            teachingManager.setHorizonText(Localization.GetString("teach_barack_zhaomu"));
                        }
                    }
                }
                else
                {
                    //临时处理：拖动会导致最上层的显示错误，所以这里强制做处理
                    Transform parentTransform = this.gameObject.transform.parent;
                    // Uses the parent's first child with the same offset, 160, and the same text
                    // that BarrackView uses when it puts the prompt on cell 0.
                    IconCell iconCell = parentTransform.GetChild(0).GetComponent<IconCell>();
                    if (iconCell != null)
                    {
                        Module<TeachingManager>.Instance.showHorizonPrompt(iconCell.gameObject, 160, showMode._right);
                        teachingManager.setHorizonText(Localization.GetString("teach_barack_select"));
                    }

                }
            }
        }
    }

    /// <summary>
    /// Returns false every time. Selection in this cell runs through OnCellClick and the static
    /// Selected field instead.
    /// </summary>
    public override bool IsSelectable()
    {
        return false;
    }

    /// <summary>
    /// Selecting shows the role in the info panel and turns on the highlight. Deselecting turns off
    /// the highlight and clears Selected only when it points at this cell.
    /// </summary>
    public override void Select(bool select)
    {
        if (select)
        {
            if (_role != null)
            {
                Barrack.BuddyInfo.ShowBuddyInfo(_role);
            }
            HightLight.enabled = true;
        }
        else
        {
            HightLight.enabled = false;
            if (Selected == this)
            {
                Selected = null;
            }
            // Clears the info panel on every deselect, even when this cell was not the selected
            // one.
            Barrack.BuddyInfo.ShowBuddyInfo(null);
        }
    }

    public override bool IsDragable()
    {
        return false;
    }
}
