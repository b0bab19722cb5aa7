/*
 * Accepts drops onto an open formation slot from the team list or from another slot, writes the
 * new role into the formation, selects the target cell, and moves the formation tutorial prompt on
 * to the close button.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core.Helper;

public class FormationIconDropSlot : IconDropSlot
{
    FormationIconCell _iconCell;

    void Start()
    {
        _iconCell = GetComponent<FormationIconCell>();
    }

    protected override bool CanDropIn(IconCell cell)
    {
        return _iconCell.Cell.Open && (cell is TeamBuddyCell || cell is FormationIconCell);
    }

    protected override void OnDropedIn(IconCell cell)
    {
        if (cell is TeamBuddyCell)
        {
            TeamBuddyCell teamCell = cell as TeamBuddyCell;
            BattleFormation formation = FormationView.Instance.formationField.SelectedFormation;
            // A team role replaces whoever holds this slot through SwapFormation, so a slot
            // holding the master refuses with a warning.
            _iconCell.SwapFormation(formation, _iconCell.Cell.Index, _iconCell.Cell.PlayerRoleID, teamCell.RoleID);
            cell.Select(false);
            _iconCell.Select(true);
        }
        else if (cell is FormationIconCell)
        {
            FormationIconCell otherCell = cell as FormationIconCell;
            // A role dragged from another slot is written into this slot by Index, then both cells
            // redraw from the updated formation.
            _iconCell.Cell.Formation.setPlayer(_iconCell.Cell.Index, otherCell.Cell.PlayerRoleID);
            _iconCell.RefreshCell();
            otherCell.RefreshCell();
            cell.Select(false);
            _iconCell.Select(true);
        }
        TeachingManager teaching = Module<TeachingManager>.Instance;
        if (teaching.Prompt == PromptType._formation)
        {
            teaching.UpdatePrompt();
            UnityEngine.GameObject go = WelnoRio.GetChildRecursively(FormationView.Instance.gameObject, "btn_Close").gameObject;
            Module<TeachingManager>.Instance.showHorizonPrompt(go, 130, showMode._left);
            teaching.setHorizonText(Localization.GetString("teach_close"));
        }
    }
}
