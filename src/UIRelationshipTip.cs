/*
 * A popup menu of stacked buttons built on the tooltip base class. Show trims the button panel
 * back to its single template child, sets the first button's text and function name, and clones
 * the template for each extra non-empty label, routing each clone to its own OnBtnClickN handler.
 * It tracks the widest label, then ResetButton stacks the buttons and the background is sized
 * before ShowTip places the menu near the pointer. Update fades the widgets toward the shown or
 * hidden target and closes the menu on an outside touch or after a timeout. Each click hides the
 * menu and sends the stored function name to the one shared receiver.
 */
using UnityEngine;
using Assets.Core.Helper;

public class UIRelationshipTip : UITooltip
{
    public static UIRelationshipTip Instance;

    public UISlicedSprite Background;
    public GameObject Panel;
    public GameObject Button;
    public UILabel ButtonText;
    /// <summary>
    /// Vertical step added per button when the menu height is built in ResetButton.
    /// </summary>
    private int _distance = 53;

    /// <summary>
    /// One receiver serves every button; each button index has its own function name.
    /// </summary>
    private GameObject _reciever;
    private string _functionName;
    private string _functionName1;
    private string _functionName2;
    private string _functionName3;
    private string _functionName4;
    private string _functionName5;
    private string _functionName6;
    /// <summary>
    /// Width of the widest button so far: label width plus 40.
    /// </summary>
    private float _btnWidth;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    private void Start()
    {
        base.Start();
    }

    private void Update()
    {
        // Eases _current toward _target at AppearSpeed and snaps it once within 0.001, so the fade
        // ends instead of approaching forever.
        if (_current != _target)
        {
            _current = Mathf.Lerp(_current, _target, Time.deltaTime * AppearSpeed);
            if (Mathf.Abs(_current - _target) < 0.001f)
            {
                _current = _target;
            }

                // The alpha is the square of the progress, so halfway through the fade shows 0.25.
                SetAlpha(_current * _current);

            // Only while fading out with scaling on: the scale grows from 1 at full progress to
            // 1.5 at zero, and the position slides from _pos toward _pos minus a quarter of the
            // size.
            if (ScalingTransitions && _target < float.Epsilon)
            {
                Vector3 start = _size * 0.25f;
                start.y = -start.y;
                Vector3 end = Vector3.one * (1.5f - _current * .5f);

                Vector3 endPos = Vector3.Lerp(_pos - start, _pos, _current);

                _trans.localPosition = endPos;
                _trans.localScale = end;
            }
            else
            {
                _trans.localScale = Vector3.one;
            }
        }
        else if (_target < float.Epsilon)
        {
            // With the fade out finished, the tip is marked invisible every frame until it is
            // shown again.
            SetVisiable(false);
        }

        if (_target > float.Epsilon)
        {
            if (TipHideType == HideType.LoseFocus)
            {
                //hide when lose focus
                if (InputEx.exTouchCount() == 1)
                {
                    InputEx.TouchEx touch = InputEx.exGetTouch(0);
                    if (touch.phase == TouchPhase.Began)
                    {
                        Ray ray = UICamera.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        if (!Physics.Raycast(ray, out hit, Mathf.Infinity, UICamera.cullingMask))
                        {
                            ShowTip(false);
                        }
                    }
                }
            }
            else if (TipHideType == HideType.TimeOut)
            {
                //hide when time out
                _hideTime -= Time.deltaTime;
                if (_hideTime < 0)
                {
                    ShowTip(false);
                }
            }
        }
    }

    private void SetAlpha(float val)
    {
        // Runs over the cached _widgets, which Show refreshes after adding buttons so that new
        // buttons fade too.
        for (int i = 0, imax = _widgets.Length; i < imax; ++i)
        {
            UIWidget wgt = _widgets[i];
            Color c = wgt.color;
            c.a = val;
            wgt.color = c;
        }
    }

