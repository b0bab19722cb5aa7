/*
 * Quest target of type 4 that marks its host quest open on Initialize and completes it when the
 * server reports a count of exactly 1. When asked, it posts the quest_accomplish text with the
 * quest name. getTarget returns the quest table's targetDesc, and no dungeon link event counts
 * toward it.
 */
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    class HireServant:IQuestTarget
    {
        Quest _host;
        public HireServant()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target,bool needNofity)
        {
            // A report of 2 or more does not complete the quest; only exactly 1 does.
            if(target._qTarget.bTargetType == 4 && target._accomplishCount == 1)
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
            Data.QuestData data = Assets.Core.Module<DataModule.QuestDataManager>.Instance.GetQuestData(_host.QuestDataObject.ID);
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
