/*
 * Holds message records and drives the scrolling system-message banner. ShowSystemMsg activates
 * the banner, sets the label and plays a tween that carries the text across and out of view.
 * CheckShowCondition, CheckLeft and CheckRight report guide, world map and message-module state.
 * HintNewRole and HintInvite pass new recruitable roles and invites to the message module. Awake
 * sets Instance and records the player's starting level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A plain record of a message's text, background sprite name, UI name and whether to open that UI.
/// </summary>
public class SystemMsg
{
    public string LabelContent;
    public string BGName;
    public string UIName;
    public bool OpenUI;

    public SystemMsg()
    {}

    public SystemMsg(string label, string bgName, string uiName, bool openUI)
    {
        LabelContent = label;
        BGName = bgName;
        UIName = uiName;
        OpenUI = openUI;

    }
}

public class ShowMsg
{
    public string LabelContent;
    public int ContinueTime;
    public int ShowTimes;
    public int StartTime;
    public int DistanceTime;
    public UISlicedSprite Bg;

    /// <summary>
    /// 初始化滚动信息
    /// </summary>
    /// <param name="content"> 滚动信息</param>
    /// <param name="startTime">多长时间后可以滚动</param> 
    /// <param name="continueTime">每次滚动几秒中</param>
    /// <param name="distanceTime">上次滚动与这次滚动之间距离时间</param>
    /// <param name="showTimes">滚动几次</param>
    public ShowMsg(string content,int startTime, int continueTime, int distanceTime, int showTimes)
    { 
        LabelContent = content;
        ContinueTime = continueTime;
        DistanceTime = distanceTime;
        ShowTimes = showTimes;
        StartTime = startTime;
    }

}
public class SystemMessageView : MonoBehaviour
{
    const int DISTANCE = 80;
    public static SystemMessageView Instance;
    public GameObject SystemMessageItem;
    public List<ShowMsg> AllShowList = new List<ShowMsg>();
    public List<ShowMsg> ShowList = new List<ShowMsg>();
    public GameObject SystemMsg;
    public UILabel SystemLabel;
    public int ContinueTime = 30;
    public int ShowTime = 1;
    int _startTime = 0;
    public int Frequency = 0;
    int _oldTime = 0;
    int _newTime = 0;
    public TweenPosition moveTween;
    const int MAXCOUNT = 5;
    public int Index;
    private bool _isShow;
    private List<SystemMsg> _msgList = new List<SystemMsg>();
    /// <summary>
    /// Returns the live list itself, so changes made by callers affect this view's list.
    /// </summary>
    public List<SystemMsg> MsgList
    {
        get { return _msgList; }
    }

    void Start()
    {
        // The banner starts hidden and is activated only by ShowSystemMsg.
        SystemMsg.SetActiveRecursively(false);
        
    }

    public void ShowSystemMsg(string content)
    {
        // Null or empty content leaves the banner as it is.
        if (!string.IsNullOrEmpty(content))
        {
            SystemMsg.SetActiveRecursively(true);
            SystemLabel.text = content;
            SetMoveAnimation();
            moveTween.Play(true);
            Debug.Log("播放中消息");
        }
    }

    /// <summary>
    /// Reset is called first so the tween restarts. The text moves from x 375 to minus its scaled
    /// width minus 375, at half a second per unit of relativeSize.x. For example, relativeSize.x 20
    /// with scale 16 ends at x -695 after 10 seconds.
    /// </summary>
    private void SetMoveAnimation()
    {
        moveTween.Reset();
        moveTween.from = new Vector3(375, 0, -10);
        moveTween.to = new Vector3(-SystemLabel.relativeSize.x * SystemLabel.transform.localScale.x -375, 0,-10);
        moveTween.duration = SystemLabel.relativeSize.x * 0.5f;
        moveTween.style = UITweener.Style.Once;
    }

    public void ShowNextMsg()
    {
        Assets.Core.Module<Assets.GameLogic.GameModules.ChatModule.ChatManager>.Instance.ShowNextMsg(); 
    }

    public bool ShowLeft;
    public bool ShowRight;


    public UISprite BtnBg;
    void Update()
    {  
    }

    private void Awake()
    {       
        // Seeds _oldLevel for HintNewRole. The character manager and its master player must exist
        // before this view awakes.
        Instance = this;            
        _oldLevel = (int)Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);      
    }

    private void InitialWindow(Assets.GameLogic.GameModules.MessageModule.DisplayerMessage msg)
    {
       
    }

    /// <summary>
    /// Returns false while the guide mask is active, while the world map is open, or when the world
    /// map module reports the player outside the main city. Without that module, only the first two
    /// checks apply.
    /// </summary>
    public bool CheckShowCondition()
    {
        bool check = true;
        if(GuideModalStateManager.Instance != null && GuideModalStateManager.Instance.Mask.gameObject.active)
        {
            check = false;
            return check;
        }
        if (WorldMapView.Instance.Opened())
        {
            check = false;
            return check;
        }
        Assets.GameLogic.GameModules.Worldmap.WorldmapModule worldmapManager = Assets.Core.Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance;
        if (worldmapManager != null)
        {
            bool inMainCity = worldmapManager.InMainCity();
            if (!inMainCity)
            {
                check = false;
                return check;
            }
        }
        return check;
    }

    /// <summary>
    /// True only when the message module exists, its LeftList has entries and the first entry is
    /// non-null.
    /// </summary>
    public bool CheckLeft()
    {
        bool showLeft = false;

        if (Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance != null && Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.LeftList.Count > 0)
        {       
            if (Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.LeftList[0] != null)
            {
                showLeft = true;               
            }
        }
        return showLeft;
    }

    /// <summary>
    /// True when RightList has entries and the right message box view exists. The entries
    /// themselves are not checked for null.
    /// </summary>
    public bool CheckRight()
    {
        bool showRight = false;
        
        if (Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance != null && Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.RightList.Count > 0)
        {
            if (DisplayerRightMsgBoxView.Instance != null)
            {
                showRight = true;
            }
        }
        return showRight;
    }

    public void UpdataInMainCity()
    {
    }

    private int _oldLevel;
    private int _roleCount;
    /// <summary>
    /// Counts roles whose recruit level lies above the old level and at or below the new one. For
    /// example, going from level 4 to 6 counts roles with recruit level 5 or 6. One or more such
    /// roles sends code 1 to the message module and shows a notice. The counter is then reset and
    /// the level stored. An unchanged level does nothing.
    /// </summary>
    public void HintNewRole(int level)
    {
        if (level != _oldLevel)
        {
            Dictionary<object, Assets.GameLogic.Data.RoleBaseParam> dict = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.GetPlayerDatas().Data;
            foreach (KeyValuePair<object, Assets.GameLogic.Data.RoleBaseParam> kvp in dict)
            {
                if (kvp.Value.recruitLevel > _oldLevel && kvp.Value.recruitLevel <= level)
                {
                    Assets.GameLogic.GameModules.BuddyModule.BarrackRole role = new Assets.GameLogic.GameModules.BuddyModule.BarrackRole(kvp.Value);
                    _roleCount++;
                }
            }

            if (_roleCount >= 1)
            {
                Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.OnClient(1);
                UIMsgCenter.Notify(Localization.GetString("function_roleopen"), false);
            }

            _roleCount = 0;
            _oldLevel = level;
        }
    }

    public int InviteID;
    public int TargetID;
    public int AGID;
    public string Name;
    public string AGName;
    /// <summary>
    /// The invite details are stored in public fields before OnClient(6) runs, so they are already
    /// set when that call is made.
    /// </summary>
    public void HintInvite(string name, string agName, int roleID, int agID, int targetID)
    {
        InviteID = roleID;
        TargetID = targetID;
        AGID = agID;
        Name = name;
        AGName = agName;
        Assets.Core.Module<Assets.GameLogic.GameModules.MessageModule.MessageModule>.Instance.OnClient(6);
    }
   
}
