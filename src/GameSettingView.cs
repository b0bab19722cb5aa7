/*
 * Settings panel. Awake loads settings from the server and fills the controls from
 * GameSettingModule, and every opening fills them again. Video quality is a three-step value from
 * 0 to 2 tied to QualitySettings: VideoQualitySetting only tracks the choice, and
 * VideoSettingApply stores and applies it when the panel closes with a level that differs from the
 * engine's. The visible-player slider (0 to 50) is saved to PlayerPrefs at once and pushed to the
 * main city or dungeon module. Logout and role deletion share one confirm box, and _isLogOut and
 * _isRemoveRole record which request OnMsgBoxResult is answering. OpenFunction flags decide which
 * buttons show, and TranPosition lays out the visible ones.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.MainCityModule;
using Assets.GameLogic.GameStates;
using CProto;



public class GameSettingView : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened view.
    /// </summary>
    public static GameSettingView Instance;
    public UISlider videoSlider;
    public UISlider personSlider;
    public UILabel videoLabel;
    public UILabel countLabel;
    public UICheckbox SoundEffect;
    public UICheckbox Music;
    public UICheckbox ConsumeHint;

    /// <summary>
    /// Quality level from 0 to 2 picked in the panel; on close it is compared with the engine's
    /// current level.
    /// </summary>
    private int _videoValue;
    /// <summary>
    /// Visible player count from 0 to 50; when nothing is saved, its default depends on the quality
    /// level.
    /// </summary>
    private int _screenPersons;
    private int _effectValue;
    bool _isOpen;
    private bool _regPhone;
    private bool _isLogOut;
    private bool _isRemoveRole;

    /// <summary>
    /// These three mirror whether BtnPhone, BtnCode and BtnWechat are active; TranPosition
    /// recomputes them.
    /// </summary>
    private bool _openPhone;
    private bool _openGift;
    private bool _openWechat;

    public GameObject PP;
    public GameObject S91;
    public GameObject DravevanWeb;
    public GameObject BBS;
    public GameObject BtnCode;
    public GameObject BtnLogout;
    public GameObject BtnWechat;
    public GameObject BtnPhone;
    public GameObject BtnAccount;
    public GameObject BtnFeedBack;
    public GameObject BtnRealReg;
    public GameObject BtnAnti;

    public UILabel CusterLabel;

    private bool _isShowSprite;

    void Awake()
    {
        Instance = this;
        GameSettingModule.Instance.LoadFromServer();
        InitialSetting();
    }

    public void OnUIToggle(UIBlock ui)
    {
        GameObject btnWeChat = null;
        // Looked up by name on every toggle; btnWeChat stays null when the child is missing.
        Transform btnWechatTrans = WelnoRio.GetChildRecursively(this.gameObject, "btn_wechat");
        if (btnWechatTrans != null)
        {
            btnWeChat = btnWechatTrans.gameObject;
        }
        TeachingManager teachingMgr = TeachingManager.Instance;
        if (ui.Opened)
        {
            InitialSetting();
            if (teachingMgr.Prompt == PromptType._weixin)
            {
                TeachingManager.Instance.showHorizonPrompt(btnWeChat, 0, showMode._bottom, -80, ArrowLocation.noSpecify);
                teachingMgr.setHorizonText(Localization.GetString("teach_click"));
            }
        }
        else
        {
            teachingMgr.closeHorizonPrompt(btnWeChat);
            // Compared with the engine level, so picking another level and then going back costs
            // nothing: start at 1, slide to 2 and back to 1, and no apply happens.
            if (_videoValue != QualitySettings.GetQualityLevel())
            {
                VideoSettingApply();
            }
        }
    }


    

    private void InitialSetting()
    {
        BtnRealReg.SetActiveRecursively(false);
        BtnAnti.SetActiveRecursively(false);
        CusterLabel.gameObject.SetActiveRecursively(false);
        this.SoundEffect.isChecked = GameSettingModule.Instance.Effect;
        this.Music.isChecked = GameSettingModule.Instance.Music;
        this.ConsumeHint.isChecked = GameSettingModule.Instance.ConsumeHint;

        _videoValue = GameSettingModule.Instance.VideoValue;
        // Stored levels above 2 are clamped and written back, because the slider and the names
        // lookup assume 0 to 2; for example, a stored 4 becomes 2 and the slider is set to 1.0.
        if (_videoValue > 2)
        {
            _videoValue = 2;
            GameSettingModule.Instance.VideoValue = _videoValue;
        }
        videoSlider.sliderValue = _videoValue * 1.0f / 2;
        // The label key is the engine's quality name at this index, so QualitySettings needs at
        // least three levels.
        videoLabel.text = Localization.GetString(QualitySettings.names[_videoValue]);

        QualitySettings.SetQualityLevel(_videoValue);

        // -1 means no saved count; the defaults are then 0, 30 and 50 for levels 0, 1 and 2. Any
        // other negative stored value, such as -5, becomes 20.
        _screenPersons = PlayerPrefs.GetInt("MaxScenePlayerCount", -1);
        if (_screenPersons == -1)
        {
            if (_videoValue == 0)
                _screenPersons = 0;
            else if (_videoValue == 1)
                _screenPersons = 30;
            else if (_videoValue == 2)
                _screenPersons = 50;
        }
        if (_screenPersons < 0)
            _screenPersons = 20;

        // Slider position is count/50, so 30 gives 0.6.
        personSlider.sliderValue = _screenPersons * 1.0f / 50;
        countLabel.text = _screenPersons.ToString();


        _regPhone = GameSettingModule.Instance.RegPhone;

        UILabel lable = BBS.GetComponentInChildren<UILabel>();
        if (lable != null)
        {
            lable.text = Localization.GetString("bbs_apple");
        }


        // The account, phone and feedback buttons are always hidden here, so TranPosition sees the
        // phone button as inactive.
        BtnAccount.SetActiveRecursively(false);
        BtnPhone.SetActiveRecursively(false);
        BtnFeedBack.SetActiveRecursively(false);
        _openPhone = false;

        // OpenFunction[0] controls BtnCode and OpenFunction[1] controls BtnWechat; a nonzero entry
        // shows its button, and the branches cover all four combinations.
        if (GameSettingModule.Instance.OpenFunction[1] == 0 || GameSettingModule.Instance.OpenFunction[0] == 0)
        {
            if (GameSettingModule.Instance.OpenFunction[1] == 0 && GameSettingModule.Instance.OpenFunction[0] == 0)
            {
                BtnWechat.SetActiveRecursively(false);
                BtnCode.SetActiveRecursively(false);
                TranPosition();
            }
            else if (GameSettingModule.Instance.OpenFunction[1] == 0 && GameSettingModule.Instance.OpenFunction[0] != 0)
            {
                BtnWechat.SetActiveRecursively(false);
                BtnCode.SetActiveRecursively(true);
                TranPosition();
            }
            else if (GameSettingModule.Instance.OpenFunction[1] != 0 && GameSettingModule.Instance.OpenFunction[0] == 0)
            {
                BtnWechat.SetActiveRecursively(true);
                BtnCode.SetActiveRecursively(false);
                TranPosition();
            }
        }
        else
        {            
            BtnCode.SetActiveRecursively(true);
            BtnWechat.SetActiveRecursively(true);
            TranPosition();
        }

        PP.SetActiveRecursively(false);
        S91.SetActiveRecursively(false);
        DravevanWeb.SetActiveRecursively(true);

        BtnFeedBack.SetActiveRecursively(false);

        // Wechat goes back to the top slot (0,80) before the final layout; TranPosition moves it
        // to a side when the code button is also shown.
        BtnWechat.transform.localPosition = new Vector3(0, 80, 0);
        TranPosition();
    }

    private void TranPosition()
    {
        // Layout rules: with all three buttons, phone sits left (-120,-30), code right (120,-30)
        // and wechat on top (0,80). Any two split left and right, and a single button goes to
        // (0,80). With none active, nothing moves.
        _openGift = BtnCode.active;
        _openWechat = BtnWechat.active;
        _openPhone = BtnPhone.active;
        if (_openWechat && _openGift && _openPhone)
        {
            BtnPhone.transform.localPosition = new Vector3(-120, -30, 0);
            BtnCode.transform.localPosition = new Vector3(120, -30, 0);
            BtnWechat.transform.localPosition = new Vector3(0, 80, 0);
        }
        else if (_openWechat && _openGift && !_openPhone)
        {
            BtnCode.transform.localPosition = new Vector3(120, -30, 0);
            BtnWechat.transform.localPosition = new Vector3(-120, -30, 0);
        }
        else if (_openWechat && !_openGift && _openPhone)
        {
            BtnPhone.transform.localPosition = new Vector3(-120, -30, 0);
            BtnWechat.transform.localPosition = new Vector3(120, -30, 0);
        }
        else if (_openWechat && !_openGift && !_openPhone)
        {
            BtnWechat.transform.localPosition = new Vector3(0, 80, 0);
        }
        else if (!_openWechat && _openGift && _openPhone)
        {
            BtnPhone.transform.localPosition = new Vector3(-120, -30, 0);
            BtnCode.transform.localPosition = new Vector3(120, -30, 0);
        }
        else if (!_openWechat && !_openGift && _openPhone)
        {
            BtnPhone.transform.localPosition = new Vector3(0, 80, 0);
        }
        else if (!_openWechat && _openGift && !_openPhone)
        {
            BtnCode.transform.localPosition = new Vector3(0, 80, 0);
        }
    }
    public bool Opened()
    {
        UIBlock ui = GetComponent<UIBlock>();
        return ui.Opened;
    }

    private void VideoQualitySetting()
    {
        // The slider value times 2 is truncated: 0.4 gives 0, 0.5 and 0.99 give 1, and only 1.0
        // gives 2.
        _videoValue = (int)(videoSlider.sliderValue * 2);
        videoLabel.text = Localization.GetString(QualitySettings.names[_videoValue]);
    }

    private void VideoSettingApply()
    {
        // The level is stored and saved first, then ChangeEffectHandlerEvent subscribers receive
        // it, and last the engine level is set.
        GameSettingModule.Instance.VideoValue = _videoValue;
        GameSettingModule.Instance.SaveToPrefs();
        GameSettingModule.Instance.FireChangeEffectHandlerEvent(_videoValue);
        QualitySettings.SetQualityLevel(_videoValue);
    }

    private void PersonCountSetting()
    {
        // Truncated to 0 to 50, so 0.47 gives 23. The main city module takes precedence over the
        // dungeon when both exist.
        _screenPersons = (int)(personSlider.sliderValue * 50);
        countLabel.text = _screenPersons.ToString();
        PlayerPrefs.SetInt("MaxScenePlayerCount", _screenPersons);
        PlayerPrefs.Save();
        if (MainCityModule.Instance != null)
        {
            MainCityModule.Instance.PlayerMgr.MaxShowPlayerCount = _screenPersons;
        }
        else if (DungeonModule.Instance != null)
        {
            DungeonModule.Instance.State.AdjustVisiblePlayer(_screenPersons);
        }
    }


    private static string _officialSite = "http://www.publisher.example/game-detail-id-1010";
    void OpenWeb()
    {
        Application.OpenURL(_officialSite);
    }

    void Open91()
    {
    }

    void OpenPP()
    {
    }




    private static string _bbs = "http://bbs.publisher.example/forum.php?gid=78";
    void OpenBBS()
    {
        Application.OpenURL(_bbs);
    }

    void OnSoundEffect()
    {
        // Each toggle is saved to prefs at once, unlike video quality, which waits for the panel
        // to close.
        GameSettingModule.Instance.Effect = this.SoundEffect.isChecked;
        GameSettingModule.Instance.SaveToPrefs();
    }

    void OnMusic()
    {
        GameSettingModule.Instance.Music = Music.isChecked;
        GameSettingModule.Instance.SaveToPrefs();
    }

    void OnConsumeHint()
    {
        GameSettingModule.Instance.ConsumeHint = ConsumeHint.isChecked;
        GameSettingModule.Instance.SaveToPrefs();
    }

    void OnBindPhone()
    {
        MainUI.Instance.ToggleUIBlock("RegPhone");
    }

    void OnLogOut()
    {
        // The box gets this gameObject, and the flags set next tell OnMsgBoxResult that a logout
        // is pending.
        UIMsgCenter.MsgBox(Localization.GetString("setting_logouthint"), UIMsgBox.ButtonType.YESNO,
               gameObject, null);
        _isLogOut = true;
        _isRemoveRole = false;
    }
    void OnRealReg()
    {
        QH360Interface.QH360RealNameRegister();
    }
    void OnAnti()
    {
        QH360Interface.QH360AntiAddictionQuery();
    }
    void OnRemoveRole()
    {
        Player player = CharacterManager.Instance.MasterPlayer();
        // Nothing happens without a master player; any positive gang ID blocks deletion with a
        // warning.
        int playerGangId = player != null ? (int)player.GetAttribute(CONSTANT.LIFEATT_GANG_ID) : 0;
        if (player != null)
        {
            if (playerGangId > 0)
            {
                UIMsgCenter.Warning(Localization.GetString("armygroup_removerole"));
            }
            else
            {
                UIMsgCenter.MsgBox(Localization.GetString("setting_removerolehint"), UIMsgBox.ButtonType.YESNO,
                       gameObject, null);
                _isRemoveRole = true;
                _isLogOut = false;
            }
        }
    }

    void OnGiftCode()
    {
        MainUI.Instance.ToggleUIBlock("GiftCode");
    }

    void OnWeChat()
    {
        MainUI.Instance.ToggleUIBlock("WeChat");
        TeachingManager TM = TeachingManager.Instance;
        // Pressing this during the weixin teaching step moves that prompt forward.
        if (TM.Prompt == PromptType._weixin)
        {
            TM.UpdatePrompt();
        }
    }

    public void OnMsgBoxResult(UIMsgBox.Result result)
    {
        // Only YES acts, and logout is checked first; after NO the flag stays set until the next
        // logout or delete request overwrites both flags.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if (_isLogOut)
            {
                GameOnlineManager.Instance.LogoutServer();
                _isLogOut = false;
            }
            else if (_isRemoveRole)
            {
                GameSettingModule.Instance.DelRole();
                _isRemoveRole = false;
            }
            
        }
    }

    public void HintTips(string tips)
    {
        NotifyInfo _notifyInfo = new NotifyInfo();
        _notifyInfo = new NotifyInfo();
        // Queued to MessageMgr as a plain string notice.
        _notifyInfo.type = NotifyType._string; 
        _notifyInfo.notifyString = tips;
        MessageModule.Instance.MessageMgr.addNotifyString(_notifyInfo);          
    }

    private static string url = "http://chat16.live800.com/live800/chatClient/chatbox.jsp?companyID=COMPANY_ID&jid=JID&configID=CONFIG_ID&lan=zh&chatType=1&accept=1&enterurl";
    void FeedBack()
    {
        Application.OpenURL(url);
    } 

	public void onBindAccount()
	{
		// The flag is set before the login scene loads, then the whole state stack is replaced
		// with GameBaseState.
		LoginState.bShowAccountLogin = true;
		SceneManager.Instance.LoadLevelScene("login", false);
		StateManager.Instance.PopAllState();
		StateManager.Instance.PushState("GameBaseState");
	}
}
