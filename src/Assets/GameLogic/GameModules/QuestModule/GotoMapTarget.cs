/*
 * Quest target of type 2 that completes when the server reports a count of exactly 1 for the map
 * ID and node stored at Initialize. Initialize also marks the host quest open (Accomplish 2);
 * update sets it to 0 and, when asked, posts the quest_accomplish text with the quest name.
 * getTarget returns the quest table's targetDesc.
 */
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    class GotoMapTarget:IQuestTarget
    {
        uint _mapID;
        uint _node;
        Quest _host;

        public GotoMapTarget()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target, bool needNofity)
        {
            // A report for the right map but a different node does not count.
            if (target._qTarget.bTargetType == 2 && target._accomplishCount == 1 && this._mapID == target._qTarget.gotoMap.m_dwMapID && this._node == target._qTarget.gotoMap.m_dwNode)
            {
                _host.Accomplish = 0;
                if (needNofity)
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
            this._mapID = questTarget.gotoMap.m_dwMapID;
            this._node = questTarget.gotoMap.m_dwNode;
            this._host = host;
            _host.Accomplish = 2;
        }

        public string getTarget()
        {
            Data.QuestData data = Assets.Core.Module<DataModule.QuestDataManager>.Instance.GetQuestData(_host.QuestDataObject.ID);
            string fixString = data.targetDesc;
            return fixString;
        }
        #endregion

        public bool isQuestEvent(Assets.GameLogic.GameModules.DungeonModule.LinkEvent le)
        {
            return false;
        }
    }
}
