/*
 * Lists the roles on the inlay screen: the master player and each buddy whose wear container holds
 * objects, plus a bag row when a bag container is set. RefreshView rebuilds the cells and selects
 * the first one. Its selection message comes back to OnCellSelected, which fills the equipment
 * list. GetSelectedRoleID and SelectedRole report the current row to InlayRoleItem.
 */
using UnityEngine;
using System.Collections.Generic;

using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;

public class InlayRoleList : MonoBehaviour
{
    public CellTable CellTable;

    List<Player> _players = new List<Player>();

    /// <summary>
    /// Index of the last selected cell; values at or past the player count mean the bag row.
    /// </summary>
    int _selectedIndex = 0;

    /// <summary>
    /// While this is null, no bag row is counted or drawn.
    /// </summary>
    PackObjContainer _bagContainer = null;

    public void RefreshView()
    {
        // The list is rebuilt from scratch, and the cell count is one per listed player plus one
        // for the bag.
        _players.Clear();

        // 检查master装备数量
        Player masterPlayer = CharacterManager.Instance.MasterPlayer();
        if (masterPlayer.WearContainer.GetObjectCount() > 0)
        {
            _players.Add(masterPlayer);
        }

        // 检查伙伴装备
        var buddys = BuddyManager.Instance.BuddyTeam.GetBuddys();
        foreach (var buddy in buddys)
        {
            if (buddy.WearContainer.GetObjectCount() > 0)
            {
                _players.Add(buddy);
            }
        }

        //reset celltable
        CellTable.SetCellCount(_players.Count + (_bagContainer == null ? 0 : 1));
        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        draggablePanel.ResetPosition();

        for (int i = 0; i < _players.Count; i++)
        {
            InlayRoleItem roleCell = CellTable.GetCell(i) as InlayRoleItem;
            Player player = _players[i];

            roleCell.EnableDrag(false);
            roleCell.IconSprite.alpha = 1f; //make the alpha to normal
            roleCell.EventReceiver = gameObject;
            // Every cell is deselected first, which drops any earlier container subscription
            // before the first cell is selected again.
            roleCell.Select(false);

            ResetRole(player, roleCell);
        }

        if (_bagContainer != null)
        {
            InlayRoleItem roleCell = CellTable.GetCell(_players.Count) as InlayRoleItem;

            roleCell.EnableDrag(false);
            roleCell.IconSprite.alpha = 1f; //make the alpha to normal
            roleCell.EventReceiver = gameObject;
            roleCell.Select(false);

            ResetBagRole(roleCell);
        }

        //select first cell
        InlayRoleItem firstCell = CellTable.GetCell(0) as  InlayRoleItem;
        // If no first cell comes back, because no player qualifies and there is no bag, the inlay
        // view is cleared instead.
        if (firstCell)
        {
            firstCell.Select(true);
        }
        else
        {
            InlayUI.Instance.Clear();
        }
    }

    void ResetBagRole(IconCell cell)
    {
        //icon
        cell.IconSprite.spriteName = "autobattle_bag";
        //name
        cell.NameLabel.text = Localization.GetString("mainui_bag");
    }

    bool ContainEquip(PackObjContainer bag)
    {
        foreach (var obj in bag.Objects)
        {
            EquipObj equip = obj as EquipObj;
            if (equip != null)
            {
                return true;
            }
        }

        return false;
    }

    void ResetRole(Player player, IconCell cell)
    {
        //icon
        cell.IconSprite.spriteName = CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID);
        // 名字
        cell.NameLabel.text = player.RoleBaseInfo.shortName;
        // icon的quality换成角色的背景色
        UISprite quality = cell.transform.Find("IconQuality").GetComponent<UISprite>();
        // roleType is shifted down by one to index the quality colours.
        quality.color = GameDefines.QualityBGColor(player.RoleBaseInfo.roleType - 1);
    }

    void OnCellSelected(int index)
    {
        _selectedIndex = index;
        // Indices past the players mean the bag row, so the equipment list is filled from the bag
        // container.
        if (index < _players.Count)
        {
            Player player = _players[index];
            InlayUI.Instance.EquipList.ResetList(player);
        }
        else
        {
            InlayUI.Instance.EquipList.ResetList(_bagContainer);
        }
    }

    public uint GetSelectedRoleID()
    {
        if (_selectedIndex < _players.Count)
        {
            Player player = _players[_selectedIndex];
            return player.RoleDynamicInfo.m_dwRoleID;
        }

        // The bag row reports the master player's ID.
        return CharacterManager.Instance.MasterPlayer().RoleDynamicInfo.m_dwRoleID;
    }

    public bool SelectedRole()
    {
        if (_selectedIndex < _players.Count)
        {
            return true;
        }

        return false;
    }
}
