/*
 * Draws one formation slot as a numeral icon, sheet and band materials, and the appearance of the
 * role standing there, and lets that appearance be dragged to other slots. Assigning Cell shows or
 * hides the cell and redraws it through RefreshCell, which FormationIconDropSlot and SwapFormation
 * also call after changing the formation. The static SelectedCell on IconCell tracks the chosen
 * cell.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic;
public class FormationIconCell : IconCell
{
    /// <summary>
    /// Pairs of normal and highlighted numerals for Orders 1 to 5: the normal name sits at (Order -
    /// 1) * 2 and the highlighted one right after it.
    /// </summary>
    static string[] _numberSpriteNames = new string[] { 
            "numeral_i", "numeral_i_hl", "numeral_ii", "numeral_ii_hl", "numeral_iii", "numeral_iii_hl", 
            "numeral_iv", "numeral_iv_hl", "numeral_v", "numeral_v_hl" };

    static string _lockSpriteName = "formation_lock";

    BattleFormationCell _cell = null;
    public BattleFormationCell Cell
    {
        get
        {
            return _cell;
        }
        set
        {
            _cell = value;
            // A slot with Order 0 is hidden with all its children, and RefreshCell then draws
            // nothing for it.
            gameObject.SetActiveRecursively(_cell.Order != 0);
            RefreshCell();
        }
    }

    public UnityEngine.GameObject sheet;
    public UnityEngine.GameObject band;
    public UnityEngine.Material sheetNormal;
    public UnityEngine.Material sheetHili;
    public UnityEngine.Material bandNormal;
    public UnityEngine.Material bandHili;

    UnityEngine.GameObject _apprearence;

    public override void Select(bool selected)
    {
        IconCell.SelectedCell = (selected) ? this : null;
    }

    public override void ShowDropBG(bool show)
    {
        if (show)
        {
            band.renderer.material = bandHili;
        }
        else
        {
            band.renderer.material = bandNormal;
        }
    }

    public override void ShowDragCursor(bool show)
    {
        // While dragging, the role's appearance moves under the UI cursor on the cursor's layer
        // and the cursor gets an immediate Update; on release it moves back under this cell.
        if (show)
        {
            if (_apprearence != null)
            {
                FormationView.Instance.MakeAppearance(_apprearence, UICursor.mInstance.transform, UICursor.mInstance.gameObject.layer, true);
                UICursor.mInstance.SendMessage("Update");
            }
        }
        else
        {
            if (_apprearence != null)
            {
                FormationView.Instance.MakeAppearance(_apprearence, transform, gameObject.layer, false);
            }
        }
    }

    public override bool IsDragable()
    {
        // Only an open slot that holds a role can be dragged.
        return base.IsDragable() && _cell.Open && _cell.PlayerRoleID != 0;
    }

    protected override void OnCellClick()
    {
        Player player = FormationView.Instance.GetPlayer(_cell.PlayerRoleID);
        if (player != null)
        {
            UITextTip.Instance.ShowText(player.GetPlayerTips(),null,null,null,null,false,false,false);
        }

        // Runs whether or not a tip was shown, pushing the tip to z -201.
        UnityEngine.Transform trans = UITextTip.Instance.gameObject.transform;
        trans.localPosition = new UnityEngine.Vector3(trans.localPosition.x, trans.localPosition.y, -201);
    }

    public void RefreshCell()
    {
        UnityEngine.Renderer futuu = sheet.renderer;
        if (_cell.Order != 0)
        {
            // A found appearance means a role is here, so Order 3 uses index 5, numeral_iii_hl,
            // with the highlighted sheet; an empty open slot uses index 4, numeral_iii; a locked
            // one tints the sheet grey and shows the lock sprite.
            _apprearence = FormationView.Instance.GetAppearanceByRoleId(_cell.PlayerRoleID);
            if (_apprearence != null) //伙伴在这个位置
            {
                IconSprite.spriteName = _numberSpriteNames[(_cell.Order - 1) * 2 + 1];
                futuu.material = sheetHili;
                FormationView.Instance.MakeAppearance(_apprearence, transform, gameObject.layer, false);
            }
            else
            {
                futuu.material = sheetNormal;
                if (_cell.Open)
                {
                    IconSprite.spriteName = _numberSpriteNames[(_cell.Order - 1) * 2];
                }
                else
                {
                    futuu.material.color = UnityEngine.Color.grey;
                    IconSprite.spriteName = _lockSpriteName;
                }
            }
        }
    }

    public bool IsMasterCell()
    {
        Player player = Module<CharacterManager>.Instance.Master.GetComponent<Player>();
        return _cell.PlayerRoleID == player.RoleDynamicInfo.m_dwRoleID;
    }

    /// <summary>
    /// Puts newRoleId at slot loc in place of roleId, destroys roleId's appearance and refilters
    /// the team cells; nothing happens for a null formation or the same role, and a slot holding
    /// the master only raises a warning.
    /// </summary>
    public void SwapFormation(BattleFormation formation, uint loc, uint roleId, uint newRoleId)
    {
        if (formation != null && roleId != newRoleId)
        {
            if (IsMasterCell())
            {
                UIMsgCenter.Warning(Localization.GetString("formation_master_leave_warning"));
            }
            else
            {
                formation.setPlayer(loc, newRoleId);
                FormationView.Instance.DestroyAppearanceByRoleId(roleId);
                FormationView.Instance.formationField.UpdateTeamCellStatus();
                RefreshCell();
            }
        }
    }

    protected void OnPress(bool isDown)
    {
        base.OnPress(isDown);
        if (isDown)
        {
            ShowDropBG(true);
        }
        else
        {
            ShowDropBG(false);
        }
    }
}
