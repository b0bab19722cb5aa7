/*
 * Drives the character screen, a paged row of CharactorPanel instances under PanelGrid that are
 * cloned from MainInfoPanel. In master mode it shows the master player and the buddy team, ordered
 * by formation priority, and rebuilds whenever the buddy team changes while the screen is open. In
 * the mode set by OpenPlayerWindow it shows a given list of players and rewires the two bottom
 * buttons to friend and private-chat actions. OnUIToggle runs on both open and close: it picks the
 * refresh path for the current mode, saves and restores the selected page, and undoes the button
 * rewiring. Panel event handlers are unregistered before each rebuild and registered again after
 * it.
 */
using System;
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.RelationshipModule;

public class CharactorView : MonoBehaviour
{

    /// <summary>
    /// Pairs a player with a sort key for RefreshView. Initialize later receives Priority &gt; 0 as
    /// a bool.
    /// </summary>
    public struct UICharacter
    {
        public Player Player;
        public int Priority;
    }

    public GameObject MainInfoPanel;
    public GameObject PanelGrid;
    public GameObject ExistsInList;
    public ScrollPageController PageController;
    public UIDisableButton BtnLeaveTeam;
	public UIDisableButton TrainBtn;
	public UIButtonMessage CloseBtn;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy. Other classes, such as WearEquipCell, reach the view
	/// through it.
	/// </summary>
	public static CharactorView Instance;

	private bool _isShow;

	public bool isShow {
		get {
			return _isShow;
		}
	}


    private Player[] _buddies;
    /// <summary>
    /// Page count the grid was last built for (the master plus the buddies). It starts at 1 and is
    /// set to 0 on close on low-memory devices, so the next RefreshView sees a different count and
    /// rebuilds the panels.
    /// </summary>
    private int _characterCount = 1;
    /// <summary>
    /// True for the own-team view. OpenPlayerWindow sets it to false, and closing that view sets it
    /// back to true.
    /// </summary>
    private bool _isMaster = true;
    /// <summary>
    /// Page index saved when the master view closes and selected again when it reopens.
    /// </summary>
    private int _index;
    /// <summary>
    /// When non-empty, ResetPlayerView hides both buttons and formats this text into the
    /// ExistsInList label.
    /// </summary>
    private string _inList;
    /// <summary>
    /// Name of a UI block that CloseView reopens once. It is cleared after that use and whenever
    /// the master view opens.
    /// </summary>
    private string _fromUI;
    /// <summary>
    /// BtnLeaveTeam's enabled state, captured before the player view forces the button on and
    /// restored by ResetCharacterView.
    /// </summary>
    private bool _isLeaveTeamBtnEnabled;

    public Player currentPlayer { get; set; }

    public bool IsMasterView
    {
        get { return _isMaster; }
    }

	private void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	private void Start() 
	{
        if (PageController)
        {
            PageController.PageChangeEvent += OnPageChange;
        }

	    RefreshPractics();
    }

    /// <summary>
    /// Enables the train button only when CharacterManager reports practice as available. Runs at
    /// start and each time the master view opens.
    /// </summary>
    private void RefreshPractics()
    {
        var enabledPractics = CharacterManager.Instance.EnablePractics;

        TrainBtn.EnableButton(enabledPractics);
    }

	private void OnDestroy()
	{
		Instance = null;
	}

    /// <summary>
    /// Switches to the other-player view for the given players, whose game objects this view
    /// destroys when it closes. The block is hidden before the fields change and shown afterwards.
    /// _isMaster stays false until the close branch of OnUIToggle restores it.
    /// </summary>
    public void OpenPlayerWindow(Player[] players, string inList, string fromUI)
    {
        ChatView.Instance.CloseUI();
        MainUI.Instance.ShowUIBlock(gameObject.name, false);
        _isMaster = false;
        _buddies = players;
        _inList = inList;
        _fromUI = fromUI;
        MainUI.Instance.ShowUIBlock(gameObject.name, true);
    }

