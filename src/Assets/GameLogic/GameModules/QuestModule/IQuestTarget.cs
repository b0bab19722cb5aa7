/*
 * Quest target contract: Initialize binds a host Quest and a CProto.QuestTarget, isQuestEvent
 * tests link events, and update applies a stTargetParam with a needNofity flag.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    using Assets.GameLogic.GameModules.DungeonModule;
    using CProto;

    public interface IQuestTarget
    {
        void Initialize(Quest host, CProto.QuestTarget questTarget);
        bool isQuestEvent(LinkEvent le);
        string getTarget();
        void update(stTargetParam target, bool needNofity);
    }
}
