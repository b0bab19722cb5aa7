/*
 * Process-wide registry of live AnimationLoader components, filled and emptied by their Awake and
 * OnDestroy, that passes LoadAllAni and DestroyAni on to every registered loader.
 */
using System.Collections.Generic;
using UnityEngine;
public class AnimationMgr
{
    List<AnimationLoader> loaders = new List<AnimationLoader>();
    public static AnimationMgr instance = new AnimationMgr();
    public AnimationMgr()
    {
    }

    public void RegisterAniLoader(AnimationLoader loader)
    {
        loaders.Add(loader);
    }
    public void UnRegiesterAniLoader(AnimationLoader loader)
    {
        loaders.Remove(loader);
    }
    public void UnloadAni()
    {
        foreach(AnimationLoader loader in loaders)
        {
            // Because AnimationLoader is a UnityEngine.Object, this comparison uses Unity's
            // overloaded operator and also skips destroyed loaders.
            if(null != loader)
            {
                loader.DestroyAni();
            }
        }
    }

    public void LoadAllAni()
    {
        foreach (AnimationLoader loader in loaders)
        {
            if (null != loader)
            {
                loader.LoadAllAni();
            }
        }
    }
}
