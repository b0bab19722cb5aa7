/*
 * Quest target of type 0 that counts kills of one monster ID against a required count. update
 * clamps the server's count to the requirement, completes the host quest when they are equal and
 * posts the progress text. getTarget shows targetDesc or the monster name with current/required,
 * and isQuestEvent tells whether a dungeon link event's monster group contains that monster.
 */
using CProto;
using Assets.GameLogic.GameModules.DataModule;

namespace Assets.GameLogic.GameModules.QuestModule
{
    class KillMonsterTarget : IQuestTarget
    {
        Quest _host;
        uint _monsterID;
        uint _count;
        uint _accomplishCount;
        public KillMonsterTarget()
        {
        }

        #region IQuestTarget Members
        public void update(stTargetParam target,bool needNofity)
        {
            if(target._qTarget.bTargetType == 0 && this._monsterID ==target._qTarget.killMonster.m_dwBaseID)
            {
                // Example: a requirement of 10 with a report of 12 stores 10; reports for other
                // target types or monsters leave the stored count as it is.
                this._accomplishCount = target._accomplishCount < this._count?target._accomplishCount:_count;
            }
            // Runs on every update, so a required count of 0 completes the quest at once.
            if(this._count == this._accomplishCount)
            {
                this._host.Accomplish = 0;
            }
            // Uses the raw reported count, so a report above the requirement completes the quest
            // silently.
            if(needNofity && target._accomplishCount <= this.  _count)
            {
                UIMsgCenter.Notify(getTarget());
            }
        }

        public void Initialize(Quest host, QuestTarget questTarget)
        {
            this._host = host;
            this._monsterID = questTarget.killMonster.m_dwBaseID;
            this._count = questTarget.killMonster.m_dwCount;
        }

        public string getTarget()
        {
            // The monster id is narrowed to short, so ids above 32767 wrap around.
            Data.MonsterData monsterBase = Assets.Core.Module<CharacterModule.CharacterManager>.Instance.GetMonsterData((short)_monsterID);
            Data.QuestData qd = this._host.QuestDataObject;
            string s;
            // Example: with an empty targetDesc and 3 of 10 kills, the text is the monster name,
            // four spaces and 3/10.
            if (qd.targetDesc != null && qd.targetDesc != string.Empty)
            {
                s = qd.targetDesc + "  " + this._accomplishCount.ToString() + "/" + this._count.ToString();
            }
            else
            {
                s = monsterBase.name + "    " + this._accomplishCount.ToString() + "/" + this._count.ToString();
            }
            return s;
        }
        #endregion


        /// <summary>
        /// Only EventType 1 is treated as a monster-group event; its BindId, narrowed to short,
        /// selects the group.
        /// </summary>
        public bool isQuestEvent(Assets.GameLogic.GameModules.DungeonModule.LinkEvent le)
        {
            bool bRet = false;
            if (le.EventType == 1)
            {
                Data.MonsterGroupData monster = Assets.Core.Module<MonsterGroupMgr>.Instance.GetMonsterGroupData((short)le.BindId);
                // Checks the nine slots in order and stops at the first match; every branch gives
                // the same result, so the answer is true if any slot holds the monster ID.
                if (monster.monster1 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster2 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster3 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster4 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster5 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster6 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster7 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster8 == _monsterID)
                {
                    bRet = true;
                }
                else if (monster.monster9 == _monsterID)
                {
                    bRet = true;
                }
            }

            return bRet;

        }
    }
}
