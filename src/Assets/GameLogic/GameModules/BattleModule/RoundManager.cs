using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using CProto;

namespace Assets.GameLogic.GameModules.BattleModule
{
    /// <summary>
    /// Plays one skill action: the attacker's graph component (skillData.resPath), one onBeaten
    /// graph per defender, the hits on the defenders, and the round's end once the defenders'
    /// reactions are over.
    /// </summary>
    public class RoundManager
    {
        AttackerParam _attacker;
        List<DefenderParam> _defenders = new List<DefenderParam>();
        bool _beatenFinished = true;

        public bool BeatenFinished
        {
            get { return _beatenFinished; }
            set { _beatenFinished = value; }
        }

        /// <summary>
        /// Adds the attack graph to the attacker and hands it the skill's parameters by property
        /// name, as the skill preview does; a graph without a property skips it.
        /// </summary>
        public void InitAttacker(AttackerParam aParam)
        {
            _attacker = aParam;
            BattleModule battle = Module<BattleModule>.Instance;
            battle.attackEnd = false;

            GameObject attacker = aParam.Attacker;
            if (attacker.GetComponent(aParam.scriptName) == null)
            {
                attacker.AddComponent(aParam.scriptName);
            }
            AnimationEventHandler aeh = attacker.GetComponent<FightBase>().getAnimationEventHandler();
            aeh.IsAttack = true;
            aeh.IsNotified = false;

            Component comp = attacker.GetComponent(aParam.scriptName);
            SetProperty(comp, "Defender", aParam.Defender);
            SetProperty(comp, "Target", aParam.Target);
            SetProperty(comp, "actionName", aParam.actionName);
            SetProperty(comp, "offset", aParam.offset);
            SetProperty(comp, "AngryAction", aParam.angryAction);
            SetProperty(comp, "AngryEffect", aParam.angryEffect);
            SetProperty(comp, "AngryBindPoint", aParam.angryBindPoint);
            SetProperty(comp, "factor", battle.speedFactor);
        }

        /// <summary>
        /// The first defender of an action clears the list left by the previous one. Its onBeaten
        /// graph is added now, so it listens before the hit arrives.
        /// </summary>
        public void InitDefender(DefenderParam dParam)
        {
            BattleModule battle = Module<BattleModule>.Instance;
            if (battle.ActionMgr.UnHandleSkillResult.Count <= 1)
            {
                _defenders.Clear();
            }
            _defenders.Add(dParam);
            battle.beatenEnd = false;

            GameObject defender = dParam.Defender;
            if (defender.GetComponent(dParam.scriptName) == null)
            {
                defender.AddComponent(dParam.scriptName);
            }
            Component comp = defender.GetComponent(dParam.scriptName);
            string action = "hit";
            if (dParam.HitType == (int)CONSTANT.FIGHT_HIT_RESULT_DODGE)
                action = "dodge";
            else if (dParam.HitType == (int)CONSTANT.FIGHT_HIT_RESULT_BLOCK)
                action = "block";
            SetProperty(comp, "Attacker", dParam.Attacker);
            SetProperty(comp, "ActionName", action);
            SetProperty(comp, "BindPoint", dParam.bindPoint);
            SetProperty(comp, "EffectName", dParam.effectName);
            SetProperty(comp, "EffectAnim", dParam.EffectAnim);
            SetProperty(comp, "Round", battle.ActionMgr.CurrentAction);
            SetProperty(comp, "factor", battle.speedFactor);
        }

        /// <summary>
        /// The hit moment (the attack clip's hit point or a hitting effect): every defender hears
        /// it and takes its result.
        /// </summary>
        public void NotifyDefenders(uScriptCustomEvent.CustomEventData cEventData)
        {
            if (_attacker.Attacker != null)
            {
                _attacker.Attacker.GetComponent<FightBase>().getAnimationEventHandler().IsNotified = true;
            }
            List<FightSkillResult> results = Module<BattleModule>.Instance.ActionMgr.UnHandleSkillResult;
            for (int i = 0; i < _defenders.Count; i++)
            {
                GameObject defender = _defenders[i].Defender;
                defender.SendMessage("CustomEvent", cEventData, SendMessageOptions.DontRequireReceiver);
                if (i < results.Count)
                {
                    doResultInDefender(defender, results[i], SkillEffectType.SKILL_EFFECT_TYPE_HIT);
                }
            }
        }

        /// <summary>
        /// Sets the defender's HP to the result's and shows the change above it.
        /// </summary>
        public void doResultInDefender(GameObject defender, FightSkillResult fsr, SkillEffectType type)
        {
            if (defender == null || fsr == null)
                return;
            FightBase fb = defender.GetComponent<FightBase>();
            if (fb == null)
                return;
            fb.getAnimationEventHandler().IsAttacked = true;
            int diff = fb.setFighterHP(fsr.nResultHP);
            fb.updateBar();
            fb.refreshBattleUI();

            CharactorTextHUD textHUD = defender.GetComponent<CharactorTextHUD>();
            if (textHUD != null && textHUD.Hud != null && fsr.bHitResult != (byte)CONSTANT.FIGHT_HIT_RESULT_DODGE)
            {
                if (fsr.bHitResult == 6)
                    textHUD.Hud.AddHeal(diff);
                else
                    textHUD.Hud.AddHit(diff);
            }
        }

        /// <summary>
        /// The attack graph sent OnAttackOver. An attack clip that has no hit point has not reached
        /// the defenders yet; they are hit now.
        /// </summary>
        public void AttackFinished(GameObject attacker)
        {
            FightBase fb = attacker.GetComponent<FightBase>();
            AnimationEventHandler aeh = fb.getAnimationEventHandler();
            if (!aeh.IsNotified)
            {
                NotifyDefenders(new uScriptCustomEvent.CustomEventData("OnHit", null, attacker));
            }
            aeh.IsAttack = false;
            fb.detachAttackScript();
            Module<BattleModule>.Instance.attackEnd = true;
        }

        /// <summary>
        /// The defenders' reactions are over: their onBeaten graphs go and the round may end.
        /// </summary>
        public void DefendFinished()
        {
            FightActionManager actionMgr = Module<BattleModule>.Instance.ActionMgr;
            foreach (FightSkillResult fsr in actionMgr.UnHandleSkillResult)
            {
                actionMgr.detachBeatenScript(fsr.bTargetPos);
            }
            _beatenFinished = true;
        }

        static void SetProperty(Component comp, string name, object value)
        {
            if (comp == null)
                return;
            PropertyInfo info = comp.GetType().GetProperty(name);
            if (info != null)
            {
                info.SetValue(comp, value, null);
            }
        }
    }
}
