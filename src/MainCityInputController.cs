/*
 * Turns single-touch input in the main city into player movement and unit interaction, using a
 * small state machine held in _controlState. Update first waits out a half-second start delay and
 * then advances the walking states. A tap-to-walk returns to Idle when it ends, and a finished
 * walk to a unit calls Interactive on it. While a horizontal drag holds WalkRight or WalkLeft, the
 * player keeps stepping along PathWayAnchor. UpdateInput runs only when no popup is shown and no
 * interaction is active, and it raycasts each touch to pick ground or a unit. The Interactiveing
 * state is cleared again by MainUI's popup-closed event, and all movement goes through the master
 * character's NavMotionControler.
 */
using UnityEngine;

using static Assets.GameLogic.GameDefines;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.GameOnlineModule;


public class MainCityInputController : MonoBehaviour
{
    /// <summary>
    /// 控制状态
    /// </summary>
    public enum ControlState
    {
        Idle,//待机中
        BeginTouch,//开始触摸
        BeginTouchGround,//开始触摸地面
        BeginTouchInteractiveUnit,//开始触摸交互对象
        Interactiveing,//和交互对象交流中
        TouchStayForWalk,//原地触摸
        NoControlWalking,
        WalkingToITAUnit,//朝交互对象走去
        WalkRight,
        WalkLeft
    }
    /// <summary>
    /// 行走位置标记点
    /// </summary>
    public Transform PathWayAnchor;
    /// <summary>
    /// 命中地面时的粒子动画
    /// </summary>
    public Animation HitGroundPoint;
    /// <summary>
    /// 主角Transform
    /// </summary>
    private Transform _playerToFollow;
    /// <summary>
    /// 动作控制
    /// </summary>
    private NavMotionControler _motionControl;
    /// <summary>
    /// 触摸按住时间
    /// </summary>
    private float _stationaryTime;
    /// <summary>
    /// 行走的目标地点
    /// </summary>
    private Vector3 _moveTarget = new Vector3();
    /// <summary>
    /// 选中的对象
    /// </summary>
    private InteractiveUnit _selectedUnit;
    /// <summary>
    /// 是否是朝建筑物方向移动
    /// </summary>
    private bool _goingBuilding;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. InteractiveUnit checks it before forwarding clicks.
    /// </summary>
    public static MainCityInputController Instance;
    /// <summary>
    /// 等UI都初始化结束后再处理输入
    /// </summary>
    private float _inputDelay;

    /// <summary>
    /// Screen x of the touch at its last Began or Moved event, used to measure horizontal drag
    /// between events.
    /// </summary>
    private float _touchedPosX;

    /// <summary>
    /// 控制状态
    /// </summary>
    private ControlState _controlState;
    public InteractiveUnit SelectedUnit
    {
        get
        {
            return _selectedUnit;
        }
    }

    void Awake()
    {
        Instance = this;
        // Half a second of frames is skipped before any input or state update runs.
        _inputDelay = 0.5f;
    }

    // Use this for initialization
    void Start()
    {
        AudioManager.Instance.PlayMusic("M6", 0.0f, 1.0f, 1.0f);

        GameObject player = Assets.Core.Module<CharacterManager>.Instance.Master;
        // Without a master character the state, player transform and motion control stay unset,
        // and the popup handler is not registered.
        if (!player)
        {
            return;
        }
        _controlState = ControlState.Idle;

        _playerToFollow = player.transform;
        _motionControl = player.GetComponent<NavMotionControler>();

        MainUI.Instance.PopedUIEvent += OnUIPoped;
    }

