/*
 * Quest target of type 5 that completes the host quest, without any notice, on the first update
 * reporting a count above zero. Unlike the other targets, Initialize does not write Accomplish, so
 * the quest keeps its own starting value until then. getTarget returns the quest table's
 * targetDesc.
 */
using Assets.GameLogic.GameModules.DataModule;
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    public class GiftExchangeTarget : IQuestTarget
    {
        Quest _host;
        uint _itemID;
        bool _complete;
        public GiftExchangeTarget()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target,bool needNofity)
        {
            if (target._qTarget.bTargetType == 5 && target._accomplishCount > 0)
            {
                _complete = true;
                _host.Accomplish = 0;
            }

        }

        public void Initialize(Quest host, CProto.QuestTarget questTarget)
        {
            _host = host;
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
