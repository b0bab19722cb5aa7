/*
 * Holds process-wide static settings and lookup tables. These include endpoint strings, channel
 * and version values, occupation keys, and two seven-entry color tables for quality, plus enums
 * for direction, gender, movement and render order. The two quality lookups map out-of-range input
 * to the first entry instead of throwing.
 */
namespace Assets.GameLogic
{
    using Assets.GameLogic.Data;
    using UnityEngine;

    public static class GameDefines
    {
        public static GlobalConfig CSConfig;
        public static string DRAVEVANAcountURL = "http://www.gamestudio.example/api/rest.php";
        public static uint GameChannel = 1;
        public static uint GameVersion = 1;
        public static string GameVersionStr = "1";
        public static string[] OcupationName = new string[] { "ocupation_warrior", "ocupation_gunman", "ocupation_magician", "ocupation_guard", "ocupation_flamen", "ocupation_wizard", "ocupation_assassin", "ocupation_valiant" };
        private static Color[] qualityBGColor = new Color[] { new Color(0.28235295f, 0.28235295f, 0.28235295f), new Color(0.18431373f, 0.63529414f, 0.25882354f), new Color(0.09411765f, 0.6666667f, 0.85882354f), new Color(0.6784314f, 0.12941177f, 0.74509805f), new Color(0.827451f, 0.5764706f, 0.007843138f), new Color(0.96862745f, 0.3137255f, 0.015686275f), new Color(1f, 0f, 0f) };
        private static Color[] qualityTextColor = new Color[] { Color.white, Color.green, new Color(0.09411765f, 0.6666667f, 0.85882354f), Color.magenta, new Color(1f, 0.82f, 0f), new Color(0.96862745f, 0.3137255f, 0.015686275f), new Color(1f, 0f, 0f) };
        public static string strChannelName = "MelveRo";
        public static string DRAVEVANCollectDevURL = "http://stat.gamestudio.example/usrinfo.php";
        public static string DRAVEVANNewVersionNotifyURL = "http://www.gamestudio.example/test.php";

        /// <summary>
        /// Returns the entry for quality 0 to 6. Any other value, such as QualityType.Max (7) or
        /// -1, falls back to entry 0, and QualityTextColor applies the same rule to its own table.
        /// </summary>
        public static Color QualityBGColor(int quality)
        {
            if ((quality >= 0) && (quality < 7))
            {
                return qualityBGColor[quality];
            }
            return qualityBGColor[0];
        }

        public static Color QualityTextColor(int quality)
        {
            if ((quality >= 0) && (quality < 7))
            {
                return qualityTextColor[quality];
            }
            return qualityTextColor[0];
        }

        /// <summary>
        /// Opposite directions are negatives of each other (Left -1 and Right 1, Down -2 and Up 2),
        /// so negating a value gives the reverse direction and Center 0 maps to itself.
        /// </summary>
        public enum Dir
        {
            Center = 0,
            Down = -2,
            Left = -1,
            Right = 1,
            Up = 2
        }

        public enum Gender
        {
            female,
            male
        }

        public enum MoveType
        {
            Manual,
            Auto,
            Force
        }

        /// <summary>
        /// White through Red are 0 to 6, matching the indices of the two quality color arrays, and
        /// Max equals 7, the bound used in their range checks.
        /// </summary>
        public enum QualityType
        {
            Blue = 2,
            Golden = 4,
            Greaves = 5,
            Green = 1,
            Max = 7,
            Purple = 3,
            Red = 6,
            White = 0
        }

        /// <summary>
        /// Values are hexadecimal. MapPath 0xc1c through MiracleWing 0xc23 sit between Transparent
        /// 0xbb8 and Overlay 0xfa0, so they are queued after Transparent and before Overlay.
        /// </summary>
        public enum RenderQueue
        {
            AlphaTest = 0x992,
            Background = 0x3e8,
            DirIndicator = 0xc22,
            Geometry = 0x7d0,
            MapNode = 0xc1e,
            MapPath = 0xc1c,
            MapPathHiLi = 0xc1d,
            MasterShadow = 0xc21,
            MiracleWing = 0xc23,
            Overlay = 0xfa0,
            Particle = 0xc1f,
            Rim = 0x834,
            Shadow = 0xc20,
            Transparent = 0xbb8
        }
    }
}
