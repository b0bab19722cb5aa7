/*
 * A single dialog that shows a message with no button, one button or two buttons and an optional
 * checkbox, then reports how it was closed. Callers enter through one of the two receiver
 * overloads of Show; each clears the other receiver kind and then calls the common Show. That
 * method fills the labels, falling back to the localized defaults cached in Start, places the
 * buttons and calls LayoutMsgBox to grow the box for long text. Button clicks, and a press on the
 * box while BoxHideType is LoseFocus, hide the box and call SendEvent, which packs a Result for
 * whichever receiver is set.
 */
using UnityEngine;
using System;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class UIMsgBox : MonoBehaviour
{
    /// <summary>
    /// CLOSE is sent only from OnPress, when a press dismisses the box under LoseFocus; YES and NO
    /// come from the first and second button handlers.
    /// </summary>
    public enum ResultID
    {
        YES = 0,
        NO = 1,
        CLOSE = 2,
    };

    /// <summary>
    /// OnPress here acts only on LoseFocus, and every hide resets the value to LoseFocus, so
    /// another setting holds only until the box is next hidden.
    /// </summary>
    public enum HideType
    {
        Manual,                 //manual hidden by application
        LoseFocus,              //hidden when lost focus by click other place
        TimeOut,                //hidden when time out
    }

    /// <summary>
    /// The _CHECK variants also show the checkbox; NONE hides both buttons and the checkbox, so
    /// only a LoseFocus press can close it from this class.
    /// </summary>
    public enum ButtonType
    {
        OK = 0,
        YESNO = 1,
        OK_CHECK = 2,
        YESNO_CHECK = 3,
        NONE = 4,
    }

    /// <summary>
    /// Checked is read from the checkbox when the result is sent, not when the box was shown.
    /// </summary>
    public struct Result
    {
        public ResultID ResultID;
        public object CustomData;
        public bool Checked;
    }

    public Transform btn_layout;
    public Transform label_layout;
    public UISlicedSprite spt_back;
    public UISlicedSprite spt_border;
    public GameObject BtnYes;
    public GameObject BtnNo;
    public UILabel LabelYes;
    public UILabel LabelNo;
    public UILabel MsgLabel;
    public GameObject Checkbox;
    public UILabel LabelCheck;

    public HideType BoxHideType { get; set; }
    /// <summary>
    /// After either public receiver overload, at most one of this and _eventDelegate is set;
    /// SendEvent prefers this one if both are somehow non-null.
    /// </summary>
    private GameObject _eventReceiver;
    private object _customData;

    /// <summary>
    /// Filled in Start; an empty or null label argument to Show uses these.
    /// </summary>
    private string _defaultYes;
    private string _defaultNO;
    private string _defaultCheck;

    private OnMsgBoxResult _eventDelegate;
    public delegate void OnMsgBoxResult(Result result);

    /// <summary>
    /// Hides the box and caches the localized default labels, so the defaults exist only once Start
    /// has run.
    /// </summary>
    private void Start(){
            Show (false);
		_defaultYes = Localization.GetString ("ok");
		_defaultNO = Localization.GetString ("cancle");
		_defaultCheck = Localization.GetString ("consume_hint");
    }

    /// <summary>
    /// Any press-down on the box while it hides on lost focus closes it and reports CLOSE; release
    /// events and other hide types are ignored.
    /// </summary>
    private void OnPress(bool isDown)
    {
        if(BoxHideType == HideType.LoseFocus && isDown)
        {
            Show(false);
            SendEvent(ResultID.CLOSE);
        }
    }

    public bool Shown()
    {
        return gameObject.active;
    }

    public void Show(bool show)
    {
        // Activation covers the whole hierarchy, buttons and checkbox included, so the common Show
        // re-hides the parts a button type does not use.
        gameObject.SetActiveRecursively(show);

        if (!show)
        {
            BoxHideType = HideType.LoseFocus;
        }
    }

    public void Show(string msg, ButtonType buttonType, OnMsgBoxResult eventReceiver, object customData, 
        string yesLabel, string noLabel, string checkLabel)
    {
        // Clearing the GameObject receiver makes a leftover receiver from an earlier call unable
        // to take this result.
        _eventReceiver = null;
        _eventDelegate = eventReceiver;

        Show(msg, buttonType, customData, yesLabel, noLabel, checkLabel);
    }

    public void Show(string msg, ButtonType buttonType, GameObject eventReceiver, object customData,
        string yesLabel, string noLabel, string checkLabel)
    {
        _eventReceiver = eventReceiver;
        _eventDelegate = null;

        Show(msg, buttonType, customData, yesLabel, noLabel, checkLabel);
    }

    public void Show(string msg, ButtonType buttonType, object customData, string yesLabel, string noLabel, string checkLabel)
    {
        // The box is activated before its contents are set, so the per-button activation below
        // overrides the blanket activation.
        Show(true);
        MsgLabel.text = msg;

        //button labels has assigned
        if(!string.IsNullOrEmpty(yesLabel))
        {
            LabelYes.text = yesLabel;
        }
        else
        {
            LabelYes.text = _defaultYes;
        }

        if (!string.IsNullOrEmpty(noLabel))
        {
            LabelNo.text = noLabel;
        }
        else
        {
            LabelNo.text = _defaultNO;
        }

        if (!string.IsNullOrEmpty(checkLabel))
        {
            LabelCheck.text = checkLabel;
        }
        else
        {
            LabelCheck.text = _defaultCheck;
        }

        _customData = customData;
        if (buttonType == ButtonType.YESNO || buttonType == ButtonType.YESNO_CHECK)
        {
            //both buttons
            BtnYes.SetActiveRecursively(true);
            // The teaching module may be absent, and then no prompt is shown.
            TeachingManager teachManager = Module<TeachingManager>.Instance;
            // customData that Convert cannot turn into an int is treated as 0; null converts to 0.
            int defineId;
            try
            {
                // A value of 4 or the string "4" gives 4; a string such as "abc" throws and falls
                // to 0.
                defineId = Convert.ToInt32(customData);
            }
            catch (Exception)
            {
                defineId = 0;
            }
            // When the custom data converts to 4, a teaching arrow is pointed at the Yes button
            // with the localized click text.
            if (teachManager != null && defineId==4)
            {
                teachManager.showHorizonPrompt(BtnYes, 170, showMode._right, 0, ArrowLocation.noSpecify);
                teachManager.setHorizonText(Localization.GetString("teach_click"));
            }
            BtnNo.SetActiveRecursively(true);
            // Only x is changed, so the prefab's y and z stay: Yes sits at +90 and No at -90.
            Vector3 pos = BtnYes.transform.localPosition;
            pos.x = 90;
            BtnYes.transform.localPosition = pos;
            pos = BtnNo.transform.localPosition;
            pos.x = -90;
            BtnNo.transform.localPosition = pos;
            Checkbox.SetActiveRecursively(buttonType == ButtonType.YESNO_CHECK);
            // The checkbox is reset to unchecked on every showing of a button box, even when it is
            // hidden.
            Checkbox.GetComponent<UICheckbox>().isChecked = false;
        }
        else if (buttonType == ButtonType.OK || buttonType == ButtonType.OK_CHECK)
        {
            //one button
            BtnYes.SetActiveRecursively(true);
            BtnNo.SetActiveRecursively(false);
            Vector3 pos = BtnYes.transform.localPosition;
            // With one button, Yes is centered at x 0.
            pos.x = 0;
            BtnYes.transform.localPosition = pos;
            Checkbox.SetActiveRecursively(buttonType == ButtonType.OK_CHECK);
            Checkbox.GetComponent<UICheckbox>().isChecked = false;
        }
        else
        {
            //no buttons
            BtnYes.SetActiveRecursively(false);
            BtnNo.SetActiveRecursively(false);
            Checkbox.SetActiveRecursively(false);
        }

        LayoutMsgBox();
    }

    private void LayoutMsgBox()
    {
        //default layout
        btn_layout.localPosition = new Vector3(0, 0, 0);
        label_layout.localPosition = new Vector3(0, 0, 0);

        // The default box is 400 by 300; LayoutMsgBox enlarges it only for tall text.
        spt_back.transform.localScale = new Vector3(400, 300, 1);
        spt_border.transform.localScale = new Vector3(400, 300, 1);

        Vector2 msgSize = MsgLabel.relativeSize;
        // Each unit of label height above 6 adds 27; for a height of 8, dif is 54, so the buttons
        // drop 27, the label rises 27 and the box becomes 354 tall. At a height of 6 or less the
        // default layout stays.
        float dif = (msgSize.y - 6) * 27;
        if(dif > 0)
        {
            btn_layout.localPosition = new Vector3(0, -dif/2, 0);
            label_layout.localPosition = new Vector3(0, dif/2, 0);
            spt_back.transform.localScale = new Vector3(400, 300 + dif, 1);
            spt_border.transform.localScale = new Vector3(400, 300 + dif, 1);
        }
    }

    /// <summary>
    /// Hiding comes before SendEvent, so a handler that opens a new box from its callback is not
    /// hidden again afterwards.
    /// </summary>
    private void OnButton1Click()
    {
        Show(false);
        SendEvent(ResultID.YES);
    }

    private void OnButton2Click()
    {
        Show(false);
        SendEvent(ResultID.NO);
    }

    private void SendEvent(ResultID resultID)
    {
        BoxHideType = HideType.LoseFocus;

        if (_eventReceiver != null)
        {
            Result result = new Result();
            result.ResultID = resultID;
            result.CustomData = _customData;
            result.Checked = Checkbox.GetComponent<UICheckbox>().isChecked;
            // Unity delivers this to methods named OnMsgBoxResult on the receiver's components; by
            // default it logs an error if no component has one.
            _eventReceiver.SendMessage("OnMsgBoxResult", result);
        }
        else if (_eventDelegate != null)
        {
            Result result = new Result();
            result.ResultID = resultID;
            result.CustomData = _customData;
            result.Checked = Checkbox.GetComponent<UICheckbox>().isChecked;
            _eventDelegate(result);
        }
    }
}
