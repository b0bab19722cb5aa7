/*
 * Shows the selected battle formation in a table of FormationIconCell views and keeps the team
 * roster and tutorial prompt in step with it. SetSelectedFormation loads the formation from
 * BattleFormationMgr, disables team cells whose roles it already holds, updates the formation
 * tutorial prompt, then writes name, level, effect text and slot data into the cells. Start must
 * have run first, since it finds the cell table.
 */
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core.Helper;

public class FormationField : UnityEngine.MonoBehaviour
{
    //UI
    public UILabel formationName;
    public UILabel formationLevel;
    public UILabel formationDesc;

    //内部
    CellTable _cellTable;
    BattleFormation _selectedFormation;

    void Start()
    {
        _cellTable = GetComponentInChildren<CellTable>();
    }

    //属性
    public BattleFormation SelectedFormation
    {
        get { return _selectedFormation; }
    }

    /// <summary>
    /// Returns the first table cell, by slot index, whose slot is open and empty (PlayerRoleID 0);
    /// null when no formation is selected or no slot qualifies.
    /// </summary>
    public FormationIconCell GetFirstAvailableCell()
    {
        if (_selectedFormation != null)
        {
            BattleFormationCell[] cells = _selectedFormation.Cells;
            for (int i = 0; i < cells.Length; i++)
            {
                FormationIconCell cell = _cellTable.GetCell(i) as FormationIconCell;
                if (cell != null)
                {
                    if (cell.Cell != null && cell.Cell.Open && cell.Cell.PlayerRoleID == 0)
                    {
                        return cell;
                    }
                }
            }
        }

        return null;
    }

    public void SetSelectedFormation(uint id)
    {
        _selectedFormation = Module<BattleFormationMgr>.Instance.GetFormation(id);
        UpdateTeamCellStatus();
        UpdateTeachingStatus();
        RefreshField();
    }

    public void RefreshField()
    {
       
        if (_selectedFormation == null)
        {
            return;
        }

        formationName.text = _selectedFormation.Name;
        formationLevel.text = Localization.GetString("formation_level") + _selectedFormation.Level.ToString();
        // Type 0 shows the raw value; any other type is divided by 100 with integer division and
        // shown as a percent, so 1250 reads 12%.
        if (_selectedFormation.EffectType == 0)
        {
            formationDesc.text = string.Format("{0} [00ff00] {1}", _selectedFormation.Description, _selectedFormation.EffectValue);
        }
        else
        {
            int n = _selectedFormation.EffectValue / 100;
            formationDesc.text = string.Format("{0} [00ff00] {1}%", _selectedFormation.Description, n);
        }

        BattleFormationCell[] formationCells = _selectedFormation.Cells;
        for (int i = 0; i < formationCells.Length; i++)
        {
            FormationIconCell cell = _cellTable.GetCell(i) as FormationIconCell;
            if (cell != null)
            {
                // Assigning Cell hides the icon for a slot with Order 0 and redraws it otherwise.
                cell.Cell = formationCells[i];
            }
        }
    }

    public void UpdateTeamCellStatus()
    {
        // Enable every team cell, then disable each role already placed, so one role can't fill
        // two slots; a role ID of 0 is an empty slot and is skipped.
        FormationView.Instance.EnableAllTeamCells(true);
        if (_selectedFormation != null)
        {
            uint[] teamMembers = _selectedFormation.GetTeamMembers();
            foreach (uint roleId in teamMembers)
            {
                if (roleId != 0)
                {
                    FormationView.Instance.EnableTeamCellByRoleId(false, roleId);
                }
            }
        }
    }

    public void UpdateTeachingStatus()
    {
        TeachingManager teaching = Module<TeachingManager>.Instance;
        TeamBuddyCell cell = FormationView.Instance.GetFirstAvailableTeamCell();
        // Only during the formation tutorial step: point at a free team cell with the drag hint,
        // or, when none is free, advance the prompt and point at the view's btn_Close child.
        if (teaching.Prompt == PromptType._formation)
        {
            if (cell != null)
            {
               Module<TeachingManager>.Instance.showHorizonPrompt(cell.gameObject, 170, showMode._right);
               teaching.setHorizonText(Localization.GetString("teach_drag"));
            }
            else
            {
                teaching.UpdatePrompt();
               UnityEngine.GameObject go = WelnoRio.GetChildRecursively(FormationView.Instance.gameObject, "btn_Close").gameObject;
               Module<TeachingManager>.Instance.showHorizonPrompt(go, 130, showMode._left);
               teaching.setHorizonText(Localization.GetString("teach_formation_close"));
            }
        }
    }
}
