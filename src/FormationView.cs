/*
 * Formation selection screen: it shows a chosen formation, manages the 3D appearance objects of
 * team members, and controls dragging on the buddy team cells. OnUIToggle is the entry point.
 * Opening publishes the static instance, subscribes FormationChanged to
 * BattleFormationMgr.ChangeEvent and refreshes, which fetches BuddyTeamView from the "BuddyTeamUI"
 * block. Closing undoes all of this and destroys the appearances. The team-cell methods use that
 * fetched view, so the screen must have been opened first. Appearances are cached per role ID,
 * built on demand and destroyed on formation switch or close. The apply button's collider enabled
 * flag doubles as its shown/hidden state.
 */
using UnityEngine;
using System.Collections.Generic;
using CProto;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic;
using Assets.GameLogic.GameStates;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.BattleFormation;
using Assets.GameLogic.GameModules.TeachingModule;

/// <summary>
/// 阵型选择界面
/// </summary>
public class FormationView : MonoBehaviour
{
    public FormationList formationList;
    public FormationField formationField;
    public Collider applyCollider;

    /// <summary>
    /// Non-null only while the UI block is open, so IsValid and Instance report whether the screen
    /// is open.
    /// </summary>
    private static FormationView _instance;
    /// <summary>
    /// Built once in Start and reused for both the subscribe and the unsubscribe in OnUIToggle.
    /// </summary>
    private FormationChange _formationChangeEvent;
    /// <summary>
    /// Assigned by RefreshView; it stays null until the screen first opens.
    /// </summary>
    private BuddyTeamView _buddyTeamView;
    private Camera _fieldCamera;

    /// <summary>
    /// Appearance objects owned by this view, keyed by role ID; DestroyAppearanceByRoleId and
    /// ClearAllAppearance destroy them.
    /// </summary>
    private Dictionary<uint, GameObject> _appearanceDict = new Dictionary<uint, GameObject>();
    /// <summary>
    /// Animation clip looped on each newly created appearance.
    /// </summary>
    public string actionName = "ready";

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void Start()
    {
        _formationChangeEvent = new FormationChange(FormationChanged);
        // Only a child camera is registered; OnDestroy removes it from DragController with the
        // matching call.
        _fieldCamera = GetComponentInChildren<Camera>();
        if (_fieldCamera != null)
        {
            DragController.AddUICamera(_fieldCamera);
        }
    }

    /// <summary>
    /// 界面销毁
    /// </summary>
    void OnDestroy()
    {
        if (_fieldCamera != null)
        {
            DragController.RemoveUICamera(_fieldCamera);
        }
    }

    /// <summary>
    /// 界面实例是否存在
    /// </summary>
    /// <returns></returns>
    public static bool IsValid()
    {
        return _instance != null;
    }

    /// <summary>
    /// 获取玩家对象(武将或者主角)
    /// </summary>
    /// <param name="id">武将ID或者主角ID</param>
    /// <returns></returns>
    public Player GetPlayer(uint id)
    {
        // Buddies are searched first; the master player matches only when no buddy has the ID, and
        // null comes back when neither matches.
        Player buddy = BuddyManager.Instance.BuddyTeam.GetBuddyByRoleID(id);
        if(buddy == null)
        {
            Player master = CharacterManager.Instance.Master.GetComponent<Player>();
            if (id == master.RoleDynamicInfo.m_dwRoleID)
            {
                buddy = master;
            }
        }
        return buddy;
    }

    /// <summary>
    /// 生成角色的外形
    /// </summary>
    /// <param name="appearance">外形</param>
    /// <param name="parent">挂载在对象上</param>
    /// <param name="layer">层编号</param>
    /// <param name="ui">作为UI部件</param>
    public void MakeAppearance(GameObject appearance, Transform parent, int layer, bool ui)
    {
        appearance.transform.parent = parent;
        appearance.transform.localPosition = Vector3.zero;
        // UI appearances get a -90 degree yaw and scale (-40,40,40), whose negative x mirrors
        // them; field appearances get rotation (0,90,270) and a z scale of -1.
        appearance.transform.localRotation = ui
            ? Quaternion.Euler(0, -90, 0)
            : Quaternion.Euler(0, 90, 270);
        appearance.transform.localScale = ui
            ? new Vector3(-40, 40, 40)
            : new Vector3(1, 1, -1);
        WelnoRio.SetLayer(appearance, layer);
    }    

