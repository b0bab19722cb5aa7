/*
 * Builds the screen for applying attribute-raising items to the master player or a buddy.
 * ItemUseRoleList lists the master and then the buddy team and reports selections to ItemUseView,
 * which shows the target's stats and disables use once strength, intelligence and skill are all at
 * their maximum. ItemUseView totals bag items by base ID into ItemUseCell entries, with the
 * default item in the first cell, and each use calls RealUse on one bag object. In one-key mode
 * every successful use reply for the selected item triggers the next use, until a failure, a full
 * target or a missing item stops it.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.TeachingModule;
using CProto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家选择角色的道具格子
/// </summary>
public class ItemUseCell : IconCellItemUse
{
    public UISprite QualityBG;
    public UILabel CountLabel;

    /// <summary>
    /// The view that receives the use request when this cell is double-clicked.
    /// </summary>
    ItemUseView _itemUseView;

    /// <summary>
    /// Item ID and stack total shown in this cell; the view reads _nID to match bag items and use
    /// replies.
    /// </summary>
    public uint _nID;
    public int _nCnt;
    /// <summary>
    /// 根据角色ID、当前道具数重置格子内容和角色信息
    /// </summary>
    /// <param name="nID"></param>
    /// <param name="nCnt"></param>
    /// <param name="itemUseView"></param>
    public void Reset(uint nID, int nCnt, ItemUseView itemUseView)
    {
        _itemUseView = itemUseView;

        _nID = nID;
        _nCnt = nCnt;

        // The ID is narrowed to short for the item table lookup.
        ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)nID);
        if (itemData != null)
        {
            IconSprite.enabled = true;
            IconSprite.spriteName = PackObjManager.GetItemIcon(itemData.iconID);
            QualityBG.color = GameDefines.QualityBGColor(itemData.quality);
            CountLabel.enabled = true;
            CountLabel.text = nCnt.ToString();
        }
        else
        {
            // For an unknown ID the icon and count are hidden, while the quality background keeps
            // its previous color.
            IconSprite.enabled = false;
            CountLabel.enabled = false;
        }
    }

    /// <summary>
    /// 是否禁用格子选中状态
    /// </summary>
    /// <returns></returns>
    public override bool IsSelectable()
    {
        // Item cells can always be selected but never dragged.
        return true;
    }

    /// <summary>
    /// 是否禁用拖动状态
    /// </summary>
    /// <returns></returns>
    public override bool IsDragable()
    {
        return false;
    }

    protected override void OnCellClick()
    {
        ItemData item = Module<PackObjManager>.Instance.GetItemData((short)_nID);
        if (item != null)
        {
            ItemObj tempItem = new ItemObj();
            tempItem.Initialize(item);
            string tips = tempItem.GetTipText();
            // The tip's button names OnCellDoubleClick on this cell's GameObject, so confirming
            // from the tip goes through the same use path as a double-click.
            UITextTip.Instance.ShowText(tips, Localization.GetString("bag_touse"), this.gameObject, "OnCellDoubleClick", null, false, false,false);
            Transform textTiptrans = UITextTip.Instance.gameObject.transform;
            textTiptrans.localPosition = new Vector3(textTiptrans.localPosition.x, textTiptrans.localPosition.y, -201f);
        }
    }

    protected override void OnCellDoubleClick()
    {
        // Hands the cell to the view, which checks the selected role and uses one matching bag
        // item.
        _itemUseView.OnItemUse(this);
    }
}

/// <summary>
/// 玩家选择角色的角色列表
/// </summary>
public class ItemUseRoleList : MonoBehaviour
{
    public CellTable CellTable;


    /// <summary>
    /// Index into _players of the chosen role; starts at 0, the master player.
    /// </summary>
    private int _selectedIndex = 0;
    public int SelectedIndex
    {
        get { return _selectedIndex; }
    }

    public ItemUseView host;

    /// <summary>
    /// Rebuilt by RefreshView: the master player at index 0, then each buddy in team order.
    /// </summary>
    private List<Player> _players = new List<Player>();
    private PackObjContainer _bagContainer;

    public List<Player> Players
    {
        get { return _players; }
    }

    /// <summary>
    /// 返回选择的角色信息
    /// </summary>
    /// <returns></returns>
    public Player GetSelectPlayer()
    {
        Player player = null;
        // Returns null for an out-of-range index instead of throwing.
        if (SelectedIndex >= 0 && SelectedIndex < Players.Count)
        {
            player = Players[SelectedIndex];
        }
        return player;
    }

    /// <summary>
    /// 刷新在线角色列表
    /// </summary>
    public void RefreshView()
    {
        // Cleared first so repeated refreshes do not duplicate entries.
        _players.Clear();

        Player master = Module<CharacterManager>.Instance.MasterPlayer();
        _players.Add(master);

        List<Player> buddys = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys();
        foreach (Player player in buddys)
        {
            _players.Add(player);
        }

        // The table is sized to the role count and the scroll panel moved back to its start before
        // the cells are filled.
        CellTable.SetCellCount(_players.Count);
        UIDraggablePanel panel = this.GetComponent<UIDraggablePanel>();
        panel.ResetPosition();

        for (int i = 0; i < _players.Count; ++i)
        {
            IconCell cell = CellTable.GetCell(i) as IconCell;
            Player player = _players[i];
            // Role cells cannot be dragged and report clicks to this object's OnCellSelected.
            cell.EnableDrag(false);
            cell.IconSprite.alpha = 1f;
            cell.EventReceiver = this.gameObject;
            cell.Select(false);
            ResetRole(player, cell);
        }
        // Selecting the first cell sends OnCellSelected(0), which resets _selectedIndex to the master.
        IconCell firstCell = CellTable.GetCell(0) as IconCell;
        if (firstCell)
        {
            firstCell.Select(true);
        }
    }

    private void ResetRole(Player player, IconCell cell)
    {
        cell.IconSprite.spriteName = CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID);
        cell.NameLabel.text = player.RoleBaseInfo.shortName;

        UISprite quality = cell.transform.Find("IconQuality").GetComponent<UISprite>();
        // Role type minus one is used as the quality index for the frame color; ItemUseView
        // applies the same shift to the name color.
        quality.color = GameDefines.QualityBGColor(player.RoleBaseInfo.roleType - 1);
    }

    void OnCellSelected(int index)
    {
        _selectedIndex = index;
        // Each selection refreshes the host's target labels and button states.
        host.OnRoleSelected();
    }

    /// <summary>
    /// 获取当前选择的角色i
    /// </summary>
    /// <returns></returns>
    public uint GetSelectedRoleID()
    {
        // An index past the list falls back to the master player's role ID.
        if (_selectedIndex < _players.Count)
        {
            Player player = _players[_selectedIndex];
            return player.RoleDynamicInfo.m_dwRoleID;
        }
        return Module<CharacterManager>.Instance.MasterPlayer().RoleDynamicInfo.m_dwRoleID;
    }

    public bool SelectedRole()
    {
        // True only while the index points into the current list.
        if (_selectedIndex < _players.Count)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// 使用道具的角色列表界面
/// </summary>
public class ItemUseView : MonoBehaviour
{
    public static ItemUseView Instance;

    public ItemUseRoleList roleList;
    public ItemUseCell cellPrefab;

    private List<ItemUseCell> cells;

    public UILabel lbl_desc;
    public UILabel lbl_target;
    public UILabel lbl_targetInfo;
    public UILabel lbl_effect;
    public GameObject itemListRoot;
    /// <summary>
    /// Static, so it keeps its value across openings; SetList puts it in the first cell even when
    /// the bag holds none.
    /// </summary>
    public static short defaultItemID;//默认选中的道具ID



    public UILabel lbl_onekey;

    public UIDisableButton btn_use;
    public UIDisableButton btn_useOnekey;

    public UILabel lbl_reason;

    /// <summary>
    /// True while one-key mode runs; each successful use reply then triggers the next use.
    /// </summary>
    bool bOneKey = false;

    void Start()
    {
       
    }

    void Update()
    {
       
    }


    void OnClickOnekey()
    {
        // Turning the mode on relabels the button and fires the first use; turning it off only
        // relabels, so the chain ends at the next reply.
        bOneKey = !bOneKey;
        if(bOneKey)
        {
            lbl_onekey.text = Localization.GetString("itemuse_onekeystop");
            OnClickUse();
        }
        else
        {
            lbl_onekey.text = Localization.GetString("itemuse_onekey");
        }
    }


    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // Instance and the three event subscriptions exist only while the UI block is open.
            Instance = this;
            RegisterEventHandler();
            Init();
        }
        else
        {
            Instance = null;
            UnRegisterEventHandler();
        }
    }

    void ContainerChangeEventHandler()
    {
        RefreshItemList();
    }

    void OnUseItemEvent(CProto.CMD_PACKOBJ_USESC message)
    {
        // Only replies for the item in the selected cell drive one-key mode.
        ItemUseCell cell = IconCellItemUse.SelectedCell as ItemUseCell;
        if (cell != null)
        {
            if (message.m_nUsedItemId == cell._nID)
            {
                // A zero result counts as success and queues the next use; any other result
                // switches one-key mode off.
                if (message.m_bResult == 0)
                {
                    if(bOneKey)
                        OnClickUse();
                }
                else
                {
                    if(bOneKey)
                        OnClickOnekey();
                }
            }
        }
    }

    public void RegisterEventHandler()
    {
        //解决GM命令后界面无法刷新的问题
        Module<PackObjManager>.Instance.useItemEvt += OnUseItemEvent;
        // Bag changes rebuild the item list, and player info changes rerun OnRoleSelected for the
        // current target.
        Module<ItemBag>.Instance.Container.ContainerChangeEvent += ContainerChangeEventHandler;
        Module<CharacterManager>.Instance.PlayerInfoChangeEvent += PlayerInfoChange;
    }

    public void UnRegisterEventHandler()
    {
        Module<PackObjManager>.Instance.useItemEvt -= OnUseItemEvent;
        Module<ItemBag>.Instance.Container.ContainerChangeEvent -= ContainerChangeEventHandler;
        Module<CharacterManager>.Instance.PlayerInfoChangeEvent -= PlayerInfoChange;
    }
    void Init()
    {
        roleList.RefreshView();
        RefreshItemList();
    }

    //=========道具列表刷新===========
    /// <summary>
    /// 刷新角色背包里的道具信息
    /// </summary>
    void RefreshItemList()
    {
        PackObjContainer container = Module<ItemBag>.Instance.Container;
        PackObject[] objs = container.Objects;//获取角色背包里的所有道具
        // Maps base ID to the total count over all stacks: two stacks of 5 and 3 with the same
        // base ID give one entry of 8.
        Dictionary<uint, int> item3d = new Dictionary<uint, int>();
        for (int i = 0; i < objs.Length; ++i)
        {
            ItemObj item = objs[i] as ItemObj;
            if (item == null)
                continue;
            if (item.Data.useEffectType != 17)//道具对应的3个属性只有耐久卷=17，所以只需要提取该类型的道具
                continue;
            int count = 0;
            if (item3d.TryGetValue(item.BaseID, out count))//如果字典中已经有相同类型的道具，则在字典中做累加
            {
                item3d[item.BaseID] = count + item.Count;
            }
            else
            {
                item3d[item.BaseID] = (int)item.Count;//如果还没有该种类道具，那新建
            }
        }

        SetList(item3d);
    }


    void SetList(Dictionary<uint, int> item3d)
    {
        int listCount = item3d.Count;
        // One extra cell is reserved when the default item is not in the bag: entries {A: 8, B: 2}
        // with default D give three cells, D with count 0, then A and B.
        if (!item3d.ContainsKey((uint)defaultItemID))
            ++listCount; //默认道具不在背包中时也占一个格子
        ResetListCount(listCount); //重置item列表的数量

        //第一个始终是默认选中的
        GameObject defaultItem = itemListRoot.transform.GetChild(0).gameObject;
        ItemUseCell defaultCell = defaultItem.GetComponent<ItemUseCell>();
        if (defaultCell != null)
        {
            int count = 0;
            // TryGetValue leaves count at 0 when the bag has none, so the default cell then shows
            // 0.
            item3d.TryGetValue((uint)defaultItemID, out count);
            defaultCell.Reset((uint)defaultItemID, count, this); //将第一个物品重置为默认道具
        }

        //第二个开始就是玩家的背包道具
        int index = 1;
        //只取字典的value值来重置item的显示
        foreach (KeyValuePair<uint, int> pair in item3d)
        {
            // The default item already sits in cell 0, so skipping it here keeps index in step
            // with the cell count set by ResetListCount.
            if (pair.Key == defaultItemID)
            {
                continue;
            }

            Transform itemTransform = itemListRoot.transform.GetChild(index);
            if (itemTransform != null)
            {
                GameObject itemObj = itemTransform.gameObject;
                ItemUseCell itemCell = itemObj.GetComponent<ItemUseCell>();
                if (itemCell != null)
                {
                    itemCell.Reset(pair.Key, pair.Value, this); //将物品重置为要显示的道具
                }
            }
            ++index;
        }
        // Selecting the default cell last makes it the selection after every rebuild.
        if (defaultCell != null)
            defaultCell.Select(true);
    }

    /// <summary>
    /// 重置item列表的数量
    /// </summary>
    /// <param name="count"></param>
    void ResetListCount(int count)
    {
        // Each new cell goes at x = 130 times its child index, so the fourth child sits at 390.
        while (itemListRoot.transform.childCount < count)
        {
            GameObject item = NGUITools.AddChild(itemListRoot, cellPrefab.gameObject);
            item.transform.localPosition = new Vector3(130 * (itemListRoot.transform.childCount - 1), 0.0f, -100.0f);
        }

        // Surplus cells are removed from the end, but one child is always kept for the default
        // item; DestroyImmediate detaches it at once so childCount drops and the loop ends, which
        // a deferred Destroy would not do within the loop.
        while (count < itemListRoot.transform.childCount && itemListRoot.transform.childCount > 1)
        {
            GameObject item = itemListRoot.transform.GetChild(itemListRoot.transform.childCount - 1).gameObject;
            GameObject.DestroyImmediate(item);
        }
    }

    void CloseUI()
    {
        MainUI.Instance.ToggleUIBlock("ItemUseUI");
    }

    public void OnRoleSelected()
    {
        Player p = roleList.GetSelectPlayer();
        if (p != null)
        {
            // The name is wrapped in an NGUI color tag taken from the role type, shifted by one as
            // in the role list.
            string target = string.Format(Localization.GetString("itemuse_target"), "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(p.RoleBaseInfo.roleType - 1)) + "]" + p.name);
            lbl_target.text = target;
            lbl_targetInfo.text = string.Format(Localization.GetString("itemuse_targetinfo"),
                p.GetAttribute(CONSTANT.LIFEATT_LEVEL),
                p.GetAttribute(CONSTANT.LIFEATT_STRENGTH),
                p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE),
                p.GetAttribute(CONSTANT.LIFEATT_SKILL));

            RefreshEffectLabel();

            // When strength, intelligence and skill are all at or above their maximums, both
            // buttons are disabled and the reason label is shown; otherwise both are enabled and
            // the label hidden.
            if (p.GetAttribute(CONSTANT.LIFEATT_STRENGTH) >= p.GetAttribute(CONSTANT.LIFEATT_STRENGTH_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE) >= p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_SKILL) >= p.GetAttribute(CONSTANT.LIFEATT_SKILL_MAX) )
            {
                btn_use.EnableButton(false, Localization.GetString("itemuse_cannot_use_max"));
                btn_useOnekey.EnableButton(false, null);

                lbl_reason.enabled = true;
            }
            else
            {
                btn_use.EnableButton(true, null);
                btn_useOnekey.EnableButton(true, null);

                lbl_reason.enabled = false;
            }
        }
    }

    void RefreshEffectLabel()
    {

        Player p = roleList.GetSelectPlayer();
        if (p != null)
        {
            if (p.GetAttribute(CONSTANT.LIFEATT_STRENGTH) >= p.GetAttribute(CONSTANT.LIFEATT_STRENGTH_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE) >= p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_SKILL) >= p.GetAttribute(CONSTANT.LIFEATT_SKILL_MAX) )
            {
                lbl_effect.text = Localization.GetString("itemuse_effect_max");
            }
            else
            {
                // Without a selected item cell, or without drug data for its item, the label keeps
                // its previous text.
                ItemUseCell cell = IconCellItemUse.SelectedCell as ItemUseCell;
                if (cell != null)
                {
                    drugData drugData = Module<PackObjManager>.Instance.GetDrugData((short)cell._nID);
                    if (drugData != null)
                    {
                        //先加力
                        int diffStrength = drugData.StrengthAdd;//当前道具加的属性值
                        // Each gain is capped at the room left below the maximum: StrengthAdd 10
                        // with 95 of 100 shows 5, while StrengthAdd 3 shows 3; intelligence and
                        // skill are capped the same way.
                        uint leftStrength = p.GetAttribute(CONSTANT.LIFEATT_STRENGTH_MAX) - p.GetAttribute(CONSTANT.LIFEATT_STRENGTH);
                        if (diffStrength > leftStrength)
                        {
                            diffStrength = (int)leftStrength;
                        }
                        //加智
                        int diffIntel = drugData.IntelAdd;
                        uint leftIntel = p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE_MAX) - p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE);
                        if (diffIntel > leftIntel)
                        {
                            diffIntel = (int)leftIntel;
                        }
                        //把技
                        int diffSkill = drugData.SkillAdd;
                        uint leftSkill = p.GetAttribute(CONSTANT.LIFEATT_SKILL_MAX) - p.GetAttribute(CONSTANT.LIFEATT_SKILL);
                        if (diffSkill > leftSkill)
                        {
                            diffSkill = (int)leftSkill;
                        }

                        lbl_effect.text = string.Format(Localization.GetString("itemuse_effect"),
                            diffStrength,
                            diffIntel,
                            diffSkill
                            );
                    }
                }
            }
            
        }
    }

    void OnCellSelected(IconCellItemUse item)
    {
        // The description joins the item's quality color, name and description, and the effect
        // label is then recomputed for the current target.
        ItemUseCell selectedCell = item as ItemUseCell;

        ItemObj obj = new ItemObj();
        ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)selectedCell._nID);
        string desc = string.Format(Localization.GetString("itemuse_desc"),
                    NGUITools.EncodeColor(GameDefines.QualityTextColor(itemData.quality)),
                    itemData.name,
                    itemData.description
                    );
        lbl_desc.text = desc;


        RefreshEffectLabel();
    }

    public void OnClickUse()
    {
        // Uses whichever cell is currently selected; this is also the step one-key mode repeats.
        OnItemUse(IconCellItemUse.SelectedCell as ItemUseCell);
    }

    private void PlayerInfoChange(Player player)
    {
        // Any player info change redraws the target panel and button states for the current
        // selection.
        OnRoleSelected();
    }

    public void OnItemUse(ItemUseCell item)
    {
        Player p = roleList.GetSelectPlayer();
        if (p != null)
        {
            //检查角色属性是否已经到上限
            if (p.GetAttribute(CONSTANT.LIFEATT_STRENGTH) >= p.GetAttribute(CONSTANT.LIFEATT_STRENGTH_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE) >= p.GetAttribute(CONSTANT.LIFEATT_INTELLIGENCE_MAX) &&
                p.GetAttribute(CONSTANT.LIFEATT_SKILL) >= p.GetAttribute(CONSTANT.LIFEATT_SKILL_MAX) )
            {
                UIMsgCenter.Notify(Localization.GetString("notify_max3d"), false);
                // In one-key mode a full target also disables both buttons and switches the mode
                // off.
                if (bOneKey)
                {
                    btn_use.EnableButton(false, Localization.GetString("itemuse_cannot_use_max"));
                    btn_useOnekey.EnableButton(false, null);

                    lbl_reason.enabled = true;
                    OnClickOnekey();
                }
                return;
            }

            //检查当前背包里是否有该道具
            PackObjContainer container = Module<ItemBag>.Instance.Container;
            PackObject[] objs = container.Objects;//获取角色背包里的所有道具
            bool isItemFound = false;
            Dictionary<uint, int> item3d = new Dictionary<uint, int>();
            // Only the first bag object with effect type 17 and the cell's base ID is used, once
            // per call.
            for (int i = 0; i < objs.Length; ++i)
            {
                ItemObj itemObj = objs[i] as ItemObj;
                if (itemObj == null)
                    continue;
                if (itemObj.Data.useEffectType != 17)//道具对应的3个属性只有耐久卷=17，所以只需要提取该类型的道具
                    continue;
                //找到当前界面选择的道具
                if (itemObj.BaseID == item._nID)
                {
                    itemObj.RealUse();
                    isItemFound = true;
                    break;
                }
            }
            // No matching item shows the zero-count notice and stops one-key mode.
            if (!isItemFound)
            {
                UIMsgCenter.Notify(Localization.GetString("itemuse_zero_count"), false);
                if (bOneKey)
                    OnClickOnekey();
            }
        }
    }
}


public class RoleCellItemUse : IconCell
{
    public UISprite arrow;

    public override void Select(bool selected)
    {
        base.Select(selected);

        // The arrow is shown only while the role cell is selected.
        arrow.enabled = selected;
    }
}
