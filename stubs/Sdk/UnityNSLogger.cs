// Stand-in for the NSLogger native-plugin bridge: the message goes to the engine's log instead of
// the native logger.
public static class UnityNSLogger
{
    public static void Log(string message) { UnityEngine.Debug.Log(message); }
}
