/*
 * Works out a building's quest marker state from the local player's quests. calcSubmitableState
 * looks at quests the player holds whose hand-in building matches. calcAcceptableState looks at
 * quests the building offers that the player can take now. getQuestStateByHouse returns whichever
 * of the two has the lower _HouseState value.
 */
using System;
using System.Collections.Generic;

namespace Assets.GameLogic.GameModules.QuestModule
{
    public class QuestInquiry
    {

        public QuestInquiry()
        {

        }

        public _HouseState getQuestStateByHouse(int houseID)
        {
            _HouseState ret = _HouseState._none;
            _HouseState canSubmitState = calcSubmitableState(houseID);
            _HouseState acceptState = calcAcceptableState(houseID);
            // The lower enum value wins, so the order of the _HouseState members decides which of
            // the two states is shown.
            ret = (canSubmitState < acceptState ? canSubmitState : acceptState);
            return ret;
            
        }

        /// <summary>
        /// Returns _none when there is no master character. Otherwise a quest counts as acceptable
        /// when it is supplied by this building, not yet submitted, within the player's level and
        /// not held. It must also have no held quest later in its post chain, and either no
        /// prerequisite or a submitted one. One such quest is enough for _acceptable.
        /// </summary>
        public _HouseState calcAcceptableState(int houseID)
        {
            UnityEngine.GameObject man = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.Master;
            if (man == null)
            {
                return _HouseState._none;
            }
            Player player = man.GetComponent<Player>();
            uint roleLevel = player.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);            
            _HouseState state = _HouseState._none;
        	List<Assets.GameLogic.Data.QuestData> availablequests = new List<Assets.GameLogic.Data.QuestData>();
			List<Assets.GameLogic.Data.QuestData> retList = new List<Assets.GameLogic.Data.QuestData>();
			
			List<object> keysList = null;
			Assets.Core.Module<DataModule.QuestDataManager>.Instance.getKeyList(ref keysList);						
            foreach (object o in keysList)
            {
                // Convert.ToInt16 throws OverflowException for keys outside the short range.
                short key = System.Convert.ToInt16(o);
                Assets.GameLogic.Data.QuestData q = Assets.Core.Module<DataModule.QuestDataManager>.Instance.GetQuestData(key);
                if (q != null)
                {
                    bool hassubmmited = Assets.Core.Module<QuestModule>.Instance.QuestMgr.isSubmittedQuest((uint)q.ID);
                    if(q.supplyBuildingID != 0 && q.supplyBuildingID == houseID && !hassubmmited)
                    {
                        availablequests.Add(q);
                    }
                }
            }
			foreach(Assets.GameLogic.Data.QuestData q in availablequests)
            {
                if (Assets.Core.Module<QuestModule>.Instance.QuestMgr.isSubmittedQuest((uint)q.ID))
                {
                    continue;
                }
                
                if (roleLevel < q.levelLimit)
                {
                    continue;
                }
                Quest i_quest = Assets.Core.Module<QuestModule>.Instance.QuestMgr.getQuestbyID((uint)q.ID);
                if (i_quest!=null)
                {
                    continue;
                }

                // Walks the post-quest links until it reaches an ID of 0, an ID missing from the
                // table, or a held quest. Example: 101 -> 102 -> 0 with 102 held leaves 102, so
                // 101 is skipped; with nothing held the walk ends at 0.
                short currentQuestId = q.postQuestID;
				
                while (currentQuestId != 0)
                {					
                    Quest tmpQuest = Assets.Core.Module<QuestModule>.Instance.QuestMgr.getQuestbyID((uint)currentQuestId);
                    if(tmpQuest!=null)
                    {
                        break;
                    }

                    Assets.GameLogic.Data.QuestData queryData = Assets.Core.Module<DataModule.QuestDataManager>.Instance.GetQuestData(currentQuestId);
                    
                    if(queryData!=null)
                    {
                        currentQuestId = queryData.postQuestID;
                    }
                    else
                    {
                        currentQuestId = 0;
                    }
                }

                if (currentQuestId == 0)//postquest is empty
                {
                    short preQuestID = q.preQuestID;                    
                    // A prerequisite ID of 0 marks the start of a chain, which is available
                    // without any submitted quest.
                    if (preQuestID == 0)//is-first-quest
                    {
                        retList.Add(q);
                    }
                    else//not-is-first-quest
                    {
                        if (Assets.Core.Module<QuestModule>.Instance.QuestMgr.isSubmittedQuest((uint)preQuestID))
                        {
                            retList.Add(q);
                        }
                    }
                }
            }


			if(retList.Count>0)
            {
                state = _HouseState._acceptable;
            }
            return state;
        }

        /// <summary>
        /// Building 0 never has a submit state. Among held quests for this building, any with
        /// Accomplish 0 sets _submitable. Other matches move the state to _unsubmitable only when
        /// the current state compares greater than it, so whether a later open quest replaces an
        /// earlier _submitable depends on the enum order.
        /// </summary>
        public _HouseState calcSubmitableState(int houseID)
        {
            _HouseState state = _HouseState._none;
            if(houseID == 0)
            {
                return  _HouseState._none;
            }
            List<Quest> questList = new List<Quest>();
            Assets.Core.Module<QuestModule>.Instance.QuestMgr.getQuestList(ref questList,false);
            foreach (Quest quest in questList)
            {
                if(quest.QuestDataObject.submitBuildingID == houseID)
                {
                    if (quest.Accomplish == 0)//complete
                    {
                        state = _HouseState._submitable;
                    }
                    else if(state>_HouseState._unsubmitable)
                    {
                        state = _HouseState._unsubmitable;
                    }
                    
                }
                
            }
            return state;
        }
    }
    
}
