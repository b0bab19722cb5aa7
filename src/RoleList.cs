/*
 * Forge-screen version of the role column. It lists the master player and each buddy that wears at
 * least one object, plus a bag cell when the bag holds any EquipObj, and sends selections to
 * EquipForge's equip list. Unlike AssembleRoleList, it filters by worn object count rather than by
 * forgeable equips. It always tries to select cell 0 after a refresh, and it exposes its players,
 * selected index and bag container as read-only properties.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;

/// <summary>
/// 生成角色头像图标列表数据 包括玩家自己 和玩家拥有的 Buddy信息的组合体
/// </summary>
public class RoleList : MonoBehaviour
{
    public CellTable CellTable;

    /// <summary>
    /// Indexes below _players.Count are character cells, and _players.Count is the bag cell.
    /// </summary>
    private int _selectedIndex;

    private List<Player> _players = new List<Player>();

    private Assets.GameLogic.GameModules.PackModule.PackObjContainer _bagContainer;

    /// <summary>
    /// Returns the list object itself, which RefreshView clears and refills in place.
    /// </summary>
    public List<Player> Players
    {
        get { return _players; }
    }

    public int SelectedIndex
    {
        get { return _selectedIndex; }
    }

    public Assets.GameLogic.GameModules.PackModule.PackObjContainer BagContainer
    {
        get { return _bagContainer; }
    }

    public void RefreshView()
    {
        // 1, GetProperty the player and his buddys' data.
        _players.Clear();

        // 判断玩家是否有装备
        Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
        // Any worn object counts, not only equipment.
        if (player.WearContainer.GetObjectCount() > 0)
        {
            _players.Add(player);
        }

        List<Player> buddys = Assets.Core.Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance.BuddyTeam.GetBuddys();
        foreach (Player p in buddys)
        {
            if (p.WearContainer.GetObjectCount() > 0)
            {
                _players.Add(p);
            }
        }
        Assets.GameLogic.GameModules.PackModule.PackObjContainer container = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container;
        if (ContainEquip(container))
        {
            _bagContainer = container;
        }
        else
        {
            _bagContainer = null;
        }

        // Cells are players plus one when the bag holds equipment. For example, two players and a
        // qualifying bag give 3 cells.
        this.CellTable.SetCellCount(_players.Count + (_bagContainer == null ? 0 : 1));

        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        draggablePanel.ResetPosition();

        for (int i = 0; i < _players.Count; i++)
        {
            IconCell icon = this.CellTable.GetCell(i);
            Player p = _players[i];
            icon.EnableDrag(false);
            icon.IconSprite.alpha = 1.0f;
            icon.EventReceiver = gameObject;
            icon.Select(false);
            ResetRole(p, icon);
        }

        if (_bagContainer != null)
        {
            IconCell icon = this.CellTable.GetCell(_players.Count);
            icon.EnableDrag(false);
            icon.IconSprite.alpha = 1.0f;
            icon.EventReceiver = gameObject;
            icon.Select(false);
            ResetBagRole(icon);
        }

        // Cell 0 is the only default selection. If no cell exists, the forge equip list and panel
        // are cleared instead.
        IconCell iconCell = this.CellTable.GetCell(0);
        if (iconCell)
        {
            iconCell.Select(true);
        }
        else
        {
            EquipForge.Instance.EquipList.Clear();
            EquipForge.Instance.ForgePanel.Clear();
        }
    }

    private void ResetBagRole(IconCell cell)
    {
        cell.IconSprite.spriteName = "autobattle_bag";
        cell.NameLabel.text = Localization.GetString("mainui_bag");
    }

    private bool ContainEquip(Assets.GameLogic.GameModules.PackModule.PackObjContainer bag)
    {
        foreach (Assets.GameLogic.GameModules.PackModule.PackObject po in bag.Objects)
        {
            Assets.GameLogic.GameModules.PackModule.EquipObj equip = po as Assets.GameLogic.GameModules.PackModule.EquipObj;
            if (equip!=null)
            {
                return true;
            }
        }
        return false;
    }

    private void ResetRole(Player player, IconCell cell)
    {
        cell.IconSprite.spriteName = Assets.GameLogic.GameModules.CharacterModule.CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID);
        cell.NameLabel.text = player.RoleBaseInfo.shortName;

        UISprite qualityBG = cell.transform.Find("IconQuality").GetComponent<UISprite>();
        qualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(player.RoleBaseInfo.roleType - 1);
    }

    /// <summary>
    /// Character cells rebuild the forge equip list from that player, and the bag cell rebuilds it
    /// from the bag container.
    /// </summary>
    private void OnCellSelected(int index)
    {
        _selectedIndex = index;
        if (index < _players.Count)
        {
            Player player = _players[index];
            EquipForge.Instance.EquipList.ResetList(player);
        }
        else
        {
            EquipForge.Instance.EquipList.ResetList(_bagContainer);
        }
    }

    /// <summary>
    /// A character selection keeps its selected row across bag changes. A bag selection gets a full
    /// rebuild.
    /// </summary>
    public void OnBagContainerReset()
    {
        if (_selectedIndex < _players.Count)
        {
            Player player = _players[_selectedIndex];
            EquipForge.Instance.EquipList.ResetListOnBagContainerChg(player);
        }
        else
        {
            EquipForge.Instance.EquipList.ResetList(_bagContainer);
        }

    }

    /// <summary>
    /// When the bag cell is selected, the master player's role ID is returned.
    /// </summary>
    public uint GetSelectedRoleID()
    {
        if (_selectedIndex < _players.Count)
        {
            Player player = _players[_selectedIndex];
            return player.RoleDynamicInfo.m_dwRoleID;
        }
        return Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().RoleDynamicInfo.m_dwRoleID;
    }

    /// <summary>
    /// True only when a character cell, not the bag cell, is selected.
    /// </summary>
    public bool SelectedRole()
    {
        if (_selectedIndex < _players.Count)
        {
            return true;
        }
        return false;
    }
}
