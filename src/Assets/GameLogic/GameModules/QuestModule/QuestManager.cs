/*
 * Keeps the client's view of quest state: a table of accepted quests keyed by ID and a list of
 * submitted quest IDs, both filled from server messages. Initialize registers handlers for six
 * message IDs on the main connection and subscribes to the master player's info changes, and
 * Dispose removes the same set, so the two go in pairs. Push, resume, update and submit messages
 * flow through addQuest, delQuest and each quest's target object, and each change to the accepted
 * table is announced through updateQuestEvent. Festival NPC and scene flags, and the last NPC
 * trigger response, are also held here and read by UI code through the properties.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    using Assets.Core;
    using Assets.Core.Helper;
    using Assets.Core.Network;
    using Assets.GameLogic.Data;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.DataModule;
    using Assets.GameLogic.GameModules.GameOnlineModule;
    using CProto;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class QuestManager
    {
        /// <summary>
        /// Accepted quests keyed by server quest ID. An ID present here is what isAcceptedQuest
        /// treats as accepted, whatever its Accomplish value.
        /// </summary>
        private Dictionary<uint, Quest> _questTable = new Dictionary<uint, Quest>();
        /// <summary>
        /// Submitted quest IDs stored as ushort. They are rebuilt from a bit field in onResumeQuest
        /// and appended to in onSubmitQuest. The list can hold duplicates, and lookups scan it
        /// linearly.
        /// </summary>
        private List<ushort> _submittedQuestList = new List<ushort>();
        private bool _NPC1OnClickable;
        private bool _NPC2OnClickable;
        private bool _showFestivalScene;
        /// <summary>
        /// Reused buffer for the most recent NPC trigger response. onTriggerNPC decodes into it in
        /// place, and ResponseTrigger hands out this same object.
        /// </summary>
        private CMD_TRIGGER_NPCSC _reponseTrigger = new CMD_TRIGGER_NPCSC();

        public event AccomplishEventHandler accomplishEvent;

        public event SubmittedEventHandler submittedEvent;

        public event UpdateQuestEventHandler updateQuestEvent;

        public void addQuest(SimpleQuestInfo questInfo, bool bNeedNotify)
        {
            Quest quest = new Quest();
            quest.Initialize(questInfo);
            // The saved accomplish count and target from the server are replayed into the new
            // target with notification off, so the quest starts at its current progress without a
            // progress popup.
            stTargetParam par = new stTargetParam();
            par._accomplishCount = questInfo.m_accomplishCount;
            par._qTarget = questInfo.m_QuestTarget;
            quest.Target.update(par, false);
            // Dictionary.Add throws if the ID is already in the table, so the same quest must not
            // be added twice without a delQuest or clear in between.
            this._questTable.Add(questInfo.m_dwQuestID, quest);
            // Only pushed quests (onPushQuest passes true) play the pre-drama and show the
            // new-target notices. Quests restored by onResumeQuest pass false.
            if (bNeedNotify)
            {
                this.showPreDrama(questInfo.m_dwQuestID);
                UIMsgCenter.SpriteNotify("newtarget", false);
                UIMsgCenter.Notify(quest.Target.getTarget(), false);
            }
            // A quest whose target left Accomplish at 2 and that has a positive guide value raises
            // submittedEvent with that guide value. For theme 3 this happens only on a push, not
            // on resume.
            if ((quest.Accomplish == 2) && ((quest.QuestDataObject.questGuide > 0) && (this.submittedEvent != null)))
            {
                if ((quest.QuestDataObject.theme != 3) || bNeedNotify)
                {
                    this.submittedEvent(quest.QuestDataObject.questGuide);
                }
            }
            // Raised on every add, including once for each quest of a resume batch.
            if (this.updateQuestEvent != null)
            {
                this.updateQuestEvent();
            }
        }

        /// <summary>
        /// Empties both collections but leaves the festival flags, the trigger response and the
        /// event subscribers untouched.
        /// </summary>
        public void clear()
        {
            this._questTable.Clear();
            this._submittedQuestList.Clear();
        }

        public void clearTriggerData()
        {
            // Only the command field is reset; the rest of the last decoded trigger stays in the
            // object.
            this._reponseTrigger.Cmd = 0;
        }

        /// <summary>
        /// Unknown IDs are ignored, but updateQuestEvent is still raised.
        /// </summary>
        public void delQuest(uint questID)
        {
            if (this._questTable.ContainsKey(questID))
            {
                this._questTable.Remove(questID);
            }
            if (this.updateQuestEvent != null)
            {
                this.updateQuestEvent();
            }
        }

        /// <summary>
        /// Makes the scene objects match the stored flags. The festival scene is toggled only when
        /// its active state differs from _showFestivalScene, and the two festival NPC colliders are
        /// enabled or disabled so they can or cannot be clicked. Objects not found in the hierarchy
        /// are skipped, so a call before the scene is loaded does nothing and the method can simply
        /// be called again later.
        /// </summary>
        public void DisplayFestivalScene()
        {
            GameObject obj2 = GameObject.Find("Logic/FestivalScene");
            if (obj2 != null)
            {
                if (obj2.activeInHierarchy && !this._showFestivalScene)
                {
                    obj2.SetActive(this._showFestivalScene);
                }
                if (!obj2.activeInHierarchy && this._showFestivalScene)
                {
                    obj2.SetActive(this._showFestivalScene);
                }
            }
            GameObject obj3 = GameObject.Find("Logic/NPCs");
            if (obj3 != null)
            {
                Transform transform = obj3.transform.Find("FestivalNPC_1");
                Transform transform2 = obj3.transform.Find("FestivalNPC_2");
                if ((transform != null) && (transform.collider != null))
                {
                    transform.collider.enabled = this._NPC1OnClickable;
                }
                if ((transform2 != null) && (transform2.collider != null))
                {
                    transform2.collider.enabled = this._NPC2OnClickable;
                }
            }
        }

        /// <summary>
        /// Each handler is unregistered by building a new delegate for the same method that
        /// Initialize registered. The master player subscription is removed only if a master player
        /// exists at this point.
        /// </summary>
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(14501, new PkgMsgEventHandler(this.onTriggerNPC));
            GameOnlineManager.MainConnection.UnregisterMsg(14506, new PkgMsgEventHandler(this.onUpdateQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14507, new PkgMsgEventHandler(this.onPushQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14508, new PkgMsgEventHandler(this.onResumeQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14505, new PkgMsgEventHandler(this.onSubmitQuest));
            GameOnlineManager.MainConnection.UnregisterMsg(14515, new PkgMsgEventHandler(this.OnFestivalNPCConfig));
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            if (player != null)
            {
                player.PlayerInfoChangeEvent -= new Player.PlayerInfoChange(this.OnMasterInfoChange);
            }
        }

        /// <summary>
        /// Scans the quest data keys in the order getKeyList returns them. It picks the first quest
        /// that is neither submitted nor accepted, whose level limit the master player meets, and
        /// whose prerequisite is 0 or already submitted. Example: with keys 1, 2, 3, where 1 is
        /// submitted, 2 is accepted and 3 needs level 10 and prerequisite 1, a level 12 player gets
        /// quest 3. The result is a new placeholder quest that is not stored in the table, or null
        /// when none qualifies.
        /// </summary>
        public Quest getFirstUnacceptQuest()
        {
            short num = 0;
            List<object> itemKeyList = null;
            Module<QuestDataManager>.Instance.getKeyList(ref itemKeyList);
            foreach (object obj2 in itemKeyList)
            {
                short index = Convert.ToInt16(obj2);
                if (!this.isSubmittedQuest((uint)index) && !this.isAcceptedQuest((uint)index))
                {
                    QuestData questData = Module<QuestDataManager>.Instance.GetQuestData(index);
                    // The level is cast to byte, so levels above 255 wrap before the
                    // comparison.
                    byte level = (byte)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CONSTANT.LIFEATT_LEVEL);
                    if (level >= questData.levelLimit)
                    {
                        short preQuestID = questData.preQuestID;
                        if (preQuestID == 0)
                        {
                            num = index;
                            break;
                        }
                        if (this.isSubmittedQuest((uint)preQuestID))
                        {
                            num = index;
                            break;
                        }
                    }
                }
            }
            Quest quest = null;
            // A qualifying ID of 0 cannot be told apart from no match and also gives null.
            if (num > 0)
            {
                quest = new Quest();
                SimpleQuestInfo info = new SimpleQuestInfo();
                info.m_dwQuestID = (uint)num;
                // The placeholder carries status 1, the UNKNOWN_TARGET type (for which
                // QuestTargetFactory.createTarget returns null) and Accomplish 1.
                info.m_bQuestStatus = 1;
                info.m_QuestTarget = new QuestTarget();
                info.m_QuestTarget.bTargetType = QuestTargetFactory.UNKNOWN_TARGET;
                quest.Initialize(info);
                quest.Accomplish = 1;
            }
            return quest;
        }

        /// <summary>
        /// Returns null for IDs not in the table.
        /// </summary>
        public Quest getQuestbyID(uint questID)
        {
            Quest quest = null;
            if (this._questTable.ContainsKey(questID))
            {
                quest = this._questTable[questID];
            }
            return quest;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it first, so a non-empty list keeps its
        /// old entries ahead of the accepted quests. Without sortById the order is the dictionary's
        /// enumeration order. With it, quests are sorted by ascending data ID, and the difference
        /// is computed in int.
        /// </summary>
        public void getQuestList(ref List<Quest> QuestList, bool sortById = false)
        {
            foreach (KeyValuePair<uint, Quest> pair in this._questTable)
            {
                Quest quest = pair.Value;
                QuestList.Add(quest);
            }
            if ((QuestList.Count != 0) && sortById)
            {
                QuestList.Sort((first, second) => first.QuestDataObject.ID - second.QuestDataObject.ID);
            }
        }

        /// <summary>
        /// Quest messages are only handled by this manager after this runs, and QuestModule's
        /// constructor calls it right after creating the manager. The player info subscription is
        /// made only if the master player already exists at that moment.
        /// </summary>
        public void Initialize()
        {
            GameOnlineManager.MainConnection.RegisterMsg(14506, new PkgMsgEventHandler(this.onUpdateQuest));
            GameOnlineManager.MainConnection.RegisterMsg(14507, new PkgMsgEventHandler(this.onPushQuest));
            GameOnlineManager.MainConnection.RegisterMsg(14508, new PkgMsgEventHandler(this.onResumeQuest));
            GameOnlineManager.MainConnection.RegisterMsg(14505, new PkgMsgEventHandler(this.onSubmitQuest));
            GameOnlineManager.MainConnection.RegisterMsg(14501, new PkgMsgEventHandler(this.onTriggerNPC));
            GameOnlineManager.MainConnection.RegisterMsg(14515, new PkgMsgEventHandler(this.OnFestivalNPCConfig));
            Player player = Module<CharacterManager>.Instance.MasterPlayer();
            if (player != null)
            {
                player.PlayerInfoChangeEvent += new Player.PlayerInfoChange(this.OnMasterInfoChange);
            }
        }

        public bool isAcceptedQuest(uint questID)
        {
            if (this._questTable.ContainsKey(questID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for an accepted quest whose Accomplish is 0, the value targets set when their
        /// goal is met. Unknown IDs give false.
        /// </summary>
        public bool isAccomplishedQuest(uint questID)
        {
            bool flag = false;
            if (this._questTable.ContainsKey(questID))
            {
                Quest quest = this._questTable[questID];
                if (quest != null)
                {
                    flag = quest.Accomplish == 0;
                }
            }
            return flag;
        }

        /// <summary>
        /// Compares each stored ushort with the uint ID, so IDs above 65535 never match.
        /// </summary>
        public bool isSubmittedQuest(uint questID)
        {
            bool flag = false;
            foreach (ushort num in this._submittedQuestList)
            {
                if (num == questID)
                {
                    return true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Each flag is true only when the server byte is exactly 1, and the new flags are applied
        /// to the scene at once.
        /// </summary>
        private void OnFestivalNPCConfig(ref byte[] data, int msgLen)
        {
            CMD_FESTIVAL_NPCCONFIGSC csc = new CMD_FESTIVAL_NPCCONFIGSC();
            csc.Decode(ref data, 0, msgLen);
            this._NPC1OnClickable = csc.m_NPC1Clickable == 1;
            this._NPC2OnClickable = csc.m_NPC2Clickable == 1;
            this._showFestivalScene = csc.m_DisplayScene == 1;
            this.DisplayFestivalScene();
        }

        /// <summary>
        /// Only the master player's changes are forwarded, as a quest list refresh with no
        /// arguments.
        /// </summary>
        private void OnMasterInfoChange(Player player)
        {
            if ((player == Module<CharacterManager>.Instance.MasterPlayer()) && (this.updateQuestEvent != null))
            {
                this.updateQuestEvent();
            }
        }

        /// <summary>
        /// A pushed quest goes through addQuest with notification on.
        /// </summary>
        public void onPushQuest(ref byte[] data, int msgLen)
        {
            CMD_PUSH_QUESTSC sc = new CMD_PUSH_QUESTSC();
            sc.Decode(ref data, 0, msgLen);
            this.addQuest(sc.m_SimpleQuestInfo, true);
        }

        /// <summary>
        /// Restores state on resume. Each accepted quest is added without notification, then the
        /// submitted set is read from a bit field.
        /// </summary>
        public void onResumeQuest(ref byte[] data, int msgLen)
        {
            CMD_QUEST_INFOSC csc = new CMD_QUEST_INFOSC();
            csc.Decode(ref data, 0, msgLen);
            for (int i = 0; i < csc.m_dwAcceptedQuest_arraylen; i++)
            {
                SimpleQuestInfo questInfo = csc.m_dwAcceptedQuest[i];
                this.addQuest(questInfo, false);
            }
            for (byte j = 0; j < csc.m_SubmittedQuest_arraylen; j = (byte)(j + 1))
            {
                byte b = csc.m_SubmittedQuest[j];
                for (byte k = 0; k < 8; k = (byte)(k + 1))
                {
                    byte bit = b;
                    bit = (byte)(bit >> k);
                    bit = (byte)(1 & bit);
                    if (bit == 1)
                    {
                        // Bit k of byte j marks quest ID 8*j + k as submitted. For example, byte 2
                        // holding 0x05 has bits 0 and 2 set, which gives IDs 16 and 18. IDs are
                        // appended, so the list grows if this message arrives again without
                        // clear().
                        ushort item = (ushort)((8 * j) + k);
                        this._submittedQuestList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the server's answer to a quest submission. Result 0 is success, and anything
        /// else is shown as an error.
        /// </summary>
        public void onSubmitQuest(ref byte[] data, int msgLen)
        {
            CMD_SUBMIT_QUESTSC sc = new CMD_SUBMIT_QUESTSC();
            sc.Decode(ref data, 0, msgLen);
            if (sc.m_result == 0)
            {
                TalkingDataFacade.Inst.OnMissionEnd((int) sc.m_dwQuestID);
                // delQuest removes the quest and raises updateQuestEvent before the ID is recorded
                // as submitted, so listeners of that event still see the quest as not submitted.
                this.delQuest(sc.m_dwQuestID);
                // The ID is stored cast to ushort.
                this._submittedQuestList.Add((ushort) sc.m_dwQuestID);
                UIBlock block = MainUI.Instance.GetUIBlock("InteractiveUI");
                if (block != null)
                {
                    InteractiveUI component = block.GetComponent<InteractiveUI>();
                    if (component != null)
                    {
                        component.removeQuestInfoListbyID(sc.m_dwQuestID);
                    }
                }
                // Clears the quest UI's follow target if it points at the submitted quest.
                if ((QuestUI.Instance != null) && (QuestUI.Instance.LookforQuestID == sc.m_dwQuestID))
                {
                    QuestUI.Instance.LookforQuestID = 0;
                }
                // Quest data is looked up by the ID cast to short, and the notices below depend on
                // it.
                QuestData questData = Module<QuestDataManager>.Instance.GetQuestData((short) sc.m_dwQuestID);
                Module<QuestModule>.Instance.QuestMgr.showPostDrama(sc.m_dwQuestID);
                // The completion notice is shown only for quests with a nonzero submitBuildingID.
                if (questData.submitBuildingID != 0)
                {
                    UIMsgCenter.SpriteNotify("questaccomplish", false);
                    UIMsgCenter.Notify(questData.name, false);
                }
                if (this.submittedEvent != null)
                {
                    // Here submittedEvent carries the quest's promptValue, whereas addQuest passes
                    // questGuide.
                    this.submittedEvent(questData.promptValue);
                }
                if (BulletinBoard.Instance != null)
                {
                    BulletinBoard.Instance.setQuestState(sc.m_dwQuestID, 5);
                }
            }
            else
            {
                // On failure the interaction panel is hidden first, then any server message is
                // shown.
                MainUI.Instance.ShowUIBlock("InteractiveUI", false);
                Encoding utF8 = Encoding.UTF8;
                Encoding unicode = Encoding.Unicode;
                if (sc.m_errorMessage_arraylen > 0)
                {
                    // The message bytes are UTF-8. Converting them to UTF-16 and decoding with the
                    // "unicode" (UTF-16 little-endian) encoding yields the same text as decoding
                    // the UTF-8 directly.
                    byte[] buffer = Encoding.Convert(utF8, unicode, sc.m_errorMessage);
                    string msg = Encoding.GetEncoding("unicode").GetString(buffer);
                    MessageModule.NotifyInfo info = new MessageModule.NotifyInfo();
                    info.notifyString = msg;
                    info.type = MessageModule.NotifyType._system;
                    // The text goes both to the message manager as a system notice and to the
                    // on-screen notification.
                    Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(info);
                    UIMsgCenter.Notify(msg, false);
                }
            }
        }

        /// <summary>
        /// Decodes into the shared _reponseTrigger object. Object ID 5 is routed to the bulletin
        /// board and every other ID to the interaction panel, each only while that panel is
        /// showing. If the target panel is hidden, the response just stays stored for
        /// ResponseTrigger.
        /// </summary>
        public void onTriggerNPC(ref byte[] data, int msgLen)
        {
            this._reponseTrigger.Decode(ref data, 0, msgLen);
            int dwObjectID = (int) this._reponseTrigger.m_dwObjectID;
            if (dwObjectID == 5)
            {
                if (((BulletinBoard.Instance != null) && BulletinBoard.Instance.show))
                {
                    BulletinBoard.Instance.onTriggerNPC(this._reponseTrigger);
                }
            }
            else if (((InteractiveUI.Instance != null) && InteractiveUI.Instance.show))
            {
                InteractiveUI.Instance.onTriggerNPC(this._reponseTrigger);
            }
        }

        /// <summary>
        /// Messages for quests not in the table are ignored. Progress is applied with notification
        /// on and listeners refresh. Then accomplishEvent fires whenever Accomplish is 0 after the
        /// update, so a quest already at 0 fires it again on each later update.
        /// </summary>
        public void onUpdateQuest(ref byte[] data, int msgLen)
        {
            CMD_UPDATE_QUESTSC csc = new CMD_UPDATE_QUESTSC();
            csc.Decode(ref data, 0, msgLen);
            if (this._questTable.ContainsKey(csc.m_dwTaskID))
            {
                Quest quest = this._questTable[csc.m_dwTaskID];
                if (quest != null)
                {
                    stTargetParam par = new stTargetParam();
                    par._accomplishCount = csc.m_accomplishCount;
                    par._qTarget = csc.m_QuestTarget;
                    quest.Target.update(par, true);
                    if (this.updateQuestEvent != null)
                    {
                        this.updateQuestEvent();
                    }
                    if ((quest.Accomplish == 0) && (this.accomplishEvent != null))
                    {
                        this.accomplishEvent(quest.QuestDataObject.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the quest's post-drama number, as text, as a drama notice. Quests without data,
        /// or with postDrama 0, queue nothing.
        /// </summary>
        public void showPostDrama(uint questID)
        {
            QuestData questData = Module<QuestDataManager>.Instance.GetQuestData((short) questID);
            if ((questData != null) && (questData.postDrama > 0))
            {
                MessageModule.NotifyInfo notifyObj = new MessageModule.NotifyInfo();
                notifyObj.notifyString = questData.postDrama.ToString();
                notifyObj.type = MessageModule.NotifyType._drama;
                Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(notifyObj);
            }
        }

        /// <summary>
        /// Same as showPreDrama's counterpart for postDrama, and called from addQuest only for
        /// pushed quests.
        /// </summary>
        public void showPreDrama(uint questID)
        {
            QuestData questData = Module<QuestDataManager>.Instance.GetQuestData((short) questID);
            if ((questData != null) && (questData.preDrama > 0))
            {
                MessageModule.NotifyInfo notifyObj = new MessageModule.NotifyInfo();
                notifyObj.notifyString = questData.preDrama.ToString();
                notifyObj.type = MessageModule.NotifyType._drama;
                Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(notifyObj);
            }
        }

        public int acceptQuestCount
        {
            get
            {
                return this._questTable.Count;
            }
        }

        public bool NPC1Available
        {
            get
            {
                return this._NPC1OnClickable;
            }
        }

        public bool NPC2Available
        {
            get
            {
                return this._NPC2OnClickable;
            }
        }

        /// <summary>
        /// Returns the live object that each trigger message overwrites, not a snapshot.
        /// </summary>
        public CMD_TRIGGER_NPCSC ResponseTrigger
        {
            get
            {
                return this._reponseTrigger;
            }
        }

        public bool ShowFestivalScene
        {
            get
            {
                return this._showFestivalScene;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it alter what isSubmittedQuest and
        /// submittedCount report.
        /// </summary>
        public List<ushort> SubmittedQuest
        {
            get
            {
                return this._submittedQuestList;
            }
        }

        public int submittedCount
        {
            get
            {
                return this._submittedQuestList.Count;
            }
        }

        /// <summary>
        /// Receives the data ID of a quest whose Accomplish is 0 after an update.
        /// </summary>
        public delegate void AccomplishEventHandler(short questID);

        /// <summary>
        /// Receives questGuide from addQuest or promptValue from onSubmitQuest.
        /// </summary>
        public delegate void SubmittedEventHandler(uint promptValue);

        public delegate void UpdateQuestEventHandler();
    }
}
