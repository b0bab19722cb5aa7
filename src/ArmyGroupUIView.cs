/*
 * Drives the army-group window. Opening it hides both states and both top bars, subscribes
 * RefreshList to the manager's list event, then asks for the list. Closing clears OpenAGList,
 * unsubscribes and fires a change event for Master. When the list arrives, RefreshList reads the
 * player's gang ID. With no group, or with OpenAGList set, it shows the group list; otherwise it
 * shows the member view of the player's own group. The static Instance lets rows register
 * themselves as current, and HLAG or HLMember then move the highlight from the previous row to the
 * current one.
 */
#region Using
using Assets.Core;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using System.Collections.Generic;
using UnityEngine;
#endregion

public class ArmyGroupUIView : MonoBehaviour
{
    /// <summary>
    /// The activity checked by EnableCancle. While any entry of it is open, leaving the group is
    /// blocked.
    /// </summary>
    private const string _activityName = "gangbattle";

    public GameObject State1;

    public GameObject State2;

    public GameObject Top1;

    public GameObject Top2;

    public CheckController Controller;

    /// <summary>
    /// True when the gang ID is 0. RefreshList sets it and OpenAGList reads it.
    /// </summary>
    private bool _isOne;

    /// <summary>
    /// The player's own group, loaded by InitialInfo. While it is null, AddMemberList and CancelAG
    /// do nothing.
    /// </summary>
    public ArmyGroupInfo CurrentAGInfo;

    public ArmyGroupUIList AGList;

    public AGManagerList ManagerList;

    public UISlicedSprite CheckBg1;

    public UISlicedSprite CheckBg2;

    public UIDisableButton DisableApplyBtn;

    public UILabel ApplyLabel;

    public UIDisableButton DisableCancleBtn;

    public AGManagerItem CurrentMemItem;

    public AGManagerItem OldMemItem;

    public ArmyGroupItem CurrentAGItem;

    public ArmyGroupItem OldAGItem;

    public Player Master;

    /// <summary>
    /// The gang ID cached by RefreshList. InitialInfo looks the group up with this value.
    /// </summary>
    private int _agID;

    public static ArmyGroupUIView Instance;

    public int AGID
    {
        get
        {
            return _agID;
        }
    }

