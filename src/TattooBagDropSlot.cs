/*
 * Decides and performs what happens when a tattoo icon is dropped on a bag slot. CanDropIn filters
 * the source: it accepts another unlocked bag cell or a worn-tattoo cell, and a slot object with
 * no TattooBagCell accepts only worn cells. OnDropedIn then moves the tattoo within the bag, or
 * takes a worn tattoo off into the bag through the tattoo module's bag. It warns instead when the
 * swap would leave two worn tattoos with the same attribute, and resets the view's upgrade cell
 * after each action it performs.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.Core.Helper;
public class TattooBagDropSlot : IconDropSlot
{
    private TattooBagCell _cell;

    void Start()
    {
        // Null when the slot object has no TattooBagCell, and both methods branch on that to treat
        // the slot as an empty drop area.
        _cell = GetComponent<TattooBagCell>();
    }
    
    protected override bool CanDropIn(IconCell cell)
    {
        bool ret = false;
        if (_cell)
        {
            if (cell is TattooBagCell)
            {
                // A cell dropped onto itself is rejected, as is any drop onto a locked cell.
                ret = cell != _cell && !_cell.Locked;
            }
            else if (cell is WearTattooCell)
            {
                ret = !_cell.Locked;
            }
        }
        else if (cell is WearTattooCell) //空格只能拖入从穿戴赛孔拖入的
        {
            ret = true;
        }

        return ret;
    }

    protected override void OnDropedIn(IconCell cell)
    {

        if (_cell)
        {
            TattooBagModule bag = Module<TattooModule>.Instance.TattooBag;
            if (cell is TattooBagCell)
            {
                // Repeats the CanDropIn test, so the move runs only for an accepted source.
                if (cell != _cell && !_cell.Locked)
                {
                    bag.MoveItem((byte)cell.Index, (byte)_cell.Index);
                    TattooUpdateCell cellcell = TattooBagView.Instance.UpdateCell;
                    cellcell.Reset();
                }
            }
            else if (cell is WearTattooCell)
            {
                Player player = TattooBagView.Instance.GetCurrentRole();
                if (player != null)
                {
                    PackObject[] wearInfo = player.TattooContainer.Objects;
                    string tips = null;
                    TattooObj _Tobj = _cell.CellObject as TattooObj;
                    TattooObj tobj = (cell as WearTattooCell).CellObject as TattooObj;
                    // Only an occupied bag cell can cause an attribute clash; with an empty one
                    // the worn tattoo goes straight off.
                    if (_Tobj != null)
                    {
                        foreach (PackObject obj in wearInfo)
                        {
                            TattooObj tat = obj as TattooObj;
                            // Stops at the first worn tattoo that shares the bag tattoo's
                            // attribute. If that match is the tattoo being dragged off, the swap
                            // replaces it and is allowed; any other match would leave two of the
                            // same attribute on the wearer, so a warning is shown.
                            if (tat != null && tat.Attribute == _Tobj.Attribute)
                            {
                                if (tat != tobj)
                                {
                                    tips = Localization.GetString("tattoo_tattoo_duplicated_attrib");
                                }
                                break;
                            }
                        }
                    }
                  
                    if (tips != null)
                    {
                        UIMsgCenter.Warning(tips);
                    }
                    else
                    {
                        // Passes -1 as the bag target when this cell is locked, the same value the
                        // empty-slot branch uses.
                        bag.TattooOff(_cell.Locked ? -1: _cell.Index  , cell.Index, player.RoleDynamicInfo.m_dwRoleID);
                        TattooUpdateCell cellcell = TattooBagView.Instance.UpdateCell;
                        cellcell.Reset();
                    }
                }
            }
        }
        else if (cell is WearTattooCell)
        {
            // Reached only through the empty-slot case of CanDropIn, and -1 gives no target bag
            // cell.
            Player player = TattooBagView.Instance.GetCurrentRole();
            if (player != null)
            {
                Module<TattooModule>.Instance.TattooBag.TattooOff(-1, cell.Index, player.RoleDynamicInfo.m_dwRoleID);
                TattooBagView.Instance.UpdateCell.Reset();
            }
        }
    }
}
