/*
 * On Awake, reports this object's position to the city player manager as the master spawn point,
 * provided the main city module exists.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.MainCityModule;

public class MasterSpawnPoint : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        if (Assets.Core.Module<MainCityModule>.Instance != null)
        {
            Assets.Core.Module<MainCityModule>.Instance.PlayerMgr.MasterSpawnPoint = this.transform.position;
        }
    }
}
