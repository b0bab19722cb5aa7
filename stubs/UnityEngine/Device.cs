// Stand-in for Unity's Screen, SystemInfo, Input and Handheld (UnityEngine): a 1024x768 screen with no touches, keys or vibration motor.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
        public static float dpi { get { return 96f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return RuntimeInformation.OSDescription; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        // stable per machine and user, like Unity's hashed hardware id
        public static string deviceUniqueIdentifier
        {
            get
            {
                var hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static int graphicsMemorySize { get { return 0; } }   // no graphics device
    }

    public static class Input
    {
        // this player has no touch screen, mouse or keyboard input of its own; the Player's commands send messages instead,
        // and its drag puts a finger on the screen (touches, set by the host) while it lasts
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { if (index < 0 || index >= touches.Length) throw new ArgumentException("Index out of bounds."); return touches[index]; }
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get { return new Vector3(0f, 0f, 0f); } }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool anyKeyDown { get { return false; } }
        public static string inputString { get { return ""; } }
        public static float GetAxis(string axisName) { return 0f; }
    }

    public static class Handheld
    {
        public static void Vibrate() { }   // no motor
    }
}
