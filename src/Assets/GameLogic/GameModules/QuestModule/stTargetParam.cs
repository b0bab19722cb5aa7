/*
 * Pairs a quest target with its accomplished count, stored as an unsigned value.
 */
namespace Assets.GameLogic.GameModules.QuestModule
{
    using CProto;

    public struct stTargetParam
    {
        public uint _accomplishCount;
        public QuestTarget _qTarget;
    }
}
