/*
 * Drives the dungeon camera rig that this component's own camera sits on. Awake disables it, and
 * Init must run before Update moves anything. Init works out a rectangle of allowed camera
 * positions, starts the music, toggles the PVP/PVE effect children and registers with VirtualPad.
 * The pad callbacks move _targetMode from Checker (following the checker) to InBrowse (two-finger
 * panning) to BrowseEnd (gliding back) and then to Checker again. Every position written goes
 * through GetRestrictCameraPos.
 */
using UnityEngine;

using static Assets.GameLogic.GameDefines;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.DungeonModule;

/// <summary>
/// Combat控制
/// </summary>
public class DungeonController : MonoBehaviour, IVirtualPadReceiver
{
    /// <summary>
    /// 目标模式
    /// </summary>
    public enum TargetMode
    {
        /// <summary>
        /// In Checker and InBrowse the camera is clamped each frame; in BrowseEnd it glides back
        /// until it is within one step of the checker.
        /// </summary>
        Checker,// 目标为人物
        InBrowse,// 视角在浏览中
        BrowseEnd// 浏览结束
    }

    // 摄像机与Controller的偏差
    public Vector3 cameraCorrection;

    // 副本背景音乐
    public string music = null;

    // 背景音乐的延迟
    public float delay = 0;
    /// <summary>
    /// Used instead of music on PvP maps, but only when music itself is non-empty, because Init
    /// checks music first.
    /// </summary>
    public string pvpMusic = "M10";
    public float pvpDelay = 0;

    DungeonModule _dungeonModule;

    // 摄像机边界
    Vector4 _cameraBound;

    // Control图标上一次拖动使用的移动方式
    MoveType _lastMoveType;

    // 目标模式
    TargetMode _targetMode = TargetMode.Checker;

    // 是否为浏览模式
    bool _browseMode = false;

    // 摄像机HUD的水平偏移
    public float cameraBiasX = 6;

    // 摄像机HUD的垂直偏移
    public float cameraBiasZ = 6;

    // 浏览移动速度
    public float browseSpeed = 10;

    // 过度速度参数
    public float targetSpeedFactor = 3;

    /// <summary>
    /// Found by the HUDCamera tag in Awake and used only to test whether a touch lands on HUD UI.
    /// </summary>
    Camera _hudCamera;
    
    #region 属性

    // 只读属性 - 是否视角已经追踪小人
    public bool TargetChecker { get { return _targetMode == TargetMode.Checker; } }

    #endregion

    #region 初始化

	// 初始化
	void Awake ()
    {
        _dungeonModule = Module<DungeonModule>.Instance;
        _hudCamera = GameObject.FindGameObjectWithTag("HUDCamera").camera;
        // Keeps Update from running, and reading Checker and _cameraBound, until Init re-enables
        // the component.
        enabled = false;
	}

    #endregion

    void Update()
    {
        if (_targetMode == TargetMode.InBrowse) {
            // 非追踪Checker模式 - 追踪摄像机移动 - 浏览模式等
            Vector3 speed = GetCameraBrowseSpeed(VirtualPad.Direction);
            Vector3 pos = transform.position;
            // Panning moves along the world X and Z axes. For example, browseSpeed 10 with a
            // deltaTime of 0.02 moves 0.2 units per frame.
            pos += speed * Time.deltaTime;

            RestrictCamera(pos);
        }
        else if (_targetMode == TargetMode.BrowseEnd) {
            // 计算目标位置
            Vector3 CheckerPos = _dungeonModule.Checker.transform.position;
            // Flattened to y = 0 and offset by cameraCorrection, the same way as in the Checker
            // branch and in Init.
            CheckerPos.y = 0;
            CheckerPos += cameraCorrection;

            Vector3 targetPos = GetRestrictCameraPos(CheckerPos);

            // 计算当前位置
            Vector3 curPos = transform.position;

            // 计算新的位置
            Vector3 newDir = targetPos - curPos;
            // The return speed is browseSpeed scaled by targetSpeedFactor. For example, 10 × 3 ×
            // 0.02 gives 0.6 units per frame.
            float increment = browseSpeed * targetSpeedFactor * Time.deltaTime;

            // While the clamped target is farther than one step, move one step toward it.
            // Otherwise land exactly on it and hand over to Checker tracking.
            if (newDir.magnitude > increment) {
                newDir.Normalize();
                targetPos = curPos + newDir * increment;
            }
            else {
                SetTargetMode(TargetMode.Checker);
            }

            transform.position = targetPos;
        }
        else if (_targetMode == TargetMode.Checker) {
            // 追踪小人
            Vector3 checkerPos = _dungeonModule.Checker.transform.position;
            checkerPos.y = 0;
            checkerPos += cameraCorrection;

            RestrictCamera(checkerPos);
        }
    }