    /// <summary>
    /// Rebuilds the master view: resizes the panel grid to the master plus the buddies, sorts them
    /// by priority and initializes each panel in sorted order.
    /// </summary>
    public void RefreshView()
    {
        // Handlers come off before panels are added, removed or re-initialized, and go back on at
        // the end.
        UnregisterPanelEvent();

        var count = (BuddyManager.Instance.BuddyTeam.GetBuddys().Count + 1);
        // The grid is resized only when the count changed since the last build. Clones come from
        // MainInfoPanel and surplus children are removed from the end. DestroyImmediate lowers
        // childCount at once, which the loop condition depends on.
        if(_characterCount != count)
        {
            _characterCount = count;
            var mainPanel = MainInfoPanel.GetComponent(typeof(CharactorPanel)) as CharactorPanel;
            mainPanel.DestroyAppearance();
            while (PanelGrid.transform.childCount < count)
            {
                GameObject go = NGUITools.AddChild(PanelGrid, MainInfoPanel);
            }
            while (count < PanelGrid.transform.childCount)
            {
                GameObject go = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;
                DestroyImmediate(go);
            }
            UIGrid grid = PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
            grid.Reposition();
            PageController.ResetPageCount(_characterCount);
        }

        // Slot 0 is the master with priority 200. A buddy placed in a non-zero cell order of the
        // active formation gets order × 10, so order 3 gives 30. Any other buddy keeps the default
        // 0, and with no active formation every buddy stays at 0.
        var characters = new UICharacter[count];
        characters[0].Player = CharacterManager.Instance.MasterPlayer();
        characters[0].Priority = 200;
        var can = 0;
        var curFormation = BattleFormationMgr.Instance.ActiveFormation;
        foreach (var player in BuddyManager.Instance.BuddyTeam.GetBuddys())
        {
            can++;
            characters[can].Player = player;
            if (curFormation != null)
            {
                foreach (var cell in curFormation.Cells)
                {
                    if (cell.Order != 0 && cell.PlayerRoleID == player.GetRoleID())
                    {
                        characters[can].Priority = (int)cell.Order * 10;
                        break;
                    }
                }
            }
        }
        // Sorts higher priorities first (200 before 30 before 0). Array.Sort is not stable, so
        // buddies with equal priority have no fixed order.
        Array.Sort(characters, Compare);

        var index = 0;
        // Panel i shows the i-th sorted character, which relies on the grid having at least count
        // children.
        foreach(var character in characters)
        {
            var panelGO = PanelGrid.transform.GetChild(index).gameObject;
            CharactorPanel panel = panelGO.GetComponent(typeof(CharactorPanel)) as CharactorPanel;
            panel.Initialize(index, character.Player, character.Priority > 0, true);
            index++;
        }
        PageController.ResetPageCount(_characterCount);

        //Assemble prompt
        TeachingManager teach = TeachingManager.Instance;
        // During the assemble tutorial step, checks whether the current panel's equipment cells
        // have stopped flashing.
        if (teach.Prompt == PromptType._assemble)
        {
            UpdataTeach(teach);
        }
        RegisterPanelEvent();
    }

    /// <summary>
    /// Counts the cells in the centered panel's equip table that are not running the assemble
    /// flash. The tutorial moves to its next prompt only when no cell flashes. The loop also sets
    /// each cell's Index from its position.
    /// </summary>
    private void UpdataTeach(TeachingManager teaching)
    {
        int num = 0;
        CharactorPanel cha = Instance.GetCurrentPanel();
        Player player = cha.Player;
        CellTable wc = cha.EquipTable;
        for (int i = 0; i < wc.CellCount; i++)
        {
            WearEquipCell cell = wc.GetCell(i) as WearEquipCell;
            PackObject obj = player.WearContainer.GetObject(i);
            cell.Index = i;
            if (!cell.Flash)
            {
                num += 1;
            }
        }
        if (num >= wc.CellCount)
        {
            teaching.UpdatePrompt();
        }
    }

