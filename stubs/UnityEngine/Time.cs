// Stand-in for Unity's Time (UnityEngine): frame clock advanced by Host.Frame; realtimeSinceStartup is the same clock
// unscaled, so timed displays last as many frames however busy the machine is.

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        internal static double levelLoadTime;

        static double now, unscaledNow;
        public static float time { get { return (float)now; } }
        internal static double preciseTime { get { return now; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
        public static float timeSinceLevelLoad { get { return (float)(now - levelLoadTime); } }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * scale;
            now += (double)seconds * scale;
            unscaledNow += seconds;
            frameCount++;
        }
    }
}
