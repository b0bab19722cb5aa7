/*
 * Hosts the equipment forging screen and ties together the role list, the equip list and the forge
 * panel placed on it. When the screen opens it refreshes the roles and the recommendation text,
 * and it shows the inlay shortcut only when a daily-goal check allows it. Closing the screen stops
 * any one-key forge chain and clears the forge teaching prompt. It also opens the inlay and
 * assemble screens, or shows a warning when their managers refuse.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.EquipModule;

public class EquipForge : MonoBehaviour {
    public RoleList RoleList;
    public EquipList EquipList;
    public ForgePanel ForgePanel;
    public UILabel RecomLabel;
    public GameObject InlayButton;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. EquipItem, EquipList and ForgePanel reach the role
    /// list, equip list and forge panel through it, so they need a live EquipForge.
    /// </summary>
    public static EquipForge Instance;

    void Awake() {
        Instance = this;
    }

    void OnDestroy() {
        Instance = null;
    }

    void Start() {
   
	}

	// Update is called once per frame
	void Update () {

    }

    public void OnUIToggle(UIBlock ui) {

        if (ui.Opened) {
            if (Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._inlay) {
                MainUI.Instance.ToggleUIBlock("InlayUI");
            }

            RoleList.RefreshView();
            // Clears the one-key flag directly, without the label and ForgeBox changes that
            // ForgeFalse makes.
            ForgePanel.IsOneKey = false;
            RefreshRecom();
            NGUITools.SetActive(InlayButton, Module<Assets.GameLogic.GameModules.DailyGoalModule.DailyGoalManager>.Instance.IsItemAvailable(24u));

        }
        else {
            // Closing the screen stops a running one-key chain first.
            ForgePanel.ForgeFalse();

            if (Module<TeachingManager>.Instance.Prompt == PromptType._forge) {
                Transform btn_Close = WelnoRio.GetChildRecursively(gameObject, "btn_Close");
                if (btn_Close != null) {
                    Module<TeachingManager>.Instance.closeHorizonPrompt(btn_Close.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Updates both the list row and the forge panel. The panel redraws only if it is showing this
    /// same equip object.
    /// </summary>
    public void RefreshEquip(Assets.GameLogic.GameModules.PackModule.EquipObj equip) {
        EquipList.RefreshEquip(equip);
        ForgePanel.RefreshEquip(equip);
    }

    void RefreshRecom() {
        RecomLabel.text = RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Forge);
    }

    void CloseUI() {
        ForgePanel.ForgeFalse();

        MainUI.Instance.ShowUIBlock("EquipForge", false);
    }

    void OpenInlayUI() {
        if (Module<InlayManager>.Instance.CanUIOpen()) {
            MainUI.Instance.ShowUIBlock("InlayUI", true);
        }
        else {
            UIMsgCenter.Warning(Localization.GetString("inlay_nowear"));
        }
    }

    void OpenAssembleUI() {
        if (Module<EquipManager>.Instance.CanAssembleUIOpen()) {
            MainUI.Instance.ShowUIBlock("EquipAssemble", true);
        } else {
            UIMsgCenter.Warning(Localization.GetString("assemble_nowear"));
        }
    }
    
}
