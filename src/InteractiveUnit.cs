/*
 * A component for each clickable object in the main city. On Start it registers with the city's
 * InteractiveUnitManager, records itself as the airship tower when its UI name is WorldMap,
 * creates a HUD name bar (except for UnitID 11) and subscribes to MainUI's popup event. A click
 * either selects the unit in place (UnitID 11, when an arena role exists) or asks
 * MainCityInputController to walk the player over. When the player arrives, Interactive moves the
 * camera and opens InteractiveUIName, and a closing popup stops the camera look.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.OperaModule;
/// <summary>
/// 主城中可交互的对象
/// </summary>
public class InteractiveUnit : MonoBehaviour
{
    /// <summary>
    /// 查看类型
    /// </summary>
    public enum LookAtTypeEnm
    {
        LookForward,
        LookUp
    }
    public string Name;
    public string InteractiveUIName;
    /// <summary>
    /// 这个是和服务端通讯的ID,为了从服务端取到对应的数据
    /// 1-8 是chat ui使用
    /// </summary>
    public int UnitID;

    public string QuestIcon;
    public string HUDIcon;

    public Transform BarRoot;
    public Transform LookAtObj;
    public LookAtTypeEnm LookAtType;


    public InteractiveBar Bar
    {
        get;
        set;
    }

    // Use this for initialization
    void Start()
    {
        Init();

    }
    public void Init()
    {
        // Without the main city module the unit sets up nothing: no manager entry, no bar and no
        // popup subscription.
        if (Assets.Core.Module<Assets.GameLogic.GameModules.MainCityModule.MainCityModule>.Instance == null)
        {
            return;
        }
        Assets.Core.Module<Assets.GameLogic.GameModules.MainCityModule.MainCityModule>.Instance.InteractiveUnitMgr.AddUnit(this);
        if (this.InteractiveUIName == "WorldMap")
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.MainCityModule.MainCityModule>.Instance.InteractiveUnitMgr.AirShip = this.UnitID;
        }
        // Checking Bar keeps a repeated Init from creating a second bar, and UnitID 11 never gets
        // one.
        if (Bar == null && UnitID != 11)
        {
            // The bar prefab is added under HUDRoot rather than under this object, which is why
            // OnDestroy destroys it separately.
            GameObject barGo = NGUITools.AddChild(HUDRoot.go, ResourceMgr.Load("Prefabs/InteractiveBar") as GameObject);
            Bar = barGo.GetComponentInChildren<InteractiveBar>();


            UIFollowTarget follow = barGo.GetComponent<UIFollowTarget>();

            follow.target = BarRoot;
            follow.ResetCamera();


            Bar.EventReciever = this.gameObject;
            GameOnlineManager gom = Assets.Core.Module<Assets.GameLogic.GameModules.GameOnlineModule.GameOnlineManager>.Instance;
            string name = Localization.GetString(Name);
            // NPCName is indexed by UnitID - 1, so UnitID 1 reads entry 0. When it returns null,
            // the localized Name is kept.
            if (gom != null && gom.NPCName(UnitID - 1) != null)
            {
                name = gom.NPCName(UnitID - 1);
            }
            Bar.SetName(name);
            Bar.SetIcon(HUDIcon);
        }
        /// <summary>
        /// 注册事件
        /// </summary>
        MainUI.Instance.PopedUIEvent += OnUIPoped;
    }
    /// <summary>
    /// 这个函数不能反注册，主城UnitMgr不释放。
    /// </summary>
    void OnDestroy()
    {
        if (Bar != null && Bar.gameObject != null)
        {
            // Destroys the object one level above the bar component rather than the bar itself, so
            // the surrounding HUD object goes with it.
            GameObject.Destroy(Bar.transform.parent.gameObject);
        }
        if (MainUI.Instance)
        {
            MainUI.Instance.PopedUIEvent -= OnUIPoped;
        }

        if (CameraController.Instance)
        {
            // Removes the camera-move handler in case the unit is destroyed while a look started
            // by Interactive is still running.
            CameraController.Instance.CameraMoveEndEvent -= OnCameraMoveEnd;
        }
    }
    void OnClick()
    {
        // UnitID 9 ignores clicks until the quest manager reports NPC1Available, and UnitID 10
        // until it reports NPC2Available.
        if (UnitID == 9 && !Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.NPC1Available)
        {
            return;
        }

        if (UnitID == 10 && !Assets.Core.Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr.NPC2Available)
        {
            return;
        }
        // UnitID 11 is never walked to. It is selected in place, and its UI opens only when
        // MainCityManager has a current arena role.
        if (UnitID == 11)
        {
            if (MainCityInputController.Instance != null )
            {
                if  (MainCityManager.Instance.CurrentArenaRole != null)
                {
                    MainCityInputController.Instance.SelectITAUnit(this);
                    MainUI.Instance.ShowUIBlock("InteractiveUI", true);
                }
 
            }
            return;
        }
        if (MainCityInputController.Instance)
        {
            // Other units hand off to the input controller, which walks the player over and calls
            // Interactive on arrival.
            MainCityInputController.Instance.SelectAndGotoITAUnit(this);
        }
    }
    public virtual void Interactive()
    {
        // LookForward opens the UI at once and again through OnCameraMoveEnd when the camera
        // stops. LookUp opens it only after the move ends.
        if (LookAtType == LookAtTypeEnm.LookForward)
        {
            CameraController.Instance.CameraMoveEndEvent += OnCameraMoveEnd;
            CameraController.Instance.LookForward();
            MainUI.Instance.ShowUIBlock(InteractiveUIName, true);
        }
        else if (LookAtType == LookAtTypeEnm.LookUp)
        {
            CameraController.Instance.CameraMoveEndEvent += OnCameraMoveEnd;
            CameraController.Instance.LookUpward();
        }
    }
    //处理界面事件
    void OnUIPoped(bool poped)
    {
        if (poped == false)
        {
            // Closing the popup stops the camera look, while opening one does nothing here.
            CameraController.Instance.StopLook();
        }
    }
    void OnCameraMoveEnd()
    {
        MainUI.Instance.ShowUIBlock(InteractiveUIName, true);
        // The handler unsubscribes itself, so it fires once for each subscription made by
        // Interactive.
        CameraController.Instance.CameraMoveEndEvent -= OnCameraMoveEnd;
    }
}
