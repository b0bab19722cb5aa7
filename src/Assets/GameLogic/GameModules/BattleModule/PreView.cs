/*
 * Sets up and plays a two-actor skill preview from the settings held in PreViewData. startAttack
 * decides which of leftActor and rightActor attacks and which defends, and stores them in the
 * attacker and defender fields. It then attaches an attack script component to the attacker by
 * name and sets its properties through reflection. It queues the pre and post effects on
 * OnBattleEffect components and configures the defender's onBeaten_Component. The later callbacks
 * onEffect, NotifyDefenders, DetachAttackComponent and DetachDefenderComponent read those fields,
 * so startAttack must run before any of them.
 */
using System;
using UnityEngine;
using System.Reflection;

using Assets.Core.Helper;
using Assets.Core;

namespace Assets.GameLogic.GameModules.BattleModule
{
    public class PreView
    {
        private Transform root;

        public Transform RootTranform
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// startAttack does nothing unless both actors are assigned and each has at least one child
        /// transform.
        /// </summary>
        public GameObject leftActor;
        public GameObject rightActor;
        /// <summary>
        /// Object whose OnBattleEffect holds a queued post effect, other than the attacker.
        /// setPostEffect sets it and onEffect reads it; null means onEffect spawns on the attacker
        /// only.
        /// </summary>
        private GameObject postEffectBornObj = null;

        public PreView() { }

        /// <summary>
        /// An empty movetarget makes the defender the move target. Any other value is looked up
        /// with Transform.Find under the SkillPreview object, so it can be a child path. The offset
        /// is copied in either case.
        /// </summary>
        private void setMoveParam(ref AttackerParam aParam)
        {
            string target = PreViewData.Instance.movetarget;

            aParam.offset = PreViewData.Instance.moveOffset;
            if (target == string.Empty)
            {
                aParam.Target = defender;
            }
            else
            {
                Transform obj = SkillPreview.Instance.gameObject.transform.Find(target);
                GameObject tar = obj.gameObject;
                aParam.Target = tar;
            }
        }


        /// <summary>
        /// initEffect skips silently when the object has no OnBattleEffect, so one is added first.
        /// The effect is queued on the attacker, uses the defender's "v_body" transform from
        /// WelnoRio.GetChildRecursively as its focus, and is flagged as a pre effect.
        /// </summary>
        private void setPreEffect(ref AttackerParam aParam)
        {
            if (attacker.GetComponent<OnBattleEffect>() == null)
            {
                attacker.AddComponent("OnBattleEffect");
            }
            Transform body = WelnoRio.GetChildRecursively(aParam.Defender, "v_body");
            initEffect(aParam.Attacker, PreViewData.Instance.preEffectName, PreViewData.Instance.preBindPoint, body, true);
        }

        /// <summary>
        /// postBindTarget picks the host: empty means the defender, and only when postBindPoint is
        /// non-empty. "self" means the attacker. Any other value names a child of the SkillPreview
        /// object.
        /// </summary>
        private void setPostEffect(ref AttackerParam aParam)
        {
            // Cleared first so a holder from an earlier round is not spawned again by onEffect.
            postEffectBornObj = null;
            if (defender.GetComponent<OnBattleEffect>() == null)
            {
                defender.AddComponent("OnBattleEffect");
            }
            string target = PreViewData.Instance.postBindTarget;
            if (target == string.Empty)
            {
                if (PreViewData.Instance.postBindPoint != string.Empty)
                {
                    initEffect(aParam.Defender, PreViewData.Instance.postEffectName,
                        PreViewData.Instance.postBindPoint, aParam.Defender.transform, false);
                    postEffectBornObj = aParam.Defender;
                }
            }
            else if (target == "self")
            {
                // The effect joins the attacker's own queue and leaves postEffectBornObj null, so
                // onEffect's attacker call covers it. isPreEffect is one flag per component, so
                // this true applies to every effect queued there.
                initEffect(aParam.Attacker, PreViewData.Instance.postEffectName,
                        PreViewData.Instance.postBindPoint, aParam.Defender.transform, true);
            }
            else
            {
                Transform obj = SkillPreview.Instance.gameObject.transform.Find(target);
                GameObject tar = obj.gameObject;

                if (tar.GetComponent<OnBattleEffect>() == null)
                {
                    tar.AddComponent("OnBattleEffect");
                }
                initEffect(tar, PreViewData.Instance.postEffectName, PreViewData.Instance.postBindPoint, aParam.Defender.transform, false);
                postEffectBornObj = tar;
            }
        }

