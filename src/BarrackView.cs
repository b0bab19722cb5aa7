/*
 * Drives the barrack screen: two tabs (can recruit and recruited), paged BarrackCell lists and the
 * buddy info panel. Opening through OnUIToggle sets the labels and button target, switches to the
 * can-recruit tab, shows the tavern button from level 16, and subscribes to the barrack change
 * event. Closing unsubscribes, resets IsAG, removes a teaching arrow from the close button and may
 * free memory. RefreshView does not rebuild any cells itself. Cells are filled in
 * OnCharacterReady, which picks the normal or the AG list builder.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.TeachingModule;

/// <summary>
/// UI 显示
/// 1.遍瓬可招募，遍瓬已招募，未招募颜色状态
/// 2.详情界面
/// </summary>
public class BarrackView : MonoBehaviour
{
    public CellPages BarrackPages;
    public ScrollPageController PageController;
    public BuddyInfo BuddyInfo;
    public BuddyWaitForDownload WaitForDown;
    public GameObject TavernBtn;
    public UIToggleButton BtnFunction;
    public UISprite CanRecruitBtnBG;
    public UISprite RecruitedBtnBG;
    public string BtnNormal;
    public string BtnHL;
    public UILabel BtnTavernLabel;

    private Barrack _barrack;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. BarrackCell reads it to find the OperateBtn.
    /// </summary>
    public static BarrackView Instance;

    /// <summary>
    /// Kept in a field so that the same delegate instance that was added with += can later be
    /// removed with -=.
    /// </summary>
    private Barrack.BarrackChange _barrackEvent;

    private enum BarrackViewState
    {
        CanRecruit,
        Recruited,
    }
    private BarrackViewState _viewState;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // OnUIToggle and both list builders use _barrack, so they depend on Start having run
        // first.
        _barrack = Module<BuddyManager>.Instance.Barrack;
        _barrackEvent = new Barrack.BarrackChange(RefreshView);
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            OnChangeInfo();
            // OnCanRecruitClick already calls RefreshView, so opening the screen refreshes twice,
            // counting the call further down.
            OnCanRecruitClick();

            GameObject master = Module<CharacterManager>.Instance.Master;
            Player playerMaster = master.GetComponent<Player>();
            uint serverLevel = playerMaster.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
            // Level 15 hides the tavern button and level 16 shows it.
            if (serverLevel >= 16)
            {
                TavernBtn.SetActiveRecursively(true);
            }
            else
            {
                TavernBtn.SetActiveRecursively(false);
            }
            if (BarrackCell.Selected != null)
            {
                BarrackCell.Selected.Select(false);
            }
            RefreshView();
            // Subscribes on every open, and every close unsubscribes, so the handler is attached
            // only while the screen is open.
            _barrack.BarrackChangeEvent += _barrackEvent;

        }
        else
        {
            //关闭时用的变量初始化处理
            Module<BuddyManager>.Instance.IsAG = false;
            _barrack.BarrackChangeEvent -= _barrackEvent;
            TeachingManager teachingManager = Module<TeachingManager>.Instance;
            // Cleanup for the _guild_antiaircraft teaching step: removes the "Teaching(Clone)"
            // object attached directly under btn_Close.
            if (teachingManager.Prompt == PromptType._guild_antiaircraft)
            {
                Transform closeTrans = WelnoRio.GetChildRecursively(this.gameObject, "btn_Close");
                if (closeTrans != null)
                {
                    Transform teachTrans = closeTrans.Find("Teaching(Clone)");
                    if (teachTrans != null)
                    {
                        if (teachTrans.parent == closeTrans)
                        {
                            Object.Destroy(teachTrans.gameObject);
                        }
                    }
                }
            }
            BuddyInfo.OnCloseView();
            // Unused assets are unloaded only when a low-memory warning is up or the device is
            // flagged as low-memory.
            if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
            {
                WelnoRio.UnloadUnuseAndGC();
            }
        }
    }

    void OnDestroy()
    {
        // Removing a delegate that is not subscribed leaves a C# event unchanged, so this is
        // harmless after a close has already unsubscribed.
        _barrack.BarrackChangeEvent -= _barrackEvent;
        Instance = null;
    }

    /// <summary>
    /// Used both as the barrack change handler and by the tab clicks. It hands this object to
    /// WaitForDown.CheckDownload and refreshes the master player's info.
    /// </summary>
    public void RefreshView()
    {
        WaitForDown.CheckDownload(gameObject);
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        BuddyInfo.OnMasterInfoChange(player);
    }

    /// <summary>
    /// Rebuilds the normal list. The can-recruit tab recomputes the available roles before reading
    /// them, while the recruited tab reads its list directly. Cells 0 to Count-1 get roles and the
    /// rest, up to MaxCellCount, are blanked.
    /// </summary>
    private void _RefreshView()
    {
        if (_barrack == null)
        {
            return;
        }
        List<BarrackRole> myBarrackRoles;
        if (_viewState == BarrackViewState.CanRecruit)
        {
            _barrack.ResetAvailableRole();
            myBarrackRoles = _barrack.GetCanRecuitRoles();
        }
        else
        {
            myBarrackRoles = _barrack.GetRecuitedRoles();
        }
        // The cell count is set first because PageController reads the PageCount that this count
        // produces.
        BarrackPages.SetCellCount(myBarrackRoles.Count);
        PageController.ResetPageCount(BarrackPages.PageCount);

        int i = 0;
        foreach (BarrackRole role in myBarrackRoles)
        {
            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(role);

                //教学系统
                TeachingManager teachingManager = Module<TeachingManager>.Instance;
                // The teaching pointer goes only on cell 0, the first role in the list.
                if (teachingManager.Prompt == PromptType._barrack
                && i == 0)
                {
                    Module<TeachingManager>.Instance.showHorizonPrompt(cell.gameObject, 160, showMode._right);
                    teachingManager.setHorizonText(Localization.GetString("teach_barack_select"));
                }

            }
            // i advances even when a cell is missing, so role index and cell index stay equal.
            i++;
        }

        // Continues from where the roles ended. With 5 roles and MaxCellCount 8, for example,
        // cells 5 to 7 are reset to null.
        for (; i < BarrackPages.MaxCellCount(); i++)
        {
            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(null);
            }
        }

        BuddyInfo.RefreshBuddyInfo();
    }

    /// <summary>
    /// Same steps as _RefreshView, but the can-recruit tab draws on the AG role set. The recruited
    /// tab uses the same list as in normal mode.
    /// </summary>
    private void _AGRefreshView()
    {
        if (_barrack == null)
        {
            return;
        }

        List<BarrackRole> myBarrackRoles;
        if (_viewState == BarrackViewState.CanRecruit)
        {
            _barrack.ResetAGAvailableRole();
            myBarrackRoles = _barrack.GetAGCanRoles();
        }
        else
        {
            myBarrackRoles = _barrack.GetRecuitedRoles();
        }
        BarrackPages.SetCellCount(myBarrackRoles.Count);
        PageController.ResetPageCount(BarrackPages.PageCount);

        int i = 0;
        foreach (BarrackRole role in myBarrackRoles)
        {
            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(role);

                //教学系统
                TeachingManager teachingManager = Module<TeachingManager>.Instance;
                if (teachingManager.Prompt == PromptType._barrack
                && i == 0)
                {
                    Module<TeachingManager>.Instance.showHorizonPrompt(cell.gameObject, 160, showMode._right);
                    teachingManager.setHorizonText(Localization.GetString("teach_barack_select"));
                }

            }
            i++;
        }

        for (; i < BarrackPages.MaxCellCount(); i++)
        {
            BarrackCell cell = BarrackPages.GetCell(i) as BarrackCell;
            if (cell)
            {
                cell.Reset(null);
            }
        }

        BuddyInfo.RefreshBuddyInfo();
    }
    /// <summary>
    /// Each tab click clears the selection, swaps the two button sprites, sets the view state and
    /// refreshes.
    /// </summary>
    private void OnRecruitedClick()
    {
        if (BarrackCell.Selected != null)
        {
            BarrackCell.Selected.Select(false);
        }
        CanRecruitBtnBG.spriteName = BtnNormal;
        RecruitedBtnBG.spriteName = BtnHL;
        _viewState = BarrackViewState.Recruited;
        RefreshView();
    }

    private void OnCanRecruitClick()
    {
        if (BarrackCell.Selected != null)
        {
            BarrackCell.Selected.Select(false);
        }
        CanRecruitBtnBG.spriteName = BtnHL;
        RecruitedBtnBG.spriteName = BtnNormal;
        _viewState = BarrackViewState.CanRecruit;
        RefreshView();
    }

    /// <summary>
    /// Whichever of this method and OnChangeInfo runs last decides BtnFunction's target UI name.
    /// </summary>
    void OnCharacterReady()
    {
        if (Module<BuddyManager>.Instance.IsAG)
        {
            _AGRefreshView();
            BtnFunction.ToggleUIName = "AGShopUI";
        }
        else
        {
            _RefreshView();
            BtnFunction.ToggleUIName = "TavernUI";
        }
    }

    /// <summary>
    /// 是否显示在UI列表
    /// </summary>
    /// <returns></returns>
    public bool Opened()
    {
        // Reads the UIBlock on this object. Without one, GetComponent returns null and the
        // property access throws.
        UIBlock block = GetComponent<UIBlock>();
        return block.Opened;
    }

    /// <summary>
    /// Sets the function button label and target according to IsAG. OnUIToggle calls it before the
    /// tab is chosen.
    /// </summary>
    private void OnChangeInfo()
    {
        BuddyInfo.ChangeIconInfo();
        if (Module<BuddyManager>.Instance.IsAG)
        {
            BtnTavernLabel.text = Localization.GetString("armygroup_shop_title");
            BtnFunction.ToggleUIName = "AGShop";
        }
        else
        {
            BtnTavernLabel.text = Localization.GetString("mainui_tavern");
            BtnFunction.ToggleUIName = "callup";
        }
    }
}