    /// <summary>
    /// 阵型界面共有对象
    /// </summary>
    public static FormationView Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// 显示阵型
    /// </summary>
    /// <param name="id">阵型ID</param>
    public void ShowFormation(uint id)
    {
        // The old models are removed before the field switches, so no appearance from the previous
        // formation remains.
        ClearAllAppearance();
        formationField.SetSelectedFormation(id);
        // 已选中
        if (formationList.CurrentCheckedActive)
        {
            // The checked formation is already active, so the apply button is hidden at once,
            // without a tween.
            ResetButton();
        }
        // 当前为未选中状态
        else if (!applyCollider.enabled)
        {
            // An inactive formation was chosen while the button is hidden, so it tweens in; if the
            // button is already shown, it stays.
            ToggleButton();
        }
    }

    /// <summary>
    /// 使所有的队列按钮能够拖动
    /// </summary>
    /// <param name="enable">可不可以拖动</param>
    public void EnableAllTeamCells(bool enable)
    {
        // Cells with RoleID 0 are skipped, so empty slots keep their current drag state.
        int cellCount = _buddyTeamView.TeamTable.CellCount;
        for (int i = 0; i < cellCount; ++i)
        {
            TeamBuddyCell cell = _buddyTeamView.TeamTable.GetCell(i) as TeamBuddyCell;
            if (cell != null && cell.RoleID != 0)
            {
                cell.EnableDrag(enable);
            }
        }
    }

    /// <summary>
    /// 使指定的队列按钮能够拖动
    /// </summary>
    /// <param name="enable">可不可以拖动</param>
    public void EnableTeamCellByRoleId(bool enable, uint roleId)
    {
        int cellCount = _buddyTeamView.TeamTable.CellCount;
        for (int i = 0; i < cellCount; ++i)
        {
            TeamBuddyCell cell = _buddyTeamView.TeamTable.GetCell(i) as TeamBuddyCell;
            // Every matching cell is changed, not only the first one.
            if (cell != null && cell.RoleID == roleId)
            {
                cell.EnableDrag(enable);
            }
        }
    }

    /// <summary>
    /// 获取第一个可用的队列按钮
    /// </summary>
    /// <returns></returns>
    public TeamBuddyCell GetFirstAvailableTeamCell()
    {
        int cellCount = _buddyTeamView.TeamTable.CellCount;
        for (int i = 0; i < cellCount; ++i)
        {
            TeamBuddyCell cell = _buddyTeamView.TeamTable.GetCell(i) as TeamBuddyCell;
            // Returns the lowest-index cell that reports IsDragable, or null when none does.
            if(cell != null && cell.IsDragable())
            {
                return cell;
            }
        }
        return null;
    }

    /// <summary>
    /// 删除玩家外形皮肤
    /// </summary>
    /// <param name="roleId">武将ID</param>
    public void DestroyAppearanceByRoleId(uint roleId)
    {
        // Unknown role IDs are ignored.
        if(_appearanceDict.ContainsKey(roleId))
        {
            Destroy(_appearanceDict[roleId]);
            _appearanceDict.Remove(roleId);
        }
    }

    /// <summary>
    /// 清除所有外形皮肤
    /// </summary>
    public void ClearAllAppearance()
    {
        foreach (var item in _appearanceDict)
        {
            Destroy(item.Value);
        }
        _appearanceDict.Clear();
        // The extra memory pass after destroying runs only when WelnoRio reports LowMemWaring or
        // LowMemDevice.
        if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
        {
            WelnoRio.UnloadUnuseAndGC();
        }
    }

    /// <summary>
    /// 通过武将ID得到对应的外形,没有则创建
    /// </summary>
    /// <param name="roleId">玩家ID</param>
    /// <returns></returns>
    public GameObject GetAppearanceByRoleId(uint roleId)
    {
        GameObject appearance = null;
        // Role ID 0 yields null, and so does an ID GetPlayer cannot resolve; nothing is cached in
        // either case, so a later call tries again.
        if(roleId != 0)
        {
            // 已有相同外形
            if (_appearanceDict.ContainsKey(roleId))
            {
                appearance = _appearanceDict[roleId];
            }
            // 需生成新外形
            else
            {                
                Player player = GetPlayer(roleId);
                if(player != null)
                {
                     // The model path depends on the player's army-rank attribute, so the shown
                     // model follows the rank; the wing ID is passed along as well.
                     int rank = (int)player.GetAttribute(CONSTANT.LIFEATT_ARMY_RANK);
                     string appearancePath = ArmyRankMod.Instance.GetRankAppearancePath(rank, player.RoleBaseInfo);
                     appearance = CharacterManager.Instance.CreateCharacterAppearance(null, appearancePath, true, player.MiracleWingId);
                    // The object is cached before animation setup, so it stays in the cache even
                    // when it has no animated "Appearance" child.
                    _appearanceDict.Add(roleId, appearance);

                    // Only a child named "Appearance" with an animation gets unlit materials,
                    // disabled particles and the looping actionName clip.
                    Transform app = appearance.transform.Find("Appearance");
                    if (app != null && app.animation != null)
                    {
                        WelnoRio.UnlitMaterial(app.gameObject);
                        WelnoRio.EnableParticle(app.gameObject, false);
                        app.animation.wrapMode = WrapMode.Loop;
                        app.animation.Play(actionName);
                    }
                }                
            }            
        }
        return appearance;
    }

