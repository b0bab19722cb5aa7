/*
 * Runs the NPC interaction panel: when its UIBlock opens, OnUIToggle either shows an arena statue
 * or collects the quests offered by the triggered NPC and listens for the quest-accept (14503) and
 * quest-list (14502) messages. Quest entries live in _questInfoList, which onTriggerNPC,
 * onQueryQuest and onAcceptQuest fill or update, and which showTable sorts by status before
 * rebuilding the list view. A preview of the NPC or player is drawn by AppearanceCamera into a
 * RenderTexture made in Start and shown through AppearanceUI, while NPCObject and lastNPCID track
 * what is currently previewed. Closing the block unregisters the handlers, clears trigger data,
 * destroys generated quest rows and the preview, and resets lastNPCID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CProto;
using Debug = UnityEngine.Debug;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Network;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.TeachingModule;


public class InteractiveUI : MonoBehaviour 
{

    // Instance	     
    public static InteractiveUI Instance;
    public GameObject questItem;

    /// <summary>
    /// info is the single-quest detail panel and table is the quest list; showInfo and showTable
    /// switch between them, and opening the block hides both.
    /// </summary>
    public GameObject info;
    public GameObject table;
    // npc名字
    public UILabel NameLabel;

    public UILabel preNameLabel;

    private bool _show = false;
    public bool show
    {
        set { _show = value; }
        get { return _show; }
    }

    /// <summary>
    /// The preview model under AppearanceRoot; it is destroyed before each replacement and when the
    /// block closes.
    /// </summary>
    private GameObject NPCObject = null;

    /// <summary>
    /// Taken from the trigger response's m_dwObjectID; showTable looks it up as building data to
    /// choose which NPC to preview.
    /// </summary>
    private int buildingID = 0;
    public int BuildingID
    {
        get { return buildingID; }
    }
	
    /// <summary>
    /// appearance
    /// </summary>
    private RenderTexture _appearanceTexture;
    public UITexture AppearanceUI;
    public Camera AppearanceCamera;
    public Transform AppearanceRoot;

    /// <summary>
    /// awardLabels and awardIcons are parallel slots filled in order of the non-zero rewards;
    /// showQuestDetailInfo expects at least four of each.
    /// </summary>
    public UILabel[] awardLabels;
    public UISprite[] awardIcons;
    public CellTable itemTable;


    private ShowQuestHandle _showQuestHandle = new ShowQuestHandle();
    public ShowQuestHandle showQuestHandle
    {
        get
        {
            return _showQuestHandle;
        }
    }
    /// <summary>
    /// Shared by the network handlers, the sort and close logic; OnUIToggle clears it on every open
    /// and close.
    /// </summary>
    private List<SimpleQuestInfo> _questInfoList = new List<SimpleQuestInfo>();
    public List<SimpleQuestInfo> questInfoList
    {
        get
        {
            return _questInfoList;
        }
    }

    /// <summary>
    /// Paired by index with an NPC's function list in ShowFunctionButtons; buttons beyond that list
    /// are hidden.
    /// </summary>
    public UIToggleButton[] FunctionButtons;

	
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // app
        if (!_appearanceTexture)
        {
            // Scales the preview texture with the longer screen side, clamped to 1x to 2x of
            // 512x640: 1920x1080 gives rate 1.875 and 960x1200, 800x600 stays at 512x640, and 2560
            // wide is capped at 1024x1280. The 32 is the depth buffer bit count.
            int maxLength = Screen.width > Screen.height ? Screen.width : Screen.height;
            float rate = maxLength / 1024.0f;
            rate = Mathf.Clamp(rate, 1, 2);
            _appearanceTexture = new RenderTexture((int)(512 * rate), (int)(640 * rate), 32);
            _appearanceTexture.name = "appTexure";
            _appearanceTexture.Create();

            // The camera renders into the same texture the UI widget displays, which links the 3D
            // preview to the panel.
            AppearanceCamera.targetTexture = _appearanceTexture;
            AppearanceUI.mainTexture = _appearanceTexture;

            AppearanceCamera.gameObject.active = false;
            AppearanceCamera.gameObject.active = true;
        }
    }
    
	public void closeInteractive()
	{
		MainUI.Instance.ShowUIBlock("InteractiveUI", false);
	}
    /// <summary>
    /// Removes generated quest rows but keeps the child named "Quest". Destroy is deferred to the
    /// end of the frame, so the child count and indices stay stable while the loop runs.
    /// </summary>
    public void clearQuestItem()
    {
        for (int i = 0; i < table.transform.GetChildCount(); i++)
        {
            GameObject fatherobj = table.transform.GetChild(i).gameObject;
            if (fatherobj.name != "Quest")
            {
                UnityEngine.Object.Destroy(fatherobj);
            }
        }
    }

    /// <summary>
    /// Open path: resets labels, hides both panels and fills the function buttons, then takes the
    /// statue branch or the quest branch. Close path: undoes the registrations and drops the
    /// preview. The quest list is cleared in both cases.
    /// </summary>
    void OnUIToggle(UIBlock ui)
    {
        _questInfoList.Clear();
        if (ui.Opened)
        {
            NameLabel.enabled = false;
            preNameLabel.enabled = false;
            _showQuestHandle.setUIlabelText(gameObject, "questDesc", string.Empty);
            info.SetActiveRecursively(false);
            table.SetActiveRecursively(false);

            // 显示NPC功能
            if (InteractiveNPC.CurrentNPC != null)
            {
                // For NPC unit 8 the first function's label follows CurrentPVPState: 1 shows the
                // battle title, 0 bidding and 2 rest. Any other state leaves the label unchanged.
                if (InteractiveNPC.CurrentNPC.UnitID == 8)
                {
                    if (Module<WorldmapModule>.Instance.CurrentPVPState == 1)
                    {
                        InteractiveNPC.CurrentNPC.NpcFunctions[0].FunctionName = Localization.GetString("armygroup_battle_title");
                    }
                    else if (Module<WorldmapModule>.Instance.CurrentPVPState == 0)
                    {
                        InteractiveNPC.CurrentNPC.NpcFunctions[0].FunctionName = Localization.GetString("armygroup_bidding_title");
                    }
                    else if (Module<WorldmapModule>.Instance.CurrentPVPState == 2)
                    {
                        InteractiveNPC.CurrentNPC.NpcFunctions[0].FunctionName = Localization.GetString("armygroup_rest_title");
                    }
                }
                ShowFunctionButtons(InteractiveNPC.CurrentNPC.NpcFunctions);
            }
            // When the selected unit is 11, the panel previews the current arena role's player
            // model with a name and description and no function buttons. If there is no arena
            // role, the block closes at once.
            if ((int)MainCityInputController.Instance.SelectedUnit.UnitID == 11)
            {
                if (MainCityManager.Instance.CurrentArenaRole != null)
                {
                    ShowStatue();
                    NameLabel.enabled = true;
                    preNameLabel.enabled = true;
                    for (int i = 0; i < FunctionButtons.Length; i++)
                    {
                        FunctionButtons[i].gameObject.SetActiveRecursively(false);
                    }
                    string playerName = WelnoRio.ConvertToString(MainCityManager.Instance.CurrentArenaRole.m_szName);
                    NameLabel.text = string.Format(Localization.GetString("statue_name"), playerName);

                    string statueDec = string.Format(Localization.GetString("statue_dec"), playerName);
                    _showQuestHandle.setUIlabelText(gameObject, "questDesc", statueDec);
                    _show = true;
                }
                else
                {
                    MainUI.Instance.ShowUIBlock("InteractiveUI", false);
                }

            }
            else
            {
                // A trigger response stored before the panel opened (Cmd non-zero) is replayed
                // here, which fills the quest list and shows the table.
                CMD_TRIGGER_NPCSC triggerNPC = Module<QuestModule>.Instance.QuestMgr.ResponseTrigger;
                if (triggerNPC.Cmd != 0)
                {
                    onTriggerNPC(triggerNPC);
                }

                // Handlers are added on each open and removed on close and in OnDestroy, so quest
                // messages reach this panel only while it is open.
                GameOnlineManager.MainConnection.RegisterMsg(14503, new Assets.Core.Network.PkgMsgEventHandler(onAcceptQuest));
                GameOnlineManager.MainConnection.RegisterMsg(14502, new Assets.Core.Network.PkgMsgEventHandler(onQueryQuest));
                _show = true;
            }
        }
        else
        {
            _show = false;
            Module<QuestModule>.Instance.QuestMgr.clearTriggerData();
            GameOnlineManager.MainConnection.UnregisterMsg(14503, new Assets.Core.Network.PkgMsgEventHandler(onAcceptQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14502, new Assets.Core.Network.PkgMsgEventHandler(onQueryQuest));
            clearQuestItem();
            // buildingID is cleared here only when a preview object exists.
            if (NPCObject != null)
            {
                UnityEngine.Object.Destroy(NPCObject);
                buildingID = 0;
            }
            // Resetting the cache forces the next showAppearance to rebuild the preview, even for
            // the same NPC.
            lastNPCID = 0;
        }
    }

    private void OnDestroy()
    {
        // The connection can be gone during teardown, so unregistering is skipped when it is null.
        if (GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.UnregisterMsg(14503, new Assets.Core.Network.PkgMsgEventHandler(onAcceptQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14502, new Assets.Core.Network.PkgMsgEventHandler(onQueryQuest));
        }
        _questInfoList.Clear();
    }

    /// <summary>
    /// Fills the detail panel from the quest's status. noAccept and canSubmit preview the supply
    /// NPC and use the description and accept messages. submitted and canNotSubmit preview the
    /// submit NPC and use the submit or unaccomplished messages. showAppearance runs first because
    /// it writes the NPC greeting into questDesc, which the quest text then overwrites.
    /// </summary>
    public void showQuestDetailInfo(SimpleQuestInfo questInfo)
    {
        QuestData questdata = Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);  //获取到的任务信息
        TalkMessageData talkmessagedata;
        Transform AcceptBtn = WelnoRio.GetChildRecursively(gameObject, "AcceptBtn");
        // Anchors the teaching prompt to the accept button; only the noAccept and submitted cases
        // set its text.
        Module<TeachingManager>.Instance.showHorizonPromptByGrade(AcceptBtn.gameObject, 340, showMode._left , 0 , ArrowLocation.noSpecify );
        //未接任务
        if (questInfo.m_bQuestStatus == (byte)questTipNum.noAccept)
        {
            Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_accept"));
            showAppearance(questdata.supplyNPCID);
            talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.talkDescID);
            // The accept line is written only when the description message exists; the colour tag
            // marks it green, or white for canSubmit.
            if (talkmessagedata != null)
            {
                _showQuestHandle.setUIlabelText(gameObject, "questDesc", talkmessagedata.name);
                talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.AcceptInfoID);
                _showQuestHandle.setUIlabelText(gameObject, "questAccept", "[00ff00]" + talkmessagedata.name);
            }
        }
        else if (questInfo.m_bQuestStatus == (byte)questTipNum.canSubmit)
        {
            showAppearance(questdata.supplyNPCID);
            talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.talkDescID);
            if (talkmessagedata != null)
            {
                _showQuestHandle.setUIlabelText(gameObject, "questDesc", talkmessagedata.name);
                talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.AcceptInfoID);
                _showQuestHandle.setUIlabelText(gameObject, "questAccept", "[ffffff]" + talkmessagedata.name);
            }
        }
        else if (questInfo.m_bQuestStatus == (byte)questTipNum.submitted)
        {
            Module<TeachingManager>.Instance.setHorizonText(Localization.GetString("teach_submit"));
            showAppearance(questdata.submitNPCID);
            talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.SubmitInfoID);
            if (talkmessagedata != null)
            {
                _showQuestHandle.setUIlabelText(gameObject, "questDesc", talkmessagedata.name);
                talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.SubmitChoiceInfoID);
                _showQuestHandle.setUIlabelText(gameObject, "questAccept", "[00ff00]" + talkmessagedata.name);
            }
        }
        else if (questInfo.m_bQuestStatus == (byte)questTipNum.canNotSubmit)
        {
            showAppearance(questdata.submitNPCID);
            talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.UnAccomplishInfoID);
            _showQuestHandle.setUIlabelText(gameObject, "questDesc", talkmessagedata.name);
            talkmessagedata = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)questdata.AcceptInfoID);
            _showQuestHandle.setUIlabelText(gameObject, "questAccept", talkmessagedata.name);
        }

        string target = getQuestTarget(questInfo);
        _showQuestHandle.setUIlabelText(gameObject, "questTarget", target);

        // The AcceptQuest component on the button keeps the quest being shown, so a later click on
        // it acts on this quest.
        Transform p = WelnoRio.GetChildRecursively(gameObject, "AcceptBtn");
        AcceptQuest keeper = p.gameObject.GetComponent<AcceptQuest>();
        keeper.QuestInfo = questInfo;

        // Each non-zero reward takes the next free slot. Example: experience 0, money 500,
        // contribution 20, reputation 0 puts money in slot 0 and contribution (sprite "risk") in
        // slot 1, and hides slots 2 and 3.
        int awardCnt = 0;
        if (questInfo.m_QuestAward.m_experience > 0)
        {
            showValue(awardCnt, "icn_exp", (uint)questInfo.m_QuestAward.m_experience);
            awardCnt++;
        }
        if (questInfo.m_QuestAward.m_money > 0)
        {
            showValue(awardCnt, "icn_money", (uint)questInfo.m_QuestAward.m_money);
            awardCnt++;
        }
        if (questInfo.m_QuestAward.m_contribution > 0)
        {
            showValue(awardCnt, "risk", (uint)questInfo.m_QuestAward.m_contribution);
            awardCnt++;
        }
        if (questInfo.m_QuestAward.m_reputation > 0)
        {
            showValue(awardCnt, "icn_money", (uint)questInfo.m_QuestAward.m_reputation);
            awardCnt++;
        }
        for (int i = awardCnt; i < 4; i++)
        {
            awardIcons[i].enabled = false;
            awardLabels[i].enabled = false;
        }

        // With no award items the item table is hidden. Otherwise it is sized to the array length
        // and filled until the first entry whose base ID is 0.
        if (questInfo.m_QuestAward.m_AwardItem_arraylen < 1)
        {
            itemTable.gameObject.SetActiveRecursively(false);
        }
        else if (questInfo.m_QuestAward.m_AwardItem_arraylen > 0)
        {
            if(itemTable == null)
            {
                return;
            }
            itemTable.gameObject.SetActiveRecursively(true);

            // Example: arraylen 3 with item 1 having base ID 0 fills cell 0 and then shrinks the
            // table to one cell. If a cell is not a SimpleItemCell the loop stops and the count
            // stays at arraylen.
            itemTable.SetCellCount(questInfo.m_QuestAward.m_AwardItem_arraylen);
            int index = 0;
            for (index = 0; index < questInfo.m_QuestAward.m_AwardItem_arraylen; index++)
            {
                if (index < questInfo.m_QuestAward.m_AwardItem_arraylen && questInfo.m_QuestAward.m_AwardItem[index].m_wBaseID > 0)
                {
                    SimpleItemCell cell = itemTable.GetCell(index) as SimpleItemCell;
                    if (cell == null)
                    {
                        break;
                    }
                    PackObject obj = Module<PackObjManager>.Instance.CreatePackObj((short)questInfo.m_QuestAward.m_AwardItem[index].m_wBaseID, questInfo.m_QuestAward.m_AwardItem[index].m_bCount);
                    cell.Reset(obj);
                }
                else
                {
                    itemTable.SetCellCount(index);
                    break;
                }
            }
            if (index >= questInfo.m_QuestAward.m_AwardItem_arraylen)
            {
                itemTable.SetCellCount(index);
            }
        }


    }

    /// <summary>
    /// Builds the red target line for four target types: 0 kill monster, 1 use item, 2 go to map, 3
    /// talk to NPC. For types 0 and 1 a non-empty targetDesc from the quest data is used in place
    /// of the monster or conduct name, followed by the count, as in prefix + "[ff0000]" + name + "
    /// 5". Any other type returns an empty string.
    /// </summary>
    protected string getQuestTarget(SimpleQuestInfo questInfo)
    {
        string target = string.Empty;
        if (questInfo.m_QuestTarget.bTargetType == 0)
        {
            KillMonster killMonster = questInfo.m_QuestTarget.killMonster;
            MonsterData monster = Module<CharacterManager>.Instance.GetMonsterData((short)killMonster.m_dwBaseID);
            QuestData qdata = Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);
            if (qdata.targetDesc != null && qdata.targetDesc != string.Empty)
            {
                target = Localization.GetString("quest_target") + "  [ff0000]" + qdata.targetDesc + " " + killMonster.m_dwCount.ToString();
            }
            else
            {
                target = Localization.GetString("quest_target") + "[ff0000]" + monster.name + " " + killMonster.m_dwCount.ToString();
            }
        }
        else if (questInfo.m_QuestTarget.bTargetType == 1)
        {
            UseItem useitem = questInfo.m_QuestTarget.useItem;
            ConductData conductData = Module<ConductDataManager>.Instance.GetConductData((short)useitem.m_dwBaseID);
            QuestData qdata = Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);
            if (qdata.targetDesc != null && qdata.targetDesc != string.Empty)
            {
                target = Localization.GetString("quest_target") + "  [ff0000]" + qdata.targetDesc + " " + useitem.m_dwCount.ToString();
            }
            else
            {
                target = Localization.GetString("quest_target") + "[ff0000]" + conductData.name + " " + useitem.m_dwCount.ToString();
            }
        }
        else if (questInfo.m_QuestTarget.bTargetType == 2)
        {

            GotoMap gotomap = questInfo.m_QuestTarget.gotoMap;
            QuestData qdata = Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);
            target = "[ff0000]" + qdata.targetDesc ;
        }
        else if (questInfo.m_QuestTarget.bTargetType == 3)
        {
            TalkNPC npc = questInfo.m_QuestTarget.talktoNPC;
            NPCData nop = Module<NPCDataManager>.Instance.GetNPCData((short)npc.m_dwNPCID);
            target = "[ff0000]" + nop.name;
        }
        return target;
    }


    /// <summary>
    /// The NPC currently previewed; it lets showAppearance skip rebuilding a model that is already
    /// shown.
    /// </summary>
    private short lastNPCID = 0;
    /// <summary>
    /// Returns at once for the same NPC. Otherwise it destroys the old model and sets the camera's
    /// orthographic size from the data divided by 100 (250 gives 2.5). It then spawns the
    /// appearance, loops its "stand" animation and writes "Name: " plus the NPC's talk message into
    /// questDesc. With no NPC data the old model is still destroyed and nothing replaces it.
    /// </summary>
    private void showAppearance(short npcID)
    {
        if (lastNPCID == npcID)
        {
            return;
        }

        lastNPCID = npcID;

        NPCData npcData = Module<NPCDataManager>.Instance.GetNPCData(npcID);  //获取NPC数据。

        if (NPCObject != null)
        {
            UnityEngine.Object.Destroy(NPCObject);
        }

        if (npcData != null)
        {
            AppearanceCamera.orthographicSize = (float)npcData.orthographicSize / 100.0f;

			NPCObject = Module<CharacterManager>.Instance.CreateCharacterAppearance(AppearanceRoot,npcData.resPath, false , 0);

			Transform Appearance = NPCObject.transform.Find("Appearance");
			if (Appearance != null && Appearance.animation != null)
			{
				Appearance.animation["stand"].wrapMode = WrapMode.Loop;
				Appearance.animation.Play("stand");
			}
			TalkMessageData talkMessageData = Module<TalkMessageManager>.Instance.GetTalkMessageData((short)npcData.talkID);
			string talkContent = npcData.name + ": \n     " + talkMessageData.name;
			
			_showQuestHandle.setUIlabelText(gameObject, "questDesc", talkContent);
			// app child
			WelnoRio.UnlitMaterial(NPCObject);
        }
    }

    public void showInfo()
    {
        info.SetActiveRecursively(true);
        table.SetActiveRecursively(false);
    }

    /// <summary>
    /// Bubble sort by ascending m_bQuestStatus that swaps only on strictly greater values, so equal
    /// statuses keep their order, and that stops after a pass with no swaps. Example: statuses
    /// 2,0,1 become 0,1,2 in the first pass, and the second pass ends the loop.
    /// </summary>
    public void sortQuest()
    {
        int questlen = _questInfoList.Count;
        bool judge;
        SimpleQuestInfo temp;
        for (int i = 0; i < questlen - 1; i++)
        {
            judge = true;
            for (int j = 0; j < questlen - i - 1; j++)
            {
                if (_questInfoList[j].m_bQuestStatus > _questInfoList[j + 1].m_bQuestStatus)
                {
                    temp = _questInfoList[j];
                    _questInfoList[j] = _questInfoList[j + 1];
                    _questInfoList[j + 1] = temp;
                    judge = false;
                }
            }
            if (judge)
            {
                break;
            }

        }

    }

    /// <summary>
    /// Closes the panel only when every listed quest is already known to the QuestManager, so an
    /// empty list closes it. A single unknown quest, one still offered, keeps it open.
    /// </summary>
    public void close()
    {
        bool doclose = true;
        foreach (SimpleQuestInfo questinfo in _questInfoList)
        {
            Quest q = Module<QuestModule>.Instance.QuestMgr.getQuestbyID(questinfo.m_dwQuestID);
            if (q == null)
            {
                doclose = false;
                break;
            }

        }
        if (doclose)
        {
            MainUI.Instance.ShowUIBlock("InteractiveUI", false);
        }
    }
    /// <summary>
    /// Sorts, removes old rows, has the AcceptableList refresh, shows the list panel, and previews
    /// the NPC of the building from the last trigger.
    /// </summary>
    public void showTable()
    {
        sortQuest();

        clearQuestItem();

        AcceptableList node = table.GetComponent<AcceptableList>();
        node.refreshQuestList();
        info.SetActiveRecursively(false);
        table.SetActiveRecursively(true);

        // app
        BuildingData building = Module<BuildingDataManager>.Instance.GetBuildingData((short)buildingID);
        showAppearance(building.npcID);
    }

    /// <summary>
    /// Replaces the preview with the arena role's player model at a fixed orthographic size of 0.5.
    /// The model is parented and re-layered to match AppearanceRoot, and its Appearance child is
    /// lowered to y -1.1. lastNPCID is left unchanged.
    /// </summary>
    public void ShowStatue()
    {
        if (NPCObject != null)
        {
            UnityEngine.Object.Destroy(NPCObject);
        }

        AppearanceCamera.orthographicSize = 0.5f;

        NPCObject = Module<CharacterManager>.Instance.CreatePlayer(MainCityManager.Instance.CurrentArenaRole, false,false);

        NPCObject.transform.parent = AppearanceRoot;
        WelnoRio.SetLayer(NPCObject, AppearanceRoot.gameObject.layer);

        Transform Appearance = NPCObject.transform.Find("Appearance");
        Appearance.parent.localPosition = Vector3.zero;
        Appearance.localPosition = new Vector3(Appearance.localPosition.x, -1.1f, Appearance.localPosition.z);
        if (Appearance != null && Appearance.animation != null)
        {
            Appearance.animation["stand"].wrapMode = WrapMode.Loop;
            Appearance.animation.Play("stand");
        }
        WelnoRio.UnlitMaterial(NPCObject);

    }

    /// <summary>
    /// Appends the triggered NPC's quests without clearing, which relies on OnUIToggle having
    /// cleared the list. It then records the building and shows the table.
    /// </summary>
    public void onTriggerNPC(CMD_TRIGGER_NPCSC reponseTrigger)
    {
        for (byte i = 0; i < reponseTrigger.m_SimpleQuestInfoList_arraylen; i++)
        {
            _questInfoList.Add(reponseTrigger.m_SimpleQuestInfoList[i]);
        }
        buildingID = (int)reponseTrigger.m_dwObjectID;
        showTable();
    }

    /// <summary>
    /// A result of 0 means success: it reports the mission start, adds the quest to the
    /// QuestManager and marks the local entry canNotSubmit. After redrawing it calls close, which
    /// now closes the panel only if no offered quests remain.
    /// </summary>
    public void onAcceptQuest(ref byte[] data, int msgLen)
    {
        CMD_ACCEPT_QUESTSC accept_quest = new CMD_ACCEPT_QUESTSC();
        accept_quest.Decode(ref data, 0, msgLen);
        if (accept_quest.m_result == 0)
        {
            TalkingDataFacade.Inst.OnMissionBegin((int)accept_quest.m_SimpleQuestInfo.m_dwQuestID);
            QuestManager quest = Module<QuestModule>.Instance.QuestMgr;
            quest.addQuest(accept_quest.m_SimpleQuestInfo, true);

            foreach (SimpleQuestInfo questinfo in _questInfoList)
            {
                if (questinfo.m_dwQuestID == accept_quest.m_SimpleQuestInfo.m_dwQuestID)
                {
                    questinfo.m_bQuestStatus = (byte)questTipNum.canNotSubmit;
                    break;
                }
            }
            showTable();
            close();
        }
    }

    /// <summary>
    /// Replaces the whole list with the server's quest list and redraws, then closes the panel when
    /// the list is empty.
    /// </summary>
    public void onQueryQuest(ref byte[] data, int msgLen)
    {
        _questInfoList.Clear();
        CMD_QUERY_QUESTLISTSC query_quest = new CMD_QUERY_QUESTLISTSC();
        query_quest.Decode(ref data, 0, msgLen);
        for (byte i = 0; i < query_quest.m_SimpleQuestInfoList_arraylen; i++)
        {
            _questInfoList.Add(query_quest.m_SimpleQuestInfoList[i]);
        }
        showTable();
        if (query_quest.m_SimpleQuestInfoList_arraylen <= 0)
        {
            close();
        }
    }

    /// <summary>
    /// Removes only the first matching entry. The break matters because removing during a foreach
    /// would make the next iteration throw.
    /// </summary>
    public void removeQuestInfoListbyID(uint questID)
    {
        foreach (SimpleQuestInfo questinfo in _questInfoList)
        {
            if (questinfo.m_dwQuestID == questID)
            {
                _questInfoList.Remove(questinfo);
                break;
            }
        }
    }


    /// <summary>
    /// Does nothing for a null array. Otherwise it pairs functions with buttons up to the shorter
    /// length and sets each button's target UI, localized label and teaching prompt. A button stays
    /// visible only if the master player's level reaches the function's enableLevel. Example: 3
    /// functions and 5 buttons configure buttons 0 to 2 and hide 3 and 4.
    /// </summary>
    public void ShowFunctionButtons(InteractiveNPC.NPCFunction[] functions)
    {
        if (functions != null)
        {

            int length = Mathf.Min(functions.Length, FunctionButtons.Length);
            for (int i = 0; i < length; i++)
            {
                FunctionButtons[i].gameObject.SetActiveRecursively(true);

                FunctionButtons[i].ToggleUIName = functions[i].UIName;

                UILabel label = FunctionButtons[i].GetComponentInChildren<UILabel>();
                if (label)
                {
                    label.text = Localization.GetString(functions[i].FunctionName);
                }
                //通过优先级判断显示哪个引导
                if (functions[i].prompt > 0 && functions[i].prompt == Module<TeachingManager>.Instance.Prompt)
                {
                    TeachingManager Manager = Module<TeachingManager>.Instance;
                    Manager.showHorizonPrompt(FunctionButtons[i].gameObject, 180, showMode._right, 0, ArrowLocation.noSpecify);
                    if (Module<TeachingManager>.Instance.Prompt == PromptType._barrack)
                    {
                        Manager.setHorizonText(Localization.GetString("teach_barrak"));
                    }
                    else if (Module<TeachingManager>.Instance.Prompt == PromptType._rank)
                    {
                        Manager.setHorizonText(Localization.GetString("teach_rank"));
                    }
                }
                GameObject owner = Module<CharacterManager>.Instance.Master;
                Player pl = owner.GetComponent<Player>();
                uint level = pl.GetAttribute(CONSTANT.LIFEATT_LEVEL);
                if (level >= functions[i].enableLevel)
                {
                    FunctionButtons[i].gameObject.SetActiveRecursively(true);
                }
                else
                {
                    FunctionButtons[i].gameObject.SetActiveRecursively(false);
                }
            }

            for (int i = length; i < FunctionButtons.Length; i++)
            {
                FunctionButtons[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

	/// <summary>
	/// Determines whether this instance Clicked A Button.
	/// </summary>
	public void IsButtonA() 
	{
		// IsButtonA and IsButtonB only set CharacterManager's IsButtonA flag to true or false.
		Module<CharacterManager>.Instance.IsButtonA = true;
	}

	public void IsButtonB() 
	{
		Module<CharacterManager>.Instance.IsButtonA = false;
	}

    /// <summary>
    /// Determines whether this instance opened.
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance opened; otherwise, <c>false</c>.
    /// </returns>
    public bool Opened()
    {
        UIBlock block = this.GetComponent<UIBlock>();
        return block.Opened;
    }

    /// <summary>
    /// Values above 100000 are shown in tens of thousands with integer division, so 123456 becomes
    /// "12" plus the localized unit. Exactly 100000 is shown in full.
    /// </summary>
    protected void showValue(int index, string spriteName, uint num)
    {
        awardIcons[index].enabled = true;
        awardLabels[index].enabled = true;
        awardIcons[index].spriteName = spriteName;
        string aw = num.ToString();

        if (num > 100000)
        {
            aw = (num / 10000).ToString() + Localization.GetString("ten_thousand");
        }
        awardLabels[index].text = aw;
    }
}
