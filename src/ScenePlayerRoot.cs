/*
 * On Awake, hands this transform to the city module's player manager as its scene root, if the
 * module exists.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.MainCityModule;

public class ScenePlayerRoot : MonoBehaviour {
	void Awake () {
        if (Module<Assets.GameLogic.GameModules.MainCityModule.MainCityModule>.Instance != null)
        {
            Module<Assets.GameLogic.GameModules.MainCityModule.MainCityModule>.Instance.PlayerMgr.PlayerSceneRoot = transform;
        }
    }
}