    /// <summary>
    /// 阵型界面打开关闭处理
    /// </summary>
    /// <param name="ui">UI块</param>
    private void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            _instance = this;
            // Subscribing on open and unsubscribing on close keeps FormationChanged from running
            // while the screen is closed.
            BattleFormationMgr.Instance.ChangeEvent += _formationChangeEvent;
            RefreshView();
        }
        else
        {
            // Resetting the field to formation 0 clears the selection before teardown.
            formationField.SetSelectedFormation(0);

            BattleFormationMgr.Instance.ChangeEvent -= _formationChangeEvent;
            _instance = null;
            // The close-button horizon prompt is closed only when no teaching prompt is active.
            if (TeachingManager.Instance.Prompt == PromptType._none)
            {
                Transform btn_Close = WelnoRio.GetChildRecursively(gameObject, "btn_Close");
                TeachingManager.Instance.closeHorizonPrompt(btn_Close.gameObject);
            }
            ClearAllAppearance();
        }
    }

    /// <summary>
    /// 刷新阵型界面
    /// </summary>
    private void RefreshView()
    {
        // The BuddyTeamView reference is fetched again on every refresh from another UI block, and
        // the team-cell methods use it.
        UIBlock buddyTeamUI = MainUI.Instance.GetUIBlock("BuddyTeamUI");
        _buddyTeamView = buddyTeamUI.GetComponent<BuddyTeamView>();
        _buddyTeamView.DragIcon(false);
        formationList.RefreshList();
    }

    /// <summary>
    /// 阵型发生变化时
    /// </summary>
    /// <param name="reason">变化的原因</param>
    private void FormationChanged(ChangeReason reason)
    {
        if(reason == ChangeReason.Apply)
        {
            // After an apply, the button shrinks away only if the checked formation is now active
            // and the button is still shown; a Modify rebuilds the whole view instead.
            if(formationList.CurrentCheckedActive && applyCollider.enabled)
            {
                ToggleButton();
            }
        }
        else if(reason == ChangeReason.Modify)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// 重置按钮状态，变未选中状态
    /// </summary>
    private void ResetButton()
    {
        // Zeroing the scale and stopping the tween hide the button instantly instead of letting it
        // shrink.
        applyCollider.transform.localScale = new Vector3(0, 0, 0);
        applyCollider.enabled = false;
        applyCollider.GetComponent<TweenScale>().enabled = false;
    }

    /// <summary>
    /// 切换按钮状态
    /// </summary>
    private void ToggleButton()
    {
        TweenScale _outTweenScale = applyCollider.GetComponent<TweenScale>();
        // The collider state decides the direction: when enabled, the button shrinks from 1 to 0
        // over 0.3s with ease-out and is disabled; when disabled, it grows from 0 to 1 over 0.5s
        // with BounceIn and is enabled. Reset restarts the tween from its start.
        if (applyCollider.enabled)
        {
            _outTweenScale.Reset();
            _outTweenScale.method = UITweener.Method.EaseOut;
            _outTweenScale.duration = 0.3f;
            _outTweenScale.from = new Vector3(1f, 1f, 1f);
            _outTweenScale.to = new Vector3(0f, 0f, 0f);
            _outTweenScale.enabled = true;
            applyCollider.enabled = false;
        }
        else
        {
            _outTweenScale.Reset();
            _outTweenScale.method = UITweener.Method.BounceIn;
            _outTweenScale.duration = 0.5f;
            _outTweenScale.from = new Vector3(0f, 0f, 0f);
            _outTweenScale.to = new Vector3(1f, 1f, 1f);
            _outTweenScale.enabled = true;
            applyCollider.enabled = true;
        }
    }

    /// <summary>
    /// 界面是否打开
    /// </summary>
    /// <returns></returns>
    public bool Opened()
    {
        // Reads the UIBlock on this object, so unlike IsValid it answers for this particular
        // instance.
        UIBlock ui = GetComponent<UIBlock>();
        return ui.Opened;
    }
}
