/*
 * Drives the chat window: channel tabs and a popup list choose the destination, SendMsg checks and
 * sends the typed text, and Update handles Return, pull-to-refresh of private messages and the
 * hint for new ones. OnUIToggle adds the popup and chat-list handlers when the window opens and
 * removes them when it closes. SwitchChannel, OnChannelClick and OpenChatView set shared state
 * that SendMsg reads: the highlighted tab, the outgoing channel and the message type. The popup
 * selection holds either a localization key such as "chat_worldchannel" or a player name for
 * private chat.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core.Helper;
using CProto;

public class ChatView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance; OpenChatView reads it.
    /// </summary>
    public static ChatView Instance;
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Tabs of the window, separate from ChatMessage.ChannelType, which sets where a message is
    /// sent.
    /// </summary>
    public enum ChannelType
    {
        AllChannel = 0,//综合
        PersonChannel = 1,//私聊
        SystemChannel = 2,//系统
        TeamChannel = 3,//小队
        WorldChannel = 4,//世界
    }	

    public ChatUIInput input;
    public UIPopupList popupList;
    public ChatUIList textList;
    public ChatUITable table;
    public UILabel testLabel;

    private Player _master;
    private string _name;
    /// <summary>
    /// Starting at -3 lets the first send pass the three-second check even right after startup: 0 -
    /// (-3) = 3 is not below 3.
    /// </summary>
    private int _oldTime = -3;
    /// <summary>
    /// Outgoing channel (World, Gang or Person), set by SwitchChannel and OpenChatView.
    /// </summary>
    private int _channelSend = (int)ChatMessage.ChannelType.World;
    /// <summary>
    /// Trumpet only while the trumpet entry is selected; SwitchChannel sets it back to Normal on
    /// every change.
    /// </summary>
    private int _curMsgType = (int)ChatMessage.MessageType.Normal;
    // Use this for initialization
    void Start()
    {
        // The master player must already exist; an empty name later blocks every send.
        _master = Module<CharacterManager>.Instance.MasterPlayer();
        _name = _master.Name;
        Module<ChatManager>.Instance.RefreshPersonMessages();
    }
    
    /// <summary>
    /// Set after a send attempt, so the Return release that caused it does not put focus straight
    /// back on the input in Update.
    /// </summary>
    private bool mIgnoreNextEnter = false;
    public GameObject btn;
    public GameObject AnchorTop;
    public UISlicedSprite SelectedSprite;
    public Shine shine;
    private int _newTime;
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            popupList.onSelectionChange += SwitchChannel;
            popupList.isItemAvilable += CheckIfItemAvailable;
            popupList.unavailableItemClickHandler += OnNoTrumpetNotify;
            Module<ChatManager>.Instance.refreshChatListEventHandler += RefreshList;
        }
        else
        {
            popupList.onSelectionChange -= SwitchChannel;
            popupList.isItemAvilable -= CheckIfItemAvailable;
            popupList.unavailableItemClickHandler -= OnNoTrumpetNotify;
            Module<ChatManager>.Instance.refreshChatListEventHandler -= RefreshList;
            // Re-enables the button that ChatUITable.OpenChatWindow disabled.
            BoxCollider collider = btn.GetComponent<BoxCollider>();
            collider.enabled = true;
        }
    }

    public void ResetListPosition()
    {
        UIDraggablePanel scrollView = textList.GetComponent<UIDraggablePanel>();
        scrollView.ResetPosition();
        
    }

    public void RefreshList(List<ChatMessage> list)
    {
        textList.InitialList(list);
    }

    public bool Opened()
    {
        UIBlock ui = GetComponent<UIBlock>();
        return ui.Opened;
    }

    public void OnDestroy()
    {
        
    }

    public void SendMsg()
    {
        string str = NGUITools.StripSymbols(input.text);
        if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(_name))
        {
            string labelText = popupList.selection;

            // Choosing one's own name, or only the private-chat placeholder, aborts before the
            // throttle, so the send time is not used up.
            if (labelText == _name)
            {
                Notify(Localization.GetString("chat_talktoself"));
                mIgnoreNextEnter = true;
                return;
            }

            if (labelText == "chat_personchannel")
            {
                Notify(Localization.GetString("chat_choosesomeone"));
                mIgnoreNextEnter = true;
                return;
            }

            _newTime = (int)Time.realtimeSinceStartup;
            // At most one message per three seconds; a blocked attempt leaves _oldTime alone, so
            // the wait counts from the last real send.
            if (_newTime - _oldTime < 3)
            {
                Notify(Localization.GetString("chat_frequent"));
                return;
            }

            if (labelText == "chat_trumpet")
            {
                // A trumpet message uses up one trumpet from the bag before it is sent.
                if (!CheckIfTrumpetInBag())
                {
                    Notify(Localization.GetString("chat_no_trumpet"));
                    return;
                }
                else
                {
                    ItemObj obj = TrumpetInBag();
                    obj.Use();
                    Module<ChatManager>.Instance.ShowTrumpetUI = false;
                }
            }

            ChatMessage msg = new ChatMessage(_curMsgType, _channelSend, _name, str);
            msg.vipLv = (int)_master.GetAttribute(CONSTANT.LIFEATT_VIP);
            
            if (_channelSend == (int)ChatMessage.ChannelType.Person)
            {
                // Private messages carry an ID derived from the target name, and that name is
                // recorded on the chat manager.
                msg.channelID = WelnoRio.Md5SumInt(labelText);
                Module<ChatManager>.Instance.PersonName = labelText;
            }
            else if (_channelSend == (int)ChatMessage.ChannelType.Gang)
            {
                msg.channelID = (int)_master.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
                // A gang attribute of 0 means no group, so team messages are refused.
                if (msg.channelID == 0)
                {
                    Notify(Localization.GetString("chat_notin_armygroup"));
                    return;
                }
            }

            // The input is cleared only once every check has passed, so a refused message stays in
            // the box.
            input.label.text = string.Empty;
            input.text = string.Empty;
            input.selected = false;
            Module<ChatManager>.Instance.SendMessage(msg);
            _oldTime = _newTime;
        }
        else
        {
            Notify (Localization.GetString("chat_empty"));
        }
        mIgnoreNextEnter = true;
    }

    public void OnChannelClick(GameObject channel)
    {
        HighLightChannel(channel.name);
        // All and World both select the world entry in the popup; only the highlighted tab
        // differs.
        switch (channel.name)
        {
            case "All":
                currentChannel = ChannelType.AllChannel;
                popupList.selection = "chat_worldchannel";
                break;
            case "World":
                currentChannel = ChannelType.WorldChannel;
                popupList.selection = "chat_worldchannel";
                break;
            case "System":
                currentChannel = ChannelType.SystemChannel;
                popupList.selection = "chat_systemchannel";
                break;
            case "Team":
                currentChannel = ChannelType.TeamChannel;
                popupList.selection = "chat_teamchannel";
                break;
            case "Person":
                currentChannel = ChannelType.PersonChannel;
                // A player name already in the popup is kept; only a channel key is replaced by
                // the private-chat placeholder.
                if (popupList.selection == "chat_worldchannel" || popupList.selection == "chat_teamchannel" || popupList.selection == "chat_systemchannel")
                {
                    popupList.selection = "chat_personchannel";
                }
                break;
        }
    }

    /// <summary>
    /// Highlighted tab; SwitchChannel moves it only when the new popup entry does not fit the
    /// current tab, and the All tab fits every entry.
    /// </summary>
    public ChannelType currentChannel = ChannelType.AllChannel;
    public void SwitchChannel(string channel)
    {
        //if the popup label displays a person's string, it's size will be changing
        //reset the size of popup's label 
        ResetPopupLabel();

        // Every switch starts from a normal message; only the trumpet case changes it.
        _curMsgType = (int)ChatMessage.MessageType.Normal;
		switch (channel)
		{
		case "chat_trumpet":
			if (currentChannel != ChannelType.AllChannel)
			{
				HighLightChannel("All");
				currentChannel = ChannelType.AllChannel;
			}
            _curMsgType = (int)ChatMessage.MessageType.Trumpet;        
            _channelSend = (int)ChatMessage.ChannelType.World;
			break;
		case "chat_worldchannel":
			if (currentChannel != ChannelType.AllChannel)
			{
				HighLightChannel("All");
				currentChannel = ChannelType.AllChannel;
			}
            _channelSend = (int)ChatMessage.ChannelType.World;
			break;
		case "chat_systemchannel":
			if (currentChannel != ChannelType.AllChannel
			    && currentChannel != ChannelType.SystemChannel)
			{
				HighLightChannel("System");
				currentChannel = ChannelType.SystemChannel;
			}
            _channelSend = (int)ChatMessage.ChannelType.World;
			break;
		case "chat_teamchannel":
			if (currentChannel != ChannelType.AllChannel
			    && currentChannel != ChannelType.TeamChannel)
			{
				HighLightChannel("Team");
				currentChannel = ChannelType.TeamChannel;
			}
            // The team entry sends on the gang channel; SendMsg fills in its channel ID from the
            // gang attribute.
            _channelSend = (int)ChatMessage.ChannelType.Gang;
			break;
		case "chat_personchannel":
			// The placeholder changes nothing, so the previous outgoing channel stays until a name
			// is picked.
			break;
		default:
            //if the text is a someone's name, set the relative size for it
            UILabel popuplabel = popupList.GetComponentInChildren<UILabel>();
            float curScale = popuplabel.relativeSize.x;
            float fontSize = 180 / curScale;
            // relativeSize.x times the scale is the label width; if it exceeds 180 at the normal
            // scale of 27, the scale shrinks so the width becomes 180. For relativeSize.x = 10,
            // 270 exceeds 180, so the scale becomes 18.
            if (curScale*27 >180)
            {
                popuplabel.transform.localScale = new Vector3(fontSize, fontSize, 1);
            }
			break;
		}
    }

    private void HighLightChannel(string channelName)
    {
        // The previously highlighted sprite is dimmed first; the new tab's sprite, found by child
        // name under AnchorTop, is then lit and remembered.
        SelectedSprite.spriteName = "tactics_itemdisable";
        UISlicedSprite select = AnchorTop.transform.FindChild(channelName).GetComponentInChildren<UISlicedSprite>();
        select.spriteName = "tactics_itemHL";
        SelectedSprite = select;
    }

    public void OpenChatView(string name)
    {
        // An open window stays on the All tab, which covers every channel; a closed window is
        // opened on the Person tab.
        if (Instance.Opened())
        {
            if (currentChannel != ChannelType.AllChannel
                && currentChannel != ChannelType.PersonChannel)
            {
                HighLightChannel("Person");
                currentChannel = ChannelType.PersonChannel;
            }
        }
        else
        {
            MainUI.Instance.ToggleUIBlock("ChatUI");
            HighLightChannel("Person");
            currentChannel = ChannelType.PersonChannel;
        }

        // The outgoing channel is set here because picking a name in SwitchChannel only resizes
        // the label.
        _channelSend = (int)ChatMessage.ChannelType.Person;
        input.selected = true;
        popupList.selection = name;
    }

    private bool _refresh;
    private float _yTouchEnd;
    private float _yTouchStart;
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return))
        {
            // Return focuses the input unless the last press just sent a message or was refused.
            if (!mIgnoreNextEnter && !input.selected)
            {
                input.selected = true;
            }
            mIgnoreNextEnter = false;
        }

        if (InputEx.exTouchCount() > 0)
        {
            if (InputEx.exGetTouch(0).phase == TouchPhase.Began)
            {
                // Remembers where the list was when the touch began; _refresh allows one refresh
                // per touch.
                _yTouchStart = textList.transform.localPosition.y;
                _refresh = true;
            }
            else 
            {
                if (_refresh && currentChannel == ChannelType.PersonChannel)
                {
                    _yTouchEnd = textList.transform.localPosition.y;
                    // Refreshes when the list has moved down by more than 10 units and sits below
                    // 250, e.g. from 260 to 240.
                    if ((_yTouchEnd + 10 < _yTouchStart) && (_yTouchEnd < 250))
                    {
                        Module<ChatManager>.Instance.RefreshPersonMessages();
                        _refresh = false;
                    }
                }
            }
        }

        if (Module<ChatManager>.Instance.NewPersonMessage)
        {
            // The hint runs while new private messages wait and the Person tab is not shown;
            // isMoving keeps it from restarting every frame.
            if (currentChannel != ChannelType.PersonChannel && !shine.isMoving())
            {
                shine.AnimationStart();
            }
        }
        else
        {
            if (shine != null)
                shine.AnimationEnd();
        }
    }

    private void Notify(string msg)
    {
        UIMsgCenter.SystemNotify(msg, true, null, Module<ChatManager>.Instance.GetCurrentChannelType());
    }

    private void OnNoTrumpetNotify(string item)
    {
        Notify(Localization.GetString("chat_no_trumpet"));
    }

    private bool CheckIfItemAvailable(string item)
    {
        // The popup asks this for each entry; only the trumpet entry depends on the bag, and
        // OnNoTrumpetNotify answers clicks on it when it is unavailable.
        return (item == Localization.GetString("chat_trumpet")) ? CheckIfTrumpetInBag() : true;
    }

    private bool CheckIfTrumpetInBag()
    {
        return (null != TrumpetInBag());
    }

    private ItemObj TrumpetInBag()
    {
        // Scans the first bag container in order and returns the first object whose use effect is
        // SHOW_MSG, cast to ItemObj; null when there is none.
        PackObjContainer container = Module<PackObjManager>.Instance.GetContainer((int)Domain.E_CONTAINER_TYPE.CONTAINER_TYPE_BAG, 0);
        int occupiedCount = container.GetObjectCount();
        for (int index = 0; index < occupiedCount; index++)
        {
            PackObject obj = container.GetObject(index);
            if (obj != null && obj.Data != null)
            {
                if (obj.Data.useEffectType == (int)ItemEffectType.SHOW_MSG)
                {
                    return obj as ItemObj;
                }
            }
        }
        return null;
    }

    private void ResetPopupLabel()
    {
        UILabel label = popupList.GetComponentInChildren<UILabel>();
        // Undoes the shrinking that SwitchChannel applies to a long player name.
        label.transform.localScale = new Vector3(ChatUITable.size, ChatUITable.size, 1);
    }
    public void CloseUI()
    {
        // Re-enables the button that opened the window, then hides the block.
        BoxCollider collider = btn.GetComponent<BoxCollider>();
        collider.enabled = true;
        MainUI.Instance.ShowUIBlock("ChatUI", false);
    }
}
