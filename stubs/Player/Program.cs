// Stand-in for the Unity player that hosts the game: it builds the boot scene, runs frames at a
// steady rate and is the screen and the touch. It reads typed commands on standard input, one a line:
//   show [path]          the active objects under a path, with each label's text and visible sprite's name
//   click <path>         taps that object (OnPress, OnClick, UIButtonMessage …); "name#2" in a path is
//                        the third object of that name
//   type <path> <text>   types text into the input field at path
//   drag <path> <to>     drags the object at path onto the object at <to> (a finger on the screen from one to the
//                        other: OnPress, OnDrag, OnPress(false), OnDrop as NGUI sends them)
//   wait <seconds>       lets the game run
//   quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
    public class Program
    {
        const float FrameSeconds = 1f / 30f;
        readonly Stopwatch _clock = Stopwatch.StartNew();
        double _nextFrame;

        public static int Main(string[] args)
        {
            var program = new Program();
            program.Boot();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!Host.QuitRequested)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (!program.Run(line)) break;
                }
                else if (lines.IsCompleted) break;
                else program.Tick();
            }
            program.Quit();
            return 0;
        }

        public void Boot()
        {
            Host.SceneBuilder = Scenes.Build;
            Host.PrefabBuilder = Scenes.BuildPrefab;
            Host.BuildScene(Scenes.BuildBoot);
            Tick();
        }

        /// <summary>Runs one frame when its time has come, keeping a steady real-time rate.</summary>
        public void Tick()
        {
            double now = _clock.Elapsed.TotalSeconds;
            if (now < _nextFrame) { Thread.Sleep(Math.Max(1, (int)((_nextFrame - now) * 1000))); return; }
            _nextFrame = now + FrameSeconds;
            Host.Frame(FrameSeconds);
        }

        public void Wait(double seconds)
        {
            double end = _clock.Elapsed.TotalSeconds + seconds;
            while (_clock.Elapsed.TotalSeconds < end && !Host.QuitRequested) Tick();
        }

        public void Quit()
        {
            foreach (var root in Host.Roots.ToArray())
                if (root != null) root.BroadcastMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
            Console.Out.Flush();
        }

        /// <summary>Runs one typed command and prints what it shows; false on quit.</summary>
        public bool Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return true;
            Console.WriteLine("> " + line);
            string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = parts[0], path = parts.Length > 1 ? parts[1] : null;
            if (verb == "click" || verb == "show") path = parts.Length > 1 ? line.Substring(verb.Length).Trim() : null;   // a name may hold spaces ("Drop-down List")
            switch (verb)
            {
                case "quit": return false;
                case "wait":
                    Wait(path == null ? 1 : double.Parse(path, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.Write(Show(path));
                    break;
                case "click":
                case "type":
                    var go = path == null ? null : FindPath(path);
                    if (go == null || !go.activeInHierarchy) { Console.WriteLine("no active object " + path); break; }
                    Host.StartPending();   // input comes in a frame's Update, after its Starts
                    if (verb == "click") UICamera.Tap(go);
                    else
                    {
                        var input = Existing<UIInput>(go.transform);
                        if (input == null) { Console.WriteLine("no input field at " + path); break; }
                        input.text = parts.Length > 2 ? parts[2] : "";
                    }
                    Tick();
                    break;
                case "drag":
                    GameObject from = path == null ? null : FindPath(path), to = parts.Length > 2 ? FindPath(parts[2]) : null;
                    if (from == null || !from.activeInHierarchy || to == null || !to.activeInHierarchy) { Console.WriteLine("no active objects " + path + " " + (parts.Length > 2 ? parts[2] : "")); break; }
                    Host.StartPending();
                    Drag(from, to);
                    break;
                default:
                    Console.WriteLine("unknown command " + verb + " (show, click, type, drag, wait, quit)");
                    break;
            }
            Console.Out.Flush();
            return true;
        }

        /// <summary>A finger pressed on from, moved onto to (where it stays a few frames) and lifted: the pressed object
        /// gets OnPress(true), OnDrag, OnPress(false), and the one under the finger OnDrop(pressed), as NGUI sends them.</summary>
        void Drag(GameObject from, GameObject to)
        {
            Camera cam = NGUITools.FindCameraForLayer(to.layer);
            Vector3 start = cam.WorldToScreenPoint(from.transform.position), end = cam.WorldToScreenPoint(to.transform.position);
            Input.touches = new[] { new Touch { position = new Vector2(start.x, start.y), phase = TouchPhase.Began } };
            UICamera.hoveredObject = from;
            UICamera.Notify(from, "OnPress", true);
            Wait(0.6);   // held: a cell of a scrolling page starts its drag on a long press
            Vector2 delta = new Vector2(end.x - start.x, end.y - start.y);
            Input.touches = new[] { new Touch { position = new Vector2(end.x, end.y), deltaPosition = delta, phase = TouchPhase.Moved } };
            UICamera.Notify(from, "OnDrag", delta);
            UICamera.hoveredObject = to;
            Wait(0.1);
            UICamera.Notify(from, "OnPress", false);
            UICamera.Notify(to, "OnDrop", from);
            Input.touches = new[] { new Touch { position = new Vector2(end.x, end.y), phase = TouchPhase.Ended } };   // lifted
            Tick();
            Input.touches = new Touch[0];
            Tick();
        }

        /// <summary>An existing object by its path from a root ("GUI/LoginUI/Start"); nothing is created.</summary>
        public static GameObject FindPath(string path)
        {
            // a segment "name#2" is the third object of that name under its parent (rows of a list share one name)
            string[] names = path.Trim('/').Split('/');
            var root = Host.Roots.FirstOrDefault(r => r != null && r.name == names[0]);
            Transform t = root == null ? null : root.transform;
            for (int i = 1; t != null && i < names.Length; i++)
            {
                string name = names[i];
                int skip = 0, hash = name.LastIndexOf('#');
                if (hash > 0 && int.TryParse(name.Substring(hash + 1), out skip)) name = name.Substring(0, hash);
                Transform next = null;
                foreach (Transform c in t) if (c.name == name && skip-- == 0) { next = c; break; }
                t = next;
            }
            return t == null ? null : t.gameObject;
        }

        /// <summary>The active objects under path, one a line, indented, with label text and sprite name.</summary>
        public static string Show(string path)
        {
            var sb = new StringBuilder();
            if (path == null)
            {
                foreach (var root in Host.Roots) if (root != null && root.activeSelf) Describe(root.transform, 0, sb);
            }
            else
            {
                var go = FindPath(path);
                if (go == null || !go.activeInHierarchy) sb.AppendLine("no active object " + path);
                else Describe(go.transform, 0, sb);
            }
            return sb.ToString();
        }

        // Looks without adding: on a placeholder, GetComponent<T> would add the T it misses.
        static T Existing<T>(Transform t) where T : Component
        {
            return t.GetComponents<Component>().OfType<T>().FirstOrDefault();
        }

        static void Describe(Transform t, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            var label = Existing<UILabel>(t);
            if (label != null && label.enabled) sb.Append("  \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
            var sprite = Existing<UISprite>(t);
            if (sprite != null && sprite.enabled && sprite.alpha > 0f) sb.Append("  [").Append(sprite.spriteName).Append(']');
            var input = Existing<UIInput>(t);
            if (input != null) sb.Append("  <input>");
            sb.AppendLine();
            foreach (Transform c in t) if (c.gameObject.activeSelf) Describe(c, depth + 1, sb);
        }
    }
}
