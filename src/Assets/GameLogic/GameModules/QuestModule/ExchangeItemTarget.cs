/*
 * Quest target of type 8 that counts exchanges of one item against a required count taken from the
 * quest target data. update clamps the server's count to the requirement, completes the host quest
 * when they are equal and posts the progress text. getTarget prefers the quest's targetDesc and
 * falls back to the item's name from the conduct table.
 */
using Assets.GameLogic.GameModules.DataModule;
using CProto;

namespace Assets.GameLogic.GameModules.QuestModule
{
    class ExchangeItemTarget:IQuestTarget
    {
        Quest _host;
        uint _itemID;
        uint _count;
        uint _accomplishCount;
        public ExchangeItemTarget()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target,bool needNofity)
        {
            if(target._qTarget.bTargetType == 8 && this._itemID == target._qTarget.exchangeItem.m_dwBaseID)
            {
                // Example: a requirement of 5 with a report of 7 stores 5; updates for other
                // target types or items leave the count unchanged.
                this._accomplishCount = target._accomplishCount < _count?target._accomplishCount:_count;
            }
            // Checked on every update, so a required count of 0 completes the quest on the first
            // call.
            if(this._count == this._accomplishCount)
            {
                this._host.Accomplish = 0;
            }
            // Compares the raw reported count, so a report of 7 against a requirement of 5
            // completes the quest without a notice.
            if(needNofity && target._accomplishCount<=this._count)
            {
                UIMsgCenter.Notify(getTarget());
            }
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            this._itemID = questTarget.exchangeItem.m_dwBaseID;
            this._count = questTarget.exchangeItem.m_dwCount;
        }

        public string getTarget()
        {
            Data.ConductData cd = Assets.Core.Module<ConductDataManager>.Instance.GetConductData((short)this._itemID);
            Data.QuestData qd = this._host.QuestDataObject;
            string s;
            if (qd.targetDesc != null && qd.targetDesc != string.Empty)
            {
                s = qd.targetDesc + "  " + this._accomplishCount.ToString() + "/" + this._count.ToString();
            }
            else
            {
                s = cd.name + "    " + this._accomplishCount.ToString() + "/" + this._count.ToString();
            }
            return s;
        }
        #endregion

        public bool isQuestEvent(Assets.GameLogic.GameModules.DungeonModule.LinkEvent le)
        {
            return false;
        }
    }
}
