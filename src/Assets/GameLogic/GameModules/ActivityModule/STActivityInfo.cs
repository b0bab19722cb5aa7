/*
 * Plain data holder for one activity, with public fields for ids, text, icon, times, level bounds
 * and flags. It has no methods, so each field starts at its type default.
 */
namespace Assets.GameLogic.GameModules.ActivityModule
{
    public class STActivityInfo
    {
        public int dontShowInMainUI;
        public bool bAllDay;
        public bool bOpen;
        public string queryString;
        public uint nBaseId;
        public uint nEndTime;
        public uint nStartTime;
        public int nStartState;
        public string strDesc;
        public string strIcon;
        public string strName;
        public int minLevel;
        public int maxLevel;
        public int nHPPercent;
    }
}
