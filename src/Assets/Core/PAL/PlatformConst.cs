namespace Assets.Core.PAL
{
    /// <summary>
    /// Account types of the platforms whose adapters name them, beside the numbers the other adapters write.
    /// </summary>
    public static class PlatformConst
    {
        public enum PlatformType
        {
            BAIDU = 27,
            PPTV = 28,
        }
    }
}
