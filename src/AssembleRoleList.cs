/*
 * Decides which owners of forgeable equipment appear as cells in the role column: the master
 * player, then each buddy in team order, then one bag cell. Each is included only when
 * GetDrawingEquips returns at least one equip for it. RefreshView rebuilds the cells, picks a
 * starting cell from the equip manager's Entrance and NavingToMap, and stores that choice in
 * PreSelectedPlayer and PreBag so a refresh after map navigation can restore it. Cell choices
 * reach OnCellSelected, which passes the player or the bag container to the shared equip list. The
 * stored index also answers SelectedRole and GetSelectedRoleID.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;

/// <summary>
/// 生成角色头像图标列表数据 包括玩家自己 和玩家拥有的 Buddy信息的组合体
/// </summary>
public class AssembleRoleList : MonoBehaviour
{
    public CellTable CellTable;

    /// <summary>
    /// Indexes below _players.Count are character cells, and _players.Count itself is the bag cell.
    /// Only OnCellSelected sets it.
    /// </summary>
    private int _selectedIndex;

    private List<Player> _players = new List<Player>();

    /// <summary>
    /// Null when the bag cell is hidden, so it also serves as the flag for whether that last cell
    /// exists.
    /// </summary>
    private Assets.GameLogic.GameModules.PackModule.PackObjContainer _bagContainer;

    public void RefreshView()
    {
        // 1, GetProperty the player and his buddys' data.
        _players.Clear();

        // 判断玩家是否有可锻造的装备
        Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
        // The master player is listed only when at least one worn equip can be upgraded with a
        // drawing.
        List<Assets.GameLogic.GameModules.PackModule.EquipObj> equip = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(player.WearContainer);
        if (equip.Count > 0)
        {
            _players.Add(player);
        }

        List<Player> buddys = Assets.Core.Module<Assets.GameLogic.GameModules.BuddyModule.BuddyManager>.Instance.BuddyTeam.GetBuddys();
        List<Assets.GameLogic.GameModules.PackModule.EquipObj> buddyEquip = null;
        foreach (Player p in buddys)
        {
            buddyEquip = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(p.WearContainer);
            if (buddyEquip.Count > 0)
            {
                _players.Add(p);
            }
        }

        // 判断背包中 是否有可锻造的装备  
        Assets.GameLogic.GameModules.PackModule.PackObjContainer bagContainer = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container;
        List<Assets.GameLogic.GameModules.PackModule.EquipObj> bagEquips = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(bagContainer);
        // The bag cell needs both an EquipObj in the bag and a non-empty forgeable list from
        // GetDrawingEquips.
        if (ContainEquip(bagContainer) && bagEquips.Count > 0)
        {
            _bagContainer = bagContainer;
        }
        else
        {
            _bagContainer = null;
        }

        // Cells are players plus one when the bag qualifies. For example, master and one buddy
        // plus the bag give 3 cells, with the bag at index 2.
        this.CellTable.SetCellCount(_players.Count + (_bagContainer == null ? 0 : 1));

        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        draggablePanel.ResetPosition();

        for (int i = 0; i < _players.Count; i++)
        {
            IconCell icon = this.CellTable.GetCell(i);
            Player p = _players[i];
            icon.EnableDrag(false);
            icon.IconSprite.alpha = 1.0f;
            // Points the cell's events at this object so its selection comes back here.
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

        // With no cells, the equip list and view are emptied and the method returns early.
        // PreSelectedPlayer and PreBag keep their earlier values.
        if (this.CellTable.CellCount < 1)
        {
            EquipAssemble.Instance.EquipList.Clear();
            EquipAssemble.Instance.AssembleView.Clear();
            return;
        }

        Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType type = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.Entrance;
        IconCell fychim = null;
        Player playerfy = null;
        bool bagfy = false;
        // 根据不同的入口 auto select and set data.
        if (type == Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.CharactorView)
        {
            // Finds the cell of the player shown in CharactorView by role ID, falling back to cell
            // 0 when that player is not listed.
            int pc = 0;
            Player pp = CharactorView.Instance.currentPlayer;
            for (int i= 0;i<_players.Count;i++)
            {
                if (pp.GetRoleID() == _players[i].GetRoleID())
                {
                    pc = i;
                }
            }
            fychim = this.CellTable.GetCell(pc);
            fychim.Select(true);
            // With no players listed, cell 0 is the bag cell, so the choice is recorded as bag.
            if (_players.Count > 0)
            {
                playerfy = _players[pc];
                bagfy = false;
            }
            else
            {
                bagfy = true;
            }
        }
        else if (type == Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.Bag)
        {
            // The bag entrance selects the cell at _players.Count, which is the bag cell when the
            // bag qualifies.
            fychim = this.CellTable.GetCell(_players.Count);
            fychim.Select(true);
            bagfy = true;
        }
        else if (Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.NavingToMap)
        {
            // After map navigation, the earlier choice is restored. It returns to the bag if
            // PreBag is set and the bag is still listed, or to the player whose role ID matches
            // PreSelectedPlayer, or else to cell 0.
            Player selectPlayer = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.PreSelectedPlayer;
            bool selectBag = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.PreBag;
            if (selectBag && _bagContainer != null)
            {
                fychim = this.CellTable.GetCell(_players.Count);
                fychim.Select(true);
                bagfy = true;
            }
            else
            {
                int pc = 0;
                for (int i = 0; i < _players.Count; i++)
                {
                    if (selectPlayer != null && selectPlayer.GetRoleID() == _players[i].GetRoleID())
                    {
                        pc = i;
                    }
                }
                fychim = this.CellTable.GetCell(pc);
                fychim.Select(true);
                playerfy = _players[pc];
                bagfy = false;
            }
        }
        else
        {
            // Any other entrance starts on cell 0, which is the master player when listed,
            // otherwise the first buddy, otherwise the bag.
            fychim = this.CellTable.GetCell(0);
            fychim.Select(true);
            if (_players.Count > 0)
            {
                playerfy = _players[0];
                bagfy = false;
            }
            else if (_bagContainer != null)            	
            {
            	bagfy = true;
            }
                        
        }

        // Records the choice for the next refresh: the player is null when the bag is chosen, and
        // PreBag tells the two cases apart.
        Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.PreSelectedPlayer = playerfy;
        Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.PreBag = bagfy;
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
            if (equip != null)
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
        // The role type is shifted down by one to index the quality background colour.
        qualityBG.color = Assets.GameLogic.GameDefines.QualityBGColor(player.RoleBaseInfo.roleType - 1);
    }

    /// <summary>
    /// Character cells rebuild the equip list from that player's worn container, and the bag cell
    /// rebuilds it from the bag container.
    /// </summary>
    private void OnCellSelected(int index)
    {
        _selectedIndex = index;
        if (index < _players.Count)
        {
            Player player = _players[index];
            EquipAssemble.Instance.EquipList.ResetList(player);
        }
        else
        {
            EquipAssemble.Instance.EquipList.ResetList(_bagContainer);
        }
    }

    /// <summary>
    /// A character selection uses the rebuild that keeps the selected row. A bag selection gets a
    /// full rebuild, which chooses its default row again.
    /// </summary>
    public void OnBagContainerReset()
    {
        if (_selectedIndex < _players.Count)
        {
            Player player = _players[_selectedIndex];
            EquipAssemble.Instance.EquipList.ResetListOnBagContainerChg(player);
        }
        else
        {
            EquipAssemble.Instance.EquipList.ResetList(_bagContainer);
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
    /// True only for a character cell. AssembleEquipItem uses this to choose between the wearEquip
    /// and bag open types.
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
