/*
 * Shows and acts on barrack roles, team slots and character resource checks. BuddyInfo shows the
 * details of one barrack role: it fills labels, builds the role's 3D appearance under
 * AppearanceRoot, and turns the operate and delete buttons into recruit, join-team, leave-team or
 * recycle requests sent to BuddyManager. The handlers act on the role last passed to
 * ShowBuddyInfo. The token balance comes from one of two player attributes, chosen by
 * BuddyManager.IsAG. BuddyTeamView mirrors the current team in a CellTable while its UI block is
 * open. BuddyWaitForDownload makes sure character resources for the player's level are ready, then
 * sends OnCharacterReady to a host object.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.BuddyModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core.Helper;
using Assets.Core;

public class BuddyInfo : MonoBehaviour
{
    public GameObject _btnDel;
    public GameObject _btnOperator;
    public UILabel Name;
    public UILabel OcupationName;
    public UILabel Strength;
    public UILabel Intelligence;
    public UILabel SkillValue;
    public UILabel SkillName;
    public UILabel HP;
    public GameObject AppearanceRoot;
    public UILabel BtnLabel;
    public UILabel AttackDes;
    public UILabel Recommend;
    public GameObject DescriptBG;
    public UILabel MyToken;
    public UISprite MyTokenIcon;
    /// <summary>
    /// Role currently displayed. It is stored at the end of ShowBuddyInfo and cleared by
    /// OnCloseView, and ShowBuddyInfo compares against it to decide whether the appearance model
    /// must be rebuilt.
    /// </summary>
    private BarrackRole _role;
    /// <summary>
    /// Non-null only while a freshly built model is playing its attack01 intro; Update switches it
    /// to ready and then clears this.
    /// </summary>
    private Animation _animation;
    /// <summary>
    /// Recruit currency balance, read from LIFEATT_DADI when IsAG is set, otherwise from
    /// LIFEATT_BUDDYTOKEN.
    /// </summary>
    private int _myToken;
    /// <summary>
    /// Counts ShowBuddyInfo calls with a non-null role; on low-memory-warning devices unused assets
    /// are unloaded every fourth such call.
    /// </summary>
    private int nClearCount;

    private void Start()
    {
        nClearCount = 0;
        Player player = CharacterManager.Instance.MasterPlayer();
        if (player != null)
        {
            // Keeps the token label in step with the master player's attributes between role
            // selections.
            player.PlayerInfoChangeEvent += OnMasterInfoChange;
        }
    }

    public void RefreshBuddyInfo()
    {
        ShowBuddyInfo(_role);
    }

    public void OnCloseView()
    {
        // DestroyImmediate removes the child at once, so the child count falls each pass; a
        // deferred Destroy would leave the count unchanged and the loop would never end.
        while (AppearanceRoot.transform.GetChildCount() > 0)
        {
            GameObject child = AppearanceRoot.transform.GetChild(0).gameObject;
            DestroyImmediate(child);
        }
        // With _role cleared, the next ShowBuddyInfo treats any role as new and rebuilds its
        // model.
        _role = null;
    }

    private void Update()
    {
        // Once the one-shot attack01 has finished, the model falls back to the looping ready clip;
        // nulling the field stops this check from running again.
        if (_animation && !_animation.IsPlaying("attack01"))
        {
            _animation.Play("ready");
            _animation = null;
        }
    }

    private void updatePrompt()
    {
        TeachingManager t_teaching = TeachingManager.Instance;
        GameObject t_barrackPanel = BarrackView.Instance.gameObject;
        
        // Only acts while the tutorial is at the barrack step: it advances the prompt and points
        // the horizontal hint at the barrack panel's btn_Close.
        if (t_teaching.Prompt == PromptType._barrack && t_barrackPanel != null)
        {
            
            t_teaching.UpdatePrompt();
            Transform t_closeBtn = WelnoRio.GetChildRecursively(t_barrackPanel, "btn_Close");
            t_teaching.showHorizonPrompt(t_closeBtn.gameObject, 120, showMode._left);
            t_teaching.setHorizonText(Localization.GetString("teach_barack_close"));
        }
    }

    private void OnRecycle(UIMsgBox.Result result)
    {
        // Callback of the confirm box opened by OnDel; NO does nothing. On YES, a delete request
        // is sent for any recruited role, and the delete button is hidden either way.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            if ( _role != null && _role.State != BarrackRole.RoleState.NotRecruited )
            {
                if (_role.State == BarrackRole.RoleState.InBarrack)
                {
                    BuddyManager.Instance.Barrack.RequestDel(_role.RoleID);
                    updatePrompt();
                }
                else
                {
                    BuddyManager.Instance.Barrack.RequestDel(_role.RoleID);
                    updatePrompt();
                }
            }
            SetBtnState(_btnDel, false);
        }
        else
        { }
    }

    private void OnDel()
    {
        // Refund is recruitPrice * recycleRation / 100 in integer arithmetic, multiplied first to
        // keep precision: price 250 with ration 40 gives 10000 / 100 = 100.
        string tips = string.Format(Localization.instance.Get("barrack_recyclemsg"), _role.BaseParam.roleName, (_role.BaseParam.recruitPrice * _role.BaseParam.recycleRation) / 100);
        UIMsgCenter.MsgBox(tips,
                           UIMsgBox.ButtonType.YESNO, OnRecycle);
    }
        
    private void OnOperate()
    {
        // The action follows the role state: NotRecruited recruits after checks, InBarrack joins
        // the team if there is room, and any other state leaves the team.
        if (_role != null)
        {
            if (_role.State == BarrackRole.RoleState.NotRecruited)
            {
                // The IsAG path checks level and price only, and a short balance gives a plain
                // notice. The other path also checks army rank and offers to open the tavern when
                // tokens run short.
                if (BuddyManager.Instance.IsAG)
                {
                    int nLevel = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
                    if (_role.BaseParam.recruitLevel > nLevel)
                    {
                        UIMsgCenter.Notify(Localization.GetString("barrack_levellimit"), false);
                    }
                    else
                    {
                        // Equal is enough: price 300 with a balance of 300 recruits.
                        if (_role.BaseParam.recruitPrice <= _myToken)
                        {
                            BuddyManager.Instance.Barrack.RecruitBuddy((uint)_role.BaseParam.ID);
                            updatePrompt();
                        }
                        else
                        {

                            UIMsgCenter.Notify(Localization.GetString("armygroup_dadi_false"), false);
                        }
                    }
                }
                else
                {
                    int nLevel = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
                    int nArmyRank = (int)CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);
                    if (_role.BaseParam.recruitLevel > nLevel)
                    {
                        UIMsgCenter.Notify(Localization.GetString("barrack_levellimit"), false);
                    }
                    else if (_role.BaseParam.recruitArmyRank > nArmyRank)
                    {
                        UIMsgCenter.Notify(Localization.GetString("barrack_armyrankunqualified"), false);
                    }
                    else
                    {
                        if (_role.BaseParam.recruitPrice <= _myToken)
                        {
                            BuddyManager.Instance.Barrack.RecruitBuddy((uint)_role.BaseParam.ID);
                            updatePrompt();
                        }
                        else
                        {
                            TeachingManager t_teaching = TeachingManager.Instance;
                            // On YES, OnOpenTavern toggles TavernUI. The current teaching prompt
                            // is passed along with the box.
                            UIMsgCenter.MsgBox(Localization.GetString("barrack_notoken"),
                               UIMsgBox.ButtonType.YESNO, OnOpenTavern, t_teaching.Prompt);
                        }
                    }
                }
            }
            else if (_role.State == BarrackRole.RoleState.InBarrack)
            {
                if (!BuddyManager.Instance.BuddyTeam.IsFull())
                {
                    BuddyManager.Instance.Barrack.RequestJoinTeam(_role.RoleID);
                }
                else
                {
                    UIMsgCenter.MsgBox(Localization.GetString("barrack_teamfull"), UIMsgBox.ButtonType.OK);
                }
                // The tutorial prompt advances whether or not the join request was sent.
                updatePrompt();
            }
            else
            {
                BuddyManager.Instance.Barrack.RequestLeaveTeam(_role.RoleID); 
                updatePrompt();
            }
        }
    }
        
    /// <summary>
    /// A null role hides this panel and its description background. A non-null role fills the
    /// labels, rebuilds the model if the role changed and sets the buttons. The token label and
    /// _role are updated in both cases.
    /// </summary>
    public void ShowBuddyInfo(BarrackRole role)
    {
        // Activation is toggled only when it differs from the wanted state, so repeated calls with
        // the same kind of argument skip the recursive activation.
        if (gameObject.active != (role != null))
        {
            gameObject.SetActiveRecursively(role != null);
            DescriptBG.SetActiveRecursively(role != null);
        }
        if ( role != null )
        {
            nClearCount ++;
            RoleBaseParam roleBase = role.BaseParam;
            // roleType and ocupation are 1-based, so both are shifted by one to index the quality
            // colour and the occupation name table.
            Name.text = "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(roleBase.roleType - 1)) + "]" + roleBase.roleName;
            OcupationName.text = Localization.GetString(GameDefines.OcupationName[roleBase.ocupation - 1]); 
            Strength.text = Localization.GetString("barrack_strenth") + " " + roleBase.baseStrenth.ToString();
            Intelligence.text = Localization.GetString("barrack_intelligence") + " " + roleBase.baseIntelligence.ToString();
            SkillValue.text = Localization.GetString("barrack_skillvalue") + " " + roleBase.baseKillValue.ToString();
            HP.text = Localization.GetString("barrack_life") + " " + roleBase.baseHP.ToString();
            SkillData skillData = SkillDataManager.Instance.GetSkillData((short)roleBase.skillID);
            // A skill id with no data shows "-" instead of failing.
            SkillName.text = skillData != null ? skillData.description : "-";
            skillData = SkillDataManager.Instance.GetSkillData((short)roleBase.attackID);
            AttackDes.text = skillData != null ? skillData.description : "-";
            RoleBaseParam changeRole = CharacterManager.Instance.GetPlayerData(roleBase.changeRecommend);
            Recommend.text = changeRole != null ? changeRole.roleName : "-";
            // Showing the same role again keeps its existing model and animation state; only a
            // different role rebuilds it.
            if (_role != role)
            {
                _animation = null;
                while (AppearanceRoot.transform.GetChildCount() > 0)
                {
                    GameObject child = AppearanceRoot.transform.GetChild(0).gameObject;
                    DestroyImmediate(child);
                }

                GameObject obj = CharacterManager.Instance.CreateCharacterAppearance(AppearanceRoot.transform, roleBase.appearance, false, 0);
                Transform child2 = obj.transform.Find("Appearance");
                if (child2 != null)
                {
                    _animation = child2.animation;
                    if (_animation)
                    {
                        // attack01 plays once as an intro, while ready is made the looping default
                        // clip that Update switches to afterwards.
                        _animation["attack01"].wrapMode = WrapMode.Once;
                        _animation["ready"].wrapMode = WrapMode.Loop;
                        _animation.clip = _animation["ready"].clip;
                        _animation.Play("attack01");
                    }
                }
                WelnoRio.UnlitMaterial(obj);
            }

            if (role.State == BarrackRole.RoleState.NotRecruited)
            {
                SetBtnState(_btnDel, false);
                BtnLabel.text = Localization.GetString("barrack_recruit");
            }
            else if (role.State == BarrackRole.RoleState.InBarrack)
            {
                SetBtnState(_btnDel, true);
                BtnLabel.text = Localization.GetString("barrack_jointeam");
            }
            else
            {
                SetBtnState(_btnDel, true);
                BtnLabel.text = Localization.GetString("barrack_leaveteam");
            }

            // Regardless of state, recycling is hidden for roleType 2 or lower, for recruitType
            // other than 1, or for a zero recycleRation, which would make OnDel's refund 0.
            if (role.BaseParam.roleType <= 2 || role.BaseParam.recruitType != 1 || role.BaseParam.recycleRation == 0)
            {
                SetBtnState(_btnDel, false);
            }
        }
        // The balance is refreshed even when role is null.
        Player player = CharacterManager.Instance.MasterPlayer();
        if (BuddyManager.Instance.IsAG)
        {
            _myToken = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_DADI);
        } 
        else
        {
            _myToken = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_BUDDYTOKEN);
        }

        MyToken.text = WelnoRio.ShortenNumberString((uint)_myToken);
        _role = role;

        // Low-memory devices unload on every call. Devices with only a low-memory warning unload
        // when nClearCount is 4, 8, 12 and so on; the non-zero test keeps a count of 0 from
        // passing 0 % 4 == 0.
        if (WelnoRio.LowMemDevice)
        {
            Resources.UnloadUnusedAssets();
        }
        else if (WelnoRio.LowMemWaring && nClearCount % 4 == 0 && nClearCount != 0)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    void OnOpenTavern(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("TavernUI");
        }
    }

    public void OnMasterInfoChange(Player player)
    {
        // Same currency choice as ShowBuddyInfo, applied whenever the player's info changes.
        if (BuddyManager.Instance.IsAG)
        {
            _myToken = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_DADI);
        } 
        else
        {
            _myToken = (int)player.GetAttribute(CProto.CONSTANT.LIFEATT_BUDDYTOKEN);
        }
        MyToken.text = WelnoRio.ShortenNumberString((uint)_myToken);
    }

    public void ChangeIconInfo()
    {
        // Picks the token icon that matches the currency selected by IsAG.
        if (BuddyManager.Instance.IsAG)
        {
            MyTokenIcon.spriteName = "blazon";
        }
        else
        {
            MyTokenIcon.spriteName = "callup";
        }
    }

    private void SetBtnState(GameObject btnObj, bool bEnable)
    {
        // A null button is ignored entirely, so _btnOperator is not moved either.
        if (btnObj != null)
        {
            // The collider follows the visibility, and _btnOperator sits at x 55 beside a visible
            // delete button or at x 0 without it.
            btnObj.collider.enabled = bEnable;
            if (bEnable)
            {
                btnObj.SetActiveRecursively(true);
                Vector3 v = _btnOperator.transform.localPosition;
                v.x = 55;
                _btnOperator.transform.localPosition = v;
            }
            else
            {
                btnObj.SetActiveRecursively(false);
                Vector3 v = _btnOperator.transform.localPosition;
                v.x = 0;
                _btnOperator.transform.localPosition = v;
            }
            {
                // Turning _btnOperator off and on again leaves it active after every call.
                _btnOperator.SetActiveRecursively(false);
                _btnOperator.SetActiveRecursively(true);
            }
        }
    }
}

public class BuddyTeamView : MonoBehaviour
{
    public CellTable TeamTable;
    
    private BuddyTeam _buddyTeam;
    /// <summary>
    /// Kept as one delegate instance so the same handler can be added and removed. It is created in
    /// Start.
    /// </summary>
    private BuddyTeam.BuddyTeamChange _buddyTeamEvent;

    void Start()
    {
        _buddyTeam = BuddyManager.Instance.BuddyTeam;
        _buddyTeamEvent = Refresh;
    }

    public void OnUIToggle(UIBlock ui)
    {
        // Refreshes before subscribing, so the view is current on open and then follows team
        // changes until it closes.
        if (ui.Opened)
        {   
            Refresh();
            _buddyTeam.BuddyTeamChangeEvent += _buddyTeamEvent;
        }
        else
        {
            _buddyTeam.BuddyTeamChangeEvent -= _buddyTeamEvent;
        }
    }

    void OnDestroy()
    {
        // Also unsubscribes on destroy; removing a handler that is not attached is a no-op for C#
        // events.
        _buddyTeam.BuddyTeamChangeEvent -= _buddyTeamEvent;
    }

    public void Refresh()
    {
        // Filled cells match the buddy count, and the rest up to MaxCellCount are reset with null.
        // With 2 buddies and MaxCellCount 5, cells 0 and 1 show players and cells 2 to 4 are
        // cleared. Cells that are missing or not TeamBuddyCell are skipped.
        TeamTable.SetCellCount(_buddyTeam.GetBuddys().Count);
        int nIndex = 0;
        foreach (Player player in _buddyTeam.GetBuddys())
        {
            TeamBuddyCell cell = TeamTable.GetCell(nIndex) as TeamBuddyCell;
            if (cell)
            { 
                cell.Reset(player);
            }
            nIndex++;
        }
        for (; nIndex < TeamTable.MaxCellCount; nIndex++)
        {
            TeamBuddyCell cell = TeamTable.GetCell(nIndex) as TeamBuddyCell;
            if (cell)
            {
                cell.Reset(null);
            }
        }
    }
    
    public void DragIcon(bool dragIcon)
    {
        // Sets the drag flag on every cell slot up to MaxCellCount.
        for (int nIndex = 0; nIndex < TeamTable.MaxCellCount; nIndex++)
        {
            TeamBuddyCell cell = TeamTable.GetCell(nIndex) as TeamBuddyCell;
            cell.DragIcon = dragIcon;
        }
    }
}



public class BuddyWaitForDownload : MonoBehaviour
{
    bool bWaitState; //指明是否处于等待状态

    public UILabel goHint;
    public GameObject goLoadingIcon;


    void Start ()
    {
	
	}
	
	void Update ()
    {
	    
	}
    void Awake()
    {
        bWaitState = false;
    }

    //检查主角和布阵武将资源
    public void CheckDownload(GameObject hostGO)
    {
        // The hint and icon are hidden first. If resources for the current level are ready, the
        // host is told at once; otherwise they are shown while the coroutine checks. The host
        // receives OnCharacterReady with itself as the argument.
        goHint.gameObject.SetActiveRecursively(false);
        goLoadingIcon.SetActiveRecursively(false);
        
        uint level = CharacterManager.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
        if (ResourceMgr.Instance.CharactersReadyForThisLevel((int)level))
        {
            if (hostGO != null)
                hostGO.SendMessage("OnCharacterReady", hostGO, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            goHint.gameObject.SetActiveRecursively(true);
            goLoadingIcon.SetActiveRecursively(true);
            StartCoroutine(SynCheckCoroutine((int)level, hostGO));
        }
    }


    //检查是否下载错误
    bool CheckLoadingMsgFailed(System.Collections.IEnumerator e)
    {
        bool bReturn = false;
        // Only string values are read. The error marker swaps the hint to the error text and
        // returns true; any other string is appended to the loading hint as progress.
        if (e.Current is string)
        {
            string str = (string) e.Current;
            if (str == ResourceMgr.ResourceMgrErrMagicString)
            {
                goHint.text = Localization.GetString("preload_loadbarrackErr");
                bReturn = true;
            }
            else
            {
                goHint.text = Localization.GetString("preload_loadbarrack") + " " + str;
            }
        }
        return bReturn;
    }

    System.Collections.IEnumerator SynCheckCoroutine(int nLevel, GameObject hostGO)
    {
        bWaitState = true;

        //检查主角和起始布阵武将资源
        ResourceMgr.Instance.BeginCheck();
        ResourceMgr.Instance.PrepareCheckCharacterRes(string.Empty);

        // EndCheck is stepped by hand so that each yielded value can be checked for failure before
        // it is passed on to Unity. On failure the coroutine stops with the error hint shown and
        // bWaitState still true, and the host is not told.
        System.Collections.IEnumerator e = ResourceMgr.Instance.EndCheck();
        while (e.MoveNext())
        {
            if (CheckLoadingMsgFailed(e))
                yield break;
            yield return e.Current;
        }

        bWaitState = false;
        // The hint and icon are hidden only when there is a host to notify.
        if (hostGO != null)
        {
            goHint.gameObject.SetActiveRecursively(false);
            goLoadingIcon.SetActiveRecursively(false);
            hostGO.SendMessage("OnCharacterReady", hostGO, SendMessageOptions.DontRequireReceiver);
        }
    }
}
