using System.Diagnostics;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameStates;
using UnityEngine;

public class BootScript : MonoBehaviour
{
    private global::Assets.Core.Framework _framework;
    private AudioManager _audioManager;
    private UIRoot _uiRoot;
    private ResourceMgr _resMgr;

    /// <summary>
    /// Records launch data first, then builds the framework and caches the two base states before
    /// Start switches to PreloadState.
    /// </summary>
    private void Awake()
    {
        // 记录开始游戏的时间
        Assets.Core.Helper.WelnoRio.fLastGCTime = Time.time;
        // 记录设置是否为ios7.0
        Assets.Core.Helper.WelnoRio.nIOSVersion70 = GetDeviceInfo.IsOsVersion70();
        // 记录开始游戏来源信息
        Assets.Core.Helper.WelnoRio.PostStartGameInfo();
        // Only GameException is caught; any other exception thrown here leaves _framework or the
        // manager references unset, and Update and OnApplicationQuit then dereference them.
        try
        {
            _framework = new global::Assets.Core.Framework();
            _framework.Initialize();

            // Init StateMachine
            StateManager.Instance.StatesRoot = "Assets.GameLogic.GameStates";
            StateManager.Instance.CacheState("GameBaseState");
            StateManager.Instance.CacheState("PreloadState");

            // These lookups may return null if the objects are absent from the scene;
            // OnApplicationQuit uses them without a check.
            _audioManager = FindObjectOfType(typeof(AudioManager)) as AudioManager;
            _uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
            _resMgr = FindObjectOfType(typeof(ResourceMgr)) as ResourceMgr;
        }
        catch (GameException e)
        {
            UnityEngine.Debug.LogError(e.Message);
        }
    }

    private void Start()
    {
        try
        {
            // Runs after every Awake, so the cached states and the framework exist before the
            // first state change.
            StateManager.Instance.ChangeState("PreloadState");
        }
        catch (GameException e)
        {
            UnityEngine.Debug.LogError("ChangeState Error." + e.Message);
        }
    }

    private void Update()
    {
        try
        {
            _framework.Update();
        }
        catch (GameException e)
        {
            UnityEngine.Debug.LogError(e.Message);
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Only the transition into pause schedules notifications; resuming does nothing.
        if (pauseStatus == true)
        {
            ScheduleLocalNotifications();
        }
    }

    /// <summary>
    /// Order matters: prefs are saved before teardown, states are popped before the framework is
    /// disposed, and the manager objects are destroyed last.
    /// </summary>
    private void OnApplicationQuit()
    {
        try
        {
            TalkingDataFacade.Inst.Uninit();

            // 保存配置数据
            PlayerPrefs.Save();

            StateManager.Instance.PopAllState();
            _framework.Dispose();

            // DestroyImmediate removes the objects at once instead of at the end of the frame,
            // since the application is quitting.
            DestroyImmediate(_audioManager.gameObject);
            DestroyImmediate(_uiRoot.gameObject);
            DestroyImmediate(_resMgr.gameObject);
        }
        catch (GameException e)
        {
            UnityEngine.Debug.LogError(e.Message);
        }
    }

    private void ScheduleLocalNotifications()
    {
    }
}
