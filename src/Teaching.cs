/*
 * Keeps a tutorial pointer UI placed over a target object. init sets the target, the offsets and
 * the display mode. Each frame, Update checks whether the target moved or changed its active
 * state, and only then calls FollowTarget. FollowTarget maps the target's world position to the
 * screen through the camera for its layer, back into the front camera's world space, applies the
 * offsets, and shows or hides the UI. A looping coroutine cycles the background and arrow sprites
 * while flashing is on, and the static Instance lets other code change the layer.
 */
using UnityEngine;
using System.Collections;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class Teaching : MonoBehaviour {

    public static Teaching Instance;

    private ArrowLocation _arrowLoc = ArrowLocation.noSpecify;
    public Camera _uiCamera;
    public Camera _frontCamera;
    private GameObject _target;
    private int _offset;
    private int _offsetY;
    private bool _lastTargetActive;
    private Vector3 _lastTargetPos = new Vector3();
    private showMode _mode;
    public UISprite TeachBg;
    public UISprite ArrowBg;
    private bool _flash = false;
    private int _flashIndex = 0;
    private int _flashDirection = 1;
    public GameObject _uiObject = null;

    public GameObject TargetObj
    {
        get { return _target; }
        set { _target = value; }
    }

    void Awake()
    {
        Instance = this;
        // The pointer starts hidden until a target appears.
        _uiObject.SetActiveRecursively(false);
    }

    void OnDestroy()
    {
        Instance = null;
    }

	void Start () {
	
	}

	void Update () 
    {
        if (_target == null)
        {
            // 目标不存在
            if (_uiObject.active)
            {
                _uiObject.SetActiveRecursively(false);
            }
            // Resetting to false means a target assigned later counts as an active-state change,
            // so it is placed at once.
            _lastTargetActive = false;
        }
        else
        {
            // 是否改变了位置
            Vector3 temp = _target.transform.position;
            bool bPosChange = false;
            if (temp != _lastTargetPos)
                bPosChange = true;
            // The position is stored before FollowTarget runs, because FollowTarget projects
            // _lastTargetPos.
            _lastTargetPos = temp;

            // 是否改变了Active状态
            bool bActiveChange = false;
            bool bActive = _target.active;
            if (bActive != _lastTargetActive)
            {
                bActiveChange = true;
            }
            _lastTargetActive = bActive;

            // 改变了任何一项，则进行位置修正
            if (bActiveChange || bPosChange)//位置改变也要重新设置
            {
                FollowTarget();
            }
        }
	}

    /// <summary>
    /// 计算需要设置的位置
    /// </summary>
    private void FollowTarget()
    {
        // 设置位置，世界->屏幕->UI
        Camera cam = NGUITools.FindCameraForLayer(_target.layer);
        // The target is projected with the camera that renders its layer, then converted into the
        // front camera's world space, so the pointer sits over the target on screen.
        Vector3 pos = cam.WorldToScreenPoint(_lastTargetPos);
        Vector3 pos1 = _frontCamera.ScreenToWorldPoint(pos);
        transform.position = pos1;

        Vector3 pos2 = this.transform.localPosition;
        pos2.x += _offset;
        pos2.y += _offsetY;
        // The offsets are applied in local space after the world placement, and z is forced to
        // -300 whatever the projection gave.
        this.transform.localPosition = new Vector3(pos2.x, pos2.y, -300);

        this.transform.localScale = new Vector3(1, 1, 1);

        // 显示
        _uiObject.SetActiveRecursively(_lastTargetActive);
        // The pointer is shown only while the target is active, and TeachingManager then orients
        // it for the mode and arrow location.
        Module<TeachingManager>.Instance.SetDirection(this.gameObject, _mode, _arrowLoc);
    }

    /// <summary>
    /// 初始化控件指定位置
    /// </summary>
    /// <param name="targetObject"></param>
    /// <param name="offset"></param>
    public void init(GameObject targetObject, int offset, showMode mode, int offsetY = 0, ArrowLocation arrowLoc = ArrowLocation.noSpecify)
    {
        _target = targetObject;
        _offset = offset;
        _mode = mode;//arrow龙打开为0时向右移
        // In left mode the offset is negated, so an offset of 40 becomes -40 and the pointer
        // shifts to the other side.
        if (mode == showMode._left)
        {
            _offset = -offset;
        }
        _offsetY = offsetY;
        _arrowLoc = arrowLoc;
    }

    public static void SetLayer(bool bFrontLayer)
    {
        if (Instance != null)
        {
            Instance.SetTeachingLayer(bFrontLayer);
        }
    }

    public void SetTeachingLayer(bool bFrontLayer)
    {
        // 调整teaching显示
        if (bFrontLayer)
        {
            Assets.Core.Helper.WelnoRio.SetLayerRecursively(this.gameObject, LayerMask.NameToLayer("FrontUI"));
        }
        else
        {
            Assets.Core.Helper.WelnoRio.SetLayerRecursively(this.gameObject, LayerMask.NameToLayer("WorldMap3D"));
        }
    }

    /// <summary>
    /// 闪烁效果
    /// </summary>
    IEnumerator FlashTeachingBG()
    {
        // Only the index resets; _flashDirection keeps its last value across restarts. Going up,
        // the frames run 1, 2, 3, 3, 2, 1, 1, 2, and so on, each lasting 0.1 s, because each
        // turning step clamps and repeats the end value. From either direction, the first frame
        // after a restart is 1.
        _flashIndex = 0;
        for (; ; )
        {
            _flashIndex += _flashDirection;
            if (_flashDirection == 1 && _flashIndex > 3)
            {
                _flashIndex = 3;
                _flashDirection = -1;
            }
            if (_flashDirection == -1 && _flashIndex < 1)
            {
                _flashIndex = 1;
                _flashDirection = 1;
            }
            TeachBg.spriteName = "teach" + _flashIndex;
            ArrowBg.spriteName = "TeachArrow" + _flashIndex;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void FlashTeachingCell(bool flash)
    {
        if (flash == true)
        {
            if (!_flash)
            {
                // Stopping by name before starting keeps a single flash coroutine running. Both
                // branches restart it, beginning again at frame 1.
                this.StopCoroutine("FlashTeachingBG");
                _flash = true;
                this.StartCoroutine("FlashTeachingBG");
            }
            else
            {
                this.StopCoroutine("FlashTeachingBG");
                this.StartCoroutine("FlashTeachingBG");
            }
        }
        else
        {
            _flash = false;
            this.StopCoroutine("FlashTeachingBG");
        }
    }
}