        /// <summary>
        /// Adds onBeaten_Component by name if missing, then sets its properties from the attacker
        /// and the defender fields of PreViewData. Properties the component lacks are skipped by
        /// the reflection setters.
        /// </summary>
        private void initDefender()
        {
            if (defender.GetComponent("onBeaten_Component") == null)
            {
                defender.AddComponent("onBeaten_Component");
            }
            onBeaten_Component ocomp = (onBeaten_Component)defender.GetComponent("onBeaten_Component");
            if (null == ocomp)
                return;
            try
            {
                SetComponentPropValueByName(ocomp, "Attacker", attacker);
                SetComponentPropValueByName(ocomp, "ActionName", PreViewData.Instance.defenderAction);
                SetComponentPropValueByName(ocomp, "BindPoint", PreViewData.Instance.defenderBindPoint);
                SetComponentPropValueByName(ocomp, "EffectName", PreViewData.Instance.defenderEffect);
                SetComponentPropValueByName(ocomp, "EffectAnim", PreViewData.Instance.defenderEffectAnim);
                SetComponentPropValueByName(ocomp, "factor", _speedFactor);
            }
            catch (GameException e)
            {
                Debug.LogError(e.Message);
            }

        }

        /// <summary>
        /// Assigned only in startAttack; every method that reads them expects that call to have
        /// happened.
        /// </summary>
        private GameObject attacker;
        private GameObject defender;

        /// <summary>
        /// Sent as the "factor" property to both the attack component and the beaten component.
        /// </summary>
        private float _speedFactor = 1.382f;

        /// <summary>
        /// Step order matters. InitAttacker runs first and throws GameException when no
        /// AnimationEventHandler is found. That exception is not caught here, so the effects and
        /// the defender setup are then skipped.
        /// </summary>
        public void startAttack()
        {

            AttackerParam aParam = new AttackerParam();

            if (leftActor != null && leftActor.transform.childCount > 0
                && rightActor != null && rightActor.transform.childCount > 0)
            {

                // For example, with isLeftAttack true, leftActor attacks rightActor; with false,
                // the roles swap.
                if (PreViewData.Instance.isLeftAttack)
                {
                    attacker = leftActor;
                    defender = rightActor;
                }
                else
                {
                    attacker = rightActor;
                    defender = leftActor;
                }

                aParam.Attacker = attacker;
                aParam.Defender = defender;
                aParam.actionName = PreViewData.Instance.actionName;


                // aParam is a struct, so it is passed by ref; that way the Target and offset
                // written inside setMoveParam remain in the copy that InitAttacker receives.
                setMoveParam(ref aParam);


                // DetachAttackComponent picks the name to remove from the same flag, so changing
                // isLongAttack between the two calls leaves the added component in place.
                if (PreViewData.Instance.isLongAttack)
                {
                    aParam.scriptName = "longrangeattack_Component";
                }
                else
                {
                    aParam.scriptName = "shortattack_Component";
                }

                InitAttacker(aParam);
                setPreEffect(ref aParam);
                setPostEffect(ref aParam);
                initDefender();
            }
        }


        /// <summary>
        /// Type.GetProperty looks up a public property by its exact name and returns null when none
        /// exists.
        /// </summary>
        private PropertyInfo GetPropertyInfoByName(Component comp, string PropName)
        {
            Type mType = comp.GetType();
            PropertyInfo lPropertyInfo = mType.GetProperty(PropName);

            return lPropertyInfo;
        }

