/*
 * Drives the tattoo bag screen, which holds a bag grid, a paged row of per-character tattoo
 * panels, and an upgrade cell with its cost label. OnUIToggle is the entry point. Opening resolves
 * the bag container, subscribes to bag and team changes, then rebuilds the characters, the bag
 * cells and the centered panel's table. Closing removes those subscriptions and zeros the
 * character count so that the next open rebuilds the panels. The bag's Objects length is used as
 * the number of unlocked cells, and the rest up to MaxBagCapacity are shown locked and bought
 * through UnlockCell. Drop slots reach the view through the static Instance set in Awake.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using CProto;
using Assets.GameLogic.GameModules.TattooModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core.Helper;
public class TattooBagView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, and drop slots read UpdateCell and GetCurrentRole
    /// through it.
    /// </summary>
    public static TattooBagView Instance;

    public CellPages BagPages;
    public GameObject MainInfoPanel;
    public GameObject PanelGrid;
    public TattooUpdateCell UpdateCell;
    public UILabel NeedLabel;
    public SoulChangeDropSlot Soul;
    public ScrollPageController PageController;
    public WearTattooTable WearTable;
    /// <summary>
    /// Hold the master player's soul force and the selected tattoo's remaining upgrade cost.
    /// RefreshNeedLabel caches them and OnUpgradeTattoo reads them, so they keep whatever the last
    /// refresh found.
    /// </summary>
    private int _soulForce;
    private int _needForce;
    /// <summary>
    /// Created on each open in InitialMethod, and the same instance is the one removed on close and
    /// in OnDestroy.
    /// </summary>
    private PackObjContainer.ContainerChangeEventHandler _changeEventHandler;
    private PackObjContainer.ContainerChangeEventHandler _tattooChangeEventHandler;
    private PackObjContainer _bagcContainer;
    private BuddyTeam.BuddyTeamChange _teamChangeEvent;
    public enum CellType
    {
        BagCell = 1,
        WearCell,
        UpCell,
        ConvertCell,
    }


    /// <summary>
    /// RefreshCharactorView compares it with buddies + 1 and rebuilds the panels only when the two
    /// differ, which is why closing sets it to 0.
    /// </summary>
    private int _characterCount = 1;

    /// <summary>
    /// Unlock pricing counts from this capacity, while the grid always shows MaxBagCapacity cells.
    /// </summary>
    private static int InitBagCapacity = 5;  // Tatto bag inital capacity
    private static int MaxBagCapacity = 20;  // Tatto bag max capacity


    public UILabel RecomLabel; // 购买推荐
    
    public PackObjContainer Container
    {
        get{return _bagcContainer;}
    }

    public Player currentPlayer
    {
        get { return GetCurrentRole(); }
    }

    /// <summary>
    /// Write-only switch for whether UnlockCell asks for confirmation.
    /// </summary>
    public bool Hint
    {
        set { _isHintEnlarge = value; }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Must run before the bag subscription in OnUIToggle, because it creates the handler and
    /// fetches the container that subscription uses.
    /// </summary>
    void InitialMethod()
    {
        if (PageController)
        {
            PageController.PageChangeEvent += OnPageChange;
        }

        //bag changes
        _changeEventHandler = new PackObjContainer.ContainerChangeEventHandler(RefreshBagView);

        _bagcContainer = Module<TattooModule>.Instance.TattooBag.BagContainer;

    }

    void OnDestroy()
    {
        Instance = null;

        if (_bagcContainer != null)
        {
            _bagcContainer.ContainerChangeEvent -= _changeEventHandler;
        }
        _changeEventHandler = null;

        if (_teamChangeEvent != null)
        {
            if (Module<BuddyManager>.Instance != null)
            {
                Module<BuddyManager>.Instance.BuddyTeam.BuddyTeamChangeEvent -= _teamChangeEvent;
                _teamChangeEvent = null;
            }
        }
    }

    bool _isHintEnlarge = true;
    bool _isHintCharge = true;
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            InitialMethod();

            //监视bag 变动
            _bagcContainer.ContainerChangeEvent += _changeEventHandler;

            // Loads the persisted preference, which OnEnlargePackResult writes back.
            _isHintEnlarge = Module<GameSettingModule>.Instance.TattooBagHint;

            UpdateCell.Reset();

            RefreshCharactorView();

            RefreshBagView();

            // Runs after RefreshCharactorView so that the centered page holds an initialized
            // panel.
            GetCurrentPanel().RefreshTattooTable();

            //监视 teamchange event
            if (_teamChangeEvent == null)
            {
                // Created once and reused, so each later -= removes the same delegate that +=
                // added.
                _teamChangeEvent = new BuddyTeam.BuddyTeamChange(RefreshCharactorView);
            }
            Module<BuddyManager>.Instance.BuddyTeam.BuddyTeamChangeEvent += _teamChangeEvent;

            RefreshRecom();
        }
        else
        {
            _bagcContainer.ContainerChangeEvent -= _changeEventHandler;
            if (_teamChangeEvent != null)
            {
                Module<BuddyManager>.Instance.BuddyTeam.BuddyTeamChangeEvent -= _teamChangeEvent;
            }

            //不障碍重置数据
            _characterCount = 0;
            // With zero stored, the next RefreshCharactorView sees a different count and rebuilds
            // and re-initializes every panel.
            PageController.ResetPageCount(_characterCount);

            //增加释放内存操作
            if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
            {
                WelnoRio.UnloadUnuseAndGC();
            }

            UnregisterPanelEvent();
        }
    }

    /// <summary>
    /// Marks or unmarks the locked cells from the first locked index (the container length) through
    /// lastIndex inclusive, which is the range an unlock would open. It does nothing when lastIndex
    /// is below the container length.
    /// </summary>
    public void SelectLock(int lastIndex, bool select)
    {
        int lastCell = _bagcContainer.Objects.Length;
        for (int i = lastCell; i <= lastIndex; i++)
        {
            TattooBagCell cell = BagPages.GetCell(i) as TattooBagCell;
            if (cell)
            {
                cell.Select(select);
            }
        }
    }

    //Unlock funcs
    public void UnlockCell(int index)
    {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        if (!player)
            return;

        SelectLock(index, true);

        // Gold is compared against the summed price of every cell being unlocked, not just the
        // price of the clicked one.
        int curMoney=(int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);
        int cost = 0;
        int lastCell = _bagcContainer.Objects.Length;
        // Each cell costs twice its position past the initial capacity, counting from one. For
        // example, with 5 unlocked cells and index 6, i = 5 costs 2 and i = 6 costs 4, so the cost
        // is 6 for 2 cells.
        for (int i = lastCell; i <= index; i++)
        {
            cost += (i - InitBagCapacity + 1) * 2;
        }

        if (curMoney < cost)
        {
            UIMsgCenter.Warning(string.Format(Localization.GetString("tattoo_tattoo_bag_lackmoney"), cost));
        }
        else if (_isHintEnlarge)
        {
            // The clicked index travels as the message box's custom data, so OnEnlargePackResult
            // can enlarge and deselect the same range.
            UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("bag_unlock_ensure"), index - lastCell + 1, cost),
                UIMsgBox.ButtonType.YESNO_CHECK, new UIMsgBox.OnMsgBoxResult(OnEnlargePackResult), index);
        }
        else
        {
            // Passes index + 1, the cell count once every cell up to index is open, which is 7 in
            // the example above.
            Module<TattooModule>.Instance.TattooBag.EnlargePack(index + 1);
        }
    }

    /// <summary>
    /// Scans all page cells in order and returns the first one holding an object, or null when the
    /// bag is empty. RefreshBagView uses it to anchor the teaching prompt.
    /// </summary>
    public TattooBagCell GetFirstTattooBagCell()
    {
        int maxCellCount = BagPages.MaxCellCount();
        for (int index = 0; index < maxCellCount; ++index)
        {
            TattooBagCell cell = BagPages.GetCell(index) as TattooBagCell;
            if (cell != null && cell.CellObject != null)
            {
                return cell;
            }
        }

        return null;
    }

    /// <summary>
    /// Yes enlarges the bag to CustomData + 1 cells and turns off later confirmations if the box
    /// was checked; No turns them back on. The highlighted range is cleared in both cases, and the
    /// choice is saved.
    /// </summary>
    void OnEnlargePackResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Module<TattooModule>.Instance.TattooBag.EnlargePack((int)result.CustomData + 1);
            _isHintEnlarge = !result.Checked;   
        }
        else
            _isHintEnlarge = true;
            
            
        SelectLock((int)result.CustomData, false);
        Module<GameSettingModule>.Instance.TattooBagHint = _isHintEnlarge;
    }

    /// <summary>
    /// Uses the same split as OnUpgradeTattoo: a bag tattoo is upgraded with role id 0, and a worn
    /// one with the centered panel's role id. Checking the box stops later warnings about low soul
    /// force.
    /// </summary>
    private void OnSoulforceChargeResult(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (UpdateCell.CellType == CellType.BagCell)
            {
                Module<TattooModule>.Instance.DoUpdate(UpdateCell.CellObject, (uint)0);
            }
            else if (UpdateCell.CellType == CellType.WearCell)
            {
                Module<TattooModule>.Instance.DoUpdate(UpdateCell.CellObject, GetCurrentPanel().Player.GetRoleID());
            }
            
            _isHintCharge = !result.Checked;
        }
        else {
            _isHintCharge = true;
        }
    }


    public void OnUpgradeTattoo()
    {
        TattooObj tattoo = UpdateCell.CellObject as TattooObj;
        if (tattoo != null)
        {
            // Having no soul force at all blocks the upgrade, with a warning that names the tattoo
            // in its quality color.
            if (_soulForce == 0)
            {
                string tips = string.Format(Localization.GetString("tattoo_update_money_zero"), NGUITools.EncodeColor(GameDefines.QualityTextColor(tattoo.Data.quality)), tattoo.Data.name);
                UIMsgCenter.Warning(tips);
            }
            else if (_isHintCharge && _soulForce < _needForce)
            {
                // Partial soul force asks for confirmation only while the hint flag is on;
                // otherwise the upgrade request is sent as it is.
                UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("tattoo_update_hint")), UIMsgBox.ButtonType.YESNO_CHECK,
                    new UIMsgBox.OnMsgBoxResult(OnSoulforceChargeResult));
            }
            else
            {
                if (UpdateCell.CellType == CellType.BagCell)
                {
                    Module<TattooModule>.Instance.DoUpdate(UpdateCell.CellObject, (uint)0);
                }
                else if (UpdateCell.CellType == CellType.WearCell)
                {
                    Module<TattooModule>.Instance.DoUpdate(UpdateCell.CellObject, GetCurrentPanel().Player.GetRoleID());
                }
            }
        }
    }

    public void RefreshBagView()
    {
        // Cells below the container length are filled from it, possibly with null objects for
        // empty slots, and the rest up to MaxBagCapacity are locked.
        int lastCell = _bagcContainer.Objects.Length;
        BagPages.SetCellCount(MaxBagCapacity);
        for (int i = 0; i < lastCell; ++i)
        {
            TattooBagCell cell = BagPages.GetCell(i) as TattooBagCell;
            PackObject obj = _bagcContainer.GetObject(i);
            if (cell)
            {
                cell.Reset(obj);    
            }       
        }

        for (int i = lastCell; i < MaxBagCapacity; ++i)
        {
            TattooBagCell cell = BagPages.GetCell(i) as TattooBagCell;
            if (cell)
                cell.LockCell();
        }

        TeachingManager tm = Module<TeachingManager>.Instance;
        // While the tattoo teaching step is active, the prompt points at the first filled cell,
        // and it is skipped if no cell is filled.
        if (tm.Prompt == PromptType._tattoo)
        {
            TattooBagCell cell = GetFirstTattooBagCell();
            if (cell)
            {
                Module<TeachingManager>.Instance.showHorizonPrompt(cell.gameObject, 130, showMode._right, 0, ArrowLocation.noSpecify);
                tm.setHorizonText(Localization.GetString("teach_add_tattoo"));
            }
        }
    }

    /// <summary>
    /// Pairs a player with a sort key. A higher Priority places the player earlier, and any
    /// positive value is passed to the panel as true.
    /// </summary>
    public struct UICharacter
    {
        public Player Player;
        public int Priority;
    }

    public void RefreshCharactorView()
    {
        // Handlers are removed before the panels are rebuilt or reassigned and registered again at
        // the end, so each panel ends with one registration.
        UnregisterPanelEvent();

        int count = Module<BuddyManager>.Instance.BuddyTeam.GetBuddys().Count + 1;
        if (_characterCount != count)
        {
            _characterCount = count;

            // The template panel's appearance is destroyed before the template is cloned for new
            // pages.
            CharactorTattooPanel panelBase = MainInfoPanel.GetComponent(typeof(CharactorTattooPanel)) as CharactorTattooPanel;
            panelBase.DestroyAppearance();

            // Adds copies of MainInfoPanel and trims children from the end until the grid has one
            // child per character.
            while (PanelGrid.transform.childCount < count)
            {
                GameObject go = NGUITools.AddChild(PanelGrid, MainInfoPanel);
            }

            while (count < PanelGrid.transform.childCount)
            {
                GameObject go = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;
                GameObject.DestroyImmediate(go);
            }

            UIGrid grid = PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
            grid.Reposition();

            PageController.ResetPageCount(_characterCount);
        }

        CharactorTattooPanel info;
        UICharacter[] characters = new UICharacter[count];
        // The master gets 200, which is above any formation order below 20. Buddies get ten times
        // their nonzero formation order, and those outside the active formation keep 0.
        characters[0].Player = Module<CharacterManager>.Instance.MasterPlayer();
        characters[0].Priority = 200;

        int index = 0;

        // 前提:主角(index == 0) 和 buddy 都属于buddy 类型。

        foreach (Player p in Module<BuddyManager>.Instance.BuddyTeam.GetBuddys())
        {
            index++;
            characters[index].Player = p;
            Assets.GameLogic.GameModules.BattleFormation.BattleFormation formation = Module<Assets.GameLogic.GameModules.BattleFormation.BattleFormationMgr>.Instance.ActiveFormation;
            if (formation != null)
            {
                BuddyTeam team = Module<BuddyManager>.Instance.BuddyTeam;
                foreach (Assets.GameLogic.GameModules.BattleFormation.BattleFormationCell cell in formation.Cells)
                {
                    if (cell.Order != 0 && cell.PlayerRoleID == p.GetRoleID())
                    {
                        // For example, a buddy at order 3 gets 30, so it sorts after the master
                        // and before a buddy with 0.
                        characters[index].Priority = (int)cell.Order * 10;
                        break;
                    }
                }
            }
        }

        // Sorts in descending Priority through Compare. Array.Sort is not stable, so characters
        // with equal priority have no guaranteed order.
        System.Array.Sort(characters, new System.Comparison<UICharacter>(Compare));

        PageController.PageContainer.Recenter();

        index = 0;

        // Child i of the grid is initialized with the i-th sorted character and i as its page
        // index.
        foreach (UICharacter c in characters)
        {
            GameObject go = (PanelGrid.transform.GetChild(index)).gameObject;
                                                       
            info = (go.GetComponent(typeof(CharactorTattooPanel))) as CharactorTattooPanel;
                                                       
            info.Initialize(index, c.Player, c.Priority > 0);

            index++;
        }

        RegisterPanelEvent();
    }

    /// <summary>
    /// Returns -1 when the first argument has the higher priority, so the largest sorts first; 200
    /// against 30 gives -1.
    /// </summary>
    public int Compare(UICharacter player1, UICharacter player2)
    {
        if (player1.Priority > player2.Priority)
        {
            return -1;
        }
        else if (player1.Priority < player2.Priority)
        {
            return 1;
        }
        else
        {
            return 0; 
        }
    }

    /// <summary>
    /// A new page shows a different character, so its table is reloaded and the upgrade cell is
    /// cleared.
    /// </summary>
    public void OnPageChange(int index)
    {
        GetCurrentPanel().RefreshTattooTable();
        TattooUpdateCell updateCell = Instance.UpdateCell;
        updateCell.Reset();
    }

    public void RefreshTabel()
    {
        GetCurrentPanel().RefreshTattooTable();
    }

    /// <summary>
    /// This method and GetCurrentRole both read the panel on the page container's centered object,
    /// so they follow the page the user has scrolled to.
    /// </summary>
    public CharactorTattooPanel GetCurrentPanel()
    {
        GameObject characterInfo = PageController.PageContainer.centeredObject;
        return characterInfo.GetComponent<CharactorTattooPanel>();
    }

    public Player GetCurrentRole()
    {
        GameObject characterInfo = PageController.PageContainer.centeredObject;
        return characterInfo.GetComponent<CharactorTattooPanel>().Player;
    }

    #region EventHandleBlock
    void RegisterPanelEvent()
    {
        CharactorTattooPanel[] panels = PanelGrid.transform.GetComponentsInChildren<CharactorTattooPanel>();
        foreach (CharactorTattooPanel info in panels)
        {
            info.RegisterEventHandler();
        }
    }

    void UnregisterPanelEvent()
    {
        CharactorTattooPanel[] panels = PanelGrid.transform.GetComponentsInChildren<CharactorTattooPanel>();
        foreach (CharactorTattooPanel info in panels)
        {
            info.UnRegisterEventHandler();
        }
    }
    #endregion
    public void RefreshNeedLabel()
    {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        if (!player)
            return;
        // Soul force is read from the master player even when the selected tattoo is worn by a
        // buddy.
        _soulForce = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_SOULFORCE);
        if (UpdateCell.CellObject != null)
        {
            TattooObj tattoo = UpdateCell.CellObject as TattooObj;
            // The remaining cost is the upgrade requirement minus the soul force the tattoo
            // already holds; for example, 500 needed with 320 held leaves 180.
            _needForce = (int)(tattoo.UpgradeNeeded - tattoo.SoulForce);
            // At level 10 the max-level text replaces the cost. Otherwise the cost is shown with a
            // color tag that differs between affordable and unaffordable.
            if (tattoo.Level == 10)
            {
                NeedLabel.text = "[CC6600]" + Localization.instance.Get("tattoo_update_max2");
            }
            else if (_soulForce >= _needForce)
            {
                NeedLabel.text = "[00FF33]" + string.Format(Localization.instance.Get("tattoo_updateneed"), _needForce);
            }
            else
            {
                NeedLabel.text = "[FF0000]" + string.Format(Localization.instance.Get("tattoo_updateneed"), _needForce);
            }
        }
        else
        {
            // Clears the label when the upgrade cell is empty, and _needForce keeps its last
            // value.
            NeedLabel.text = string.Empty;
        }
    }

    //推荐数据
    private void RefreshRecom()
    {
        RecomLabel.text = RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Tattoo);
    }
}
