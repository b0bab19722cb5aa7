/*
 * Holds the quest module that owns a QuestManager, plus the target pieces the quests use. A
 * factory turns a target type byte into a target object by reflection, and a helper lays out and
 * labels quest rows in the UI. Each target receives its host quest in Initialize and sets the
 * host's Accomplish value, then takes server progress through update. Accomplish 0 is the value
 * read as done. QuestModule's constructor both creates the manager and registers its network
 * handlers.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    using Assets.Core;
    using Assets.Core.Helper;
    using Assets.GameLogic.Data;
    using Assets.GameLogic.GameModules.CharacterModule;
    using Assets.GameLogic.GameModules.DataModule;
    using Assets.GameLogic.GameModules.DungeonModule;
    using CProto;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    internal class QuestModule : IDisposable
    {
        /// <summary>
        /// Returns the shared Module&lt;QuestModule&gt; instance, so every caller reaches the same
        /// manager.
        /// </summary>
        public static QuestModule Instance { get { return Assets.Core.Module<QuestModule>.Instance; } }
        private QuestManager _questMgr;
        private QuestInquiry _questInquiry;

        public QuestModule()
        {
            this._questMgr = new QuestManager();
            // Initialize registers the manager's network handlers as soon as the module is built.
            // QuestModule.Dispose does nothing, so those handlers stay registered until
            // QuestManager.Dispose is called.
            this._questMgr.Initialize();
            this._questInquiry = new QuestInquiry();
        }

        public void Dispose()
        {
        }

        public void Update()
        {
        }

        public QuestInquiry questInquiry
        {
            get
            {
                return this._questInquiry;
            }
        }

        public QuestManager QuestMgr
        {
            get
            {
                return this._questMgr;
            }
        }
    }

    internal class QuestTargetFactory
    {
        /// <summary>
        /// Type value for which createTarget returns null rather than a target object.
        /// getFirstUnacceptQuest uses it for its placeholder.
        /// </summary>
        public static byte UNKNOWN_TARGET = 0xff;
        private Dictionary<byte, string> _targetTypeTable = new Dictionary<byte, string>();
        /// <summary>
        /// Namespace prefix joined with a table entry to form the full type name.
        /// </summary>
        private string root = "Assets.GameLogic.GameModules.QuestModule.";

        public QuestTargetFactory()
        {
            this._targetTypeTable.Add(0, "KillMonsterTarget");
            this._targetTypeTable.Add(1, "UseItemTarget");
            this._targetTypeTable.Add(2, "GotoMapTarget");
            this._targetTypeTable.Add(3, "TalkTarget");
            this._targetTypeTable.Add(4, "HireServant");
            this._targetTypeTable.Add(5, "GiftExchangeTarget");
            this._targetTypeTable.Add(6, "ExamineTarget");
            this._targetTypeTable.Add(7, "RankConferTarget");
            this._targetTypeTable.Add(8, "ExchangeItemTarget");
        }

        /// <summary>
        /// Builds the full type name from the table and creates an instance with the parameterless
        /// constructor. Type 3, for example, becomes
        /// Assets.GameLogic.GameModules.QuestModule.TalkTarget. A byte that is in neither the table
        /// nor UNKNOWN_TARGET throws KeyNotFoundException from the lookup. A name that fails to
        /// load is logged and rethrown as GameException.
        /// </summary>
        public IQuestTarget createTarget(byte TargetType)
        {
            if (TargetType == UNKNOWN_TARGET)
            {
                return null;
            }
            IQuestTarget target;
            string typeName = this.root + this._targetTypeTable[TargetType];
            try
            {
                // Type.GetType with a name lacking an assembly searches only the calling assembly
                // and the core library, so target classes must live in this assembly.
                Type type = Type.GetType(typeName, true);
                target = (IQuestTarget)Activator.CreateInstance(type);
            }
            catch (TypeLoadException exception)
            {
                UnityEngine.Debug.LogError(exception.Message);
                throw new GameException("className is not exist");
            }
            return target;
        }
    }

    /// <summary>
    /// Starts at Accomplish 2 and moves to 0 once an update of type 7 reports a count of exactly 1.
    /// </summary>
    internal class RankConferTarget : IQuestTarget
    {
        private Quest _host;

        /// <summary>
        /// Looks the quest data up again by the host's ID and returns its target description.
        /// </summary>
        public string getTarget()
        {
            QuestData questData = Module<QuestDataManager>.Instance.GetQuestData(this._host.QuestDataObject.ID);
            string targetDesc = questData.targetDesc;
            return targetDesc;
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            // Value 2 is what addQuest checks before raising submittedEvent with the quest's guide
            // value.
            this._host.Accomplish = 2;
        }

        public bool isQuestEvent(LinkEvent le)
        {
            return false;
        }

        public void update(stTargetParam target, bool needNofity)
        {
            if ((target._qTarget.bTargetType == 7) && (target._accomplishCount == 1))
            {
                this._host.Accomplish = 0;
                if (needNofity)
                {
                    string notice = Localization.GetString("quest_accomplish") + ": " + this._host.getName();
                    UIMsgCenter.Notify(notice, false);
                }
            }
        }
    }

    public class ShowQuestHandle
    {
        /// <summary>
        /// Instantiates a copy under hostTran as row idx, placed 65 local units below the previous
        /// row. For example, idx 2 lands at y = -130 with x and z at 0. Setting the parent keeps
        /// world scale, so local scale is reset to one afterwards.
        /// </summary>
        public GameObject cloneItem(GameObject orgTtem, Transform hostTran, byte idx)
        {
            GameObject obj2 = UnityEngine.Object.Instantiate(orgTtem) as GameObject;
            obj2.transform.parent = hostTran;
            Vector3 localPosition = obj2.transform.localPosition;
            localPosition.y = (-1 * idx) * 0x41;
            localPosition.x = 0f;
            localPosition.z = 0f;
            obj2.transform.localPosition = localPosition;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// Maps states 1, 3, 0 and 2 to the accept, grey accept, submit and grey submit sprites.
        /// Any other value leaves the sprite unchanged, and a missing questState child does
        /// nothing.
        /// </summary>
        public void setQuestState(GameObject root, byte questState)
        {
            Transform transform = WelnoRio.GetChildRecursively(root, "questState");
            if (transform != null)
            {
                UISprite component = transform.gameObject.GetComponent<UISprite>();
                if (questState == 1)
                {
                    component.spriteName = "acceptmark";
                }
                else if (questState == 3)
                {
                    component.spriteName = "greyacceptmark";
                }
                else if (questState == 0)
                {
                    component.spriteName = "submitmark";
                }
                else if (questState == 2)
                {
                    component.spriteName = "greysubmitmark";
                }
            }
        }

        /// <summary>
        /// Finds the named child anywhere under root and sets its label text. A missing child is
        /// ignored.
        /// </summary>
        public void setUIlabelText(GameObject root, string labelName, string text)
        {
            Transform transform = WelnoRio.GetChildRecursively(root, labelName);
            if (transform != null)
            {
                UILabel component = transform.gameObject.GetComponent<UILabel>();
                component.text = text;
            }
        }
    }

    /// <summary>
    /// Counts as accomplished from the moment it is initialized, and update ignores server
    /// progress.
    /// </summary>
    internal class TalkTarget : IQuestTarget
    {
        private Quest _host;
        private uint _NPCID;
        private uint _roomID;

        /// <summary>
        /// Shows the NPC's name, looked up by the ID cast to short.
        /// </summary>
        public string getTarget()
        {
            NPCData nPCData = Module<NPCDataManager>.Instance.GetNPCData((short) this._NPCID);
            string name = nPCData.name;
            return name;
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            this._roomID = questTarget.talktoNPC.m_dwRoomID;
            this._NPCID = questTarget.talktoNPC.m_dwNPCID;
            this._host.Accomplish = 0;
        }

        public bool isQuestEvent(LinkEvent le)
        {
            return false;
        }

        public void update(stTargetParam target, bool needNofity)
        {
        }
    }

    /// <summary>
    /// Tracks uses of one item against a required count, clamping server progress to that count.
    /// </summary>
    internal class UseItemTarget : IQuestTarget
    {
        private Quest _host;
        private uint _itemID;
        private uint _count;
        private uint _accomplishCount = 0;

        public string getTarget()
        {
            ConductData data = Module<ConductDataManager>.Instance.GetConductData((short) this._itemID);
            QuestData questData = this._host.QuestDataObject;
            // Uses the quest's own target description when it is non-empty, otherwise the item
            // name, followed by progress such as 2/5.
            return (!(questData.targetDesc != null && questData.targetDesc != string.Empty) ? ((data.name + "    " + this._accomplishCount + "/" + this._count)) : ((questData.targetDesc + "  " + this._accomplishCount + "/" + this._count)));
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            this._itemID = questTarget.useItem.m_dwBaseID;
            this._count = questTarget.useItem.m_dwCount;
        }

        public bool isQuestEvent(LinkEvent le)
        {
            return false;
        }

        /// <summary>
        /// Only a type 1 update for this item changes the count; with a required count of 5, for
        /// example, a reported 7 is stored as 5. The accomplished check runs on every call, so with
        /// a required count of 0 the first update marks the quest done. The notice is skipped when
        /// the raw reported count exceeds the required one, so the 7 above shows no popup.
        /// </summary>
        public void update(stTargetParam target, bool needNofity)
        {
            if ((target._qTarget.bTargetType == 1) && (this._itemID == target._qTarget.useItem.m_dwBaseID))
            {
                this._accomplishCount = target._accomplishCount <= this._count ? target._accomplishCount : this._count;
            }
            if (this._count == this._accomplishCount)
            {
                this._host.Accomplish = 0;
            }
            if (needNofity && (target._accomplishCount <= this._count))
            {
                UIMsgCenter.Notify(getTarget(), false);
            }
        }
    }
}