    private void Awake()
    {
        // Set on Awake so list rows can reach the view. A view that wakes later replaces it.
        Instance = this;
        // Master is captured once here. The role checks and the leave request below use this
        // player.
        Master = Module<CharacterManager>.Instance.MasterPlayer();
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // Everything stays hidden until the list reply reaches RefreshList, which then shows
            // the right state and top bar.
            State1.SetActiveRecursively(false);
            State2.SetActiveRecursively(false);
            Top1.SetActiveRecursively(false);
            Top2.SetActiveRecursively(false);
            // The handler is subscribed before the request so the reply is not missed. Close
            // removes an equal delegate, so each open must be paired with a close, or RefreshList
            // runs once per extra subscription.
            Module<ArmyGroupManager>.Instance.RefreshAGListEvent += new ArmyGroupManager.RefreshAGListEventHandler(RefreshList);
            Module<ArmyGroupManager>.Instance.SendListRequest();
        }
        else
        {
            // Clears the flag that forces the list state, so a player in a group sees the member
            // view on the next open.
            Module<ArmyGroupManager>.Instance.OpenAGList = false;
            Module<ArmyGroupManager>.Instance.RefreshAGListEvent -= new ArmyGroupManager.RefreshAGListEventHandler(RefreshList);
            if (Module<CharacterManager>.Instance != null && Master != null)
            {
                Module<CharacterManager>.Instance.FireChangeEvent(Master);
            }
        }
    }

    private void RefreshList()
    {
        Player pPlayer = Module<CharacterManager>.Instance.MasterPlayer();
        _agID = (int)pPlayer.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
        // For example, gang ID 0 makes _isOne true and the group list is shown. Any other ID shows
        // the member view unless OpenAGList is set.
        _isOne = _agID ==  0 ? true : false;
        if (_isOne || Module<ArmyGroupManager>.Instance.OpenAGList)
        {
            OpenAGList();
        }
        else
        {
            OpenAGMemberInfo();
        }
        // The top bar follows _isOne only, even when OpenAGList forced the list state for a
        // member.
        SwitchTop(_isOne);
    }

    private bool CheckMasterType()
    {
        bool isMaster = false;
        Player pPlayer = Module<CharacterManager>.Instance.MasterPlayer();
        GangRole data = Module<ArmyGroupManager>.Instance.GetAGRoleData((int)pPlayer.GetRoleDBID());
        // Role type 2 counts as the group's master. CancelAG and CheckController use the same
        // test.
        if (data != null && data.m_dwRoleType == 2)
        {
            isMaster = true;
        }
        return isMaster;
    }

    private void SwitchState(bool isOne)
    {
        if (isOne)
        {
            State1.SetActiveRecursively(true);
            State2.SetActiveRecursively(false);
        }
        else
        {
            State1.SetActiveRecursively(false);
            State2.SetActiveRecursively(true);
            // The member state needs CurrentAGInfo, so it is reloaded every time this state is
            // shown.
            InitialInfo();
        }
    }

    private void InitialInfo()
    {
        CurrentAGInfo = Module<ArmyGroupManager>.Instance.GetAGInfo(_agID);
        if (CurrentAGInfo != null)
        {
            GangRole pGangRole = Module<ArmyGroupManager>.Instance.GetAGRoleData((int)Master.GetRoleDBID());
            // Any non-zero role type enables the applications button. Role 0, or no role record at
            // all, disables it.
            if (pGangRole != null && pGangRole.m_dwRoleType != 0)
            {
                DisableApplyBtn.EnableButton(true, null);
            }
            else
            {
                DisableApplyBtn.EnableButton(false, null);
            }
            EnableCancle();
            int count = CurrentAGInfo.JoinList.Count;
            // The button text carries the number of pending join requests. For example, 3 requests
            // gives the localized text followed by "(3)".
            ApplyLabel.text = Localization.GetString("armygroup_function_3") + "(" + count.ToString() + ")";
        }
    }

    private void EnableCancle()
    {
        List<STActivityInfo> actList = Module<ActivityManager>.Instance.GetActInfo(_activityName);
        // Leaving is blocked if any gangbattle entry is open. With no entries, or none open, the
        // button is enabled.
        foreach (STActivityInfo data in actList)
        {
            if (data.bOpen)
            {
                DisableCancleBtn.EnableButton(false, null);
                return;
            }
        }
        DisableCancleBtn.EnableButton(true, null);
    }

    private void SwitchTop(bool isOne)
    {
        if (isOne)
        {
            Top1.SetActiveRecursively(true);
            Top2.SetActiveRecursively(false);
        }
        else
        {
            Top1.SetActiveRecursively(false);
            Top2.SetActiveRecursively(true);
        }
    }

    private void CreateAG()
    {
        // Highlights the second header tab while the info window opens for creating a group.
        SwitchTwoCheck(2);
        MainUI.Instance.ShowUIBlock("ArmyGroupInfo", true);
    }

    private void OpenAGList()
    {
        SwitchState(true);
        // A player without a group uses the two-tab header. A member gets the five-tab
        // CheckController with its first tab selected.
        if (_isOne)
        {
            SwitchTwoCheck(1);
        }
        else
        {
            Controller.SwitchCheck(1);
        }
        AGList.InitialList(Module<ArmyGroupManager>.Instance.AGInfos);
    }

    public void OpenAGMemberInfo()
    {
        SwitchState(false);
        Controller.SwitchCheck(2);
        AddMemberList();
    }

    private void AddMemberList()
    {
        if (CurrentAGInfo != null)
        {
            ManagerList.InitialList(CurrentAGInfo.memberList);
        }
    }

    private void OpenAGWelfare()
    {
        Controller.SwitchCheck(3);
        MainUI.Instance.ShowUIBlock("AGWelfareUI", true);
    }

    private void OpenAGBag()
    {
        // Only the master may open the bag. Anyone else gets a notice, and the selected tab does
        // not change.
        if (CheckMasterType())
        {
            Controller.SwitchCheck(4);
            MainUI.Instance.ShowUIBlock("ArmyGroupBag", true);
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("armygroup_transfer_cancel"), false);
        }
    }

    private void OpenAGRecord()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupActivity", true);
    }

    private void CancelAG()
    {
        if (CurrentAGInfo != null)
        {
            GangRole pGangRole = Module<ArmyGroupManager>.Instance.GetAGRoleData((int)Master.GetRoleDBID());
            if (pGangRole != null)
            {
                // A non-master can always leave. A master can leave only with fewer than 2
                // members, that is, when alone; otherwise a warning is shown.
                if (pGangRole.m_dwRoleType != 2 || pGangRole.m_dwRoleType == 2 && CurrentAGInfo.memberList.Count < 2)
                {
                    // This only asks for confirmation. The leave request is sent from EnCancel,
                    // and only when the answer is YES.
                    UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_cancel"), CurrentAGInfo.AGName), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnCancel), false, null, null, null);
                }
                else
                {
                    UIMsgCenter.Warning(Localization.GetString("armygroup_bidding_nocancel"));
                }
            }
        }
    }

    private void EnCancel(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Module<ArmyGroupManager>.Instance.SendLeaveRequest(Master.GetRoleDBID());
        }
    }

    private void OpenAGInfo()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupInfo", true);
    }

    private void OpenApplyInfo()
    {
        MainUI.Instance.ShowUIBlock("ApplyForIUI", true);
    }

    private void DonateAG()
    {
        MainUI.Instance.ShowUIBlock("ContributionUI", true);
    }

    public void SwitchTwoCheck(int state)
    {
        switch (state)
        {
        case 1:
            CheckBg1.spriteName = "autobattle_timehl";
            CheckBg2.spriteName = "autobattle_timenormal";
            break;
        case 2:
            CheckBg1.spriteName = "autobattle_timenormal";
            CheckBg2.spriteName = "autobattle_timehl";
            break;
        }
    }

    public bool Opened()
    {
        // This assumes a UIBlock sits on the same object.
        UIBlock opened = GetComponent<UIBlock>();
        return opened.Opened;
    }

    public void HLMember()
    {
        if (OldMemItem != null)
        {
            OldMemItem.HLBg.enabled = false;
        }
        if (CurrentMemItem != null)
        {
            CurrentMemItem.HLBg.enabled = true;
        }
        // The current row is remembered so the next call can turn its highlight off.
        OldMemItem = CurrentMemItem;
    }

    public void HLAG()
    {
        if (OldAGItem != null)
        {
            OldAGItem.HLBg.enabled = false;
        }
        if (CurrentAGItem != null)
        {
            CurrentAGItem.HLBg.enabled = true;
        }
        OldAGItem = CurrentAGItem;
    }
}
