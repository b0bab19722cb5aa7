/*
 * Switches between a checker scene and a battle scene that are both loaded, by turning objects on
 * and off instead of reloading. An instance holds the scene names and direction of one switch, and
 * BeginQuickLoad carries it out. Each side keeps its own lighting and fog because BeginQuickLoad
 * moves those values between RenderSettings and the LinkMap on the checker root.
 * OnBattleSceneloaded writes LinkMap.curBattleMap, and InQuickLoadPattern reads it, so the quick
 * path is recognised only after that call.
 */
using System;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.Core.Helper;
using CProto;
using UnityEngine;

public class BattlePreloader
{
    /// <summary>
    /// Name of the checker root that is looked up when going from battle to checker. When going the
    /// other way, it is the battle name that is compared with LinkMap.defaultBattleMap.
    /// </summary>
    private string _sceneName;
    /// <summary>
    /// Name of the root of the checker scene being left when entering battle. Its LinkMap receives
    /// the saved lighting.
    /// </summary>
    private string _oldScene;
    private SCENETYPE _stFrom;
    private SCENETYPE _stTo;

    private SWITCHSCENETYPE _switchType;

    public BattlePreloader(string sceneName, string oldScene, SCENETYPE stFrom, SCENETYPE stTo, SWITCHSCENETYPE switchType)
    {
        _sceneName = sceneName;
        _oldScene = oldScene;
        _stFrom = stFrom;
        _stTo = stTo;
        _switchType = switchType;
    }

    public static void InitBattleSceneMap()
    {
    }

    /// <summary>
    /// Acts only for battle loads. It calls WelnoRio.SetAllChildrenActive with true on /BattleRoot,
    /// then with false on its SceneRoot.
    /// </summary>
    public void OnSceneloaded(string sceneName, SCENETYPE stTo)
    {
        if(stTo == SCENETYPE.ST_BATTLE)
        {
            GameObject bg = GameObject.Find("/BattleRoot");
            if (bg != null)
            {
                WelnoRio.SetAllChildrenActive(bg, true);
                GameObject bs = GameObject.Find("/BattleRoot/BattleScene/SceneRoot");
                if(bs != null)
                {
                    WelnoRio.SetAllChildrenActive(bs, false);
                }
            }
        }
    }

    /// <summary>
    /// Pairs the checker with a battle by storing battleName in the LinkMap.curBattleMap of the
    /// checker root. After this, InQuickLoadPattern(checkerName) returns true.
    /// </summary>
    public void OnBattleSceneloaded(string checkerName, string battleName)
    {
        GameObject bg = GameObject.Find("/BattleRoot");
        if (bg != null)
        {
            WelnoRio.SetAllChildrenActive(bg, false);
        }

        GameObject go = GameObject.Find("/" + checkerName);
        LinkMap lm = go.GetComponent<LinkMap>();
        if (lm != null)
        {
            lm.curBattleMap = battleName;
        }
    }

    /// <summary>
    /// Destroys the carrier of a newly added event when both modules exist and the parent of
    /// DungeonModule's EventRoot is a checker root in the quick-load pattern.
    /// </summary>
    public static void OnAddLinkEvent(TraverseEvent evt)
    {
        if ((BattleModule.Instance != null) && (DungeonModule.Instance != null))
        {
            Transform parent = DungeonModule.Instance.EventRoot;
            if ((parent != null) && (parent.parent != null) && (InQuickLoadPattern(parent.parent.gameObject.name)))
            {
                evt.Event.DestroyCarrier();
            }
        }
    }

