/*
 * Quest target of type 6 that completes in one step. Initialize marks the host quest open
 * (Accomplish 2), and update sets it to 0 once the server reports an accomplish count of exactly
 * 1, optionally posting the quest_accomplish text followed by the quest name. The target text is
 * the quest table's targetDesc, and no dungeon link event ever counts toward it.
 */
using Assets.GameLogic.GameModules.DataModule;
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    class ExamineTarget : IQuestTarget
    {
        Quest _host;
        public ExamineTarget()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target,bool needNofity)
        {
            if(target._qTarget.bTargetType == 6 && target._accomplishCount==1)
            {
                _host.Accomplish = 0;
                if(needNofity)
                {
                    string s = Localization.GetString("quest_accomplish");
                    s += ": ";
                    s += this._host.getName();
                    UIMsgCenter.Notify(s);
                }
            }
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            _host.Accomplish = 2;
        }

        public string getTarget()
        {
            Data.QuestData data = Assets.Core.Module<QuestDataManager>.Instance.GetQuestData(_host.QuestDataObject.ID);
            string ret = data.targetDesc;
            return ret;
        }
        #endregion

        public bool isQuestEvent(Assets.GameLogic.GameModules.DungeonModule.LinkEvent le)
        {
            return false;
        }
    }
}
