/*
 * Runs the phone binding dialog as a small state machine. Submitting a number sends it through
 * GameSettingModule and switches to Code state, which enables the code button and starts a
 * 60-second countdown shown in TimeLabel. When the countdown reaches zero, the state returns to
 * Phone. Submitting a code sends it, and the module's code callback shows a notice and toggles the
 * Setting block. The callbacks are subscribed only while the block is open, and Update also lets
 * Enter focus the field that fits the current stage.
 */
using System;
using UnityEngine;
using Assets.GameLogic.GameModules.GameSettingModule;

public class RegPhone : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins.
    /// </summary>
    public static RegPhone Instance;

    #region fileds
    public SendState CurrentState { get; set; }
    public GameObject CoolDown;

    public enum SendState
    {
        Phone,
        Wait,
        Code
    }

    //发送手机号按钮
    public UIDisableButton PhoneBtn;
    //发送验证码按钮
    public UIDisableButton CodeBtn;
    //手机号输入框
    public ChatUIInput inputPhone;
    //验证码输入框
    public ChatUIInput inputCode;

    /// <summary>
    /// Set by each submit so the Enter release that submitted does not put focus straight back into
    /// a field; Update clears it on every Enter release.
    /// </summary>
    bool mIgnoreNextEnter;

    //倒计时文本
    public UILabel TimeLabel;
    //倒计时阶段
    private bool _isCountDown;
    //倒计时时间
    int _currentTime;
    //开始时间
    float _startRunTime;
    //结束时间
    float _lastRunTime;
    //是否发送验证码
    bool _isSend;
    #endregion

    #region MonoBehaviour methods

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        CurrentState = SendState.Phone;       
    }


    #endregion

    #region public methods
    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            GameSettingModule.Instance.refreshPhoneHandler += PhoneSuccess;
            GameSettingModule.Instance.refreshCodeHandler += CodeSuccess;
            // Reapplies the button and countdown state for CurrentState each time the block opens.
            SwitchUI();            
        }
        else
        {
            GameSettingModule.Instance.refreshPhoneHandler -= PhoneSuccess;
            GameSettingModule.Instance.refreshCodeHandler -= CodeSuccess;            
        }
    }

    public void CloseRegPhone()
    {
        MainUI.Instance.ToggleUIBlock("Setting");
    }   

    public void OnSubmitPhone()
    {
        string input = NGUITools.StripSymbols(inputPhone.text);
        input = input.Trim();
        if (!string.IsNullOrEmpty(input))
        {
            GameSettingModule.Instance.SendPhone(input);
            // Moves to Code state without waiting for a reply; PhoneSuccess does nothing.
            CurrentState = SendState.Code;
            SwitchUI();

            inputPhone.selected = false;
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
        }
        mIgnoreNextEnter = true;
    }

    void CodeSuccess()
    {
        UIMsgCenter.Notify(Localization.GetString("setting_codesuccess"), false);
        CloseRegPhone();
    }

    void PhoneSuccess()
    {
    }

    public void OnSubmitCode()
    {
        string input = NGUITools.StripSymbols(inputCode.text);
        input = input.Trim();
        if (!string.IsNullOrEmpty(input))
        {
            GameSettingModule.Instance.SendCode(input);
            inputCode.selected = false;
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
        }
        mIgnoreNextEnter = true;
    }
    #endregion

    #region private methods

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return))
        {
            // Enter focuses the phone field outside the countdown and the code field during it,
            // unless that field already has focus or the flag is set.
            if (!_isCountDown)
            {
                if (!mIgnoreNextEnter && !inputPhone.selected)
                {
                    inputPhone.selected = true;
                }
            }
            else
            {
                if (!mIgnoreNextEnter && !inputCode.selected)
                {
                    inputCode.selected = true;
                }
            }
            mIgnoreNextEnter = false;
        }
        if (_isCountDown)
        {
            // Remaining seconds are truncated toward zero, e.g. 59.7 left shows 59. At zero or
            // below the value clamps to 0 and the state returns to Phone.
            _currentTime = (int)(_lastRunTime - Time.realtimeSinceStartup);
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                CurrentState = SendState.Phone;                
                SwitchUI();                   
            }
            TimeLabel.text = _currentTime.ToString();
        }
    }
    //设置各个按钮和倒计时状态
    void SwitchUI()
    {
        switch (CurrentState)
        {
            case SendState.Phone:
                PhoneBtn.EnableButton(true);
                CoolDown.SetActiveRecursively(false);
                // The code button is enabled only if _isSend was already true before this call.
                // The case sets it afterwards, so the first Phone switch leaves the button
                // disabled and later ones enable it.
                if (!_isSend)
                {
                    CodeBtn.EnableButton(false);
                }
                else
                {
                    CodeBtn.EnableButton(true);
                }
                _isSend = true;       
                _isCountDown = false;
                break;
            case  SendState.Wait:
                PhoneBtn.EnableButton(false);
                CodeBtn.EnableButton(false);
                CoolDown.SetActiveRecursively(false);
                
                _isCountDown = false;
                break;
            case SendState.Code:
                _isSend = true;
                PhoneBtn.EnableButton(false);
                CodeBtn.EnableButton(true);
                CoolDown.SetActiveRecursively(true);
                // A new 60-second deadline is set only when _currentTime is 0, which holds before
                // the first countdown and after one ends.
                if (_currentTime == 0)
                {
                    _startRunTime = Time.realtimeSinceStartup;
                    _lastRunTime = _startRunTime + 60;
                }
                _isCountDown = true;
                break;
        }
    }

    /// <summary>
    /// Reads the open flag of the UIBlock on this same object.
    /// </summary>
    public bool Opened()
    {
        UIBlock photospr = (this as Component).GetComponent<UIBlock>();
        return photospr.Opened;
    }
    #endregion
}
