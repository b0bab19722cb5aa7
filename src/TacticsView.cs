/*
 * Drives the tactics screen, which has two tabs: type A shows the star map for the Geniuses list,
 * and type B shows the detail panel for the Formations list. It registers itself as the static
 * Instance that list rows use. While the UI block is open it subscribes to TacticsModule's refresh
 * event and passes incoming lists to TacticsList. Upgrade and cooldown clicks check level, feats
 * and gold through TacticsModule, then either send the request or open a confirm box whose answer
 * returns in OnMsgBoxResult. Hint flags let players skip those boxes and are saved to
 * GameSettingModule.
 */
using System.Text;
using UnityEngine;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameSettingModule;


public class TacticsView : MonoBehaviour
{
    public TacticsList TacticsList;
    public TacticsInfo TacticsInfo;
    public StarManager StarManager;
    public TacticsModule.TacticsType tacticsType
    {
        get { return _tacticsType; }
    }
    public Tactics[] GeniusDict
    {
        get;
        set;
    }

    public Tactics[] FormationDict
    {
        get;
        set;
    }

    /// <summary>
    /// Setter only: whether a gold-cost confirm box appears before an upgrade.
    /// </summary>
    public bool Hint//操作界面提示设置
    {
        set
        {
            _isHint = value;
        }
    }
    /// <summary>
    /// Setter only: whether a confirm box appears before paying to skip a cooldown.
    /// </summary>
    public bool CoolHint
    {
        set
        {
            _isCoolHint = value;
        }
    }

	public GameObject Star;

	public GameObject TacticsInfoObj;

	public static TacticsView Instance;
	/// <summary>
	/// Shared by every TacticsItem so only one row is selected at a time; the upgrade actions here
	/// act on its tactic.
	/// </summary>
	public static TacticsItem SelectedTacticsItem;
	/// <summary>
	/// Set before a confirm box opens, so OnMsgBoxResult knows whether YES should pay or open
	/// recharge.
	/// </summary>
	private bool _isGoldEnough;//金币够不够提示
	/// <summary>
	/// True while the open confirm box is for a cooldown rather than an upgrade; OnMsgBoxResult
	/// always resets it.
	/// </summary>
	private bool _isCool;


    //A类型被选中时的网格背景
    public UISprite typeABg;
    //B类型被选中时的网格背景
    public UISprite typeBBg;
    //战法等级提升
    public UILabel BtnLabel;
    //冷却时间界面
    public TacticsCD TacticsCd;
    //推荐计划图标
    public UILabel RecomLabel;


    private TacticsModule.TacticsType _tacticsType = TacticsModule.TacticsType.TypeA;

    //选中时背景
    private string _normalName = "icon_frame1";
    private string _hlName = "icon_frame2";

    private bool _isHint = true;//升级消耗提示
    private bool _isCoolHint = true;//冷却加速提示

