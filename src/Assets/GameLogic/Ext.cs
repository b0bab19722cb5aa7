namespace Assets.GameLogic
{
    /// <summary>
    /// Quality bands of a level, in the order of GameDefines.QualityTextColor's colours.
    /// </summary>
    public static class Ext
    {
        public static class PET_FLEVEL
        {
            public const int COMMON = 0;
            public const int EXCELLENT = 1;
            public const int SUPERIOR = 2;
            public const int EXQUISITE = 3;
            public const int EPIC = 4;
            public const int LEGEND = 5;
            public const int GODLY = 6;
        }
    }
}
