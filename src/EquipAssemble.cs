/*
 * Root of the assemble screen. It holds the role list, equip list and assemble view, and exposes
 * itself through a static Instance that those parts use to reach one another. Opening the UI block
 * refreshes the role list, which in turn fills the equip list and view. It also refreshes the
 * recommendation label and the inlay button's visibility, then clears the manager's navigation
 * flags. Closing the block moves the teaching prompt on when it is at the assemble step.
 */
using UnityEngine;
using Assets.Core;

public class EquipAssemble : MonoBehaviour
{

    public AssembleRoleList RoleList;
    public AssembleEquipList EquipList;
    public EquipAssembleView AssembleView;
    public UILabel RecomLabel;
    public GameObject InlayButton;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to a live screen only between those
    /// calls.
    /// </summary>
    public static EquipAssemble Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            RoleList.RefreshView();
            RefreshRecom();
            NGUITools.SetActive(InlayButton, Assets.Core.Module<Assets.GameLogic.GameModules.DailyGoalModule.DailyGoalManager>.Instance.IsItemAvailable(24));
            // The flags are cleared only after RoleList.RefreshView, because that method reads
            // NavingToMap to restore the choice made before navigating to a map. Clearing them
            // first would lose that choice.
            Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.Naving = false;
            Assets.Core.Module<Assets.GameLogic.GameModules.EquipModule.EquipManager>.Instance.NavingToMap = false;
        }
        else
        {
            Assets.GameLogic.GameModules.TeachingModule.TeachingManager manager = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
            if (manager.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._assemble)
            {
                manager.UpdatePrompt();
            }
        }
    }

    public void RefreshView()
    {
        RoleList.RefreshView();
    }

    /// <summary>
    /// The close-button prompt is shown only at the assemble teaching step, and only if a child
    /// named btn_Close exists.
    /// </summary>
    public void RefeshTeach()
    {
        Transform closebtn = Assets.Core.Helper.WelnoRio.GetChildRecursively(gameObject, "btn_Close");
        Assets.GameLogic.GameModules.TeachingModule.TeachingManager manager = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
        if (manager.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._assemble && closebtn!=null)
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(closebtn.gameObject, 130, Assets.GameLogic.GameModules.TeachingModule.showMode._left, 0, Assets.GameLogic.GameModules.TeachingModule.ArrowLocation.noSpecify);
            manager.setHorizonText(Localization.GetString("teach_close"));

        }
    }
    
    /// <summary>
    /// The matching row is redrawn first, then the assemble view, so both show the equip's current
    /// data.
    /// </summary>
    public void RefreshEquip(Assets.GameLogic.GameModules.PackModule.EquipObj equip)
    {
        EquipList.RefreshEquip(equip);
        AssembleView.ShowPanel();
    }

    private void RefreshRecom()
    {
        // Fills the label with the recommendation text for the Forge type.
        RecomLabel.text = RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Forge);
    }

    /// <summary>
    /// The inlay screen opens only when the inlay manager allows it. Otherwise a localized warning
    /// is shown.
    /// </summary>
    private void OpenInlayUI()
    {
        if (Assets.Core.Module<Assets.GameLogic.GameModules.InlayModule.InlayManager>.Instance.CanUIOpen())
        {
            MainUI.Instance.ShowUIBlock("InlayUI", true);
        }
        else
        {
            UIMsgCenter.Warning(Localization.GetString("inlay_nowear"));
        }
    }

}
