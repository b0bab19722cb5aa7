// Stand-in for the scenes authored in the Unity editor: the boot scene's objects and, for each scene
// the code loads, the project components its root object holds. Scene content itself is not written;
// the roots are placeholders (see UnityEngine.Host.CreatePlaceholder).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        // Scene name -> components of its root object, in the order they wake. A UI scene's root is
        // named after the scene and holds UILoadTriggle, which reports it to the SceneManager.
        // "Scene/child/path" -> components of an object under that root, built inactive (a UI block
        // wakes when it is first opened) unless the path is in ActiveAtLoad. A component may set its
        // fields: "UIToggleButton ToggleUIName=ArenaUI".
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "NewLogin", new string[0] },
            { "Login", new string[0] },
            { "EmptyScene", new string[0] },
            { "PreloadUI", new[] { "PreloadUI", "UILoadTriggle" } },
            { "GUIPreloadScene", new string[0] },
            { "LoginUI", new[] { "LoginUI", "UILoadTriggle" } },
            { "CreateRoleUI", new[] { "CreateRoleUI", "UILoadTriggle" } },
            { "MainUI", new[] { "MainUI", "UILoadTriggle" } },
            // heroes: the hero screens' blocks and the main buttons that open them
            { "MainUI/btn_character", new[] { "UIToggleButton ToggleUIName=CharactorInfo" } },
            { "MainUI/btn_team", new[] { "UIToggleButton ToggleUIName=BarrackUI" } },
            { "MainUI/btn_skill", new[] { "UIToggleButton ToggleUIName=Tactics" } },
            { "MainUI/CharactorInfo", new[] { "UIBlock", "CharactorView" } },
            { "MainUI/CharactorDetail", new[] { "UIBlock", "CharactorDetail" } },
            { "MainUI/BarrackUI", new[] { "UIBlock", "BarrackView" } },
            { "MainUI/BuddyTeamUI", new[] { "UIBlock", "BuddyTeamView" } },
            { "MainUI/TavernUI", new[] { "UIBlock", "TavernView" } },
            { "MainUI/FormationUI", new[] { "UIBlock", "FormationView" } },
            { "MainUI/PracticeUI", new[] { "UIBlock", "Practice" } },
            { "MainUI/Tactics", new[] { "UIBlock", "TacticsView" } },
            { "MainUI/UpgradeRankUI", new[] { "UIBlock", "UpgradeRankView" } },
            { "MainUI/RankTestUI", new[] { "UIBlock", "RankTestView" } },
            { "BattleScene", new[] { "BattleSceneRoot" } },
            { "BattleScene_posuichengzhan", new[] { "BattleSceneRoot" } },
        };

        public static readonly HashSet<string> ActiveAtLoad = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
        };

        public static Type FindType(string name)
        {
            foreach (var asmName in new[] { "Assembly-CSharp", "NGUI", "uScript", "Sdk", "UnityEngine" })
            {
                var asm = System.Reflection.Assembly.Load(asmName);
                var t = asm.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }

        static GameObject Root(string name, params string[] components)
        {
            var go = Host.CreatePlaceholder(name);
            AddComponents(go, components);
            return go;
        }

        static void AddComponents(GameObject go, string[] components)
        {
            foreach (var spec in components)
            {
                string[] parts = spec.Split(' ');
                var t = FindType(parts[0]);
                if (t == null) { Console.Error.WriteLine("Player: no component " + parts[0] + " in the build"); continue; }
                var c = go.AddComponent(t);
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] kv = parts[i].Split(new[] { '=' }, 2);
                    var f = t.GetField(kv[0]);
                    if (f == null) { Console.Error.WriteLine("Player: no field " + kv[0] + " in " + parts[0]); continue; }
                    f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1])
                        : Convert.ChangeType(kv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        static GameObject Child(GameObject parent, string name, params string[] components)
        {
            var go = Root(name, components);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>The boot scene: the objects BootScript and SceneManager look for.</summary>
        public static void BuildBoot()
        {
            var gui = Root("GUI", "UIRoot", "GUIRoot");
            Child(gui, "UICamera", "UnityEngine.Camera", "UICamera");
            Child(gui, "HUDCamera", "UnityEngine.Camera").tag = "HUDCamera";
            Child(gui, "FrontUI");
            Child(gui, "FrontUICamera", "UnityEngine.Camera");
            Child(gui, "CharacterHUDRoot");
            Root("Interchange");
            Root("Main Camera", "UnityEngine.Camera").tag = "MainCamera";
            // The managers wake before BootScript, which finds them in its Awake.
            Root("AudioManager", "AudioManager");
            Root("ResourceMgr", "ResourceMgr");
            Root("NetworkManager", "NetworkManager");
            Root("SceneLoading", "SceneLoading");
            Root("UIMsgCenter", "UIMsgCenter");
            Root("BootScript", "BootScript");
        }

        /// <summary>Host.SceneBuilder: creates the root of a scene the code loads.</summary>
        public static void Build(string scene)
        {
            string[] components;
            if (!Table.TryGetValue(scene, out components))
            {
                Console.Error.WriteLine("Player: scene " + scene + " is not in the scene table; loading an empty root");
                components = new string[0];
            }
            var root = Root(scene, components);
            foreach (var entry in Table.Where(e => e.Key.StartsWith(scene + "/", StringComparison.OrdinalIgnoreCase)))
            {
                var child = root.transform.Find(entry.Key.Substring(scene.Length + 1)).gameObject;
                if (!ActiveAtLoad.Contains(entry.Key)) child.SetActive(false);
                AddComponents(child, entry.Value);
            }
        }
    }
}