    private void RemoveButton()
    {
        Transform lastChild = Panel.transform.GetChild(Panel.transform.childCount - 1);
        GameObject obj = lastChild.gameObject;
        // Immediate destruction lowers childCount at once; the while loop in Show depends on this
        // to end.
        DestroyImmediate(obj);
    }

    /// <summary>
    /// Nothing happens when Background is null. A button is added only when its label is non-empty,
    /// and its function name is stored only in that case.
    /// </summary>
    public void Show(GameObject eventReciever, string btnTex, string functionName, string btnTex1 = null,
        string functionName1 = null, string btnTex2 = null, string functionName2 = null, string btnTex3 = null, 
        string functionName3 = null, string btnTex4 = null, string functionName4 = null, 
        string btnTex5 = null, string functionName5 = null, string btnTex6 = null, string functionName6 = null) 
    {
        if (Background != null)
        {
            Transform trans = Background.transform;

            // Keeps only the first child of Panel, the template button, and drops the clones from
            // the previous showing.
            while (Panel.transform.childCount > 1)
            {
                RemoveButton();
            }
            _size = trans.localScale;
            // The height restarts at 18 as top padding; ResetButton and the bottom padding add the
            // rest.
            _size.y = 18;
			
            bool test = !string.IsNullOrEmpty(btnTex);
            if (test)
            {

                ButtonText.text = btnTex;
                _reciever = eventReciever;
                _functionName = functionName;

                // Label width in local units is relative size times scale; 40 is added as padding.
                float buttonLength = ButtonText.relativeSize.x * ButtonText.transform.localScale.x;

                _btnWidth = buttonLength + 40;
            }

            //addBtn1
            if (!string.IsNullOrEmpty(btnTex1))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex1);

                // Each clone sends its click to this object under a fixed handler name, and that
                // handler looks up the function name for its index.
                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick1";
                _functionName1 = functionName1;
            }

