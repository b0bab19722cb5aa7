/*
 * Builds the vertical column of AssembleEquipItem rows for a character's worn equipment or for the
 * bag, using the equip manager's GetDrawingEquips to choose which equips appear. Each rebuild
 * first matches the number of child rows to the equip count, then binds rows in order. A full
 * rebuild clears every highlight and selects one row. That is the first row when the entrance is
 * Forge and NavingToMap is false. Otherwise it is the row whose equip is the preID of the
 * manager's CurrentDrawing. Selecting a row writes back into the equip manager through
 * AssembleEquipItem.Select.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;

public class AssembleEquipList : MonoBehaviour
{
    public GameObject equipItem;

    /// <summary>
    /// Replaced on every rebuild, and read by the default-selection loops that follow.
    /// </summary>
    private List<Assets.GameLogic.GameModules.PackModule.EquipObj> _equips = new List<Assets.GameLogic.GameModules.PackModule.EquipObj>();
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ResetList(Player player) 
    {
        _equips = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(player.WearContainer);
        
        ResetEquipCount(_equips.Count);
        // Child index i advances only for non-null entries, so bound rows fill children from 0
        // upwards.
        int i = 0;
        for (int j = 0; j < _equips.Count; j++)
        {
            Assets.GameLogic.GameModules.PackModule.PackObject po = _equips[j];
            if (po != null)
            {
                AssembleEquipItem item = transform.GetChild(i).GetComponent<AssembleEquipItem>();
                item.ShowEquip(po as Assets.GameLogic.GameModules.PackModule.EquipObj);
                // Clears any highlight left from the previous contents before the default row is
                // chosen below.
                item.Select(false);
                i++;
            }
        }

        // 当 equipList 刷新之后 默认选中第一个
        if (Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.Entrance == Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.Forge && !Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.NavingToMap)
        {
            AssembleEquipItem item = transform.GetChild(0).GetComponent<AssembleEquipItem>();
            // On this branch the entrance is Forge, so selecting the row also writes its equip and
            // drawing into the manager.
            item.Select(true);
        }
        else
        {
            Assets.GameLogic.GameModules.PackModule.ItemObj temp = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.CurrentDrawing;

            int index = 0;
            // Keeps the last matching position and falls back to 0. For example, equip IDs [10,
            // 20, 20] with preID 20 give index 2.
            for (int j = 0; j < _equips.Count; j++)
            {
                if (_equips[j].Data.ID == Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetAssembleData(temp.Data.ID).preID)
                {
                    index = j;
                }
            }
            AssembleEquipItem item = transform.GetChild(index).GetComponent<AssembleEquipItem>();
            item.Select(true);
        }
    }

    /// <summary>
    /// Rebinds rows after the bag contents change but keeps the current selection. Rows are not
    /// deselected, and the shared Selected row is selected again to reapply its highlight and
    /// refresh the manager and view. That row is the same object, which after rebinding holds
    /// whatever equip now sits at its position.
    /// </summary>
    public void ResetListOnBagContainerChg(Player player)
    {
        _equips = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(player.WearContainer);

        ResetEquipCount(_equips.Count);
        int i = 0;
        for (int j = 0; j < _equips.Count; j++)
        {
            Assets.GameLogic.GameModules.PackModule.PackObject po = _equips[j];
            if (po != null)
            {
                AssembleEquipItem item = transform.GetChild(i).GetComponent<AssembleEquipItem>();
                item.ShowEquip(po as Assets.GameLogic.GameModules.PackModule.EquipObj);
                i++;
            }
        }

        if (AssembleEquipItem.Selected != null)
        {
            AssembleEquipItem.Selected.Select(true);
        }
    }

    /// <summary>
    /// Bag version of the rebuild. It binds every entry in order and remembers the row it selects
    /// so the teaching prompt can point at it.
    /// </summary>
    internal void ResetList(Assets.GameLogic.GameModules.PackModule.PackObjContainer bagContainer)
    {
        _equips = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetDrawingEquips(bagContainer);

        ResetEquipCount( _equips.Count );
        int i = 0;
        foreach (Assets.GameLogic.GameModules.PackModule.EquipObj equip in _equips)
        {
            AssembleEquipItem item = transform.GetChild(i).GetComponent<AssembleEquipItem>();
            i++;
            item.ShowEquip(equip);
            item.Select(false);
        }

        AssembleEquipItem selectedItem = null;
        // 当 equipList 刷新之后 默认选中第一个
        if (Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.Entrance == Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.Forge && !Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.NavingToMap)
        {
            selectedItem = transform.GetChild(0).GetComponent<AssembleEquipItem>();
            selectedItem.Select(true);
        }
        else
        {
            Assets.GameLogic.GameModules.PackModule.ItemObj temp = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.CurrentDrawing;

            int index = 0;
            for (int j = 0; j < _equips.Count; j++)
            {
                if (_equips[j].Data.ID == Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetAssembleData(temp.Data.ID).preID)
                {
                    index = j;
                }
            }
            selectedItem = transform.GetChild(index).GetComponent<AssembleEquipItem>();
            selectedItem.Select(true);
        }

        Assets.GameLogic.GameModules.TeachingModule.TeachingManager manager = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
        if (manager.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._forge)
        {         
            // During the forge teaching step, the horizontal prompt is attached to the row that
            // was just selected.
            Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(selectedItem.gameObject, 300, Assets.GameLogic.GameModules.TeachingModule.showMode._right, 0, Assets.GameLogic.GameModules.TeachingModule.ArrowLocation.noSpecify);
            manager.setHorizonText(Localization.GetString("teach_click"));
        }
    }

    /// <summary>
    /// Adds clones of the row prefab until there are count children, then removes children from the
    /// end. After AddChild, the new child is placed 85 units below the one before it, so the third
    /// child sits at y = -170. DestroyImmediate is used because the loop re-reads childCount;
    /// Unity's deferred Destroy would leave the count unchanged and never end the loop. Callers
    /// then use GetChild at once.
    /// </summary>
    private void ResetEquipCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject g = NGUITools.AddChild(gameObject, equipItem);
            g.transform.localPosition = new Vector3(0, -85 * (transform.childCount - 1), 0);
        }
        while (count < transform.childCount)
        {
            GameObject g = transform.GetChild(transform.childCount - 1).gameObject;
            DestroyImmediate(g);
        }

        UIDraggablePanel draggablePanel = GetComponent<UIDraggablePanel>();
        // Scrolls the draggable panel back to its start after the content size changes.
        draggablePanel.ResetPosition();
    }

    /// <summary>
    /// Redraws only the first row whose bound equip is the same object. Nothing happens when no row
    /// matches.
    /// </summary>
    public void RefreshEquip(Assets.GameLogic.GameModules.PackModule.EquipObj equip)
    {
        AssembleEquipItem[] items = transform.GetComponentsInChildren<AssembleEquipItem>();
        foreach (AssembleEquipItem item in items)
        {
            if (item.Equip == equip)
            {
                item.ShowEquip(equip);
                return;
            }
        }
    }

    public void Clear()
    {
        // Removing every row empties the column and resets its scroll position.
        ResetEquipCount(0);
    }
}
