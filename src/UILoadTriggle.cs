/*
 * On Awake, hands its transform to SceneManager's OnUISceneLoaded.
 */
using UnityEngine;

public class UILoadTriggle : MonoBehaviour
{
    void Awake()
    {
        Assets.Core.SceneManager.Instance.OnUISceneLoaded(transform);
    }    
}