        //GameObject
        protected void SetComponentPropValueByName(Component comp, string PropName, GameObject propValue)
        {
            // Every overload follows this pattern: a missing property is ignored without error.
            // Which overload runs depends on the static type of the argument, so _speedFactor
            // takes the float overload.
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as GameObject, null);
            }

        }
        //Vector3
        protected void SetComponentPropValueByName(Component comp, string PropName, Vector3 propValue)
        {
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as Vector3?, null);
            }

        }
        //string
        protected void SetComponentPropValueByName(Component comp, string PropName, string propValue)
        {
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as string, null);
            }

        }
        //bool
        protected void SetComponentPropValueByName(Component comp, string PropName, bool propValue)
        {
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as bool?, null);
            }
        }
        //int
        protected void SetComponentPropValueByName(Component comp, string PropName, int propValue)
        {
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as int?, null);
            }
        }
        //float
        protected void SetComponentPropValueByName(Component comp, string PropName, float propValue)
        {
            PropertyInfo lPropertyInfo = GetPropertyInfoByName(comp, PropName);

            if (lPropertyInfo != null)
            {
                lPropertyInfo.SetValue(comp, propValue as float?, null);
            }
        }
        /// <summary>
        /// Adds the script component by name if it is absent. It then finds the
        /// AnimationEventHandler on an "Appearance" descendant, or on the actor itself when there
        /// is none, and marks it as attacking before setting the component's properties.
        /// </summary>
        public void InitAttacker(AttackerParam aParam)
        {
            Debug.Log("Round Running...");
            string ComponentName = aParam.scriptName;
            GameObject affA = aParam.Attacker;
            if (affA.GetComponent(ComponentName) == null)
            {
                affA.AddComponent(ComponentName);
            }


            Transform app = WelnoRio.GetChildRecursively(affA, "Appearance");
            AnimationEventHandler ah = null;
            if (app == null)
            {
                ah = affA.GetComponent<AnimationEventHandler>();
            }
            else
            {
                ah = app.gameObject.GetComponent<AnimationEventHandler>();
            }
            if (ah == null)
            {
                // Thrown before any property is set, so no partial configuration is left behind.
                throw new GameException("Can't get AnimationEventHandler");
            }
            ah.IsAttack = true;

            // Fetched again so that comp refers to the existing component or the one just added.
            Component comp = affA.GetComponent(ComponentName);

            try
            {
                SetComponentPropValueByName(comp, "Defender", aParam.Defender);
                SetComponentPropValueByName(comp, "Target", aParam.Target);
                SetComponentPropValueByName(comp, "actionName", aParam.actionName);
                SetComponentPropValueByName(comp, "offset", aParam.offset);
                SetComponentPropValueByName(comp, "factor", _speedFactor);
            }
            catch (GameException e)
            {
                Debug.LogError(e.Message);
            }

        }


        /// <summary>
        /// Turns go toward the defender and loops its "ready" animation, then removes the attack
        /// script and "uScript_Global". Transform.Find looks only at direct children (or a path),
        /// so "Appearance" must be found that way here, unlike the search in InitAttacker.
        /// </summary>
        public void DetachAttackComponent(GameObject go)
        {
            Debug.Log("Detach Attack Component is preview");
            go.transform.LookAt(defender.transform);

            GameObject affAp = go.transform.Find("Appearance").gameObject;
            affAp.animation.CrossFade("ready");
            affAp.animation.wrapMode = WrapMode.Loop;

            if (PreViewData.Instance.isLongAttack)
            {
                DetachScriptComponent(go, "longrangeattack_Component");
            }
            else
            {
                DetachScriptComponent(go, "shortattack_Component");
            }

            DetachScriptComponent(go, "uScript_Global");
        }

        /// <summary>
        /// Mirrors DetachAttackComponent for the defender, but leaves onBeaten_Component attached.
        /// </summary>
        public void DetachDefenderComponent()
        {
            defender.transform.LookAt(attacker.transform);
            GameObject defApp = defender.transform.Find("Appearance").gameObject;
            defApp.animation.CrossFade("ready");
            defApp.animation.wrapMode = WrapMode.Loop;
        }
        /// <summary>
        /// Does nothing if the host is null or lacks the component; Unity's Object.Destroy takes
        /// effect at the end of the frame.
        /// </summary>
        public void DetachScriptComponent(GameObject hostObject, string ScriptName)
        {
            if (hostObject != null)
            {
                Component comp = hostObject.GetComponent(ScriptName);
                if (comp != null)
                {
                    UnityEngine.Object.Destroy(comp);
                    comp = null;
                }
            }
        }
        /// <summary>
        /// Uses the direct "Appearance" child when present and go otherwise, and throws when
        /// neither carries the handler. OnBattleEffect.Awake calls this outside battle mode.
        /// </summary>
        public AnimationEventHandler getAnimationEventHandler(GameObject go)
        {
            Transform app = go.transform.Find("Appearance");
            GameObject appgo = null;
            AnimationEventHandler aeh = null;
            if (null == app)
            {
                appgo = go;
            }
            else
            {
                appgo = app.gameObject;
            }
            if (appgo != null)
            {
                aeh = appgo.GetComponent<AnimationEventHandler>();
                if (null == aeh)
                {
                    throw new GameException("The AnimationEventHandler component is not found.");
                }
            }
            return aeh;
        }

        /// <summary>
        /// go must already carry OnBattleEffect, and a null or empty effectName queues nothing.
        /// isPreEffect is written on every call, so the last call decides the flag for all effects
        /// queued on that component.
        /// </summary>
        public void initEffect(GameObject go, string effectName, string bindPoint, Transform focus, bool isPreEffect = false)
        {
            OnBattleEffect obec = go.GetComponent<OnBattleEffect>();
            if (obec != null && effectName != null && effectName != String.Empty)
            {
                effectParam eparam = new effectParam();
                eparam._effectName = effectName;
                eparam._bindPoint = bindPoint;
                eparam._focus = focus;

                obec.addEffect(eparam);
                obec.isPreEffect = isPreEffect;
            }
        }

        /// <summary>
        /// Each spawnEffect call spawns at most one effect: one for the attacker and one for the
        /// post effect holder, if any.
        /// </summary>
        public void onEffect()
        {
            startEffect(attacker, true);
            if (postEffectBornObj != null)
            {
                startEffect(postEffectBornObj, false);
            }
        }

        /// <summary>
        /// Returns false without spawning when go is null or has no OnBattleEffect.
        /// </summary>
        private bool startEffect(GameObject go, bool isAttack)
        {
            bool ret = false;
            if (go == null)
                return ret;
            OnBattleEffect obec = go.GetComponent<OnBattleEffect>();
            if (obec == null)
                return ret;

            obec.spawnEffect();
            ret = true;
            return ret;
        }

        /// <summary>
        /// DontRequireReceiver means no error is raised when nothing on the defender handles
        /// "CustomEvent".
        /// </summary>
        public void NotifyDefenders(uScriptCustomEvent.CustomEventData cEventdata)
        {
            defender.SendMessage("CustomEvent", cEventdata, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// A value type: copies are independent. This is why startAttack passes it by ref to the
    /// setters that fill it in.
    /// </summary>
    public struct AttackerParam
    {
        public string scriptName
        {
            get;
            set;
        }
        public GameObject Attacker
        {
            get;
            set;
        }

        public GameObject Defender
        {
            get;
            set;
        }

        public string actionName
        {
            get;
            set;
        }

        public GameObject Target
        {
            get;
            set;
        }

        public Vector3 offset
        {
            get;
            set;
        }

        public string skillName
        {
            get;
            set;
        }

        public string angryAction
        {
            get;
            set;
        }

        public string angryEffect
        {
            get;
            set;
        }

        public string angryBindPoint
        {
            get;
            set;
        }
    }

    public struct DefenderParam
    {
        public GameObject Defender
        {
            get;
            set;
        }

        public GameObject Attacker
        {
            get;
            set;
        }

        public int HitType
        {
            get;
            set;
        }

        public int HitValue
        {
            get;
            set;
        }

        public string effectName
        {
            get;
            set;
        }

        public string EffectAnim
        {
            get;
            set;
        }

        public string scriptName
        {
            get;
            set;
        }
        public string bindPoint
        {
            get;
            set;
        }
    }

}