    private void Awake()
    {
        // Instance is set before InitialData and InitialType run; OnDestroy clears it.
        Instance = this;
        InitialData();
        InitialType();
    }
    private void OnDestroy()
    {
        Instance = null;
    }
    private void Start()
    {

    }
    /// <summary>
    /// UI开启关闭
    /// </summary>
    /// <param name="ui"></param>
    public void OnUIToggle(UIBlock ui)
    {
        // The handler is subscribed on open and removed on close, so list updates only arrive
        // while the screen is open. RefreshTacticsDict also runs once at once to show current
        // data, and the hint flags are reloaded from saved settings.
        if (ui.Opened)
        {
            TacticsModule.Instance.FireTacticsRefreshMasterEvent();
            TacticsModule.Instance.TacticsRefreshDictEvent += RefreshTacticsDict;
            RefreshTacticsDict();
            _isHint = GameSettingModule.Instance.TacticeHint;
            _isCoolHint = GameSettingModule.Instance.TacticeCooLHint;
        }
        else
        {
            TacticsModule.Instance.TacticsRefreshDictEvent -= RefreshTacticsDict;
            // Closing turns off the current star map's OneKey flag.
            StarManager.CurrentStarMap.OneKey = false;
        }
    }
    /// <summary>
    /// 初始化战法类型
    /// </summary>
    private void InitialType()
    {
        _tacticsType = TacticsModule.TacticsType.TypeA;
        typeABg.spriteName = _hlName;
        typeBBg.spriteName = _normalName;
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitialData()
    {
        TacticsModule.Instance.FireTacticsRefreshMasterEvent();
        TacticsModule.Instance.RequestData();
    }
    /// <summary>
    /// 服务器刷新（增删改）战法列表
    /// </summary>
    private void RefreshTacticsDict()
    {
        GeniusDict = TacticsModule.Instance.Geniuses;
        FormationDict = TacticsModule.Instance.Formations;

        switch (_tacticsType)
        {
            case TacticsModule.TacticsType.TypeA:
                // An empty genius list leaves the screen as it was. An empty formation list still
                // rebuilds the list and clears the detail panel.
                if (GeniusDict.Length > 0)
                {
                    ShowStar(true);
                    ApplyTacticsDict(GeniusDict);
                    RefreshStarRecom();
                }
                break;
            case TacticsModule.TacticsType.TypeB:
                if (FormationDict.Length > 0)
                {
                    ShowStar(false);
                    ApplyTacticsDict(FormationDict);
                    RefreshFormationRecom();
                }
                else
                {
                    ShowStar(false);
                    ApplyTacticsDict(FormationDict);
                    RefreshFormationRecom();
                    TacticsInfo.ResetTacticsInfo();
                }
                break;
            default:
                break;
        }
        
    }
    /// <summary>
    /// 应用战法列表
    /// </summary>
    /// <param name="para"></param>
    private void ApplyTacticsDict(Tactics[] para)
    {
        if (para != null)
        {
            if (para.GetLength(0) >= 0)
            {
                TacticsList.InitialList(para);
            }
            else
            {
				UIMsgCenter.Notify(Localization.GetString("tactics_null"), false);
            }
        }
    }
    /// <summary>
    /// 升级按钮点击
    /// </summary>
    public void OnUpgradeClick()
    {
        //重置战法请求刷新界面
        TacticsModule.Instance.FireTacticsRefreshMasterEvent();

        UIDisableButton upgrade = TacticsInfo.UpdateBtn.GetComponent<UIDisableButton>();

        bool isLevelToGet = TacticsModule.Instance.JudgeLevel(SelectedTacticsItem.Tactics.ID);
       
        int gold = TacticsModule.Instance.CoolDownCost();

        //冷却时间
        if (gold>0)
        {
            Player player=CharacterManager.Instance.MasterPlayer();
            if (player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD) < gold)
            {
                _isGoldEnough = false;
                UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, gameObject);
            }
            else
            {
                _isGoldEnough = true;
                if (_isCoolHint)
                {
                    UIMsgCenter.MsgBox(string.Format(Localization.GetString("tactics_cooldown"), gold), UIMsgBox.ButtonType.YESNO_CHECK, gameObject);
                    _isCool = true;
                }
                else
                {
                    TacticsModule.Instance.SendTacticsCoolDown();
                }
               
            }
            return;
        }
        else
        {
            //等级允许 可以装备
            if (isLevelToGet)
            {
                upgrade.EnableButton(true, null);
                // When feats are enough the request is sent at once. Otherwise JudgeGold gives a
                // gold cost, and 0 sends the player to the recharge prompt.
                bool isToTrain = TacticsModule.Instance.JudgeFeats(SelectedTacticsItem.Tactics.ID);//判断升级资源是否足够

                if (isToTrain)//初级改进 中级研究 高级研发
                {
					TacticsModule.Instance.SendRequest(SelectedTacticsItem.Tactics.ID);
                }
                else
                {
                    //资源不足
                    int cost = TacticsModule.Instance.JudgeGold(SelectedTacticsItem.Tactics.ID);

                    if (cost != 0)
                    {
                        _isGoldEnough = true;

						if (_isHint) 
						{
							UIMsgCenter.MsgBox (string.Format (Localization.instance.Get("tactics_consume"), cost), UIMsgBox.ButtonType.YESNO_CHECK, base.gameObject);

						} 
						else 
						{
							TacticsModule.Instance.SendRequest (SelectedTacticsItem.Tactics.ID);
						}
                    }
                    else//元宝不足，提示充值
                    {
						_isGoldEnough = false;
						UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"),UIMsgBox.ButtonType.YESNO,gameObject);
                    }
                }
            }
            else
            {
                // When the level is too low, nothing is sent and the button is disabled with the
                // level message.
                upgrade.EnableButton(false, Localization.GetString("tactics_level"));
            }
        }
    }
    /// <summary>
    /// 升级星级科技
    /// </summary>
    public void OnUpgradeStar()
    {
        //重置战法请求刷新界面
        TacticsModule.Instance.FireTacticsRefreshMasterEvent();
        //等级允许 可以装备
        bool isLevelToGet = TacticsModule.Instance.JudgeLevel(SelectedTacticsItem.Tactics.ID);
        // Same upgrade flow as OnUpgradeClick, but with no cooldown check, and a too-low level
        // shows a notice instead of disabling a button.
        if (isLevelToGet)
        {
            bool isToTrain = TacticsModule.Instance.JudgeFeats(SelectedTacticsItem.Tactics.ID);//判断升级资源是否足够
            if (isToTrain)//初级改进 中级研究 高级研发
            {
                TacticsModule.Instance.SendRequest(SelectedTacticsItem.Tactics.ID);
            }
            else
            {
                //资源不足
                int cost = TacticsModule.Instance.JudgeGold(SelectedTacticsItem.Tactics.ID);

                if (cost != 0)
                {
					_isGoldEnough = true;
                    if (_isHint)
                    {
						UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("tactics_consume"), cost), UIMsgBox.ButtonType.YESNO_CHECK, gameObject);
                    }
                    else
                    {
                        TacticsModule.Instance.SendRequest(SelectedTacticsItem.Tactics.ID);
                    }
                }
                else//元宝不足，提示充值
                {
					_isGoldEnough = false;
					UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"),UIMsgBox.ButtonType.YESNO,gameObject);
                }
            }
        }
        else
        {
			UIMsgCenter.Notify(Localization.GetString("tactics_level"), false);
        }
    }
    /// <summary>
    /// 禁用升级按钮
    /// </summary>
    public void DisableBTN()
    {
        //重置战法请求刷新界面
        TacticsModule.Instance.FireTacticsRefreshMasterEvent();
        //激活查应用按钮
        UIDisableButton upgrade = TacticsInfo.UpdateBtn.GetComponent<UIDisableButton>();
        //等级允许 可以装备
        bool isLevelToGet = TacticsModule.Instance.JudgeLevel(SelectedTacticsItem.Tactics.ID);
        //激活查应用按钮
        if (isLevelToGet)
        {
            // The button state depends on JudgeLevel alone; RefreshTactics calls this for type B.
            upgrade.EnableButton(true,null);
        }
        else
        {
            upgrade.EnableButton(false,Localization.GetString("tactics_level"));
        }
    }
    /// <summary>
    /// 消除资源不足提示(没资源提示充值)
    /// </summary>
    /// <param name="result"></param>
    public void OnMsgBoxResult(UIMsgBox.Result result)
    {
        // Depends on _isGoldEnough and _isCool as they were set when the box opened. YES with
        // enough gold sends the cooldown or upgrade request, and a checked box turns that hint
        // off; checking it on an upgrade prompt sets _isHint false, so later upgrades send without
        // asking. YES without enough gold opens the Recharge block. Any other answer turns the
        // matching hint back on.
        if (result.ResultID == UIMsgBox.ResultID.YES)//确定
        {
            if (_isGoldEnough)//元宝足
            {
                if (_isCool)//冷却加速
                {
                    TacticsModule.Instance.SendTacticsCoolDown();
                    _isCoolHint = !result.Checked;
                }
                else//战法升级
                {
					TacticsModule.Instance.SendRequest(SelectedTacticsItem.Tactics.ID);
                    _isHint = !result.Checked;
                }
            }
            else//元宝不足
            {
                MainUI.Instance.ToggleUIBlock("Recharge");
            }
        }
        else//不消耗元宝
        {
            if (_isGoldEnough)//元宝足
            {
                if (_isCool)
                {
                    _isCoolHint = true;
                }
                else
                {
                    _isHint = true;
                }
            }
        }
        // Clearing _isCool makes the next box default to the upgrade flow, and both hint flags are
        // saved on every answer.
        _isCool = false;
        GameSettingModule.Instance.TacticeHint = _isHint;
        GameSettingModule.Instance.TacticeCooLHint = _isCoolHint;
    }
    /// <summary>
    /// 控制界面切换
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowStar(bool isShow)
    {
        // The star panel and the detail panel are never shown together.
        Star.SetActiveRecursively(isShow);
        TacticsInfoObj.SetActiveRecursively(!isShow);
    }
    /// <summary>
    /// 切换A类型
    /// </summary>
    public void ChangeTypeAList()
    {
        // Acts only on a real change, so clicking the tab that is already active does nothing.
        if (_tacticsType == TacticsModule.TacticsType.TypeB)
        {
            _tacticsType = TacticsModule.TacticsType.TypeA;
            typeABg.spriteName = _hlName;
            typeBBg.spriteName = _normalName;
            ShowStar(true);
            RefreshTacticsDict();
        }
    }
    /// <summary>
    /// 切换B类型
    /// </summary>
    public void ChangeTypeBList()
    {
        if (_tacticsType == TacticsModule.TacticsType.TypeA)
        {
            _tacticsType = TacticsModule.TacticsType.TypeB;
            typeABg.spriteName = _normalName;
            typeBBg.spriteName = _hlName;
            ShowStar(false);
            RefreshTacticsDict();
        }
    }
    /// <summary>
    /// 切换星图时刷新推荐信息
    /// </summary>
    private void RefreshStarRecom()
    {
        RecomLabel.text = RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Star);
    }
    /// <summary>
    /// 切换阵法时刷新推荐信息
    /// </summary>
    private void RefreshFormationRecom()
    {
        RecomLabel.text = RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Formation);
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshTactics()
    {
        if (SelectedTacticsItem != null)
        {

            switch (_tacticsType)
            {
                case TacticsModule.TacticsType.TypeA:
                    // Type A hides the detail panel and redraws the star map for the selected
                    // tactic, turning on the current star node's Lighten object if it has one. The
                    // info labels are still refreshed while hidden.
                    TacticsInfo.gameObject.SetActiveRecursively(false);
                    lock (SelectedTacticsItem)
                    {
                        TacticsList.RefreshTacticsItem(SelectedTacticsItem.Tactics);
                        StarManager.InitialStar(SelectedTacticsItem.Tactics);
                        if (StarManager.CurrentStarNode && StarManager.CurrentStarNode.Lighten)
                        {
                            StarManager.CurrentStarNode.Lighten.SetActiveRecursively(true);
                        }
                        TacticsInfo.RefreshTacticsInfo(SelectedTacticsItem.Tactics);
                    }
                    break;
                case TacticsModule.TacticsType.TypeB:
                    // Type B shows the detail panel and sets the upgrade button from the level
                    // check.
                    TacticsInfo.gameObject.SetActiveRecursively(true);
                    TacticsList.RefreshTacticsItem(SelectedTacticsItem.Tactics);
                    TacticsInfo.RefreshTacticsInfo(SelectedTacticsItem.Tactics);
                    DisableBTN();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 获取下一战法
    /// </summary>
    /// <returns></returns>
    public Tactics GetNextTactics()
    {
        Tactics current = null;
        // Returns null for type A; in type B a null result makes TacticsList drop its reserved
        // row.
        if (_tacticsType==TacticsModule.TacticsType.TypeB)
        {
           current=TacticsModule.Instance.CreateNextTactics(TacticsModule.TacticsType.TypeB);
        }
        return current;
    }
    /// <summary>
    /// 判断界面是否开启
    /// </summary>
    /// <returns></returns>
    public bool Opened()
    {
        // Reads the Opened state of the UIBlock on this same object.
        UIBlock block= this.GetComponent<UIBlock>();
        return block.Opened;
    }
}
