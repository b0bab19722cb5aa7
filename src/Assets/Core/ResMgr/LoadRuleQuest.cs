/*
 * Marks for download the bundles whose load priority equals the id of a relevant quest. The
 * constructor takes one snapshot of quest ids from the quest manager: quests whose Accomplish
 * value passes the check, submitted quests, and then 0. DoFilter compares each bundle's LoadPrior
 * against that snapshot and writes each match that is not yet OK into the shared prepareDownList.
 */
using System.Collections.Generic;

namespace Assets.Core.ResMgr
{
    public class LoadRuleQuest : LoadRuleBase
    {
        List<short> nQuestIds = new List<short>();

        public LoadRuleQuest()
        {
            // 恢复当前任务的依赖资源
            if (Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance == null)
            {
                return;
            }

            var mgr = Module<Assets.GameLogic.GameModules.QuestModule.QuestModule>.Instance.QuestMgr;
            if (mgr != null)
            {
                List<Assets.GameLogic.GameModules.QuestModule.Quest> quests = new List<Assets.GameLogic.GameModules.QuestModule.Quest>();
                mgr.getQuestList(ref quests, false);

                foreach (Assets.GameLogic.GameModules.QuestModule.Quest quest in quests)
                {
                    if (quest.Accomplish == 2 || quest.Accomplish == 0)//完成或者未accept
                    {
                        if (quest.QuestDataObject != null)
                        {
                            nQuestIds.Add(quest.QuestDataObject.ID);
                        }
                    }
                }
                List<ushort> submitted = mgr.SubmittedQuest;
                // The ushort ids are cast to short, so values above 32767 wrap to negatives; for
                // example, 40000 becomes -25536.
                submitted.ForEach(iter => nQuestIds.Add((short)iter));
            }

            nQuestIds.Add(0);//system

        }
        public bool DoFilter(ResBundle inGameBundle, ref Dictionary<ResBundle, bool> prepareDownList)
        {
            bool bResult = false;

            foreach (var iter in nQuestIds)
            {
                if (inGameBundle.LoadPrior == iter && !inGameBundle.OK)
                {
                    prepareDownList[inGameBundle] = true;
                    bResult = true;
                }
            }

            return bResult;
        }
    }
}
