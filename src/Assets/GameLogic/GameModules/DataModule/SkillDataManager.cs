/*
 * Loads skill rows from Data/SkillData in the private constructor and returns them by short ID.
 * The static Instance property only forwards to Module<SkillDataManager>.Instance, so both give
 * the same object.
 */
using System;

using Assets.Core.DataManager;
using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.DataModule
{
    public class SkillDataManager : IDisposable
    {
        public static SkillDataManager Instance { get { return Assets.Core.Module<SkillDataManager>.Instance; } }
        private DataManager<SkillData> _buffData = new DataManager<SkillData>();

        private SkillDataManager()
        {
            _buffData.Load("Data/SkillData");
        }

        public void Dispose()
        {
        }

        public SkillData GetSkillData(short id)
        {
            return _buffData.GetData(id) as SkillData;
        }
    }
}
