/*
 * Drives the stone-upgrade panel. ResetTable builds one entry per refine key in sorted order, adds
 * the matching bag stacks to each entry, and fills a grid of icon cells whose counts are colored
 * against each tier's exchange ratio. Selecting a cell shows that stone next to the following
 * entry as its upgrade target, with the number of upgrades the count allows. The combine button is
 * enabled only when enough pieces are held, and OnAssembleClick passes the selected stone's id to
 * InlayManager. ResetTable must run before any selection or assembly, since both read
 * _diamondList.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.Data;

public class DiamUpPanel : MonoBehaviour
{
    //高级石头信息
    public UILabel HiCount;		//数量
    public UISprite HiIcon;		//图标
    public UISprite HiQuality;	//品质背景

    //低级石头信息
    public UILabel LowCount;
    public UISprite LowIcon;
    public UISprite LowQuality;

    //合成按钮
    public UIDisableButton ComBtn;
    //背包列表
    public CellTable Table;
    //当前选中的单元格
    private int _selectedIdx;
	//钻石碎片列表
	private List<ItemCount> _diamondList;

    /// <summary>
    /// Static, so one highlighted cell is shared by every instance of the panel and survives
    /// ResetTable calls, which select it again.
    /// </summary>
    private static IconCell _selectedCell = null;
	
	
	void Start () 
    {
	    
	}
	
	void OnDestroy()
    {

	}

    /// <summary>
    /// Uses the index stored by OnCellSelected; the upgrade request carries only the lower stone's
    /// item id.
    /// </summary>
    public void OnAssembleClick()
    {
        uint itemID = _diamondList[_selectedIdx].Item.BaseID;
        Assets.Core.Module<Assets.GameLogic.GameModules.InlayModule.InlayManager>.Instance.MosaicUpgradeStone(itemID);
    }
	
	void Update () 
    {
	    
	}

    /// <summary>
    /// Returns the first entry whose item has the same base id, or null when the bag item matches
    /// no upgradeable stone.
    /// </summary>
    private ItemCount FindInList(List<ItemCount> list, ItemObj item)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Item.BaseID == item.BaseID)
            {
                return list[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Swaps the cell's frame sprite and keeps _selectedCell pointing at the one highlighted cell.
    /// Selecting a new cell first unhighlights the previous one through a recursive deselect call,
    /// and deselecting clears the field only when that cell is the current one.
    /// </summary>
    private void SelectCell(IconCell cell, bool select)
    {
        if (cell != null)
        {
            UISprite sprite = cell.transform.FindChild("frame").GetComponent<UISprite>();
            if (select)
            {
                if (sprite != null)
                {
                    sprite.spriteName = "icon_frame2";
                }
                if (_selectedCell != null && _selectedCell != cell)
                {
                    SelectCell(_selectedCell, false);
                }
                _selectedCell = cell;
            }
            else
            {
                if (sprite != null)
                {
                    sprite.spriteName = "icon_frame1";
                }
                if (_selectedCell == cell)
                {
                    _selectedCell = null;
                }
            }
        }
    }

    private void OnCellSelected(int idx)
    {
		// The last entry has no next tier to upgrade into, and RefreshSelectedItem reads the entry
		// at idx + 1, so that index and every index past it are ignored.
		if(idx >= _diamondList.Count - 1)	// 最后一个空格子
		{	return;	}
        SelectCell(Table.GetCell(idx), true);
        _selectedIdx = idx;
        RefreshSelectedItem();
    }

    private void RefreshSelectedItem()
    {
		// 背包中碎片信息
		ItemCount lowItem = _diamondList[_selectedIdx];
		LowIcon.spriteName = PackObjManager.GetItemIcon((int)lowItem.Item.BaseID);
		LowQuality.color = GameDefines.QualityBGColor(lowItem.Item.Data.quality);
		int count = _diamondList[_selectedIdx].Count;
		LowCount.text = count.ToString();
		
		// The ratio is how many of this stone make one of the next entry. The target count shown
		// is the whole number of upgrades possible, e.g. 23 pieces at ratio 5 show 4.
		int ratio = _diamondList[_selectedIdx]._refineData.nextDiamExchangeRatio;
		ItemCount hiItem = _diamondList[_selectedIdx + 1];
		
		HiIcon.spriteName = PackObjManager.GetItemIcon((int)hiItem.Item.BaseID);
		HiQuality.color = GameDefines.QualityBGColor(hiItem.Item.Data.quality);
		HiCount.text = (count / ratio) + "";

        UILabel comLabel = ComBtn.GetComponentInChildren<UILabel>();
        if (count < ratio)
        {   // 不够合成
            LowCount.color = Color.red;
            HiCount.color = Color.red;
            ComBtn.EnableButton(false);
            comLabel.text = Localization.GetString("inlay_up_lack");
        }
        else
        {   // 合成
            LowCount.color = Color.green;
            HiCount.color = Color.green;
            ComBtn.EnableButton(true);
            comLabel.text = Localization.GetString("inlay_up_piece");
        }
    }

    /// <summary>
    /// Rebuilds _diamondList and the whole grid from scratch. It is also hooked to bag change
    /// events, so every container change recounts everything.
    /// </summary>
    public void ResetTable()
    {
        // 统计碎片数量
        List<ItemCount> diamondList = new List<ItemCount>();

        PackObjContainer bag = ItemBag.Instance.Container;
		PackObject[] slots = bag.Objects;
		List<short> dStoneList = Assets.Core.Module<InlayManager>.Instance.GetItemKeyList();
        // Sorted ascending because the panel treats entry i + 1 as the upgrade target of entry i.
        dStoneList.Sort();
		for (int i = 0; i < dStoneList.Count; i++)
		{
			RefineData refineData = Assets.Core.Module<InlayManager>.Instance.GetRefineDataByKey(dStoneList[i]);
			// Keys with no refine data get no entry.
			if(refineData == null){	continue;	}
			
			ItemObj item = new ItemObj();
			item.BaseID = (uint)refineData.ItemID;
			item.Data = PackObjManager.Instance.GetItemData((short)item.BaseID);
			
			// Each entry starts at zero; counts are added from the bag below.
			diamondList.Add(new ItemCount(item, 0, refineData));
		}
		// 保存起来方便合成
		_diamondList = diamondList;
		
        // Stacks of the same stone are summed, e.g. two stacks of 10 and 5 give 15. Bag items that
        // match no entry are ignored. The list was already stored in _diamondList, so these counts
        // show up there too.
        for (int i = 0; i < slots.Length; i++)
        {
            ItemObj item = slots[i] as ItemObj;
            if (item == null)
            {   continue;   }

            ItemCount ic = FindInList(diamondList, item);
            if (ic != null)
            {
                ic.Count += item.Count;
            }
        }

        // 设置全部的格子数=列表数量
        Table.SetCellCount((dStoneList.Count + 3) / 4 * 4);

        // 添加真实的选项
        for (int i = 0; i < dStoneList.Count; i++)
        {
            short itemKey = dStoneList[i];
            IconCell cell = Table.GetCell(i);
            cell.EnableDrag(false);
			// The last, top-tier stone is drawn half transparent since it cannot be selected for
			// upgrading.
			cell.IconSprite.alpha = i == dStoneList.Count - 1 ? 0.5f : 1f;
            cell.IconSprite.spriteName = PackObjManager.GetItemIcon(Assets.Core.Module<InlayManager>.Instance.GetRefineDataByKey(itemKey).ItemID);
            // The background tint uses the refine key minus one as the quality value.
            cell.BGSprite.color = GameDefines.QualityBGColor(itemKey - 1);

            int needCount = Assets.Core.Module<InlayManager>.Instance.GetRefineDataByKey(itemKey).nextDiamExchangeRatio;
            // Looks the count up by refine key rather than by index, giving 0 if no entry has that
            // key.
            int haveCount = GetDiamondCnt(diamondList, itemKey);
            cell.NameLabel.text = haveCount.ToString();
            // Red when less than one upgrade's worth is held, green otherwise.
            cell.NameLabel.color = haveCount < needCount ? Color.red : Color.green;

            cell.IconSprite.enabled = true;
            cell.NameLabel.enabled = true;
            cell.BGSprite.enabled = true;
        }
        // 添加空的格子占位
        for (int i = dStoneList.Count; i < Table.CellCount; i++)
        {
            // The cell count was rounded up to a multiple of four, e.g. 5 keys give 8 cells, so
            // cells 5 to 7 become blank white placeholders with no icon or label.
            IconCell cell = Table.GetCell(i);
            cell.EnableDrag(false);
            cell.IconSprite.alpha = 1f;
            cell.IconSprite.enabled = false;
            cell.NameLabel.enabled = false;
            cell.BGSprite.enabled = true;
            cell.BGSprite.color = Color.white;
        }
        // Selects the remembered cell again. When none is remembered and the grid has cells, asks
        // the first cell to select itself.
        if (_selectedCell != null)
        {
            _selectedCell.Select(true);
		}else
		{
			if(Table.CellCount > 0)
			{
				Table.GetCell(0).Select(true);
			}
		}
	}
	
	/// <summary>
	/// Linear search by refine data id that returns the first match's count.
	/// </summary>
	int GetDiamondCnt(List<ItemCount> list , short refineKey)
	{
		int cnt = 0;
		for(int i = 0; i < list.Count; i++)
		{
			ItemCount itemCnt = list[i];
			if(itemCnt._refineData.ID == refineKey)
			{
				cnt = itemCnt.Count;
				break;
			}
		}
		
		return cnt;
	}

    
}
