using UnityEngine;
using System.Collections.Generic;
using CProto;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.GameOnlineModule;

/// <summary>
/// The quest board of building 5: lists the board's random quests (RandomQuestList/RandomQuest),
/// shows one quest's detail with an accept button, refreshes a quest's stars for gold and resets
/// the board. Awake sets the static Instance; the trigger reply of building 5 fills it.
/// </summary>
public class BulletinBoard : MonoBehaviour
{
    public const uint BuildingID = 5;

    public static BulletinBoard Instance;

    public RandomQuestList questList;
    public GameObject detail;
    public UILabel detailName;
    public UILabel detailDesc;
    public UILabel detailTarget;
    public GameObject ResetBtn;
    public GameObject ResetCountLabel;

    /// <summary>Asks before each paid star refresh until the player ticks the message box.</summary>
    public bool notifyUseMoney = true;
    public int resetCount = 0;

    private bool _show = false;
    public bool show
    {
        get { return _show; }
    }

    private List<SimpleQuestInfo> _questInfoList = new List<SimpleQuestInfo>();
    public List<SimpleQuestInfo> questInfoList
    {
        get { return _questInfoList; }
    }

    private short _detailIdx = -1;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// On open a trigger reply that arrived first is replayed; the accept, refresh and reset replies
    /// are handled only while the board is open.
    /// </summary>
    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            _show = true;
            detail.SetActiveRecursively(false);
            GameOnlineManager.MainConnection.RegisterMsg(14503, new Assets.Core.Network.PkgMsgEventHandler(onAcceptQuest));
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CMDID.CMD_QUEST_REFRESH_STARSC, new Assets.Core.Network.PkgMsgEventHandler(onRefreshStar));
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CMDID.CMD_QUEST_RESETSC, new Assets.Core.Network.PkgMsgEventHandler(onReset));
            CMD_TRIGGER_NPCSC triggerNPC = Module<QuestModule>.Instance.QuestMgr.ResponseTrigger;
            if (triggerNPC.Cmd != 0 && triggerNPC.m_dwObjectID == BuildingID)
            {
                onTriggerNPC(triggerNPC);
            }
        }
        else
        {
            _show = false;
            Module<QuestModule>.Instance.QuestMgr.clearTriggerData();
            GameOnlineManager.MainConnection.UnregisterMsg(14503, new Assets.Core.Network.PkgMsgEventHandler(onAcceptQuest));
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)CMDID.CMD_QUEST_REFRESH_STARSC, new Assets.Core.Network.PkgMsgEventHandler(onRefreshStar));
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)CMDID.CMD_QUEST_RESETSC, new Assets.Core.Network.PkgMsgEventHandler(onReset));
        }
    }

    public void onTriggerNPC(CMD_TRIGGER_NPCSC reponseTrigger)
    {
        _questInfoList.Clear();
        for (int i = 0; i < reponseTrigger.m_SimpleQuestInfoList_arraylen; i++)
        {
            _questInfoList.Add(reponseTrigger.m_SimpleQuestInfoList[i]);
        }
        resetCount = reponseTrigger.m_ResetCount;
        questList.reset();
    }

    /// <summary>Back from a quest's detail to the list.</summary>
    public void showList()
    {
        _detailIdx = -1;
        detail.SetActiveRecursively(false);
        questList.gameObject.SetActiveRecursively(true);
    }

    public void showQuestDetail(short idx)
    {
        SimpleQuestInfo info = _questInfoList[idx];
        QuestData data = Module<QuestDataManager>.Instance.GetQuestData((short)info.m_dwQuestID);
        _detailIdx = idx;
        detail.SetActiveRecursively(true);
        detailName.text = data.name;
        TalkMessageData talk = Module<TalkMessageManager>.Instance.GetTalkMessageData(data.talkDescID);
        detailDesc.text = talk != null ? talk.name : string.Empty;
        detailTarget.text = data.targetDesc;
    }

    /// <summary>Accepts the quest whose detail is shown, or hands it in once it is done (as AcceptQuest does at an
    /// NPC); the replies go to QuestManager as for an NPC.</summary>
    public void OnAccept()
    {
        if (_detailIdx < 0)
            return;
        uint questID = _questInfoList[_detailIdx].m_dwQuestID;
        if (Module<QuestModule>.Instance.QuestMgr.isAccomplishedQuest(questID))
        {
            CMD_SUBMIT_QUESTCS submit = new CMD_SUBMIT_QUESTCS();
            submit.Cmd = 14505;
            submit.m_dwQuestID = questID;
            submit.m_dwBuildingID = BuildingID;
            GameOnlineManager.MainConnection.SendMsg(submit);
            UIMsgCenter.WaitForNetMsg(14505, 2, 60);
        }
        else
        {
            CMD_ACCEPT_QUESTCS cmd = new CMD_ACCEPT_QUESTCS();
            cmd.Cmd = 14503;
            cmd.m_dwQuestID = questID;
            GameOnlineManager.MainConnection.SendMsg(cmd);
            UIMsgCenter.WaitForNetMsg(14503, 2, 60);
        }
        showList();
    }

    /// <summary>A quest taken here joins the quest manager and its row is redrawn as taken.</summary>
    private void onAcceptQuest(ref byte[] data, int msgLen)
    {
        CMD_ACCEPT_QUESTSC sc = new CMD_ACCEPT_QUESTSC();
        sc.Decode(ref data, 0, msgLen);
        if (sc.m_result != 0)
            return;
        Module<QuestModule>.Instance.QuestMgr.addQuest(sc.m_SimpleQuestInfo, true);
        setQuestState(sc.m_SimpleQuestInfo.m_dwQuestID, sc.m_SimpleQuestInfo.m_bQuestStatus);
    }

    public void requestRefreshStar(short idx)
    {
        CMD_QUEST_REFRESH_STARCS cmd = new CMD_QUEST_REFRESH_STARCS();
        cmd.Cmd = (ushort)CMDID.CMD_QUEST_REFRESH_STARCS;
        cmd.m_QuestID = (ushort)_questInfoList[idx].m_dwQuestID;
        GameOnlineManager.MainConnection.SendMsg(cmd);
    }

    private void onRefreshStar(ref byte[] data, int msgLen)
    {
        CMD_QUEST_REFRESH_STARSC sc = new CMD_QUEST_REFRESH_STARSC();
        sc.Decode(ref data, 0, msgLen);
        foreach (SimpleQuestInfo info in _questInfoList)
        {
            if (info.m_dwQuestID == sc.m_QuestID)
            {
                info.m_star = sc.m_star;
                info.m_QuestAward = sc.m_QuestAward;
            }
        }
        questList.reset();
    }

    public void OnReset()
    {
        CMD_QUEST_RESETCS cmd = new CMD_QUEST_RESETCS();
        cmd.Cmd = (ushort)CMDID.CMD_QUEST_RESETCS;
        cmd.m_BuildingID = (byte)BuildingID;
        GameOnlineManager.MainConnection.SendMsg(cmd);
    }

    /// <summary>The reset reply is a new trigger reply of the board.</summary>
    private void onReset(ref byte[] data, int msgLen)
    {
        CMD_TRIGGER_NPCSC sc = new CMD_TRIGGER_NPCSC();
        sc.Decode(ref data, 0, msgLen);
        onTriggerNPC(sc);
    }

    /// <summary>The board can be reset while none of its quests is taken and still open.</summary>
    public bool checkResetBtn()
    {
        QuestManager qm = Module<QuestModule>.Instance.QuestMgr;
        foreach (SimpleQuestInfo info in _questInfoList)
        {
            if (qm.isAcceptedQuest(info.m_dwQuestID) && !qm.isAccomplishedQuest(info.m_dwQuestID))
                return false;
        }
        return true;
    }

    public void ShowResetBtn(bool show)
    {
        ResetBtn.SetActiveRecursively(show);
    }

    public void EnchargeMoney(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            MainUI.Instance.ToggleUIBlock("Recharge");
        }
    }

    /// <summary>A quest handed in is marked (status 5) and the rows are redrawn while the board is open.</summary>
    public void setQuestState(uint questID, byte state)
    {
        foreach (SimpleQuestInfo info in _questInfoList)
        {
            if (info.m_dwQuestID == questID)
                info.m_bQuestStatus = state;
        }
        if (_show)
            questList.reset();
    }
}
