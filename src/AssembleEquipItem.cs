/*
 * Displays one equipment row in the assemble list and tracks the selected row through a static
 * field that every row shares. ShowEquip binds an equip object and fills the icon, the
 * quality-coloured name, the level and the shortened price. A click calls Select(true). That
 * deselects the previous row and highlights this one. When the equip manager is already on the
 * Forge entrance, it also writes this equip and a matching drawing into the manager. It then asks
 * the assemble view to redraw, and it moves the teaching prompt on when the forge step is active.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;

public class AssembleEquipItem : MonoBehaviour
{
    public UISprite Icon;
    public UILabel EquipName;
    public UILabel Level;
    public UILabel Price;
    public string NormalBG;
    public string SelectedBG;
    public UISprite BGSprite;
    public UISprite CheckerSprite;

    /// <summary>
    /// Bound by ShowEquip. AssembleEquipList.RefreshEquip finds a row by comparing this reference
    /// with the equip it is given.
    /// </summary>
    public Assets.GameLogic.GameModules.PackModule.EquipObj Equip { get; set; }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowEquip(Assets.GameLogic.GameModules.PackModule.EquipObj equip)
    {
        Equip = equip;
        Icon.spriteName = Assets.GameLogic.GameModules.PackModule.PackObjManager.GetItemIcon(equip.Data.iconID);
        EquipName.color = Assets.GameLogic.GameDefines.QualityTextColor(equip.Data.quality);
        EquipName.text = equip.Data.name;
        Level.text = Assets.Core.Helper.WelnoRio.GetEquipColor("Lv. ", equip.Level);
        // The price comes from the manager's GetForeMoney, given the equip level and its base rank
        // cast to byte. The result is cast to uint before it is shortened for display.
        Price.text = Assets.Core.Helper.WelnoRio.ShortenNumberString((uint)Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetForeMoney(equip.Level,(byte)equip.EquipBaseData.rank));
    }

    /// <summary>
    /// Shared by every row, so at most one row is remembered as selected. It outlives list
    /// rebuilds, which is what lets AssembleEquipList.ResetListOnBagContainerChg reselect it.
    /// </summary>
    public static AssembleEquipItem Selected;

    void OnClick()
    {
        Select(true);
    }

    public void Select(bool selected)
    {
        if (selected)
        {
            // The old row is cleared first so the static field refers to a single row. The current
            // row is skipped so its highlight is not reset just before it is set again.
            if (Selected != null && Selected != this)
            {
                Selected.Select(false);
            }
            Selected = this;

            BGSprite.spriteName = SelectedBG;
            CheckerSprite.enabled = true;

            Assets.GameLogic.GameModules.EquipModule.EquipManager manager = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance;
            // Equip data reaches the manager only on the Forge entrance. Any other entrance is
            // switched to Forge without updating CurrentDrawing or Equip, so the view redraws with
            // the manager's earlier values and the next selection writes this row's data.
            if (manager.Entrance == Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.Forge)
            {
                // The role list's selected cell decides the open type: a character cell gives
                // wearEquip, and the bag cell gives bag.
                manager.CurrentOpenType = EquipAssemble.Instance.RoleList.SelectedRole() ? EquipAssembleView.OpenType.wearEquip : EquipAssembleView.OpenType.bag;
                // This can be null when no usable drawing upgrades this equip.
                manager.CurrentDrawing = GetDrawing(Equip);
                manager.Equip = Equip;
            }
            else
            {
                manager.Entrance = Assets.GameLogic.GameModules.EquipModule.EquipManager.EntranceType.Forge;
            }
            EquipAssemble.Instance.AssembleView.ShowPanel();

            Assets.GameLogic.GameModules.TeachingModule.TeachingManager manager2 = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
            if (manager2.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._forge)
            {
                GameObject ui = EquipForge.Instance.ForgePanel.gameObject;
                // The forge button is looked up by name anywhere under the forge panel, and the
                // prompt is attached to it.
                GameObject comeOnBtn = Assets.Core.Helper.WelnoRio.GetChildRecursively(ui, "ForgeBtn").gameObject;
                Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(comeOnBtn, 170, Assets.GameLogic.GameModules.TeachingModule.showMode._right, 0, Assets.GameLogic.GameModules.TeachingModule.ArrowLocation.noSpecify);
                manager2.setHorizonText(Localization.GetString("teach_5click"));
            }
        }
        else
        {
            // The static field is cleared only when it still refers to this row, so deselecting a
            // stale row leaves another row's selection intact.
            if (Selected == this)
            {
                Selected = null;
            }
            BGSprite.spriteName = NormalBG;
            CheckerSprite.enabled = false;
        }
    }

    /// <summary>
    /// Walks the bag's drawings in order and returns the first one that passes CheckLevel, has
    /// assemble data, and whose assemble preID equals this equip's data ID. Drawings with TimeFlag
    /// 1 that CheckItemTime accepts are skipped and the search goes on. For example, with drawings
    /// A (level check fails), B (matches, TimeFlag 1, CheckItemTime true) and C (matches, TimeFlag
    /// 0), it returns C. It returns null when nothing qualifies.
    /// </summary>
    private Assets.GameLogic.GameModules.PackModule.ItemObj GetDrawing(Assets.GameLogic.GameModules.PackModule.EquipObj equip)
    {
        List<Assets.GameLogic.GameModules.PackModule.ItemObj> data = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.GetDrawingDict(); 
        foreach (Assets.GameLogic.GameModules.PackModule.ItemObj drawing in data)
        {
            bool ordered = Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.CheckLevel(drawing);
            if (ordered && Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetAssembleData(drawing.Data.ID) != null && equip.Data.ID == Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.GetAssembleData(drawing.Data.ID).preID)
            {
                if (drawing.TimeFlag == 1 && Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.CheckItemTime(drawing))
                {
                    continue;
                }
                return drawing;
            }
        }
        return null;
    }
}
