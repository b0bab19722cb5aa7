/*
 * Runs a contacts panel with four tabs backed by RelationshipManager: friends, recent contacts,
 * enemies and blacklist. While the panel is open, it subscribes the player list and the mood field
 * to the manager's events. It asks for online info on every open, but for the full data only on
 * the first open, and then draws the current tab. Tab buttons call the Refresh* handlers, which
 * restyle the buttons, switch currentView and reload the list. The add button opens an input box,
 * and its OK result is sent to the manager with a type code picked from the tab that was active
 * when the box opened.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.RelationshipModule;

public class RelationshipUI : MonoBehaviour {
    public static RelationshipUI Instance;

    public enum ViewType
    {
        Friends,
        RecentContacts,
        Enemies,
        Blacklist
    }
    //ui element
    public ViewType currentView;
    /// <summary>
    /// Tab captured when the add box opens, so OnBoxOK still uses it if currentView changes while
    /// the box is up.
    /// </summary>
    private ViewType _boxFunction;
    public Transform titleTrans;
    public RelationshipList playerList;
    public UIInput moodInput;
    public GameObject AddBtn;
    public GameObject FindBtn;
    /// <summary>
    /// Tab button currently styled as selected. RefreshButtons restyles it and then replaces it, so
    /// it must start out set to a real tab button.
    /// </summary>
    public GameObject SelectedBtn;
    public RelationshipBox relationshipBox;
    /// <summary>
    /// Row currently highlighted, or null when none is.
    /// </summary>
    private RelationshipItem _selectedItem;

    /// <summary>
    /// Guards QueryAllInfos so the full query is made only once during this component's lifetime.
    /// </summary>
    private bool _firstTime = true;

	// Use this for initialization
    void Awake()
    {
        Instance = this;
    }
	void Start () {
        
	}

    /// <summary>
    /// select a relationship item 
    /// </summary>
    public void SelectItem( RelationshipItem item )
    {
        // Clears the old highlight before applying the new one; passing null only removes the
        // highlight, which is what closing the panel does.
        if (_selectedItem != null)
        {
            _selectedItem.HideHL();
        }
        if (item != null)
        {
            item.HLItem();
        }
        _selectedItem = item;
    }

    void RequestOnlineInfo()
    {
        RelationshipManager.Instance.RequestOnlineInfo();
    }

    void QueryAllInfos()
    {
        if (_firstTime)
        {
            _firstTime = false;
            RelationshipManager.Instance.QueryAllInfos();
        }        
    }

	public bool Opened()
	{
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}

    public void OnUIToggle( UIBlock ui)
    {
        if (ui.Opened)
        {
            // Both subscriptions are removed on close, which keeps one handler of each per open.
            RelationshipManager.Instance.RefreshListEventHandler += playerList.InitialList;
            RelationshipManager.Instance.RefreshMoodEventHandler += RefreshMood;
            RequestOnlineInfo();
            QueryAllInfos();
            // The add box is hidden on every open. The list and mood are then drawn from the
            // manager's current data right after the requests above are made.
            relationshipBox.Show(false);
            RefreshView();
            RefreshMood(RelationshipManager.Instance.Mood);
        }
        else
        {
            RelationshipManager.Instance.RefreshListEventHandler -= playerList.InitialList;
            RelationshipManager.Instance.RefreshMoodEventHandler -= RefreshMood;
            SelectItem(null);
        }
    }

    /// <summary>
    /// The four tab handlers share one pattern: go is the clicked button, and it becomes
    /// SelectedBtn.
    /// </summary>
    void RefreshFriends(GameObject go)
    {
        RefreshButtons(go);
        currentView = ViewType.Friends;
        RefreshView();
    }

    void RefreshRecentContacts(GameObject go)
    {
        RefreshButtons(go);
        currentView = ViewType.RecentContacts;
        RefreshView();
    }

    void RefreshEnemies(GameObject go)
    {
        RefreshButtons(go);
        currentView = ViewType.Enemies;
        RefreshView();
    }

    void RefreshBlacklist(GameObject go)
    {
        RefreshButtons(go);
        currentView = ViewType.Blacklist;
        RefreshView();
    }

    void RefreshButtons( GameObject go)
    {
        // Both buttons need a child named Background holding a UISlicedSprite, plus a UILabel
        // somewhere below them. The previous button gets the normal sprite and label colour (218,
        // 192, 115) out of 255; the clicked one gets the other sprite and colour (215, 202, 0).
        Transform trans = SelectedBtn.transform;
        UISlicedSprite hover = trans.FindChild("Background").GetComponent<UISlicedSprite>();
        hover.spriteName = "autobattle_timenormal";
        UILabel labeltt = trans.GetComponentInChildren<UILabel>();
        labeltt.color = new Color(218.0f / 255.0f, 192.0f / 255.0f, 115.0f / 255.0f);
        UISlicedSprite hover1 = go.transform.FindChild("Background").GetComponent<UISlicedSprite>();
        hover1.spriteName = "autobattle_timehl";
        UILabel labeltt1 = go.GetComponentInChildren<UILabel>();
        labeltt1.color = new Color(215.0f / 255.0f, 202.0f / 255.0f, 0.0f);
        // Clicking the already selected button styles it first as the old button and then as the
        // new one, so it stays selected.
        SelectedBtn = go;
    }

    void RefreshView()
    {
        // Each tab also decides which of the add and find buttons are shown. Add is hidden only
        // for recent contacts, and find is shown only for friends.
        List<PlayerInfoFriend> fds = null;
        switch (currentView)
        {
            case ViewType.Friends:
                AddBtn.SetActiveRecursively(true);
                FindBtn.SetActiveRecursively(true);
                fds = RelationshipManager.Instance.Friends;
                break;
            case ViewType.RecentContacts:
                AddBtn.SetActiveRecursively(false);
                FindBtn.SetActiveRecursively(false);
                fds = RelationshipManager.Instance.RecentContacts;
                break;
            case ViewType.Enemies:
                AddBtn.SetActiveRecursively(true);
                FindBtn.SetActiveRecursively(false);
                fds = RelationshipManager.Instance.Enemis;
                break;
            case ViewType.Blacklist:
                AddBtn.SetActiveRecursively(true);
                FindBtn.SetActiveRecursively(false);
                fds = RelationshipManager.Instance.Blacklist;
                break;
            default:
                // A value outside the four tabs shows an empty list and leaves both buttons as
                // they were.
                fds = new List<PlayerInfoFriend>();
                break;
        }
        playerList.InitialList(fds, true );
    }

    void RefreshMood( string mood )
    {
        moodInput.text = mood;
    }

    void OnMoodInput( string inputString)
    {
        // Forwards the submitted text to the manager unchanged.
        RelationshipManager.Instance.UpdateMood(inputString);
    }

    void OnAdd()
    {
        // The recent contacts case leaves the title null; the add button is hidden on that tab.
        string title = null;
        switch (currentView)
        {
            case ViewType.Friends:
                title = Localization.GetString("relationship_add_newfriend");
                break;
            case ViewType.RecentContacts:
                break;
            case ViewType.Enemies:
                title = Localization.GetString("relationship_add_enemy");
                break;
            case ViewType.Blacklist:
                title = Localization.GetString("relationship_add_blacklist");
                break;
            default:
                break;
        }
        // The OK handler is passed by name, with this gameObject as the target.
        ShowBox(title, "OnBoxOK");
        _boxFunction = currentView;
    }

    void OnFind()
    {

        MainUI.Instance.ToggleUIBlock("PlayersNearby");
    }

    void ShowBox(string title, string funOK, string funCancel = null)
    {
        relationshipBox.ShowBox(title, gameObject, funOK, funCancel);
    }

    void OnBoxOK(string inputString)
    {
        // Null or empty input only shows a notice and leaves the box as it is.
        if (string.IsNullOrEmpty(inputString))
        {
            // local string
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
            return;
        }
        // Type code sent with the operation: friends give 0, blacklist 2 and enemies 4; recent
        // contacts and any other value keep 10.
        byte type = 10;
        switch (_boxFunction)
        {
            case ViewType.Friends:
                type = 0;
                break;
            case ViewType.RecentContacts:
                break;
            case ViewType.Enemies:
                type = 4;
                break;
            case ViewType.Blacklist:
                type = 2;
                break;
            default:
                break;
        }
        relationshipBox.Show(false);
        RelationshipManager.Instance.SendOp(0, inputString, type);
    }




	// Update is called once per frame
	void Update () {
	    
	}
}