            //addBtn2
            if (!string.IsNullOrEmpty(btnTex2))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex2);

                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick2";
                _functionName2 = functionName2;
            }

            //addBtn3
            if (!string.IsNullOrEmpty(btnTex3))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex3);

                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick3";
                _functionName3 = functionName3;
            }

            //addBtn4
            if (!string.IsNullOrEmpty(btnTex4))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex4);

                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick4";
                _functionName4 = functionName4;
            }

            //addBtn5
            if (!string.IsNullOrEmpty(btnTex5))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex5);

                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick5";
                _functionName5 = functionName5;
            }

            //addBtn6
            if (!string.IsNullOrEmpty(btnTex6))
            {
                GameObject newDropDownBtn;

                newDropDownBtn = AddButton(btnTex6);

                UIButtonMessage bm = newDropDownBtn.GetComponent<UIButtonMessage>();
                bm.target = this.gameObject;
                bm.functionName = "OnBtnClick6";
                _functionName6 = functionName6;
            }
            // A widest label of 100 gives a _btnWidth of 140 and a menu width of 170.
            _size.x = _btnWidth + 30;
            ResetButton();

            // Bottom padding; three buttons give 18 + 3*53 + 9 = 186.
            _size.y += 9;
            

            trans.localScale = _size;

            ShowTip(true);
            // Collected after the clones exist, so SetAlpha in Update reaches every button.
            _widgets = GetComponentsInChildren<UIWidget>();
        }
    }

    private GameObject AddButton(string btnText)
    {
        // The clone is placed under the template's parent, so ResetButton will find it among
        // Panel's children.
        GameObject obj = Instantiate(Button) as GameObject;
        obj.transform.parent = Button.transform.parent;
        Transform t = obj.transform.FindChild("Label");

        if(t != null)
        {
            UILabel l = t.gameObject.GetComponent<UILabel>();
            l.text = btnText;

            float buttonLength = l.relativeSize.x * l.transform.localScale.x;

            // Widens only when this label plus 40 exceeds the current width: with 140 and a label
            // of 130, the width becomes 170.
            if( buttonLength > _btnWidth - 40)
            {
                _btnWidth = buttonLength + 40;
            }
        }

        return obj;
    }

    private void ResetButton()
    {
        // Panel children are processed in order, and each one first adds 53 to the running height,
        // so the first button sits at y 30 - 71 = -41 and the second at -94.
        foreach(Transform obj in Panel.transform)
        {
            _size.y += _distance;
            obj.gameObject.SetActiveRecursively(true);
            Transform picture = obj.FindChild("Background");

            Vector3 scale = picture.localScale;
            scale.x = _btnWidth;
            picture.localScale = scale;

            Vector3 pos = obj.localPosition;
            // Buttons are centered horizontally at half the menu width, which treats the menu's
            // left edge as x 0.
            pos.x = _size.x / 2;
            pos.y = 30 - _size.y;
            obj.localPosition = pos;

            obj.localScale = Vector3.one;

            BoxCollider collider = obj.GetComponent<BoxCollider>();

            // The collider is 20 wider and 2 taller than the button background.
            scale.x += 20;
            scale.y += 2;
            collider.size = scale;
        }
    }

    private void ShowTip(bool show)
    {
        if (show)
        {
            // Showing refills the timeout and targets full opacity, then anchors the menu at the
            // pointer.
            _hideTime = HideTimeOut;
            _target = 1f;
            SetVisiable(true);

            _pos = Input.mousePosition;

            if (UICamera != null)
            {
                //keeping widget size
                _pos.x = Mathf.Clamp01(_pos.x / Screen.width);
                // With a UI camera the pointer becomes a viewport fraction from 0 to 1.
                _pos.y = Mathf.Clamp01(_pos.y / Screen.height);

                // trans_valid is the camera's half height in parent-local units and screen_valid
                // is pixels per local unit; at a screen height of 720 and trans_valid 360 it is 1,
                // so a 170-wide menu on a 1280 screen covers about 0.133 of the width.
                float trans_valid = UICamera.orthographicSize / _trans.parent.lossyScale.y;
                float screen_valid = Screen.height * 0.5f / trans_valid;
                Vector2 window_size = new Vector2(screen_valid * _size.x / Screen.width, screen_valid * _size.y / Screen.height);

                // The anchor is the top-left corner and the menu hangs down to the right, so x is
                // capped at one minus the width and y is kept at least the height.
                _pos.x = Mathf.Min(_pos.x, 1 - window_size.x);
                _pos.y = Mathf.Max(_pos.y, window_size.y);

                _trans.position = UICamera.ViewportToWorldPoint(_pos);

                _pos = _trans.localPosition;
                // The local position is rounded to whole units.
                _pos.x = Mathf.Round(_pos.x);
                _pos.y = Mathf.Round(_pos.y);
                _trans.localPosition = _pos;
            }
            else
            {
                //keeping window on screen
                if (_pos.x + _size.x > Screen.width)
                {
                    _pos.x = Screen.width - _size.x;
                }

                if (_pos.y - _size.y < 0)
                {
                    _pos.y = _size.y;
                }

                _pos.x -= Screen.width * 0.5f;
                _pos.y -= Screen.height * 0.5f;
            }
        }
        else
        {
            // Hiding restores the default hide type and targets zero, and Update then finishes the
            // fade.
            TipHideType = _hideType;
            _target = 0f;
            SetVisiable(false);
        }
    }

    private void OnBtnClick()
    { 
        // Hides before sending, so a receiver that reopens the menu from its handler is not closed
        // again.
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName);
        }
    }

    private void OnBtnClick1()
    {
        // Same as OnBtnClick but uses the name stored for extra button 1; handlers 2 to 6 follow
        // the same pattern with their own indexes.
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName1);
        }
    }

    private void OnBtnClick2()
    {
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName2);
        }
    }

    private void OnBtnClick3()
    {
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName3);
        }
    }

    private void OnBtnClick4()
    {
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName4);
        }
    }

    private void OnBtnClick5()
    {
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName5);
        }
    }

    private void OnBtnClick6()
    {
        ShowTip(false);
        if (_reciever)
        {
            _reciever.SendMessage(_functionName6);
        }
    }

}
