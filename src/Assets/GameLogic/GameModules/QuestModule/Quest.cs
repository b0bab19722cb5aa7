/*
 * Holds one active quest: its quest table row, a target object made by QuestTargetFactory from the
 * target type, the Accomplish state that the target writes, and a copy of the award. Initialize
 * must run before the other members, since QuestDataObject, getName and Priority all read the
 * loaded row.
 */
using Assets.GameLogic.GameModules.DataModule;
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    public class Quest
    {
        /// <summary>Values of Accomplish: 0 done and not handed in, 2 target still open.</summary>
        public enum QuestState
        {
            Accomplish = 0,
            Finished = 2,
        }

        /// <summary>QuestData.theme values beyond QuestTheme: routine (board) and gang quests.</summary>
        public enum QuestType
        {
            qtroutine = 4,
            qtMilitary = 5,
        }

        /// <summary>
        /// Stays null when the factory returns nothing for the target type, and Target then returns
        /// null.
        /// </summary>
        IQuestTarget _target = null;
        Assets.GameLogic.Data.QuestData _questData;
        QuestTargetFactory creator = new QuestTargetFactory();
        /// <summary>
        /// Starts at 2, meaning open; each target type sets it to 0 on completion.
        /// </summary>
        byte _accomplish = 2;        
        QuestAward _award = new QuestAward();
        public Quest()
        {
        }

        public Assets.GameLogic.Data.QuestData QuestDataObject
        {
            get
            {
                return _questData;
            }
        }

        /// <summary>
        /// Multiplies a state rank, a theme rank and the quest ID. Example: Accomplish 0 (rank 1),
        /// theme 2 (rank 3) and ID 105 give 315, and the same quest still open (rank 2) gives 630.
        /// Any unknown state or theme uses 100.
        /// </summary>
        public int Priority
        {
            get
            {
                int ret = 0;
                switch(_accomplish)
                {
                    case 0:
                        ret = 1;
                        break;
                    case 2:
                        ret = 2;
                        break;
                    case 1:
                        ret = 3;
                        break;
                    default:
                        ret = 100;
                        break;
                }

                int theme = 0;
                switch(_questData.theme)
                {
                    case 0:
                        theme =  1;
                        break;
                    case 1:
                        theme = 2;
                        break;
                    case 2:
                        theme = 3;
                        break;
                    case 3:
                        theme = 4;
                        break;
                    case 4:
                        theme = 5;
                        break;
                    default:
                        theme = 100;
                        break;
                }



                return ret * theme * _questData.ID;
            }
        }

        public void Initialize(SimpleQuestInfo questInfo)
        {
            // The quest ID is narrowed to short for the table lookup.
            _questData = Assets.Core.Module<QuestDataManager>.Instance.GetQuestData((short)questInfo.m_dwQuestID);            
            _target = creator.createTarget(questInfo.m_QuestTarget.bTargetType);
            if( _target!=null)
            {
                _target.Initialize(this,questInfo.m_QuestTarget);
            }

            // With no award in the message, _award stays a new, empty award. Copying stops at the
            // first item whose base ID is 0 or less and shrinks arraylen to the count before it,
            // but the array keeps its original length. Example: length 3 with base IDs 10, 0, 12
            // gives arraylen 1, a filled Item at 0, an empty Item at 1 and null at 2.
            if (questInfo.m_QuestAward != null)
            {
                _award.m_experience = questInfo.m_QuestAward.m_experience;
                _award.m_money = questInfo.m_QuestAward.m_money;
                _award.m_contribution = questInfo.m_QuestAward.m_contribution;
                _award.m_reputation = questInfo.m_QuestAward.m_reputation;
                _award.m_AwardItem_arraylen = questInfo.m_QuestAward.m_AwardItem_arraylen;
                _award.m_AwardItem = new Item[_award.m_AwardItem_arraylen];
                for (int i = 0; i < questInfo.m_QuestAward.m_AwardItem_arraylen; ++i)
                {
                    _award.m_AwardItem[i] = new Item();
                    if(questInfo.m_QuestAward.m_AwardItem[i].m_wBaseID <= 0)
                    {
                        _award.m_AwardItem_arraylen = (byte)i;
                        break;                       
                    }
                    _award.m_AwardItem[i].m_wBaseID = questInfo.m_QuestAward.m_AwardItem[i].m_wBaseID;
                    _award.m_AwardItem[i].m_bCount = questInfo.m_QuestAward.m_AwardItem[i].m_bCount;

                }
            }
        }

        public string getName()
        {
            return this._questData.name;
        }

        public IQuestTarget Target
        {
            get
            {
                return this._target;
            }
        }        

        /// <summary>
        /// Shared with the target, which writes it; Priority and QuestInquiry read it.
        /// </summary>
        public byte Accomplish
        {
            get
            {
                return _accomplish;
            }
            set
            {
                _accomplish = value;
            }
        }

        /// <summary>
        /// Returns the quest's own award object, so changes made by callers affect this quest.
        /// </summary>
        public CProto.QuestAward Award
        {
            get
            {
                return _award;
            }
        }


    }
}