    /// <summary>
    /// Comparison for Array.Sort that orders by Priority, highest first. A higher priority returns
    /// -1 so it sorts earlier; for example, 200 against 30 gives -1.
    /// </summary>
    public int Compare(UICharacter player1, UICharacter player2)
    {
        if (player1.Priority > player2.Priority)
        {
            return -1;
        }
        if (player1.Priority < player2.Priority)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Page-change handler. In master view the left button becomes the attribute-board button on
    /// page 0 and the leave-team button on later pages, wired by method name through
    /// UIButtonMessage.
    /// </summary>
    public void OnPageChange(int index)
    {
        GetCurrentPanel().RefreshDeatilInfo(true);
        if (_isMaster)
        {
            var button = BtnLeaveTeam.GetComponent<UIButtonMessage>();
            var text = BtnLeaveTeam.GetComponentInChildren<UILabel>();
            if (index == 0)
            {
                text.text = Localization.GetString("value_title");
                button.target = gameObject;
                button.functionName = "OpenAttributeboard";
            }
            else
            {
                text.text = Localization.GetString("role_leave");
                button.target = gameObject;
                button.functionName = "OnLeaveTeam";
                BtnLeaveTeam.EnableButton(index != 0);
            }
        }
        // currentPlayer follows the centered panel after each change. Any active one-key practice
        // is cancelled when paging.
        currentPlayer = GetCurrentPanel().Player;
        GetCurrentPanel().RefreshPracticePanel(true);

        if (Practice.Instance != null && Practice.Instance.IsOneKey)
        {
            Practice.Instance.PracticeFalse();
        }
    }

    public CharactorPanel GetCurrentPanel()
    {
        var currentPanel = PageController.PageContainer.centeredObject;
        return currentPanel.GetComponent<CharactorPanel>();
    }

    /// <summary>
    /// Same lookup as GetCurrentPanel, but yields null when nothing is centered.
    /// </summary>
    public Player GetCurrentRole()
    {
        var currentPanel = PageController.PageContainer.centeredObject;
        return currentPanel != null ? currentPanel.GetComponent<CharactorPanel>().Player : null;
    }

    /// <summary>
    /// Open in master view: refreshes, subscribes RefreshView to buddy-team changes and reselects
    /// the saved page. Open in player view: builds panels from _buddies and rewires the buttons.
    /// Close reverses these steps for whichever mode is active.
    /// </summary>
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            _isShow = true;
            if (_isMaster)
            {
                RefreshPractics();
                RefreshView();
                GetCurrentPanel().RefreshEquip();
                // Subscribed only while open. The close branch removes it, so the view does not
                // rebuild while hidden.
                BuddyManager.Instance.BuddyTeam.BuddyTeamChangeEvent += RefreshView;
                //Trainning prompt
                TeachingManager teach = TeachingManager.Instance;
                if (teach.Prompt == PromptType._trainning)
                {
                    // In the training tutorial step, points a prompt at the btn_Train child and
                    // marks the prompt as shown on the controller.
                    Transform btn = WelnoRio.GetChildRecursively(gameObject, "btn_Train");
                    TeachingManager.Instance.showHorizonPrompt(btn.gameObject, 170, showMode._right, 0, ArrowLocation.noSpecify);
                    teach.setHorizonText(Localization.GetString("teach_practics_open"));
                    CharactorController.Instance.IsInDialogVirePrompted = true;
                    
                }
                
                // The exists label belongs only to the player view. The page index saved on the
                // last close is selected again.
                ExistsInList.SetActiveRecursively(false);
                PageController.PageContainer.SetCurrentSel(_index);
                _fromUI = null;
            }
            else
            {
                RefreshPlayerView();
                ResetPlayerView();
            }
        }
        else
        {
            _isShow = false;
            if (_isMaster)
            {
                BuddyManager.Instance.BuddyTeam.BuddyTeamChangeEvent -= RefreshView;
                // On low-memory devices the count drops to 0, so the next open always differs from
                // the real count and rebuilds.
                if (WelnoRio.LowMemDevice)
                {
                    _characterCount = 0;
                    PageController.ResetPageCount(_characterCount);
                }
                UnregisterPanelEvent();
                Transform trans = WelnoRio.GetChildRecursively(gameObject, "btn_Close");
                TeachingManager teach = TeachingManager.Instance;
                if(trans != null)
                {
                    //Close prompt
                    if (teach.Prompt == PromptType._bag)
                    {
                        TeachingManager.Instance.closeHorizonPrompt(trans.gameObject);
                        TeachingManager.Instance.UpdatePrompt();
                        CharactorController.Instance.IsInDialogVirePrompted = false;
                    }
                }
                
                // Remembers the centered panel's index for the next open.
                _index = GetCurrentPanel().Index;
            }
            else
            {
                // Restores master mode and the original button wiring, then destroys the game
                // objects of the players passed to OpenPlayerWindow.
                _isMaster = true;
                ResetCharacterView();
                UnregisterPanelEvent();
                foreach(var buddy in _buddies)
                {
                    DestroyImmediate(buddy.gameObject);
                }
            }
            if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
            {
                WelnoRio.UnloadUnuseAndGC();
            }
        }
    }

    /// <summary>
    /// Builds the player view from _buddies. The grid gets exactly one panel per player, and each
    /// panel is initialized with the mode flag, which is false here. The first page is then
    /// selected and the centered panel opens its property details.
    /// </summary>
    private void RefreshPlayerView()
    {
        UnregisterPanelEvent();

        var count = _buddies.Length;
        _characterCount = count;   
        var mainPanel = MainInfoPanel.GetComponent(typeof(CharactorPanel)) as CharactorPanel;
        mainPanel.DestroyAppearance();
        while ( PanelGrid.transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(PanelGrid, MainInfoPanel);
        }
        while (count < PanelGrid.transform.childCount)
        {
            GameObject go = PanelGrid.transform.GetChild(PanelGrid.transform.childCount - 1).gameObject;
            DestroyImmediate(go);
        }
        UIGrid grid = PanelGrid.GetComponent(typeof(UIGrid)) as UIGrid;
        grid.Reposition();
        PageController.ResetPageCount(_characterCount);

        var index = 0;
        foreach (var player in _buddies)
        {
            var panelGO = PanelGrid.transform.GetChild(index).gameObject;
            CharactorPanel panel = panelGO.GetComponent(typeof(CharactorPanel)) as CharactorPanel;
            panel.Initialize(index, player, false, _isMaster);
            index ++;
        }
        PageController.PageContainer.SetCurrentSel(0);
        UnSelectCells();
        GetCurrentPanel().OnPropertyDetail();
        RegisterPanelEvent();
    }

    /// <summary>
    /// Rewires the buttons for the player view: the leave-team button calls AddFriend and the train
    /// button calls OpenPrivateChat. The leave-team enabled state is saved first, because this view
    /// forces both buttons on.
    /// </summary>
    private void ResetPlayerView()
    {
        var tempButton = BtnLeaveTeam.GetComponent<UIButtonMessage>();
        var teamButton = TrainBtn.GetComponent<UIButtonMessage>();
        tempButton.target = gameObject;
        tempButton.functionName = "AddFriend";
        teamButton.target = gameObject;
        teamButton.functionName = "OpenPrivateChat";

        _isLeaveTeamBtnEnabled = BtnLeaveTeam.Enabled;
        // An empty _inList shows the friend and chat buttons. Otherwise both are hidden, and the
        // ExistsInList label shows the localized exists text with _inList formatted in.
        if (string.IsNullOrEmpty(_inList))
        {
            BtnLeaveTeam.gameObject.SetActiveRecursively(true);
            TrainBtn.gameObject.SetActiveRecursively(true);
            ExistsInList.SetActiveRecursively(false);

            var tempLable = BtnLeaveTeam.GetComponentInChildren<UILabel>();
            var teamLable = TrainBtn.GetComponentInChildren<UILabel>();
            tempLable.text = Localization.GetString("relationship_add_friend");
            teamLable.text = Localization.GetString("chat_private");

            BtnLeaveTeam.EnableButton(true);
            TrainBtn.EnableButton(true);
        }
        else
        {
            BtnLeaveTeam.gameObject.SetActiveRecursively(false);
            TrainBtn.gameObject.SetActiveRecursively(false);
            ExistsInList.SetActiveRecursively(true);

            var existsInfo = string.Format(Localization.GetString("relationship_exists"), _inList);
            var existsLable = ExistsInList.GetComponentInChildren<UILabel>();
            existsLable.text = existsInfo;
        }
    }

    /// <summary>
    /// Hides this block, shows the fight UI again when the current state is BattleState, and
    /// reopens the block named by _fromUI once.
    /// </summary>
    private void CloseView()
    {
        MainUI.Instance.ShowUIBlock(gameObject.name, false);
        if (StateManager.Instance.CurrentStateName == "BattleState")
        {
            MainUI.Instance.ShowUIBlock("FightUI", true);
            FightView.Instance.RefreshBattleInfo();
        }

        if (!string.IsNullOrEmpty(_fromUI))
        {
            MainUI.Instance.ShowUIBlock(_fromUI, true);
            _fromUI = null;
        }
    }


    /// <summary>
    /// Deselects the globally selected IconCell when it is a wear cell in any panel's equip table.
    /// </summary>
    private void UnSelectCells()
    {
        foreach(Transform goChild in PanelGrid.transform)
        {
            var cellTable = goChild.GetComponent<CharactorPanel>().EquipTable;
            if (cellTable != null)
            {
                for (int i = 0; i < cellTable.CellCount; i ++ )
                {
                    var iconCell = cellTable.GetCell(i) as WearEquipCell;
                    if (iconCell == IconCell.SelectedCell)
                    {
                        iconCell.Select(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes ResetPlayerView: shows both buttons with their team labels, restores the saved
    /// enabled state, and routes the train button to OpenPracticeUI on MainInfoPanel.
    /// </summary>
    private void ResetCharacterView()
    {
        UnSelectCells();

        BtnLeaveTeam.gameObject.SetActiveRecursively(true);
		TrainBtn.gameObject.SetActiveRecursively(true);
        ExistsInList.SetActiveRecursively(false);

        var tempLable = BtnLeaveTeam.GetComponentInChildren<UILabel>();
        var teamLable = TrainBtn.GetComponentInChildren<UILabel>();
        tempLable.text = Localization.GetString("role_leave");
        teamLable.text = Localization.GetString("role_train");

        BtnLeaveTeam.EnableButton(_isLeaveTeamBtnEnabled);

        var tempButton = BtnLeaveTeam.GetComponent<UIButtonMessage>();
        var teamButton = TrainBtn.GetComponent<UIButtonMessage>();
        tempButton.target = gameObject;
        tempButton.functionName = "OnLeaveTeam";
        teamButton.target = MainInfoPanel;
        teamButton.functionName = "OpenPracticeUI";
    }

    /// <summary>
    /// Paired with UnregisterPanelEvent around every rebuild, so the handlers follow the current
    /// panel set.
    /// </summary>
    private void RegisterPanelEvent()
    {
        var panels = PanelGrid.transform.GetComponentsInChildren<CharactorPanel>();
        foreach (var panel in panels)
        {
            panel.RegisterEventHandler();
        }
    }

    private void UnregisterPanelEvent()
    {
        var panels = PanelGrid.transform.GetComponentsInChildren<CharactorPanel>();
        foreach (var panel in panels)
        {
            panel.UnRegisterEventHandler();
        }
    }

    /// <summary>
    /// Button target on pages after the first in master view. The centered panel's player leaves
    /// the team.
    /// </summary>
    public void OnLeaveTeam()
    {
        GetCurrentPanel().LeaveTeam();
    }

    public void OpenAttributeboard()
    {
        MainUI.Instance.ToggleUIBlock("CharactorValueUI");
    }

    public bool Opened()
    {
        var ui = GetComponent<UIBlock>();
        return ui.Opened;
    }
    
    //Close prompt
    public void closePrompt()
    {
        // Points a prompt at the close button whenever any tutorial prompt is active.
        TeachingManager teach = TeachingManager.Instance;
        Transform trans = WelnoRio.GetChildRecursively(gameObject, "btn_Close");
        if (trans != null && teach.Prompt != PromptType._none)
        {
            TeachingManager.Instance.showHorizonPrompt(trans.gameObject, 120, showMode._right, 0, ArrowLocation.noSpecify);
            teach.setHorizonText(Localization.GetString("teach_close"));
        }
    }


    /// <summary>
    /// Reached by name from BtnLeaveTeam in the player view. This method and OpenPrivateChat both
    /// act on the first player in _buddies.
    /// </summary>
    private void AddFriend()
    {
        var name = _buddies[0].Name;
        RelationshipManager.Instance.SendOp(0, name, 0);
    }

    private void OpenPrivateChat()
    {
        var name = _buddies[0].Name;
        ChatView.Instance.OpenChatView(name);
    }
}