    void OnDestroy()
    {
        // Pairs with the RegisterReceiver call at the end of Init.
        VirtualPad.UnregisterReceiver(this);
    }

    #region 公共方法

    public void Init()
    {
        enabled = true;

        if (!string.IsNullOrEmpty(music)) {
            // The int overload excludes the maximum, so rand is 0 or 1, and the delay applies on
            // roughly half of all Init calls.
            int rand = Random.Range(0, 2);
            if (Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.CurrentMap.PvpScene) {
                float pvp_delay = rand == 1 ? pvpDelay : 0;
                AudioManager.Instance.PlayMusic(pvpMusic, pvp_delay, 0.5f, 1.0f);
            }
            else {
                float pve_delay = rand == 1 ? delay : 0;
                AudioManager.Instance.PlayMusic(music, pve_delay, 0.5f, 1.0f);
            }
            
        }

        Vector3 leftTop, rightBottom;
        _dungeonModule.State.GetLinkNodesBound(cameraBiasX, cameraBiasZ, out leftTop, out rightBottom);

        // The ray goes through the bottom-left viewport corner. bias is the camera position that
        // would put that corner's ground hit at rightBottom, so it becomes the lower X/Z limit.
        Ray ray = camera.ViewportPointToRay(new Vector3(0, 0, 0));
        RaycastHit hit;

        // If a ray misses, those bound fields keep their old values. With zeros,
        // GetRestrictCameraPos pins the camera to 0.
        if (Physics.Raycast(ray, out hit)) {
            Vector3 base_ = new Vector3(rightBottom.x, 0, rightBottom.z);
            Vector3 bias = base_ - hit.point + camera.transform.position;

            _cameraBound.x = bias.x;
            _cameraBound.y = bias.z;
        }

        // The top-right viewport corner, matched against leftTop, gives the upper X/Z limits.
        ray = camera.ViewportPointToRay(new Vector3(1, 1, 0));

        if (Physics.Raycast(ray, out hit)) {
            Vector3 base_ = new Vector3(leftTop.x, 0, leftTop.z);
            Vector3 bias = base_ - hit.point + camera.transform.position;

            _cameraBound.z = bias.x;
            _cameraBound.w = bias.z;
        }

        // 摄像机复位
        Transform checker = _dungeonModule.Checker.transform;
        if (checker != null) {
            Vector3 pos = checker.position;
            pos.y = 0;
            pos += cameraCorrection;

            // Places the camera on the checker before the first Update.
            RestrictCamera(pos);
        }

        bool isPvpDungeon = Module<Assets.GameLogic.GameModules.Worldmap.WorldmapModule>.Instance.CurrentMap.PvpScene;
        Transform effect = transform.Find("PVPEffect");
        if (effect != null) {
            effect.gameObject.SetActive(isPvpDungeon);
        }

        effect = transform.Find("PVEEffect");
        if (effect != null) {
            effect.gameObject.SetActive(!isPvpDungeon);
        }

        // Registered last, so pad callbacks only arrive once the bounds are set.
        VirtualPad.RegisterReceiver(this);
    }

    void AutoWarp()
    {
    }

    #endregion

    #region 消息处理  事件相关

    // 触控状态变化 - 开始
    public void OnPlayBegin() 
    {
        // 副本已经停止 || 周边UI已经弹出 || 外面模式都需要显示摇杆
        MainUI mainUI = MainUI.Instance;
        // Touches on a popup, the main UI or HUD widgets leave the pad hidden, so OnPlayEnd and
        // OnDirectionChange ignore that touch.
        if (mainUI != null &&
            (mainUI.PopUIShown ||
            mainUI.TouchOnUI(VirtualPad.PadPosition) ||
            WelnoRio.TouchOnUI(_hudCamera, VirtualPad.PadPosition))) {
            // NoAction
        }
        else {
            if (VirtualPad.FingerMode == VirtualPad.Mode.OneFinger ||
               (VirtualPad.FingerMode == VirtualPad.Mode.TwoFinger && !_dungeonModule.State.EventOperating)) {
                VirtualPad.Show = true;

                // Saved before StopDrive changes DriveType, so OnPlayEnd knows whether the touch
                // interrupted an Auto drive.
                _lastMoveType = _dungeonModule.State.DriveType;
                _dungeonModule.State.StopDrive();
            }
        }
    }