    // Update is called once per frame
    void Update()
    {
        // The whole frame returns here until the delay runs out. For example, at 60 fps about 30
        // frames are skipped.
        if (_inputDelay > float.Epsilon)
        {
            _inputDelay -= Time.deltaTime;
            return;
        }
        if (_controlState == ControlState.NoControlWalking)
        {
            // IsMoving stays true until NavMotionControler reaches Stand, so this state ends when
            // the agent arrives or is stopped.
            if (!_motionControl.IsMoving())
            {
                _controlState = ControlState.Idle;
                HitGroundPoint.gameObject.SetActiveRecursively(false);
            }
        }
        else if (_controlState == ControlState.WalkingToITAUnit)
        {
            // Arrival triggers the interaction. If the selected unit has been destroyed, the state
            // stays WalkingToITAUnit.
            if ((!_motionControl.IsMoving()) && _selectedUnit)
            {
                _selectedUnit.Interactive();
                _controlState = ControlState.Interactiveing;
                HitGroundPoint.gameObject.SetActiveRecursively(false);
            }
        }
        else if (_controlState == ControlState.WalkRight)
        {
            VirtualPadIndicator.Instance.Activate(true);
            VirtualPadIndicator.Instance.ShowDirection(Dir.Right);
            // Rotating forward by the anchor gives the path direction, and left uses back, its
            // opposite. Move re-targets the agent one unit ahead on every frame while the drag
            // state lasts.
            Vector3 walkDir = this.PathWayAnchor.rotation * Vector3.forward;
            _motionControl.Move(walkDir);
        }
        else if (_controlState == ControlState.WalkLeft)
        {
            VirtualPadIndicator.Instance.Activate(true);
            VirtualPadIndicator.Instance.ShowDirection(Dir.Left);
            Vector3 walkDir = this.PathWayAnchor.rotation * Vector3.back;
            _motionControl.Move(walkDir);
        }
        // Input is read after the state step, so a state set by input takes effect from the next
        // frame.
        if (MainUI.Instance && !MainUI.Instance.PopUIShown && _controlState != ControlState.Interactiveing)
        {
            UpdateInput();
        }

    }
    void OnDestroy()
    {
        Instance = null;
        if (MainUI.Instance != null)
        {
            MainUI.Instance.PopedUIEvent -= OnUIPoped;
        }
    }
    private void UpdateInput()
    {
        // Only single-finger touches are handled. With zero or several touches nothing changes.
        if (InputEx.exTouchCount() == 1)
        {
            InputEx.TouchEx touch = InputEx.exGetTouch(0);
            // Touches over UI are ignored in every phase, including Ended.
            if (MainUI.Instance.TouchOnUI(touch.position))
            {
                return;
            }
            //开始触摸
            if (touch.phase == TouchPhase.Began)
            {
                _controlState = ControlState.BeginTouch;
                _touchedPosX = touch.position.x;
                // The raycast decides the gesture. A CityGround hit stores the point as the walk
                // target, an InteractiveUnit hit selects a unit, and anything else stays
                // BeginTouch.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject.CompareTag("CityGround"))
                    {
                        _moveTarget = hit.point;
                        _controlState = ControlState.BeginTouchGround;
                        _stationaryTime = 0.0f;
                    }
                    else if (hit.collider.gameObject.CompareTag("InteractiveUnit"))
                    {
                        InteractiveUnit itaUnit = hit.collider.GetComponent<InteractiveUnit>();
                        if (!itaUnit)
                        {
                            // A hit on a ShadowInteractiveUnit collider is treated as a hit on its
                            // ShadowTarget unit.
                            ShadowInteractiveUnit si = hit.collider.GetComponent<ShadowInteractiveUnit>();
                            if (si)
                            {
                                itaUnit = si.ShadowTarget;
                            }
                        }

                        // UnitID 11 is selected and its UI opened without a walk. The state stays
                        // BeginTouch, so release returns to Idle.
                        if (itaUnit.UnitID == 11)
                        {
                            if (Instance != null)
                            {
                                if (MainCityManager.Instance.CurrentArenaRole != null)
                                {
                                    SelectITAUnit(itaUnit);
                                    MainUI.Instance.ShowUIBlock("InteractiveUI", true);
                                }
                            }
                        }
                        else
                        {
                            SelectITAUnit(itaUnit);
                            _controlState = ControlState.BeginTouchInteractiveUnit;
                        }
                    }
                }

            }
            else if (touch.phase == TouchPhase.Moved)
            {
                if (_controlState == ControlState.BeginTouchGround
                    || _controlState == ControlState.BeginTouchInteractiveUnit
                    || _controlState == ControlState.BeginTouch
                    || _controlState == ControlState.WalkRight
                    || _controlState == ControlState.WalkLeft)
                {
                    // A move of more than 10 screen units since the last event switches to
                    // walking. For example, x going from 100 to 115 gives WalkRight, while 100 to
                    // 105 falls back to BeginTouch, which cancels a pending ground or unit tap.
                    if (touch.position.x - _touchedPosX > 10.0f)
                    {
                        _controlState = ControlState.WalkRight;
                    }
                    else if (_touchedPosX - touch.position.x > 10.0f)
                    {
                        _controlState = ControlState.WalkLeft;
                    }
                    if (_controlState == ControlState.WalkRight || _controlState == ControlState.WalkLeft)
                    {
                        HitGroundPoint.gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
                        _controlState = ControlState.BeginTouch;
                    }
                }

                // Updated on every move, so the threshold applies per event rather than from where
                // the touch began.
                _touchedPosX = touch.position.x;
            }
            else if (touch.phase == TouchPhase.Stationary)
            {
            }
            //手指结束
            else if (touch.phase == TouchPhase.Ended)
            {
                // On release, a ground tap starts the walk and a unit tap walks to the unit. Drags
                // end in Idle, which stops the per-frame steps.
                if (_controlState == ControlState.BeginTouchGround)
                {//点击地面行走
                    WalkTo(_moveTarget);
                    _controlState = ControlState.NoControlWalking;
                }
                else if (_controlState == ControlState.BeginTouchInteractiveUnit)
                {
                    WalkToITAUnit();
                }
                else if (_controlState == ControlState.TouchStayForWalk)
                {//原地触摸
                    _controlState = ControlState.NoControlWalking;
                }
                else
                {
                    // A walk to a unit that is already under way is not reset to Idle.
                    if (_controlState != ControlState.WalkingToITAUnit)
                        _controlState = ControlState.Idle;
                }
            }
        }
    }

    /// <summary>
    /// 朝选中的交互对象走去
    /// </summary>
    private void WalkToITAUnit()
    {
        if (_selectedUnit)
        {
            Vector3 toEntity = _selectedUnit.transform.position - _playerToFollow.position;
            // Units closer than 1.2 are interacted with at once, without walking.
            float distance = toEntity.magnitude;
            //如果已经足够近了，就和对方交互
            if (distance < 1.2)
            {
                _selectedUnit.Interactive();
                _controlState = ControlState.Interactiveing;
            }
            else//否则走过去
            {
                // Stops 1 unit short of the unit, on the line from the player. For example, a unit
                // 5 units away gives a 4-unit walk, and arrival is then handled in Update.
                Vector3 walkTarget = _selectedUnit.transform.position - toEntity.normalized * 1f;
                _controlState = ControlState.WalkingToITAUnit;
                WalkTo(walkTarget);
            }
        }
    }
    public void SelectITAUnit(InteractiveUnit itaUnit)
    {
        _selectedUnit = itaUnit;
    }
    private void UnselectITAUnit()
    {
        _selectedUnit = null;
    }
    public void SelectAndGotoITAUnit(InteractiveUnit itaUnit)
    {
        // Clicks during an interaction are ignored, so the selection is not replaced until the
        // popup closes.
        if (_controlState == ControlState.Interactiveing)
        {
            return;
        }
        SelectITAUnit(itaUnit);

        WalkToITAUnit();
    }
    /// <summary>
    /// 朝某个地点走去
    /// </summary>
    /// <param name="pos"></param>
    private void WalkTo(Vector3 pos)
    {
        
        // The marker is placed and played even when there is no motion control, so it can show
        // without the player moving.
        HitGroundPoint.transform.position = pos;
        HitGroundPoint.gameObject.SetActiveRecursively(true);
        HitGroundPoint.Play("jiantou");
       
        if (this._motionControl != null)
        {
            _motionControl.WalkTo(pos);
        }


    }
    // Used for default location
    public static bool HitCityGround(ref Vector3 point)
    {
        // Casts down from height 1000, so only ground below that height is found. A CityGround hit
        // returns the point raised by 0.1, while anything else leaves y at 1000 and returns false.
        point.y = 1000.0f;
        RaycastHit hit;
        if (Physics.Raycast(point, Vector3.down, out hit))
        {
            if (hit.collider.gameObject.CompareTag("CityGround"))
            {
                point = hit.point;
                point.y += 0.1f;
                return true;
            }
        }
        return false;
    }

    private void OnUIPoped(bool poped)
    {
        if (poped == false)
        {
            // Only an active interaction is ended by a closing popup, and the selection is cleared
            // so the next tap starts fresh.
            if (_controlState == ControlState.Interactiveing)
            {
                _controlState = ControlState.Idle;
                UnselectITAUnit();
            }
        }
    }
}
