/*
 * Shows the selected equip's current and next-level stat, its gold and crystal forge costs and its
 * success rate, and sends forge requests through EquipManager. A one-key mode repeats forging.
 * OneKeyForge starts it, ForgeSuccess triggers the next forge and ForgeFalse ends it, and every
 * failed check or list change calls ForgeFalse. SelectNextItem moves the target to the next item
 * that can still be forged. It searches the rest of the equip list, then later roles' wear
 * containers, then the bag, keeping row indices in the same order EquipList builds them.
 */
using UnityEngine;
using System.Collections.Generic;
using CProto;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.TeachingModule;


public class ForgePanel : MonoBehaviour {
    public UISprite Icon;
    public UILabel EquipName;
    public UISprite Indicatior;
    public UILabel Effect;
    public UILabel AdditionEffect;
    public UILabel SucessRate;

    public UILabel CostGold;
    public UILabel CostCrystal;
    public UICheckbox UseMoney;
    public UIDisableButton ForgeBtn;
    public UIDisableButton OneForgeBtn;
    public GameObject EffectRoot;
    public GameObject EffectPrefab;
    public UILabel CDCount;
    public UILabel ForgeBtnLabel; 
    public BoxCollider ForgeBox;
    public UILabel OneKeyForgeLabel; 

    /// <summary>
    /// When set, each ForgeSuccess call starts another forge. ForgeFalse clears it through
    /// OneKeyForge.
    /// </summary>
    private bool _isOneKey = false;
    private EquipObj _equip = null;
    /// <summary>
    /// Chooses which currency OnForgeClick checks and is passed to ForgeEquip. The OnUseGold and
    /// OnUseCrystal toggles set it.
    /// </summary>
    private bool _useCrystal = false;
    private bool _notifyUseMoney = true;
    private bool _notifyCoolDown = true;

    /// <summary>
    /// Counts down on every DoForge. The forge lesson prompt moves to the close button once it is 1
    /// or less at the check.
    /// </summary>
    private short promptCount = 5;

    /// <summary>
    /// Setting this changes only the flag. The button label and ForgeBox are updated by Reset or
    /// OneKeyForge.
    /// </summary>
    public bool IsOneKey {
        get { return _isOneKey; }
        set { _isOneKey = value; }
    }


