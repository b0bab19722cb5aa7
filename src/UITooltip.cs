/*
 * Fades a tooltip in and out and places it at the pointer. ShowTip(true) moves the tip next to the
 * mouse, keeps it on screen, and sets the fade target to 1. Update eases the current value toward
 * the target, applies it as alpha, and deactivates the object once it has fully faded out. While
 * the tip is showing, Update also hides it by the chosen rule: a touch outside the UI for
 * LoseFocus, or an elapsed timer for TimeOut. Each hide restores the hide type captured in Start,
 * so a caller's change to TipHideType lasts for one showing.
 */
using System;
using UnityEngine;
using Assets.Core.Helper;

public class UITooltip : MonoBehaviour
{
    public enum HideType
    {
        Manual,
        LoseFocus,
        TimeOut,
    };

    public Camera UICamera;

    protected Transform _trans;
    /// <summary>
    /// _target is the fade goal, 0 or 1. _current follows it and drives alpha and scale.
    /// </summary>
    protected float _target;
    protected float _current;
    protected Vector3 _pos;
    /// <summary>
    /// Size of the widget bounds, measured once in Start. It is used for on-screen clamping and the
    /// fade-out offset.
    /// </summary>
    protected Vector3 _size;
    protected UIWidget[] _widgets;
    protected float _hideTime;
    /// <summary>
    /// Hide type captured in Start. ShowTip(false) restores TipHideType from it.
    /// </summary>
    protected HideType _hideType;
    public HideType TipHideType = HideType.LoseFocus;
    public float AppearSpeed = 10f;
    public bool ScalingTransitions = true;
    public float HideTimeOut = 2f;

    /// <summary>
    /// Starts true. SetVisiable skips any change that matches this value.
    /// </summary>
    protected bool _visiable = true;

    protected void Start()
    {
        _trans = transform;
        _widgets = GetComponentsInChildren<UIWidget>();

        _pos = _trans.localPosition;

        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(_trans);
        _size = b.size;

        if (UICamera == null)
            UICamera = NGUITools.FindCameraForLayer(gameObject.layer);

        _hideType = TipHideType;
    }

    protected void Update()
    {
        if (_current != _target)
        {
            // Lerp alone never reaches the target, so snapping within 0.001 lets the fade end and
            // the equality branch run.
            _current = Mathf.Lerp(_current, _target, Time.deltaTime * AppearSpeed);

            if (Mathf.Abs(_current - _target) < 0.001f)
                _current = _target;

            // Squaring gives alpha 0.25 when _current is 0.5.
            SetAlpha(_current * _current);

            // Only while fading out, the tip grows from scale 1 to 1.5 as _current falls to 0. It
            // also drifts up and left by a quarter of its size; at 0.5 the scale is 1.25.
            if (ScalingTransitions && _target < float.Epsilon)
            {
                Vector3 offset = _size * 0.25f;
                offset.y = -offset.y;
                Vector3 scale = Vector3.one * (1.5f - _current * 0.5f);
                Vector3 pos = Vector3.Lerp(_pos - offset, _pos, _current);
                _trans.localPosition = pos;
                _trans.localScale = scale;
            }
            else _trans.localScale = Vector3.one;
        }
        else if (_target < float.Epsilon) SetVisiable(false);

        if (_target > float.Epsilon)
        {
            if (TipHideType == HideType.LoseFocus)
            {
                if (InputEx.exTouchCount() == 1)
                {
                    InputEx.TouchEx touch = InputEx.exGetTouch(0);
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Make sure we are not hitting the ui
                        Ray ray = UICamera.ScreenPointToRay(touch.position);
                        RaycastHit hit;

                        // A touch that hits nothing in the UI camera's culling layers counts as
                        // losing focus.
                        if (!Physics.Raycast(ray, out hit, float.PositiveInfinity, UICamera.cullingMask))
                            ShowTip(false);
                    }
                }
            }
            else if (TipHideType == HideType.TimeOut)
            {
                // Counts down from HideTimeOut, which ShowTip(true) resets.
                _hideTime -= Time.deltaTime;
                if (_hideTime < 0f)
                    ShowTip(false);
            }
        }
    }

    void OnPress(bool isDown)
    {
        // In LoseFocus mode, pressing the tip itself also dismisses it.
        if (isDown && TipHideType == HideType.LoseFocus)
            ShowTip(false);
    }

    protected void SetVisiable(bool visiable)
    {
        if (_visiable != visiable)
        {
            _visiable = visiable;
            gameObject.SetActiveRecursively(visiable);
        }
    }

    private void SetAlpha(float val)
    {
        for (int i = 0, imax = _widgets.Length; i < imax; ++i)
        {
            UIWidget w = _widgets[i];
            Color c = w.color;
            c.a = val;
            w.color = c;
        }
    }

    public void ShowTip(bool show)
    {
        if (show)
        {
            _hideTime = HideTimeOut;
            _target = 1f;
            SetVisiable(true);

            _pos = Input.mousePosition;

            if (UICamera != null)
            {
                // Convert to view space
                _pos.x = Mathf.Clamp01(_pos.x / Screen.width);
                _pos.y = Mathf.Clamp01(_pos.y / Screen.height);

                // Converts the tip size into screen fractions using the camera's orthographic size
                // and the parent's scale, so clamping can be done in viewport units.
                float ratio = (UICamera.orthographicSize / _trans.parent.lossyScale.y);
                float myratio = (Screen.height * 0.5f / ratio);
                Vector2 size = new Vector2(myratio * _size.x / Screen.width, myratio * _size.y / Screen.height);

                // The tip extends right and down from its anchor, so the anchor is kept inside
                // those edges. For example, a tip 0.2 of the screen wide cannot start past x =
                // 0.8.
                _pos.x = Mathf.Min(_pos.x, 1f - size.x);
                _pos.y = Mathf.Max(_pos.y, size.y);

                _trans.position = UICamera.ViewportToWorldPoint(_pos);
                // _pos is re-read as a local position and rounded; the fade-out offset is measured
                // from it.
                _pos = _trans.localPosition;
                _pos.x = Mathf.Round(_pos.x);
                _pos.y = Mathf.Round(_pos.y);
                _trans.localPosition = _pos;
            }
            else
            {
                if (_pos.x + _size.x > Screen.width) _pos.x = Screen.width - _size.x;
                if (_pos.y - _size.y < 0) _pos.y = _size.y;

                // Without a camera, the clamped pixel position is shifted so the screen center is
                // the origin.
                _pos.x -= Screen.width * 0.5f;
                _pos.y -= Screen.height * 0.5f;
            }
        }
        else
        {
            // Hiding only sets the fade target; Update handles the fade and the deactivation.
            TipHideType = _hideType;
            _target = 0f;
        }
    }
}
