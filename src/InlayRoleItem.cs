/*
 * Role cell in the inlay role list. Selecting it highlights the cell, reports its index to the
 * event receiver and subscribes InlayUI.RefreshView to the chosen container's changes; deselecting
 * removes that subscription.
 */
using UnityEngine;

using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;

public class InlayRoleItem : IconCell
{
    PackObjContainer _container;
    public override void Select(bool selected)
    {
        if (selected)
        {
            BGSprite.spriteName = SelectedBG;
            SelectedCell = this;
            if (EventReceiver)
            {
                EventReceiver.SendMessage("OnCellSelected", Index, SendMessageOptions.DontRequireReceiver);
            }

            // The OnCellSelected message above updates the list's selected index first, so this
            // lookup sees the new row: container type 2 for a role, 1 for the bag row, with the
            // master player's ID for the bag.
            _container = Assets.Core.Module<PackObjManager>.Instance.GetContainer(InlayUI.Instance.RoleList.SelectedRole() ? (byte)2 : (byte)1,
                InlayUI.Instance.RoleList.GetSelectedRoleID(), false);
            _container.ContainerChangeEvent += InlayUI.Instance.RefreshView;
        }
        else
        {
            BGSprite.spriteName = NormalBG;
            if (SelectedCell == this)
            {
                SelectedCell = null;
            }
            if (_container != null)
            {
                _container.ContainerChangeEvent -= InlayUI.Instance.RefreshView;
            }
        }
    }
}
