// Stand-in for the scenes authored in the Unity editor: the boot scene's objects and, for each scene
// the code loads, the project components its root object holds. Scene content itself is not written;
// the roots are placeholders (see UnityEngine.Host.CreatePlaceholder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // Scene name -> components of its root object, in the order they wake. A UI scene's root is
        // named after the scene and holds UILoadTriggle, which reports it to the SceneManager.
        // "Scene/child/path" -> components of an object under that root; a UI block is built inactive
        // (it wakes when it is first opened) unless the path is in ActiveAtLoad. A component may set its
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
            { "MainUI", new[] { "MainUI", "FunctionView", "UILoadTriggle" } },
            { "MainCity", new[] { "ScenePlayerRoot", "MainCityManager" } },   // the manager builds the arena champion's statue under its ArenaPlayerRoot
            // city: the player's panel (top left) and the newcomer's guide arrow
            { "MainUI/MasterInfo", new[] { "MasterInfoView" } },
            { "MainUI/TyroUI", new[] { "TyroUI" } },
            // heroes: the hero screens' blocks (the view before UIBlock: its Start runs before the block opens) and the
            // main buttons that open them
            { "MainUI/btn_character", new[] { "UIToggleButton ToggleUIName=CharactorInfo" } },
            { "MainUI/btn_team", new[] { "UIToggleButton ToggleUIName=BarrackUI" } },
            { "MainUI/btn_skill", new[] { "UIToggleButton ToggleUIName=Tactics" } },
            { "MainUI/CharactorInfo", new[] { "CharactorView", "UIBlock Opened=False" } },
            { "MainUI/btn_formation", new[] { "UIToggleButton ToggleUIName=FormationUI" } },
            { "MainUI/btn_armyrank", new[] { "UIToggleButton ToggleUIName=ArmyRankUI" } },
            { "MainUI/CharactorDetail", new[] { "CharactorDetail", "UIBlock Opened=False" } },
            { "MainUI/BarrackUI", new[] { "BarrackView", "UIBlock" } },
            { "MainUI/BuddyTeamUI", new[] { "BuddyTeamView", "UIBlock Opened=False" } },
            { "MainUI/TavernUI", new[] { "TavernView", "UIBlock" } },
            { "MainUI/FormationUI", new[] { "FormationView", "UIBlock" } },
            { "MainUI/PracticeUI", new[] { "Practice", "UIBlock Opened=False" } },
            { "MainUI/Tactics/StarManager", new[] { "StarManager" } },   // before its screen: the star map's nodes get their parts
            { "MainUI/Tactics", new[] { "TacticsView", "UIBlock" } },
            { "MainUI/UpgradeRankUI", new[] { "UpgradeRankView", "UIBlock Stack=MidCenter" } },   // one pop-up of the stack gives way
            { "MainUI/RankTestUI", new[] { "RankTestView", "UIBlock Stack=MidCenter" } },         // to the other (the exam and its steps)
            { "MainUI/ArmyRankUI", new[] { "ArmyRankView", "UIBlock" } },
            // the item screens
            { "MainUI/ItemBagUI", new[] { "ItemBagView", "UIBlock Opened=False" } },
            { "MainUI/ItemUseUI", new[] { "UIBlock", "ItemUseView" } },
            { "MainUI/EquipForge", new[] { "UIBlock", "EquipForge" } },
            { "MainUI/EquipAssemble", new[] { "UIBlock", "EquipAssemble" } },
            { "MainUI/InlayUI", new[] { "UIBlock", "InlayUI" } },
            { "MainUI/DiamondUpgradeUI", new[] { "UIBlock", "DiamondUpgradeUI" } },
            { "MainUI/SnatchingUI", new[] { "UIBlock", "SnatchingUI" } },
            { "MainUI/SoulCatch", new[] { "SoulCatchView", "UIBlock Opened=False" } },
            { "MainUI/TattooBag", new[] { "UIBlock", "TattooBagView" } },
            { "MainUI/MiracleUI", new[] { "MiracleView", "UIBlock Opened=False" } },
            { "MainUI/WingUpgradeUI", new[] { "UIBlock", "WingUpgradeView" } },
            // battle: the fight screen and the temporary role's cut-scene
            { "MainUI/FightUI", new[] { "UIBlock Stack=FullScreen", "FightView" } },   // full screen: the screen that started a fight comes back after it
            { "CG", new[] { "UILoadTriggle" } },
            { "BattleScene", new[] { "BattleSceneRoot" } },
            { "BattleScene_posuichengzhan", new[] { "BattleSceneRoot" } },
            { "BattleScene-jingjichang", new[] { "BattleSceneRoot" } },   // the Babel tower's fights
        };

        public static readonly HashSet<string> ActiveAtLoad = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "MainUI/CharactorDetail", "MainUI/PracticeUI",   // asked whether they are open before they are first opened
            "MainUI/ItemBagUI",     // authored active and closed (Opened off): its view's Start fetches the bag before the first open
            "MainUI/CharactorInfo", // awake and closed: the bag opens it first and reads its current role
            "MainUI/SoulCatch",     // awake and closed: its views find their cell tables in Start
            "MainUI/MiracleUI",     // awake and closed: its change handler is made in Start
            "MainUI/BuddyTeamUI",   // awake and closed: the formation screen opens it and reads its cells at once
        };

        // What the editor authored inside a scene beyond its root's components: wired buttons, the values set on
        // scripts. Run after the root is made, before anything wakes.
        static readonly Dictionary<string, Action<GameObject>> Content = new Dictionary<string, Action<GameObject>>(StringComparer.OrdinalIgnoreCase)
        {
            { "MainCity", QuestsCity },
            // The GUI parts PreloadState removes from the boot GUI come back with this scene; the HUD root holds the
            // characters' name and life bars.
            { "GUIPreloadScene", root =>
                {
                    var gui = GameObject.Find("/GUI");
                    Child(gui, "HUDCamera", "UnityEngine.Camera").tag = "HUDCamera";
                    Child(gui, "FrontUI");
                    Child(gui, "FrontUICamera", "UnityEngine.Camera");
                    Child(gui, "CharacterHUDRoot", "HUDRoot");
                } },
            { "LoginUI", root =>
                {
                    Tap(root, "MainLogin/StartButton", "MainLogin", "OnStartClick");
                    Tap(root, "MainLogin/ServerInfo", "MainLogin", "OnChangeServer");
                    Tap(root, "MainLogin/WelcomeInfo", "MainLogin", "OnChangeAccount");
                    Tap(root, "AccountLogin/ButtonLabel", "AccountLogin", "OnLogin");
                    Tap(root, "AccountLogin/SwichLabel", "AccountLogin", "OnSwichLogin");
                    Tap(root, "ServerList/Close", "ServerList", "OnClose");
                    // The server list's grid makes one row per server from its row prefab, in one column.
                    var grid = root.transform.Find("ServerList/Grid").GetComponent(FindType("UIItemGrid"));
                    foreach (var filled in grid.transform.Cast<Transform>().ToList()) UnityEngine.Object.DestroyImmediate(filled.gameObject);
                    Set(grid, "ItemPrefab", Resources.Load("Prefabs/UI/ServerItem"));
                    Set(grid, "MaxColumns", 1);
                    Set(grid, "MaxRows", 20);
                } },
            // The create-role stage: its camera plays the class clips; the class models are found by name.
            { "Login", root =>
                {
                    Root("Main Camera", "UnityEngine.Camera", "UnityEngine.Animation", "MotionBlur").tag = "MainCamera";
                    for (int i = 1; i <= 6; i++) Set(Child(root, "role" + i, "UnityEngine.Animation", "LoginRole").GetComponent(FindType("LoginRole")), "RoleID", i);
                } },
            { "CreateRoleUI", root =>
                {
                    var items = new List<Component>();
                    string[] cameraClips = { "denglu-camera-left", "denglu-camera-middle", "denglu-camera-right" };
                    for (int i = 0; i < 3; i++)
                    {
                        // class i+1: male role id i+1, female i+4 (ids below 4 are male)
                        var item = Child(root, "Ocupation" + (i + 1), "CreateRoleItem").GetComponent(FindType("CreateRoleItem"));
                        Set(item, "MaleRoleID", i + 1);
                        Set(item, "FemaleRoleID", i + 4);
                        Set(item, "CameraAnimName", cameraClips[i]);
                        Set(item, "MaleAppearence", "Login/role" + (i + 1));
                        Set(item, "FemaleAppearence", "Login/role" + (i + 4));
                        Set(item, "Description", "login_ocupation_" + (i + 1));
                        Set(item, "BGNormle", "cr_ocupation_norm");
                        Set(item, "BGHighLight", "cr_ocupation_hl");
                        Tap(root, item.name + "/MaleBG", item.name, "OnMaleClick");
                        Tap(root, item.name + "/FemaleBG", item.name, "OnFemaleClick");
                        items.Add(item);
                    }
                    var ui = root.GetComponent(FindType("CreateRoleUI"));
                    var array = Array.CreateInstance(FindType("CreateRoleItem"), items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    Set(ui, "RoleItems", array);
                    Tap(root, "SelectRoleUI/Random", "", "RadomName");
                    Tap(root, "SelectRoleUI/Create", "", "OnCreate");
                    Tap(root, "SelectRoleUI/Return", "", "OnReturn");
                } },
            { "CG", CGContent },
            { "BattleScene", BattleSceneContent },
            { "BattleScene_posuichengzhan", BattleSceneContent },
            { "BattleScene-jingjichang", BattleSceneContent },
            { "MainUI", root =>
                {
                    // FunctionView drives the main buttons of MainUI's own controller.
                    var view = root.GetComponent(FindType("FunctionView"));
                    var controller = root.GetComponent(FindType("MainUI")).GetType().GetField("ButtonController").GetValue(root.GetComponent(FindType("MainUI")));
                    var extra = (Component)view.GetType().GetField("btnCtl").GetValue(view);
                    if (extra != null) UnityEngine.Object.DestroyImmediate(extra.gameObject);
                    Set(view, "btnCtl", controller);
                    // The player's panel (top left): the stamina button buys stamina, the crystal icon opens Recharge.
                    Tap(root, "MasterInfo/AddSP", "MasterInfo", "AddSP");
                    Toggle(root, "MasterInfo/Crystal", "Recharge");
                    ItemsContent(root);
                    SocialContent(root);
                    QuestsContent(root);   // before the shops', which add the world map only where it is missing
                    ShopsContent(root);
                    HeroesContent(root);
                    BattleContent(root);
                    RewardsContent(root);
                    TerritoryContent(root);   // after the world map's
                    NoticesContent(root);
                    DungeonContent(root);
                } },
        };

        /// <summary>A tap on path (under root) sends method to the object at target ("" = root), as a UIButtonMessage does.</summary>
        static void Tap(GameObject root, string path, string target, string method)
        {
            var button = (UIButtonMessage)root.transform.Find(path).gameObject.AddComponent(typeof(UIButtonMessage));
            if (button.target != null) UnityEngine.Object.DestroyImmediate(button.target);   // a blank filled in for the field
            button.target = target.Length == 0 ? root : root.transform.Find(target).gameObject;
            button.functionName = method;
        }

        /// <summary>A main-UI button that opens or closes the UI block of that name (UIToggleButton).</summary>
        static void Toggle(GameObject root, string path, string block)
        {
            var button = root.transform.Find(path).gameObject.AddComponent(FindType("UIToggleButton"));
            Set(button, "ToggleUIName", block);
        }

        /// <summary>A value the editor set on a script's serialized field.</summary>
        static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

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
            var gui = Root("GUI", "UIRoot");
            gui.transform.position = new Vector3(0f, 10000f, 0f);   // the UI's world lies apart from the maps' (rays into a map miss it)
            Child(gui, "UICamera", "UnityEngine.Camera", "UICamera");
            AddComponents(gui, new[] { "GUIRoot" });   // its UICamera field is the child above
            Child(gui, "HUDCamera", "UnityEngine.Camera").tag = "HUDCamera";
            Child(gui, "FrontUI");
            Child(gui, "FrontUICamera", "UnityEngine.Camera");
            Child(gui, "CharacterHUDRoot", "HUDRoot");
            Root("Interchange");
            Root("Main Camera", "UnityEngine.Camera").tag = "MainCamera";
            // The managers wake before BootScript, which finds them in its Awake.
            Root("AudioManager", "AudioManager");
            Root("ResourceMgr", "ResourceMgr");
            Root("NetworkManager", "NetworkManager");
            Root("SceneLoading", "SceneLoading").transform.Find("RootObject/Sign/Sign1");   // the loading screen's turning sign
            var msgCenter = Root("UIMsgCenter", "UIMsgCenter");
            Tap(msgCenter, "MessageBox/BtnYes", "MessageBox", "OnButton1Click");
            Tap(msgCenter, "MessageBox/BtnNo", "MessageBox", "OnButton2Click");
            // The SDK's native side answers to this object by name; it lives as long as the game.
            Root("MelveRoMessageReceiver", "MelveRoMessageReceiver").tag = "NotDestroy";
            Root("BootScript", "BootScript");
            // The boot scene's objects live as long as the game: NotDestroyObject keeps them through level
            // loads and DestroyLevelScene spares their tag.
            foreach (var root in Host.Roots)
                if (root.tag != "MainCamera") { root.tag = "NotDestroy"; AddComponents(root, new[] { "NotDestroyObject" }); }
        }

        /// <summary>Host.PrefabBuilder: a character or monster model (RoleBaseParam.appearance, MonsterData.resPath) has its head-up anchor,
        /// where the name and life bars hang; a character model has its body (CharacterAppearance.CharacterBase,
        /// "&lt;model&gt;_base"), which is animated; the NPC bar prefab holds its bar script.</summary>
        public static void BuildPrefab(string path, GameObject prefab)
        {
            // an NPC's name bar: the bar script sits under the root that follows the NPC (the root goes with the NPC)
            if (path == "Prefabs/InteractiveBar") prefab.transform.Find("Bar").gameObject.AddComponent(FindType("InteractiveBar"));
            HudBarPrefab(path, prefab);
            if (!path.StartsWith("Prefabs/Character/") && !path.StartsWith("Prefabs/Monster/")) return;
            prefab.transform.Find("v_hud");
            if (!path.StartsWith("Prefabs/Character/")) return;
            if (path.EndsWith("_base")) prefab.GetComponent(typeof(Animation));
            else Set(prefab.GetComponent(FindType("CharacterAppearance")), "CharacterBase", path + "_base");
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
                if (entry.Value.Any(c => c.Split(' ')[0] == "UIBlock") && !ActiveAtLoad.Contains(entry.Key)) child.SetActive(false);
                AddComponents(child, entry.Value);
            }
            Action<GameObject> content;
            if (Content.TryGetValue(scene, out content)) content(root);
        }
    }
}