    /// <summary>
    /// Points the panel at equip and redraws the name, stat preview, costs and button states.
    /// EquipItem.Select and RefreshEquip call it.
    /// </summary>
    public void Reset(EquipObj equip) {
        _equip = equip;

        // Clear deactivates the panel, so the next selection turns it back on.
        if (!gameObject.active) {
            gameObject.SetActiveRecursively(true);
        }
        Icon.spriteName = PackObjManager.GetItemIcon(equip.Data.iconID);
        EquipName.color = GameDefines.QualityTextColor(equip.Data.quality);
        EquipName.text = equip.Data.name;

        EquipName.text += "    [D7CA00]Lv. " + equip.Level;
        
        // Only the first positive stat is shown, checked in the order attack, skill attack,
        // physical defence, magic defence, skill defence, HP. The current value is base +
        // levelPlus × Level and the next value uses Level + 1: attack 20, levelPlus 5, Level 3
        // shows +35 now and +40 next. If no stat is positive, both labels keep their previous
        // text.
        if (equip.EquipBaseData.attack > 0) {
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("tips_attack") + "+" + (equip.EquipBaseData.attack + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("tips_attack") + "+" + (equip.EquipBaseData.attack + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        else if (equip.EquipBaseData.skillAttack > 0) {
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("role_skillAttack_short") + "+" + (equip.EquipBaseData.skillAttack + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("role_skillAttack_short") + "+" + (equip.EquipBaseData.skillAttack + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        else if (equip.EquipBaseData.physicalDef > 0) { 
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("role_physicDef_short") + "+" + (equip.EquipBaseData.physicalDef + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("role_physicDef_short") + "+" + (equip.EquipBaseData.physicalDef + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        else if (equip.EquipBaseData.magicDef > 0) {
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("role_magicDef_short") + "+" + (equip.EquipBaseData.magicDef + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("role_magicDef_short") + "+" + (equip.EquipBaseData.magicDef + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        else if (equip.EquipBaseData.skillDef > 0) {
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("role_skillDef_short") + "+" + (equip.EquipBaseData.skillDef + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("role_skillDef_short") + "+" + (equip.EquipBaseData.skillDef + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        else if (equip.EquipBaseData.HP > 0) {
            Effect.text = Localization.GetString("equip_effectcur") + Localization.GetString("role_life") + "+" + (equip.EquipBaseData.HP + equip.EquipBaseData.levelPlus * equip.Level);
            if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
                AdditionEffect.text = Localization.GetString("equip_maxlevel");
            }
            else {
                AdditionEffect.text = Localization.GetString("equip_effectadd") + "[E05C1D]" + Localization.GetString("role_life") + "+" + (equip.EquipBaseData.HP + equip.EquipBaseData.levelPlus * (equip.Level + 1));
            }
        }
        // The indicator shows only while another forge level is possible.
        Indicatior.enabled = equip.Level < equip.EquipBaseData.maxForgeLevel;

        Player player = Module<CharacterManager>.Instance.MasterPlayer();

        int foreMoney = Module<EquipManager>.Instance.GetForeMoney(equip.Level, (byte) equip.EquipBaseData.rank);
        CostGold.text = WelnoRio.ShortenNumberString((uint)foreMoney);
        // Red marks a cost the player cannot pay. The gold cost is compared with LIFEATT_COPPER
        // and the crystal cost below with LIFEATT_GOLD.
        CostGold.color = (long)player.GetAttribute(CONSTANT.LIFEATT_COPPER) >= foreMoney ? Color.white : Color.red;
        
        int forecrystial = Module<EquipManager>.Instance.GetForeCrystal(equip.Level, (byte) equip.EquipBaseData.rank);
        CostCrystal.text = WelnoRio.ShortenNumberString((uint)forecrystial);
        CostCrystal.color = (long)player.GetAttribute(CONSTANT.LIFEATT_GOLD) >= forecrystial ? Color.white : Color.red;
        
        if (_equip.Level >= _equip.EquipBaseData.maxForgeLevel) {
            ForgeBtn.EnableButton(false, Localization.GetString("equip_maxlevel"));
            OneForgeBtn.EnableButton(false, null);
        }
        else {
            ForgeBtn.EnableButton(true, null);
            OneForgeBtn.EnableButton(true, null);

            // During one-key forging ForgeBox stays off, so the forge button cannot be clicked
            // into the running chain. OneKeyForge turns it back on when the mode ends.
            if (_isOneKey) {
                ForgeBox.enabled = false;
            }
        }

        if (_isOneKey) {
            OneKeyForgeLabel.text = Localization.GetString("equip_forge_stoponekey");
        }
        else {
            OneKeyForgeLabel.text = Localization.GetString("equip_forge_onekey");
        }
    }

    /// <summary>
    /// The rate is floor(115 − Level × BaseForgeSuccessRate / 100), clamped to 0–100. With
    /// BaseForgeSuccessRate 500, Level 3 gives 100% and Level 10 gives 65%. While paying money is
    /// checked the label reads 100%, and the option is unchecked when the base rate already reaches
    /// 100.
    /// </summary>
    private void RefreshSucessRate() {
        if (_equip == null) {
            SucessRate.text = string.Empty;
            return;
        }
     
        int sucessRate = (int)(Mathf.Floor(115 - _equip.Level * GameDefines.CSConfig.BaseForgeSuccessRate / 100f));
        sucessRate = Mathf.Clamp(sucessRate, 0, 100);
        if (UseMoney.isChecked) {
            SucessRate.text = "100%";
            if (sucessRate >= 100) {
                UseMoney.isChecked = false;
            }
        }
        else if (_equip != null) {
            SucessRate.text = sucessRate + "%";
        }
    }

    private void EnchargeMoney(UIMsgBox.Result result) {
        if (result.ResultID == UIMsgBox.ResultID.YES) {
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }

    /// <summary>
    /// Serves as both the click handler and each one-key step. It refuses at max level, then checks
    /// the chosen currency against the next forge cost and forges only if that can be paid. Each
    /// refusal calls ForgeFalse first, so a one-key chain stops at the first forge it cannot
    /// afford.
    /// </summary>
    private void OnForgeClick() {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        if (_equip.Level >= _equip.EquipBaseData.maxForgeLevel) {
            ForgeFalse();
            UIMsgCenter.Warning(Localization.GetString("equip_maxlevel"));
            return;
        }

        // Check resource
        if (!_useCrystal && (long)player.GetAttribute(CONSTANT.LIFEATT_COPPER) < Module<EquipManager>.Instance.GetForeMoney(_equip.Level, (byte)_equip.EquipBaseData.rank)) {
            ForgeFalse();

            // Without enough gold, a welfare offer is shown when the benefit module reports it
            // open; otherwise a plain warning appears.
            if (Module<Assets.GameLogic.GameModules.BenefitModule.BenefitModule>.Instance.CheckWelfareOpen()) {
                UIMsgCenter.MsgBox(Localization.GetString("equip_forge_nogold"), UIMsgBox.ButtonType.YESNO, OnNoGold, null, Localization.GetString("equip_forge_welfare"), null, null);
            } else {
                UIMsgCenter.Warning(Localization.GetString("equip_forge_nogold_notify"));
            }
            return;
        }
        else if (_useCrystal && (long)player.GetAttribute(CONSTANT.LIFEATT_GOLD) < Module<EquipManager>.Instance.GetForeCrystal(_equip.Level, (byte)_equip.EquipBaseData.rank)) {
            ForgeFalse();
            UIMsgCenter.MsgBox(Localization.GetString("equip_forge_nocrystal"), UIMsgBox.ButtonType.YESNO, OnNoCrystal, null, Localization.GetString("equip_forge_buy"), null, null);
            return;
        }

        DoForge();
    }

    private void DoForge() {
        // Sends the request for the selected role and this equip's slot position. The result is
        // not handled here; ForgeSuccess continues a one-key chain whenever it is called.
        Module<EquipManager>.Instance.ForgeEquip(EquipForge.Instance.RoleList.GetSelectedRoleID(), EquipForge.Instance.RoleList.SelectedRole(), _equip.Pos, _useCrystal);

        TeachingManager TM = Module<TeachingManager>.Instance;
        // promptCount is read before the decrement, giving 5, 4, 3, 2, 1 on successive forges. The
        // lesson therefore points at btn_Close from the fifth forge on.
        if (TM.Prompt == PromptType._forge && promptCount <= 1) {
            GameObject go = EquipForge.Instance.gameObject;
            if (go != null){
                TM.UpdatePrompt();
                Transform btn_close = WelnoRio.GetChildRecursively(go, "btn_Close");
                TM.showHorizonPrompt(btn_close.gameObject, 130, showMode._left, 0, ArrowLocation.noSpecify);
                TM.setHorizonText(Localization.GetString("teach_close"));
            }                
        }
        promptCount--;
    }

    /// <summary>
    /// Toggles one-key mode. Turning it on relabels the button to stop, disables ForgeBox and
    /// starts the first forge at once. Turning it off restores both.
    /// </summary>
    private void OneKeyForge() {
        _isOneKey = !_isOneKey;

        if (_isOneKey) {
            OneKeyForgeLabel.text = Localization.GetString("equip_forge_stoponekey");
            ForgeBox.enabled = false;
            OnForgeClick();
        }
        else {
            ForgeBox.enabled = true;
            OneKeyForgeLabel.text = Localization.GetString("equip_forge_onekey");
        }
        
    }

    private void OnUseGold(bool useGold) {
        _useCrystal = !useGold;
    }

    private void OnUseCrystal(bool useCrystal) {
        _useCrystal = useCrystal;
    }

    private void OnUseMoney() {
        if (UseMoney.isChecked) {
            // Uses the same formula as RefreshSucessRate, without clamping. Paying is declined
            // when the base rate already reaches 100.
            int sucessRate = (int)(Mathf.Floor(115 - _equip.Level * GameDefines.CSConfig.BaseForgeSuccessRate / 100f));
            if (sucessRate >= 100) {
                UIMsgCenter.MsgBox(Localization.GetString("equip_dont_use_money"), UIMsgBox.ButtonType.OK, gameObject, null, null, null, null);
                UseMoney.isChecked = false;
            }
        }
        RefreshSucessRate();
    }

    /// <summary>
    /// Confirmation callback: on YES it forges, and a ticked checkbox turns _notifyUseMoney off.
    /// </summary>
    private void OnEnsureForge(UIMsgBox.Result result) {
        if (result.ResultID == UIMsgBox.ResultID.YES) {
            if (result.Checked) {
                _notifyUseMoney = false;
            }
            DoForge();
        }
    }

    public void RefreshEquip(EquipObj equip) {
        if (_equip == equip) {                        
            Reset(equip);
        }
    }

    public void Clear() {
        if (gameObject.active) {
            gameObject.SetActiveRecursively(false);
        }
    }

    void OnEnable() {
        // Each effect is detached before Destroy because Destroy only takes effect at frame end.
        // Without detaching, childCount would never drop and the loop would not end.
        while (EffectRoot.transform.childCount > 0) {
            GameObject go = EffectRoot.transform.GetChild(0).gameObject;
            go.transform.parent = null;
            Destroy(go);
        }
    }

    /// <summary>
    /// Continues a one-key chain by trying the next forge. In manual mode it does nothing.
    /// </summary>
    public void ForgeSuccess() {
        if (_isOneKey) {
            OnForgeClick();
        }
    }

    /// <summary>
    /// Stops one-key mode through OneKeyForge, so the label and ForgeBox are restored too. In
    /// manual mode it does nothing.
    /// </summary>
    public void ForgeFalse() {
        if (_isOneKey) {
            OneKeyForge();
        }
    }

    public void ShowEffect() {
        // Exceptions from creating the effect are logged instead of thrown.
        try {
            GameObject effect = Instantiate(EffectPrefab) as GameObject;
            if (EffectRoot != null && effect != null) {
                effect.transform.parent = EffectRoot.transform;
                WelnoRio.SetLayer(effect, gameObject.layer);
                effect.transform.localPosition = Vector3.zero;
                effect.transform.localScale = Vector3.one;
            }
        }
        catch (System.Exception e) {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// On YES in the no-gold dialog, opens the welfare box.
    /// </summary>
    void OnNoGold(UIMsgBox.Result result) {
        if (result.ResultID == UIMsgBox.ResultID.YES) {
            Module<Assets.GameLogic.GameModules.BenefitModule.BenefitModule>.Instance.OpenWelfareBox();
        }
    }

    void OnNoCrystal(UIMsgBox.Result result) {
        if (result.ResultID == UIMsgBox.ResultID.YES) {
            MainUI.Instance.ShowUIBlock("Recharge",true);
        }
    }

    public bool IsMaxForgeLevel() {
        return IsMaxForgeLevel(_equip);
    }

    /// <summary>
    /// Also checks equips on other rows and in containers during the next-item search.
    /// </summary>
    private bool IsMaxForgeLevel(EquipObj equip) {
        if (equip.Level >= equip.EquipBaseData.maxForgeLevel) {
            return true;
        }

        return false;
    }




    /// <summary>
    /// Moves the forge target to the next item that can still be forged. It finds the current
    /// equip's row and scans the rows after it. If none qualifies, it walks the roles after the
    /// selected one, where the index just past the last role stands for the bag. Example: with rows
    /// [A, B(max), C] and A current, C is selected.
    /// </summary>
    public void SelectNextItem() {
        Transform items = EquipForge.Instance.EquipList.transform;
        int nextIndex = 0;
        for (int i = 0; i < items.childCount; i++) {
            EquipItem item = items.GetChild(i).GetComponent<EquipItem>();
            if (item.Equip == _equip) {
                // If the current equip is in no row, nextIndex stays 0 and the scan starts from
                // the first row.
                nextIndex = i + 1;
                break;
            }
        }

        for (; nextIndex < items.childCount; nextIndex++) {
            EquipItem nextItem = items.GetChild(nextIndex).GetComponent<EquipItem>();
            if (!IsMaxForgeLevel(nextItem.Equip)) {
                nextItem.Select(true);
                break;
            }
        }

        // Reached only when no later row qualified. The loop stops at the first role that yields
        // an item, or after trying the index equal to the cell count.
        if (nextIndex >= items.childCount) {
            int rolesIndex = EquipForge.Instance.RoleList.SelectedIndex;
            int rolesCount = EquipForge.Instance.RoleList.CellTable.CellCount;
            for (; rolesIndex < rolesCount; ) {
                int nextRolesIndex = rolesIndex + 1;
                if (SelectNextRoleItem(nextRolesIndex)) {
                    break;
                }

                rolesIndex = nextRolesIndex;
            }
        }
    }

    /// <summary>
    /// A roleIdx below roles.Count means that role's wear container. Exactly roles.Count means the
    /// bag, when one is set. Anything else returns false.
    /// </summary>
    private bool SelectNextRoleItem(int roleIdx) {
        List<Player> roles = EquipForge.Instance.RoleList.Players;
        PackObjContainer bagContainer = EquipForge.Instance.RoleList.BagContainer;
        if (roleIdx < roles.Count) {
            PackObjContainer container = roles[roleIdx].WearContainer;
            int equipIdx = GetFirstEquipNotForgeMax(container);
            if (equipIdx != -1) {
                SelectForgeItem(roleIdx, equipIdx);
                return true;
            }
        }
        else if (roleIdx == roles.Count && bagContainer != null) {
            int equipIdx = GetFirstEquipNotForgeMax(bagContainer);
            if (equipIdx != -1) {
                SelectForgeItem(roleIdx, equipIdx);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Switches the role cell, then selects the row, which redraws the panel through
    /// EquipItem.Select. OneKeyForge toggles the flag, so one-key forging restarts on the new item
    /// only if the flag is off at this point.
    /// </summary>
    private void SelectForgeItem(int roleIdx, int equipIdx) {
        IconCell cell = EquipForge.Instance.RoleList.CellTable.GetCell(roleIdx);
        if (IconCell.SelectedCell != null) {
            IconCell.SelectedCell.Select(false);
        }
        cell.Select(true);

        Transform items = EquipForge.Instance.EquipList.transform;
        EquipItem item = items.GetChild(equipIdx).GetComponent<EquipItem>();
        item.Select(true);

        OneKeyForge();
    }

    /// <summary>
    /// Returns a position counted over equip slots only, matching the row order in the equip list:
    /// for slots [empty, A(max), empty, B], A counts as 0 and B as 1, so 1 is returned. Returns -1
    /// when every equip is at max or there are none.
    /// </summary>
    private int GetFirstEquipNotForgeMax(PackObjContainer container) {
        int equipIdx = -1;
        for (int i = 0; i < container.Capacity; i++) {
            EquipObj obj = container.GetObject(i) as EquipObj;
            if (obj != null) {
                equipIdx++;
                if (!IsMaxForgeLevel(obj)) {
                    return equipIdx;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Hiding the panel stops any one-key chain.
    /// </summary>
    void OnDisable() {
        ForgeFalse();
    }
}
