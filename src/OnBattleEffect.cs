/*
 * Queues effect descriptions on an actor and spawns them one per spawnEffect call, cycling an
 * index through the actor's attack points. Awake gets the AnimationEventHandler, from FightBase in
 * battle mode or from the preview otherwise, and caches its attack points. spawnEffect picks an
 * effect and a spawn position from the index and the isPreEffect flag. It then instantiates the
 * effect, parents it, and points motion effects at their focus. Update and reset return the index
 * to zero.
 */
using System;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;

public class OnBattleEffect : MonoBehaviour
{

    /// <summary>
    /// Holds at most one entry for each pair of effect name and bind point.
    /// </summary>
    private List<effectParam> effectParamList = new List<effectParam>();
    private bool _isPreEffect = false;

    public bool isPreEffect
    {
        get { return _isPreEffect; }
        set { _isPreEffect = value; }
    }

    /// <summary>
    /// Filled once in Awake; attackCount caches its size as a byte and nextPointIdx walks through
    /// it.
    /// </summary>
    List<Transform> weaponPoint = new List<Transform>();
    byte attackCount = 0;
    byte nextPointIdx = 0;
    AnimationEventHandler aeh = null;
    /// <summary>
    /// Resets the cycle index even when the entry turns out to be a duplicate and is not added.
    /// </summary>
    public void addEffect(effectParam eparam)
    {
        nextPointIdx = 0;
        bool bFlag = false;
        for (int i = 0; i < effectParamList.Count; i++)
        {
            effectParam aparam = effectParamList[i];
            if (aparam._effectName == eparam._effectName
                && aparam._bindPoint == eparam._bindPoint)
            {
                bFlag = true;
                break;
            }
        }
        if (!bFlag)
        {
            effectParamList.Add(eparam);
        }
    }

    public void clear()
    {
        effectParamList.Clear();
    }

    /// <summary>
    /// In preview mode PreView.getAnimationEventHandler throws when no handler exists, and that
    /// exception propagates out of Awake.
    /// </summary>
    void Awake()
    {
        if (Module<BattleModule>.Instance != null)
        {
		
            FightBase fb = gameObject.GetComponent<FightBase>();
            if (fb != null)
            {
                aeh = fb.getAnimationEventHandler();
            }
        }
        else
        {
            aeh = SkillPreview.Instance.preView.getAnimationEventHandler(this.gameObject);
        }
		
        if (aeh != null)
        {
            aeh.getAttackPoint(ref weaponPoint);
        }
        attackCount = (byte)weaponPoint.Count;
    }

    /// <summary>
    /// Wraps the index once it reaches attackCount. With attackCount 0 this resets it to zero every
    /// frame.
    /// </summary>
    void Update()
    {
        if (nextPointIdx >= attackCount)
        {
            nextPointIdx = 0;
        }
    }

    /// <summary>
    /// When the queue holds at least attackCount entries, the index chooses the entry; otherwise
    /// entry 0 is always used. For example, with 2 attack points and 2 effects, calls spawn effect
    /// 0, then effect 1. A third call before Update wraps the index finds index 2 ≥ 2, resets it
    /// and spawns nothing.
    /// </summary>
    public void spawnEffect()
    {
        if (effectParamList.Count <= 0)
            return;
			
        effectParam  param = effectParamList[0];
        if (effectParamList.Count >= attackCount)
        {
            if (nextPointIdx >= effectParamList.Count)
            {
                nextPointIdx = 0;
                return;
            }
            param = effectParamList[nextPointIdx];
        }
        Vector3 pos = this.gameObject.transform.position;
        Transform aeh_t = null;
        // Effects that are not pre effects go to the named bind point, or to the object itself
        // when there is no handler.
        if (!_isPreEffect)
        {
            if (aeh != null)
            {
                aeh_t = aeh.getBindPointbyName(param._bindPoint);
            }
            else
            {
                aeh_t = transform;
            }
        }
        else
        {
            // Pre effects go to the object itself with no attack points, to the named bind point
            // with one, and otherwise to the bind point under the current weapon point, with the
            // handler's point as a fallback.
            if (attackCount <= 0)
            {
                aeh_t = this.gameObject.transform;
            }
            else if (attackCount == 1 && aeh != null)
            {
                aeh_t = aeh.getBindPointbyName(param._bindPoint);
            }
            else if (nextPointIdx < weaponPoint.Count)
            {
                aeh_t = WelnoRio.GetChildRecursively(weaponPoint[nextPointIdx].gameObject, param._bindPoint);
                if (aeh_t == null && aeh != null)
                {
                    aeh_t = aeh.getBindPointbyName(param._bindPoint);
                }
            }
            else
            {
                nextPointIdx = 0;
            }
        }
        // Without a bind transform the effect spawns at the object's own position.
        if (aeh_t != null)
            pos = aeh_t.position;

        GameObject effect = null;
        Debug.Log(param._effectName);
        try
        {
            Debug.Log(param._effectName);
            // Battle mode loads through BattleModule; the preview loads through ResourceMgr.
            if (Module<BattleModule>.Instance != null)
            {
                GameObject resobj = Module<BattleModule>.Instance.LoadEffect(param._effectName);
                effect = GameObject.Instantiate(resobj, pos, Quaternion.identity) as GameObject;
            }
            else
            {
                effect = GameObject.Instantiate(ResourceMgr.Load(param._effectName), pos, Quaternion.identity) as GameObject;
            }
        }
        catch (GameException e)
        {
            Debug.Log(e.Message);
        }
        if (effect != null)
        {
			if (Module<BattleModule>.Instance != null){
            Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(effect, "Show");
			}
			
            // Only effects that carry EffectControlBase are parented, and they default to this
            // object when no bind transform was found.
            EffectControlBase ec = effect.GetComponent<EffectControlBase>();
            if (ec != null)
            {
                if (aeh_t == null)
                    aeh_t = gameObject.transform;
                effect.transform.parent = aeh_t;
                effect.transform.localRotation = Quaternion.identity;
                ec.Host = gameObject;
                ec.SkillResult = param.fsr;
            }
            EffectMotionControl em = ec as EffectMotionControl;
            if (em != null)
            {
                effect.transform.position = pos;
                em.end = param._focus;
            }
            // Effects flagged inWorld keep the spawn pose but are detached again right after
            // setup.
            if (ec != null && ec.inWorld)
            {
                effect.transform.parent = null;
            }
        }
        // Advances even when the instantiation failed, so the next call moves to the next point.
        nextPointIdx++;
    }

    public void reset()
    {
        nextPointIdx = 0;
    }
}
