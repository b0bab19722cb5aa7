/*
 * One row in the forge equip list: it shows an equip's icon, quality-coloured name, level and next
 * forge price. It keeps a single shared selection. Selecting a row points the forge panel at its
 * equip and, during the forge lesson, moves the teaching prompt to the forge button.
 */
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class EquipItem : MonoBehaviour {
    public UISprite Icon;
    public UILabel EquipName;
    public UILabel Level;
    public UILabel Price;
    public string NormalBG;
    public string SelectedBG;

    public UISprite BGSprite;
    public UISprite CheckerSprite;

    public EquipObj Equip { get; set; }
    /// <summary>
    /// Shared by all rows, so at most one row is marked as selected.
    /// EquipList.ResetListOnBagContainerChg selects it again after a rebuild.
    /// </summary>
    public static EquipItem Selected;

    void Start() {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowEquip(EquipObj equip) {
        Equip = equip;
        Icon.spriteName = PackObjManager.GetItemIcon(equip.Data.iconID);

        EquipName.color = GameDefines.QualityTextColor(equip.Data.quality);
        EquipName.text = equip.Data.name;

        Level.text = WelnoRio.GetEquipColor("Lv. ", equip.Level);
        // The price is the gold cost of the next forge, taken from the same GetForeMoney call the
        // forge panel uses and shortened for display.
        Price.text = WelnoRio.ShortenNumberString((uint) Module<EquipManager>.Instance.GetForeMoney(equip.Level, (byte)equip.EquipBaseData.rank));
    }
   
    void OnClick() {
        Select(true);

        // A manual pick stops any running one-key chain. Select on its own leaves the chain state
        // untouched.
        EquipForge.Instance.ForgePanel.ForgeFalse();
    }

    public void Select(bool selected) {
        if (selected) {
            if (Selected != null && Selected != this) {
                Selected.Select(false);
            }

            Selected = this;

            BGSprite.spriteName = SelectedBG;
            CheckerSprite.enabled = true;

            EquipForge.Instance.ForgePanel.Reset(Equip);

            TeachingManager TM = Module<TeachingManager>.Instance;

            if (TM.Prompt == PromptType._forge) {
                GameObject BG = EquipForge.Instance.ForgePanel.gameObject;
                
                GameObject forgeBtn = WelnoRio.GetChildRecursively(BG, "ForgeBtn").gameObject;
                Module<TeachingManager>.Instance.showHorizonPrompt(forgeBtn, 170, showMode._right, 0, ArrowLocation.noSpecify);

                TM.setHorizonText(Localization.GetString("teach_5click"));
            }
        }
        else {
            // Only clears the shared selection if this row holds it, so deselecting a stale row
            // cannot drop another row's selection.
            if (Selected == this) {
                Selected = null;
            }

            BGSprite.spriteName = NormalBG;
            CheckerSprite.enabled = false;
        }
    }
}
