/*
 * Turns one- or two-finger touch input into a four-way direction and passes it to registered
 * receivers. A single scene instance stores itself in a static field on Awake, and the static
 * members work through it. Each Update reads touches from InputEx and moves between NoFinger,
 * OneFinger and TwoFinger modes through BeginTouch and EndTouch. It calls OnDirectionChange when
 * the derived direction changes, and asks VirtualPadIndicator to draw it when Show is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core.Helper;
using static Assets.GameLogic.GameDefines;

namespace Assets.Core.Helper
{
    /// <summary>
    /// Callbacks a VirtualPad sends: OnPlayBegin when a touch mode starts, OnPlayEnd when it ends,
    /// and OnDirectionChange each time the direction differs from the last one.
    /// </summary>
    public interface IVirtualPadReceiver
    {
        void OnPlayBegin();
        void OnPlayEnd();
        void OnDirectionChange(Assets.GameLogic.GameDefines.Dir dir);
    }
}

public class VirtualPad : MonoBehaviour
{
    public enum Mode
    {
        NoFinger, OneFinger, TwoFinger
    }

    /// <summary>
    /// Set by Awake; the static accessors below read through it.
    /// </summary>
    private static VirtualPad _instance;

    private Vector3 _padPosition = new Vector3();
    private Dir _direction;
    private Mode _mode;
    private bool _show;
    private List<IVirtualPadReceiver> _registered = new List<IVirtualPadReceiver>();

    public static Vector3 PadPosition
    {
        get { return _instance._padPosition; }
    }
    public static Dir Direction
    {
        get { return _instance._direction; }
        set { _instance._direction = value; }
    }
    /// <summary>
    /// A new mode swaps the indicator's arrow sprites: paddir for one or no finger, paddir2 for
    /// two. Setting the current mode again does nothing.
    /// </summary>
    public static Mode FingerMode
    {
        get { return _instance._mode; }
        protected set
        {
            if (_instance._mode != value)
            {
                _instance._mode = value;
                if (value == Mode.OneFinger || value == Mode.NoFinger)
                    VirtualPadIndicator.Instance.SetDirIcon("paddir");
                else if (value == Mode.TwoFinger)
                    VirtualPadIndicator.Instance.SetDirIcon("paddir2");
            }
        }
    }
    public static bool Show
    {
        get { return _instance._show; }
        set { _instance._show = value; }
    }

    /// <summary>
    /// Records the instance and starts hidden; Activate switches it on later.
    /// </summary>
    void Awake()
    {
        _instance = this;
        gameObject.SetActiveRecursively(false);
    }

    void Update()
    {
        int count = InputEx.exTouchCount();

        // With one touch, Began starts OneFinger and Ended ends the play. Moved reports a
        // direction only in OneFinger mode. A move while still in TwoFinger mode, once the second
        // finger has lifted, ends the play.
        if (count == 1)
        {

            InputEx.TouchEx touche = InputEx.exGetTouch(0);
            _padPosition = touche.position;

            if (touche.phase == TouchPhase.Began)
            {
                BeginTouch(Mode.OneFinger);
            }
            else if (touche.phase == TouchPhase.Ended)
            {
                EndTouch();
            }
            else if (touche.phase == TouchPhase.Moved)
            {
                if (_mode == Mode.OneFinger)
                {
                    Dir dir = GetDir(touche.deltaPosition);
                    if (_direction != dir)
                    {
                        _direction = dir;
                        foreach (IVirtualPadReceiver rc in _registered)
                        {
                            if (rc != null)
                            {
                                rc.OnDirectionChange(_direction);
                            }
                        }
                    }
                }
                else if (_mode == Mode.TwoFinger) 
                {
                    EndTouch();
                }
            }
            ShowDirection();                
        }
        else if (count == 2)
        {

            // Touch 0 steers and touch 1 is the second finger. The second finger's Began switches
            // to TwoFinger. Lifting the first finger ends the play and restarts it as OneFinger.
            InputEx.TouchEx touchedir = InputEx.exGetTouch(0);
            InputEx.TouchEx touchnonedir = InputEx.exGetTouch(1);
            _padPosition = touchedir.position;
            
            if (touchnonedir.phase == TouchPhase.Began)
            {
                BeginTouch(Mode.TwoFinger);
            }
            else if (touchedir.phase == TouchPhase.Ended)
            {
                EndTouch();
                BeginTouch(Mode.OneFinger);
            }
            else if (touchedir.phase == TouchPhase.Moved)
            {
                if (_mode == Mode.TwoFinger)
                {
                    Dir dir = GetDir(touchedir.deltaPosition);

                    Dir dir2 = GetDir(touchnonedir.deltaPosition);

                    // In two-finger mode, both fingers must move the same way in this frame before
                    // the direction changes.
                    if (dir == dir2 && _direction != dir)
                    {
                        _direction = dir;
                        foreach (IVirtualPadReceiver rc in _registered)
                        {
                            if (rc != null)
                            {
                                rc.OnDirectionChange(_direction);
                            }
                        }
                    }

                }
            }

            ShowDirection();   
        }
    }

    /// <summary>
    /// Toggles both the pad and its indicator; before an instance exists it does nothing.
    /// </summary>
    public static void Activate(bool active)
    {
        if (_instance != null)
        {
            _instance.gameObject.active = active;
            VirtualPadIndicator.Instance.Activate(active);
        }
    }
    /// <summary>
    /// Duplicates are ignored, so each receiver gets each callback once.
    /// </summary>
    public static void RegisterReceiver(IVirtualPadReceiver receiver)
    {
        if (_instance != null && !_instance._registered.Contains(receiver))
        {
            _instance._registered.Add(receiver);
        }
    }
    public static void UnregisterReceiver(IVirtualPadReceiver receiver)
    {
        if (_instance != null && _instance._registered.Contains(receiver))
        {
            _instance._registered.Remove(receiver);
        }
    }

    /// <summary>
    /// The direction is reset to Center before the mode change and the OnPlayBegin calls.
    /// </summary>
    private void BeginTouch(Mode mode)
    {
        _direction = Dir.Center;
        FingerMode = mode;

        foreach (IVirtualPadReceiver rc in _registered)
        {
            if (rc != null)
            {
                rc.OnPlayBegin();
            }
        }
    }
    /// <summary>
    /// Receivers hear OnPlayEnd before the state resets. _mode is set directly rather than through
    /// FingerMode, so the indicator icon stays as it was.
    /// </summary>
    private void EndTouch()
    {
        foreach (IVirtualPadReceiver rc in _registered)
        {
            if (rc != null)
            {
                rc.OnPlayEnd();
            }
        }
 
        _direction = Dir.Center;
        _mode = Mode.NoFinger;
    }
    private void ShowDirection()
    {
        if (_show)
        {
            VirtualPadIndicator.Instance.ShowDirection(_direction);
        }
    }

    /// <summary>
    /// Maps a movement delta to the nearest axis. Vector3.Angle gives 0 to 180 degrees from right,
    /// and a downward component turns it into 360 minus that value so the full circle is covered.
    /// For example, delta (1, -1, 0) gives 45, becomes 315 and falls in Down. A zero delta returns
    /// Center.
    /// </summary>
    private static Dir GetDir(Vector3 deltaPos)
    {
        Dir dir = Dir.Center;
        if (deltaPos != Vector3.zero)
        {
            float angle = Vector3.Angle(Vector3.right, deltaPos);
            if (Vector3.Dot(Vector3.up, deltaPos) < 0)
            {
                angle = 360 - angle;
            }
            if (angle <= 45.0f || angle > 315.0f)
                dir = Dir.Right;
            else if (angle > 45.0f && angle <= 135.0f)
                dir = Dir.Up;
            else if (angle > 135.0f && angle <= 225.0f)
                dir = Dir.Left;
            else if (angle > 225.0f && angle <= 315.0f)
                dir = Dir.Down;
        }
        return dir;
    }
}