    // 触控状态变化 - 结束
    public void OnPlayEnd() 
    {
        if (VirtualPad.Show) {
            if (VirtualPad.FingerMode == VirtualPad.Mode.OneFinger) {

                // 静止状态
                if (VirtualPad.Direction == Dir.Center) {
                    // A tap with no drag raises a map click only if the touch interrupted an Auto
                    // drive and no one-finger direction was given, since OnDirectionChange sets
                    // Manual. The hit result of the click is ignored.
                    if (_lastMoveType == MoveType.Auto) {
                        ClickOnMap(VirtualPad.PadPosition);
                        
                        if (_targetMode == TargetMode.InBrowse) {
                            SetTargetMode(TargetMode.BrowseEnd);
                        }
                    }
                }
                else {
                    // Releasing after a one-finger drag resets the manual control direction.
                    _dungeonModule.State.ControlDirection = Dir.Center;
                }
            }

            // Hidden for both finger modes, which also ends the callbacks' Show checks for this
            // touch.
            VirtualPad.Show = false;
        }
    }
    
    // 触控状态变化 - 方向
    public void OnDirectionChange(Dir dir) {
        if (VirtualPad.Show) {
            if (VirtualPad.FingerMode == VirtualPad.Mode.OneFinger) {

                // 单指移动 - 取消浏览模式
                _lastMoveType = MoveType.Manual;
                _dungeonModule.State.ControlDirection = dir;

                if (_targetMode == TargetMode.InBrowse) {
                    SetTargetMode(TargetMode.BrowseEnd);
                }

            }
            else if (VirtualPad.FingerMode == VirtualPad.Mode.TwoFinger) {
                // 双指移动进入浏览模式 - MoveType为Manual的情况下 
                // 双指移动视角但不强制
                SetTargetMode(TargetMode.InBrowse);
            }
        }
    }

    #endregion

    #region 公共方法

    public void SetTargetMode(TargetMode mode) {
        // ShowTeam runs only on a real change. Entering BrowseEnd leaves the team hidden until
        // Checker is reached.
        if (_targetMode != mode) {
            _targetMode = mode;

            if (mode == TargetMode.InBrowse) {
                _dungeonModule.Team.ShowTeam(false);
            }
            else if (mode == TargetMode.Checker) {
                _dungeonModule.Team.ShowTeam(true);
            }
        }
    }

    #endregion

    // 点击地图
    bool ClickOnMap(Vector3 position) {
        bool ret = false;
        Ray ray = camera.ScreenPointToRay(position);
        RaycastHit hit;
        int EVENT = LayerMask.NameToLayer("EventWidget");
        int LINKPATH = LayerMask.NameToLayer("LinkPath");
        // Shift binds tighter than |, so this is (1 << EVENT) | (1 << LINKPATH): the nearest hit
        // on either layer.
        int MASK = 1 << EVENT | 1 << LINKPATH;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, MASK)) {
            ret = true;
            // A hit on the event layer runs that event. Any other hit, which is on the LinkPath
            // layer, starts an auto drive to the node.
            if (hit.collider.gameObject.layer == EVENT) {
                TraverseEvent e = hit.collider.GetComponent<TraverseEvent>();
                _dungeonModule.State.ExecuteEvent(e.Event);
            }
            else {
                LinkNode node = hit.collider.GetComponent<LinkNode>();
                _dungeonModule.State.AutoDrive(node);
            }
        }
        return ret;
    }

    // 获得视野浏览速度
    Vector3 GetCameraBrowseSpeed(Dir dir) {
        // Any Dir value other than the four listed leaves the speed at zero.
        Vector3 speed = Vector3.zero;

        switch (dir) {
            case Dir.Down:
                speed = - Vector3.forward * browseSpeed;
                break;
            case Dir.Left:
                speed = - Vector3.right * browseSpeed;
                break;
            case Dir.Right:
                speed = Vector3.right * browseSpeed;
                break;
            case Dir.Up:
                speed = Vector3.forward * browseSpeed;
                break;
        }

        return speed;
    }

    // 约束摄像机移动范围
    void RestrictCamera(Vector3 newPos) {
        transform.position = GetRestrictCameraPos(newPos);
    }

    // 约束摄像机移动范围
    Vector3 GetRestrictCameraPos(Vector3 newPos) {
        // _cameraBound holds min X (x), min Z (y), max X (z) and max Z (w). For example, with x =
        // -5 and z = 15, 20 becomes 15 and -8 becomes -5. If z <= x, the axis is pinned to x.
        if (_cameraBound.z <= _cameraBound.x || newPos.x < _cameraBound.x)
        {
            newPos.x = _cameraBound.x;
        }
        else if (newPos.x > _cameraBound.z)
        {
            newPos.x = _cameraBound.z;
        }

        // The Z axis uses the same rule with y as the minimum and w as the maximum.
        if (_cameraBound.w <= _cameraBound.y || newPos.z < _cameraBound.y)
        {
            newPos.z = _cameraBound.y;
        }
        else if (newPos.z > _cameraBound.w)
        {
            newPos.z = _cameraBound.w;
        }

        return newPos;
    }
}