    /// <summary>
    /// Returns true only when the named root exists, has a LinkMap, and its curBattleMap is neither
    /// null nor empty. If strBattleScene is given, it must also equal defaultBattleMap, not
    /// curBattleMap. For example, curBattleMap "B1", defaultBattleMap "B2" and strBattleScene "B1"
    /// give false.
    /// </summary>
    public static bool InQuickLoadPattern(string strCheckerSceneName, string strBattleScene = null)
    {
        bool bFlag = false;
        GameObject go = GameObject.Find("/" + strCheckerSceneName);
        if (go != null)
        {
            LinkMap lm = go.GetComponent<LinkMap>();
            if ((lm != null) && (lm.curBattleMap != string.Empty) && (lm.curBattleMap != null))
            {
                if (strBattleScene != null)
                {
                    if (strBattleScene == lm.defaultBattleMap)
                    {
                        bFlag = true;
                    }
                }
                else
                {
                    bFlag = true;
                }
            }
        }
        return bFlag;
    }

    /// <summary>
    /// The two directions are checked against distinct values, so at most one branch runs. Any
    /// other switch type does nothing here.
    /// </summary>
    public void BeginQuickLoad()
    {
        // Battle to checker: remove the battle actors, hide the battle tree, and restore the
        // checker's lighting, camera and events.
        if(_switchType == SWITCHSCENETYPE.SCT_BATTLE_CHECKER)
        {
            GameObject bsr = GameObject.Find("/BattleRoot/BattleScene/SceneRoot");
            if (bsr != null)
            {
                // Passing true includes inactive children, so hidden actors are removed as well.
                // Destroy takes effect at the end of the frame.
                CharacterController[] ccs = bsr.GetComponentsInChildren<CharacterController>(true);
                foreach (CharacterController cc in ccs)
                {
                    UnityEngine.Object.Destroy(cc.gameObject);
                }

                SimplePlayer[] sps = bsr.GetComponentsInChildren<SimplePlayer>(true);
                foreach (SimplePlayer sp in sps)
                {
                    UnityEngine.Object.Destroy(sp.gameObject);
                }
            }


            GameObject bg = GameObject.Find("/BattleRoot");
            if (bg != null)
            {
                WelnoRio.SetAllChildrenActive(bg, false);
            }

            GameObject go = GameObject.Find("/" + _sceneName);
            if (go != null)
            {
                LinkMap lm = go.GetComponent<LinkMap>();
                // Restores the values that the checker-to-battle branch below saved into this
                // LinkMap.
                RenderSettings.ambientLight = lm.ambientLight;
                RenderSettings.flareStrength = lm.flareStrength;
                RenderSettings.fog = lm.fog;
                RenderSettings.fogColor = lm.fogColor;
                RenderSettings.fogDensity = lm.fogDensity;
                RenderSettings.fogEndDistance = lm.fogEndDistance;
                RenderSettings.fogMode = lm.fogMode;
                RenderSettings.fogStartDistance = lm.fogStartDistance;
                RenderSettings.haloStrength = lm.haloStrength;


                // Only the first direct child named "Main Camera" is reactivated. Deeper
                // descendants with that name are not searched.
                foreach (Transform child in go.transform)
                {
                    if (child.gameObject.name == "Main Camera")
                    {
                        child.gameObject.SetActiveRecursively(true);
                        break;
                    }
                }
            }

            GameObject hoverCam = GameObject.Find("/" + _sceneName + "/HoverTeam/Camera");
            if (hoverCam != null)
            {
                hoverCam.camera.enabled = true;
            }

            GameObject evr = GameObject.Find("/" + _sceneName + "/EventRoot");
            if (evr != null)
            {
                // Without the includeInactive flag, only TraverseEvent components on active
                // objects are found and re-enabled.
                TraverseEvent[] evts = evr.GetComponentsInChildren<TraverseEvent>();
                foreach (TraverseEvent evt in evts)
                {
                    evt.enabled = true;
                }
            }
        }
        // Checker to battle: show the battle tree, save the checker's lighting, apply the battle
        // lighting, and shut down the checker's camera, checker object and events.
        if(_switchType == SWITCHSCENETYPE.SCT_CHECKER_BATTLE)
        {
            GameObject bg = GameObject.Find("/BattleRoot");
            if (bg != null)
            {
                bg.transform.localPosition = new Vector3(0, 100, 0);
                WelnoRio.SetAllChildrenActive(bg, true);
                BattleOptimization bo = bg.GetComponentInChildren<BattleOptimization>();
                if (bo != null)
                {
                    bo.BeginSwitch();
                }
            }

            GameObject bs = GameObject.Find("/BattleRoot/BattleScene/SceneRoot");
            if (bs != null)
            {
                WelnoRio.SetAllChildrenActive(bs, false);
            }

            GameObject go = GameObject.Find("/" + _oldScene);
            if (go != null)
            {
                LinkMap lm = go.GetComponent<LinkMap>();
                // This save has to come before the overwrite below. Otherwise the checker's own
                // lighting is lost, and the return branch would restore the battle lighting
                // instead.
                lm.ambientLight = RenderSettings.ambientLight;
                lm.flareStrength = RenderSettings.flareStrength;
                lm.fog = RenderSettings.fog;
                lm.fogColor = RenderSettings.fogColor;
                lm.fogDensity = RenderSettings.fogDensity;
                lm.fogEndDistance = RenderSettings.fogEndDistance;
                lm.fogMode = RenderSettings.fogMode;
                lm.fogStartDistance = RenderSettings.fogStartDistance;
                lm.haloStrength = RenderSettings.haloStrength;

                // The battle lighting is looked up by the checker scene's name, not the battle
                // name. If there is no entry, RenderSettings keeps its current values.
                BattleSceneLoadingData bsld = SceneLoading.Instance.GetBattleSceneData(_oldScene);
                if (bsld != null)
                {
                    RenderSettings.ambientLight = bsld.ambientLight;
                    RenderSettings.flareStrength = bsld.flareStrength;
                    RenderSettings.fog = bsld.fog;
                    RenderSettings.fogColor = bsld.fogColor;
                    RenderSettings.fogDensity = bsld.fogDensity;
                    RenderSettings.fogEndDistance = bsld.fogEndDistance;
                    RenderSettings.fogMode = bsld.fogMode;
                    RenderSettings.fogStartDistance = bsld.fogStartDistance;
                    RenderSettings.haloStrength = bsld.haloStrength;
                }
            }

            GameObject cho = GameObject.Find("/" + _oldScene + "/Checker");
            if (cho != null)
            {
                // The checker object is destroyed rather than hidden, and the return branch does
                // not recreate it.
                UnityEngine.Object.Destroy(cho);
            }


            GameObject mc = GameObject.Find("/" + _oldScene + "/Main Camera");
            if (mc != null)
            {
                mc.SetActiveRecursively(false);
            }

            GameObject hoverCam = GameObject.Find("/" + _oldScene + "/HoverTeam/Camera");
            if (hoverCam != null)
            {
                hoverCam.camera.enabled = false;
            }

            GameObject evr = GameObject.Find("/" + _oldScene + "/EventRoot");
            if (evr != null)
            {
                MonsterEvent[] mes = evr.GetComponentsInChildren<MonsterEvent>();
                
                TraverseEvent[] tes = evr.GetComponentsInChildren<TraverseEvent>();
                foreach (TraverseEvent te in tes)
                {
                    te.Event.DestroyCarrier();
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when the switch can take the quick path. For battle to checker, the
    /// target checker must be in the quick-load pattern. For checker to battle, the old checker
    /// must be in it and _sceneName must equal its defaultBattleMap. Every other switch type
    /// returns true.
    /// </summary>
    public bool CheckerBattlePass()
    {
        if (_switchType == SWITCHSCENETYPE.SCT_BATTLE_CHECKER)
        {
            if (!InQuickLoadPattern(_sceneName))
            {
                return true;
            }
            return false;
        }
        else if(_switchType == SWITCHSCENETYPE.SCT_CHECKER_BATTLE)
        {
            if (!InQuickLoadPattern(_oldScene, _sceneName))
            {
                return true;
            }
            return false;
        }
        return true;
    }
}
