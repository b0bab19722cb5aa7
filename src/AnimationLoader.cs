/*
 * A component that keeps a table of animation names and resource paths and adds the matching clips
 * to its GameObject's legacy Animation component when they are needed. It registers with the
 * AnimationMgr singleton in Awake and unregisters in OnDestroy, so the manager can load or strip
 * clips across all live loaders. If the current state is named "BattleState" at Awake, every
 * listed clip is loaded at once. Otherwise LoadAni loads one clip by name, and DestroyAni removes
 * every clip except a fixed set of names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One inspector-editable entry that pairs the name a clip is registered under on the Animation
/// component with the path passed to ResourceMgr.Load.
/// </summary>
[Serializable]
public class AniMap
{
    public string strAniName;
    public string strResPath;
}

public class AnimationLoader: MonoBehaviour {

    /// <summary>
    /// LookupAniResPath and LoadAllAni both read every element up to ani.Length.
    /// </summary>
    public AniMap[] ani = new AniMap[10];

    void Start()
    {

    }
    /// <summary>
    /// Registering in Awake makes the loader known to AnimationMgr before any Start runs; in battle
    /// every clip is loaded at once instead of waiting for LoadAni calls.
    /// </summary>
    void Awake()
    {
        AnimationMgr.instance.RegisterAniLoader(this); // 动画管理
        if (Assets.Core.StateManager.Instance.CurrentState().Name() == "BattleState")
        {
            LoadAllAni();
        }
    }

    void OnDestroy()
    {
        AnimationMgr.instance.UnRegiesterAniLoader(this); // 动画管理
    }

    /// <summary>
    /// Linear scan that returns the path of the first entry whose name matches, or null when no
    /// entry does; LoadAni treats null as not listed and does nothing.
    /// </summary>
    public string LookupAniResPath(string strName)
    {
        string strPath = null;
        for (int i = 0; i < ani.Length; i++)
        {
            if (ani[i].strAniName == strName)
            {
                strPath = ani[i].strResPath;
                break;
            }
        }
        return strPath;
    }

    public void LoadAllAni()
    {
        if (null != gameObject && null != gameObject.animation)
        {
            for (int i = 0; i < ani.Length; i++)
            {
                // An existing AnimationState means a clip with that name is already on the
                // component, so the entry is skipped rather than added a second time.
                AnimationState aniState = gameObject.animation[ani[i].strAniName];
                if (null != aniState)
                {
                    continue;
                }
                else if (ani[i].strResPath == string.Empty || ani[i].strAniName == string.Empty)
                {
                    continue;
                }
                else
                {
                    // The load result is cast with as, so a resource that is not an AnimationClip
                    // reaches AddClip as null.
                    AnimationClip clip = ResourceMgr.Load(ani[i].strResPath) as AnimationClip;
                    gameObject.animation.AddClip(clip, ani[i].strAniName);
                }
            }


        }
    }

    /// <summary>
    /// Loads one clip by name; nothing happens when the name is not listed in ani, when the clip is
    /// already on the component, or when its listed path is empty.
    /// </summary>
    public void LoadAni(string aniName)
    {
        string strPath = LookupAniResPath(aniName);
        if (null != strPath && null != gameObject && null != gameObject.animation)
        {
            AnimationState aniState = gameObject.animation[aniName];
            if (null != aniState )
            {
                return;
            }
            else if(strPath == string.Empty)
            {
                return;
            }
            else
            {
                AnimationClip clip = ResourceMgr.Load(strPath) as AnimationClip;
                gameObject.animation.AddClip(clip, aniName);
            }
        }
    }

    public void DestroyAni()
    {
        if(null != gameObject && null != gameObject.animation)
        {
            // Names are collected first and removed after the enumeration, so the Animation
            // component is not changed while it is being enumerated.
            List<string> aniNameList = new List<string>();
            foreach (AnimationState aniState in gameObject.animation)
            { 
                if(null == aniState)
                {
                    continue;
                }
                else if(null == aniState.clip)
                {
                    continue;
                }
                else
                {
                    string name = aniState.clip.name;
                    // Clips with these names stay on the component; every other clip with a
                    // non-null clip is removed.
                    if(name == "run" || name == "walk" || name == "attack01" 
                        || name == "ready" || name == "stand" || name == "male-zs")
                    {
                        continue;
                    }

                    aniNameList.Add(name);
                }
            }

            foreach (string name in aniNameList)
            {
                gameObject.animation.RemoveClip(name);
            }
        }
    }

}
