/*
 * Drives the paged item bag grid. Start binds to the ItemBag module's container and the page
 * controller, and OnUIToggle subscribes RefreshView to container changes only while the UI block
 * is open, so Start has to run before the first toggle. RefreshView fills the unlocked slots,
 * locks the rest up to MaxBagCapacity and, during the bag teaching step, points a prompt at the
 * first equipment the current role can wear; OnPageChange and onPageDragging then show or hide
 * that prompt. UnlockCell prices extra slots in gold and, through message-box callbacks, either
 * opens recharge or asks ItemBag to enlarge the pack.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.TeachingModule;
using CProto;
using UnityEngine;

public class ItemBagView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no bag view exists.
    /// </summary>
    public static ItemBagView Instance;

    public CellPages BagPages;
    public ScrollPageController PageController;

    private PackObjContainer.ContainerChangeEventHandler _changeEventHandler;
    private PackObjContainer _container;
    private ScrollPageController.PageChange _pageChangeEvent;
    private ScrollPageController.DragStart _pageDraggingEvent;
    /// <summary>
    /// Prefab cloned by PlayEffect; it needs a TweenRotation component, whose finish callback
    /// destroys the clone.
    /// </summary>
    public GameObject _effect;

    /// <summary>
    /// When true, RefreshView no longer places the bag teaching prompt; there is no getter.
    /// </summary>
    private bool _isLearned = false;
    public bool isLearned
    {
        set
        {
            _isLearned = value;
        }
    }

    public PackObjContainer Container
    {
        get { return _container; }
    }

    /// <summary>
    /// Slot index that received the teaching prompt in the last RefreshView; OnPageChange uses it
    /// to show the prompt only on the page holding that slot.
    /// </summary>
    private int promptIdx = 0;

    /// <summary>
    /// Whether UnlockCell asks for confirmation before enlarging; reloaded from
    /// GameSettingModule.BagHint each time the view opens and written back by OnEnsureEnlarge.
    /// </summary>
    private bool _isHint = true;
    /// <summary>
    /// 道具背包扩展提示标志
    /// </summary>
    public bool Hint
    {
        set { _isHint = value;}
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
        // Removing a handler that is not subscribed does nothing, so this also covers a view that
        // was closed before being destroyed.
        _container.ContainerChangeEvent -= _changeEventHandler;
        _changeEventHandler = null;

        PageController.PageChangeEvent -= _pageChangeEvent;
        PageController.DragStartEvent -= _pageDraggingEvent;
    }

    void Start()
    {
        _changeEventHandler = new PackObjContainer.ContainerChangeEventHandler(RefreshView);
        _container = Module<ItemBag>.Instance.Container;

        // The page handlers are only hooked up when a controller is assigned.
        if (PageController)
        {
            _pageChangeEvent = new ScrollPageController.PageChange(OnPageChange);
            PageController.PageChangeEvent += _pageChangeEvent;
            _pageDraggingEvent = new ScrollPageController.DragStart(onPageDragging);
            PageController.DragStartEvent += _pageDraggingEvent;
        }
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            RefreshView();
            // Subscribed after the first refresh, so later container changes redraw the grid only
            // while the bag is open.
            _container.ContainerChangeEvent += _changeEventHandler;

            _isHint = Module<GameSettingModule>.Instance.BagHint;
        }
        else
        {
            _container.ContainerChangeEvent -= _changeEventHandler;

            // On close during the bag teaching step, the character view's prompt is closed if a
            // btn_Close child exists and that view is showing.
            if (Module<TeachingManager>.Instance.Prompt == PromptType._bag)
            {
                Transform closeTr = Assets.Core.Helper.WelnoRio.GetChildRecursively(this.gameObject, "btn_Close");
                if (closeTr != null)
                {
                    if (CharactorView.Instance.isShow == true)
                    {
                        CharactorView.Instance.closePrompt();
                    }
                }
            }
        }
    }

    public void RefreshView()
    {
        // Objects.Length is taken as the number of unlocked slots: indices below it show their
        // object, indices from it up to MaxBagCapacity are locked.
        int validCount = _container.Objects.Length;

        // The grid always holds MaxBagCapacity cells, locked ones included, and the page
        // controller is resized to match.
        BagPages.SetCellCount(ItemBag.MaxBagCapacity);
        PageController.ResetPageCount(BagPages.PageCount);

        // Keeps the teaching prompt to at most one slot per refresh, the first one that qualifies.
        bool isHit = false;

        for (int i = 0; i < validCount; ++i)
        {
            ItemBagCell cell = BagPages.GetCell(i) as ItemBagCell;
            PackObject obj = _container.GetObject(i);
            // Without a current role the slot is skipped entirely, so its cell is not reset
            // either.
            if (CharactorView.Instance.GetCurrentRole() == null)
                continue;
            int occupation = CharactorView.Instance.GetCurrentRole().RoleBaseInfo.ocupation;
            if (cell)
            {
                cell.Reset(obj);
                if (obj is EquipObj)
                {
                    EquipObj equip = obj as EquipObj;
                    bool isUse = equip.CanEquip(occupation, false); 
                    if (isUse && _isLearned == false)
                    {
                        TeachingManager teach = TeachingManager.Instance;
                        if (teach.Prompt == PromptType._bag && isHit == false)
                        {
                            promptIdx = i;
                            // The slot's position within each group of four picks the arrow side:
                            // 5 % 4 = 1 puts the prompt to the right, 6 % 4 = 2 to the left.
                            int temp = promptIdx % 4;
                            showMode showm = showMode._right;
                            if (temp >= 2)
                                showm = showMode._left;
                            Module<TeachingManager>.Instance.showHorizonPrompt(cell.gameObject, 140, showm, 0, ArrowLocation.noSpecify);
                            teach.setHorizonText(Localization.GetString("teach_bag_bag"));
                            // Records on BagController that this view has shown its prompt.
                            BagController.Instance.IsInBagVirePrompted = true;
                            isHit = true;
                        }
                    }
                }
            }
        }
        for (int i = validCount; i < ItemBag.MaxBagCapacity; ++i)
        {
            ItemBagCell cell = BagPages.GetCell(i) as ItemBagCell;
            if (cell)
            {
                cell.LockCell();
            }
        }
    }

    public void SelectLock(int lastIndex, bool select)
    {
        int validCount = _container.Objects.Length;
        // Marks or unmarks locked cells from the first locked slot through lastIndex inclusive;
        // with 20 unlocked slots and lastIndex 22, cells 20, 21 and 22 change.
        for (int i = validCount; i <= lastIndex; ++i)
        {
            ItemBagCell cell = BagPages.GetCell(i) as ItemBagCell;
            if (cell)
            {
                cell.Select(select);
            }
        }
    }

    /// <summary>
    /// 解锁格子
    /// </summary>
    /// <param name="index">Index.</param>
    public void UnlockCell(int index)
    {
        // Highlights the slots being bought while a dialog is up; OnEnsureEncharge and
        // OnEnsureEnlarge clear it again.
        SelectLock(index, true);

        int validCount = _container.Objects.Length;
        // 计算花费金砖数
        int costGold = 0; // 花费的金砖总数
        // Slot i costs (i - InitBagCapacity + 1) * 2 gold, so buying the first three slots past
        // the initial capacity costs 2 + 4 + 6 = 12.
        for (int i = validCount; i <= index; ++i)
        {
            costGold += (i - ItemBag.InitBagCapacity + 1) * 2; // 计算要花费的金砖数 个性化要求
        }
        // From here on this holds the number of slots being bought, which the messages show.
        validCount = index - validCount + 1;
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        // Too little gold offers a recharge; otherwise a confirmation with a checkbox is shown
        // while hints are on, or the pack is enlarged at once.
        if (player.GetAttribute(CONSTANT.LIFEATT_GOLD) < costGold)
        {
            UIMsgCenter.MsgBox(string.Format(Localization.GetString("bag_unlock_nomoney"), validCount, costGold), UIMsgBox.ButtonType.YESNO
                                                , OnEnsureEncharge, index,
                                                Localization.GetString("consume_encharge"), null, null);
        }
        else if (_isHint)
        {
            UIMsgCenter.MsgBox(
                string.Format(Localization.instance.Get("bag_unlock_ensure"), validCount, costGold),
                UIMsgBox.ButtonType.YESNO_CHECK,
                OnEnsureEnlarge, index,
                null, null, null);
        }
        else
        {
            // The argument is the new capacity, one past the clicked index.
            Module<ItemBag>.Instance.EnlargePack(index + 1);
        }
    }

    void OnEnsureEncharge(UIMsgBox.Result result)
    {
        // CustomData carries the clicked index passed to MsgBox, so the highlighted range is
        // cleared whatever the answer.
        SelectLock((int)result.CustomData, false);
        // Result ID 0 opens the Recharge UI block; any other answer only clears the highlight.
        if ((int)result.ResultID == 0)
        {
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }

    void OnEnsureEnlarge(UIMsgBox.Result result)
    {
        if ((int)result.ResultID == 0)
        {
            Module<ItemBag>.Instance.EnlargePack((int)result.CustomData + 1);
            // Ticking the box on confirm turns later confirmations off, declining turns them back
            // on, and either way the choice is saved to the settings module.
            _isHint = !result.Checked;
        }
        else
        {
            _isHint = true;
        }
        SelectLock((int)result.CustomData, false);
        Module<GameSettingModule>.Instance.BagHint = _isHint;
    }

    void OnSortoutClick()
    {
        Module<ItemBag>.Instance.SortOutBag();
    }

    /// <summary>
    /// 打开商店A类道具
    /// </summary>
    public void IsButtonA()
    {
         Module<CharacterManager>.Instance.IsButtonA = true; //判断是否是商店A类道具进入
         MainUI.Instance.ToggleUIBlock("ShopUI");
    }

    public void OnPageChange(int index)
    {
        TeachingManager teach = TeachingManager.Instance;
        if (teach.Prompt == PromptType._bag)
        {
            CellTable table = BagPages.GetPage(index);
            if (table != null)
            {
                // The prompt is visible only on the page holding promptIdx: with 16 cells per
                // page, page 1 covers slots 16 to 31, so promptIdx 20 shows it there.
                if (promptIdx >= index * table.MaxCellCount && promptIdx < (index + 1) * table.MaxCellCount)
                {
                    teach.enableHorizonPrompt(true, false);
                    return;
                }
                else
                {
                    teach.enableHorizonPrompt(false, true);
                    return;
                }
            }
        }
    }

    public void onPageDragging(bool bDrag)
    {
        TeachingManager teach = TeachingManager.Instance;
        if (teach.Prompt == PromptType._bag)
        {
            // Any drag hides the prompt; OnPageChange decides whether to show it again.
            teach.enableHorizonPrompt(false, true);
        }
    }

    public bool Opened()
    {
        UIBlock block = this.GetComponent<UIBlock>();
        return block.Opened;
    }

    public void HintTips(string tips)
    {
        NotifyInfo notifyinfo = new NotifyInfo();
        notifyinfo = new NotifyInfo();
        notifyinfo.type = NotifyType._string;
        notifyinfo.notifyString = tips;
        // Queues the text as a plain string notification in the message module.
        Module<MessageModule>.Instance.MessageMgr.addNotifyString(notifyinfo);
    }

    public void PlayEffect(int nItemPos)
    {
        ItemBagCell tempCell = BagPages.GetCell(nItemPos) as ItemBagCell;
        // Does nothing when the index has no bag cell.
        if (tempCell)
        {
            // The effect is parented to this view and placed at a fixed offset from the cell's
            // local position.
            GameObject go = NGUITools.AddChild(this.gameObject, _effect);
            go.transform.localPosition = new Vector3(tempCell.gameObject.transform.localPosition.x - 180f, tempCell.gameObject.transform.localPosition.y + 190f, -20f);

            TweenRotation tempRotation = go.GetComponent<TweenRotation>();
            // When the rotation tween finishes it calls FinishAnimation on this object, which
            // destroys the clone.
            tempRotation.eventReceiver = this.gameObject;
            tempRotation.callWhenFinished = "FinishAnimation";
        }
    }

    void FinishAnimation(UITweener tween)
    {
        Destroy(tween.gameObject);
    }
}
