/*
 * Queues fight actions decoded from server message 13026 and plays them one at a time through a
 * cursor, _currentAction. BeginFight reads the action at the cursor. A skill action sets
 * BattleModule.curSkillData and waits until the attacker is idle. It then builds attacker and
 * defender parameters, queues their effects and hands both to the round manager. Buff removal,
 * buff addition and unknown action types are applied at once, advance the cursor and set
 * beatenEnd. Effects are queued per host object in _effectHostList and spawned together by
 * onEffect. Flags for the shared effect and the camera closeup are reset at the start of every
 * BeginFight.
 */
using System;
using System.Collections.Generic;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using UnityEngine;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.DataModule;
using CProto;
using Assets.Core;

namespace Assets.GameLogic.GameModules.BattleModule
{
    /// <summary>
    /// Carries one queued effect to OnBattleEffect.addEffect: the resource name, the bind point
    /// name, the transform to focus on, and the skill result. The skill result is null for effects
    /// queued on the attacker.
    /// </summary>
    public class effectParam
    {
        public string _effectName;
        public string _bindPoint;
        public Transform _focus;
        public FightSkillResult fsr;
        public bool closeup;
    }
    public class FightActionManager
    {
        /// <summary>
        /// Registered in the constructor and unregistered in Dispose; both calls pass
        /// OnNotifyFightAction, so they refer to the same handler.
        /// </summary>
        const int BATTLE_ACTION_MSG = 13026;

        /// <summary>
        /// Actions are appended in arrival order. _currentAction indexes into this list, and a
        /// cursor equal to Count means every action has been played.
        /// </summary>
        List<FightAction> _actionList = new List<FightAction>();
        /// <summary>
        /// Names of the six row anchor objects. initDefenderEffect builds the same names from a
        /// "left-" or "right-" prefix and a row, and startSceneEffect searches them in this order.
        /// </summary>
        string[] effect_node = { "left-front", "left-middle", "left-back", "right-front", "right-middle", "right-back" };
        /// <summary>
        /// Set once the shared "core" or row effect of the current action has been queued, so later
        /// defenders of the same action do not queue it again.
        /// </summary>
        bool effect_init = false;
        /// <summary>
        /// Set by calcSkillCloseup when the closeup roll succeeds. finalInitAttackerParam only
        /// drives the closeup camera while it is true.
        /// </summary>
        bool closeup_init = false;
        /// <summary>
        /// Speed factor saved by calcSkillCloseup just before it raises the speed; restoreSpeed
        /// writes this value back.
        /// </summary>
        float _backSpeed = 0F;

        public bool Close_init
        {
            get { return closeup_init; }
        }

        public void restoreSpeed()
        {
            Module<BattleModule>.Instance.speedFactor = _backSpeed;
        }

        int _currentAction = 0;
        public int CurrentAction
        {
            get { return _currentAction; }
            set { _currentAction = value; }
        }

        uint _attackerPos = 0;
        public uint AttackerPos
        {
            get { return _attackerPos; }
        }

        List<FightSkillResult> _skillResultList = new List<FightSkillResult>();
        public List<FightSkillResult> UnHandleSkillResult
        {
            get { return _skillResultList; }
        }

        List<GameObject> _effectHostList = new List<GameObject>();
        
        public FightActionManager()
        {
            // The handler appends to _actionList, so actions can arrive while earlier ones are
            // still being played.
            GameOnlineManager.MainConnection.RegisterMsg(BATTLE_ACTION_MSG, OnNotifyFightAction);
        }
        
        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg(BATTLE_ACTION_MSG, OnNotifyFightAction);
        }

        /// <summary>
        /// Decodes the whole message from offset 0 up to msgLen and appends every action to the
        /// queue. The cursor is not reset, so new actions play after the ones already queued.
        /// </summary>
        public void OnNotifyFightAction(ref Byte[] data, Int32 msgLen)
        {
            CMD_FIGHT_ACTIONSC fa = new CMD_FIGHT_ACTIONSC();
            fa.Decode(ref data, 0, msgLen);

            foreach (FightAction action in fa.astActionList)
            {
                _actionList.Add(action);
            }

            SpyBehavior.PostBehavior("ReceivedActionsBattle", string.Empty, string.Empty);
        }

        /// <summary>
        /// Returns null only for an empty queue. With a non-empty queue the cursor must be below
        /// Count, so callers check isActionEnd first.
        /// </summary>
        public FightAction getCurrentFightAction()
        {
            FightAction action = null;

            if (_actionList.Count > 0)
                action = _actionList[_currentAction];

            return action;
        }

        public int getFightActionCount()
        {
            return _actionList.Count;
        }

        /// <summary>
        /// Also true for an empty queue, because the cursor starts at 0 and Count is 0.
        /// </summary>
        public bool isActionEnd()
        {
            if (_currentAction >= _actionList.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the cursor to the end so that isActionEnd reports true and the remaining queued
        /// actions are skipped.
        /// </summary>
        public void endFightAction()
        {
            Module<BattleModule>.Instance.RoundMgr.BeatenFinished = true;
            _currentAction = _actionList.Count;
        }

        /// <summary>
        /// Reads curSkillData, which BeginFight sets just before calling this, and throws
        /// GameException when it is null. skillName is filled only for skillType 2 or higher; lower
        /// types leave the default value.
        /// </summary>
        public AttackerParam InitAttackerParam(uint attackerPos)
        {
            SkillData skillData = Module<BattleModule>.Instance.curSkillData;

            if (null == skillData)
                throw new GameException("skill data is not found.");

            AttackerParam aParam = new AttackerParam();

            aParam.Attacker = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(attackerPos);
            aParam.scriptName = skillData.resPath;
            aParam.actionName = skillData.actionName;

            if (skillData.skillType >= 2)
            {
                aParam.skillName = skillData.name;
            }

            aParam.angryEffect = skillData.angryEffect;
            aParam.angryBindPoint = skillData.angryBindPoint;
            aParam.angryAction = skillData.angryAction;
            

            // Clears effects still pending on the attacker, so onEffect will not spawn anything
            // left over from the previous action.
            OnBattleEffect _beatefeffect = aParam.Attacker.GetComponent<OnBattleEffect>();
            if (_beatefeffect != null)
            {
                _beatefeffect.clear();
            }

            return aParam;
        }

        /// <summary>
        /// Chooses where the attacker moves from skillData.moveType. Type 0 stays in place, type 1
        /// moves to a named stage anchor, and type 2 moves to the defender's position object with a
        /// side-dependent offset. Any other moveType leaves Target and offset as they were.
        /// </summary>
        protected void setAttackerOffset(ref AttackerParam aParam, uint defenderPos, SkillData skillData)
        {
            FightParam fp = Module<BattleModule>.Instance.PlayerMgr.getFightParambyObject(aParam.Attacker) as FightParam;
            GameObject target = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(defenderPos);

            if (null == fp)
                throw new GameException("the FightParam is not found.");

            if (0 == skillData.moveType) // 不需要移动
            {
                aParam.offset = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
                aParam.Target = null;
            }
            else if (1 == skillData.moveType)//目标方向
            {

                if (skillData.useRange == 5)
                {
                    // Only for useRange 5 does the anchor depend on the defender's column. For
                    // example, defenderPos 3 gives 0 and "in", 5 gives 2 and "out", and 4 gives 1
                    // and "center".
                    uint mod = defenderPos % 3;
                    if (mod == 0)
                    {
                        aParam.Target = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("in");
                    }
                    else if (mod == 2)
                    {
                        aParam.Target = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("out");
                    }
                    else
                    {
                        aParam.Target = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("center");
                    }
                }
                else
                {
                    aParam.Target = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("center");
                }
                aParam.offset= new UnityEngine.Vector3(0f, 0f, 0f);
            }
            else if (2 == skillData.moveType) //目标的背面
            {
                // Without a FightBase on the target, Target keeps its previous value and only the
                // offset is set.
                FightBase fb = target.GetComponent<FightBase>();
                if (fb != null)
                {
                    aParam.Target = fb.getPositionObject();
                }
                // Positions 0 to 8 and 9 and up are the two sides. The X offset is mirrored
                // between them, so the attacker ends up on the far side of the target from either
                // team.
                if (defenderPos >= 9)
                { 
                    aParam.offset = new UnityEngine.Vector3(fp.offsetX, fp.offsetY, fp.offsetZ);
                }
                else
                {
                    aParam.offset = new UnityEngine.Vector3(-fp.offsetX, fp.offsetY, fp.offsetZ);
                }
               
            }
        }

        /// <summary>
        /// Runs once per skill action, after all results, with the last target position. It sets
        /// the defender, movement and attacker-side effects, and for targets at 9 and up it may run
        /// the closeup camera. Finally it passes the parameters to RoundMgr.InitAttacker. It
        /// returns before that call when the defender has no FightBase, or when neither a host
        /// effect nor a host bind point is set and the attacker has no FightBase.
        /// </summary>
        public void finalInitAttackerParam(AttackerParam aParam, uint defenderPos)
        {
            SkillData skillData = Module<BattleModule>.Instance.curSkillData;

            if (null == skillData)
                throw new GameException("the skill Data  is not found.");

            aParam.Defender = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(defenderPos);
            setAttackerOffset(ref aParam, defenderPos, skillData);

            var targetBaseInfo = aParam.Defender.GetComponent<FightBase>();
            if (targetBaseInfo == null) return;
            
            AnimationEventHandler targeteventHandler = targetBaseInfo.getAnimationEventHandler();

            // The effects are focused on the defender's "v_body" bind point, or on its root
            // transform when that point is missing.
            UnityEngine.Transform bindPoint_Node = targeteventHandler.getBindPointbyName("v_body");
            if (null == bindPoint_Node)
                bindPoint_Node = aParam.Defender.transform;

            if (skillData.hostBindPoint == string.Empty && skillData.hostEffect == string.Empty)
            {
                // With no host effect configured, the attacker's animation handler is set to
                // IsEmit instead of having an effect queued.
                FightBase fb = aParam.Attacker.GetComponent<FightBase>();
                if (null == fb)
                    return ;
                AnimationEventHandler eventhandler = fb.getAnimationEventHandler();
                eventhandler.IsEmit = true;
            }
            else if (skillData.hostBindPoint != null && skillData.hostEffect != (string.Empty))
            {
                // Reached when at least one of hostEffect and hostBindPoint is non-empty. A set
                // bind point with an empty effect name queues nothing, because initEffect skips
                // empty names. The effect is queued as a pre-effect on the attacker.
                initEffect(aParam.Attacker, skillData.hostEffect, skillData.hostBindPoint,null, bindPoint_Node, true);
            }

            // A "self" skill puts its target effect on the attacker. InitDefenderParam skips the
            // shared effect for "self", so this is the only place it is queued.
            if (skillData.targetObj == "self" && skillData.targetEffect != string.Empty && skillData.targetBindPoint != string.Empty)
            {
                initEffect(aParam.Attacker, skillData.targetEffect, skillData.targetBindPoint,null, bindPoint_Node, true);
            }

            // The closeup runs only for defenders at position 9 or higher and only when
            // calcSkillCloseup succeeded for this action.
            if (defenderPos >= 9 && closeup_init == true)
            {
                var camera = Module<BattleModule>.Instance.mainCamera;
                if (camera != null)
                {
                    aParam.Attacker.transform.LookAt(aParam.Defender.transform);
                    BattleCameraController cameraController = camera.GetComponent<BattleCameraController>();
                    cameraController.closeup(skillData.closeup);
                    var  isLeftTeam = defenderPos >= 9 ? false : true;
                    cameraController.focusCamera(aParam.Attacker, isLeftTeam);

                    var defenderGo = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(defenderPos);
                    cameraController.setTarget(defenderGo);
                }   
            }
            

            // The parameters are handed over only after Defender, Target, offset and the attacker
            // effects are all set.
            Module<BattleModule>.Instance.RoundMgr.InitAttacker(aParam);
            Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(aParam.Attacker, "Show");


        }

        /// <summary>
        /// Queues the skill's target effect once per action on a shared host object. For "core" the
        /// host is the object named "4" or "13", depending on the defender's side. Otherwise it is
        /// the row anchor for the defender's side and row. An OnBattleEffect is added to the host
        /// when it is missing, so initEffect has a component to queue on.
        /// </summary>
        public void initDefenderEffect(SkillData data, DefenderParam dParam, FightSkillResult fsr)
        {
            if (data.targetObj == "core")      //目标身后
            {
                GameObject pos = null ;
                // Defenders below 9 use the object "4", and defenders at 9 or higher use "13".
                if (fsr.bTargetPos < 9)
                {
                    pos = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("4");
                }
                else
                {
                    pos = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName("13");
                }
                if (null != pos && null == pos.GetComponent<OnBattleEffect>())
                {
                    pos.AddComponent<OnBattleEffect>();
                }
                if (data.targetEffect != null)
                {
                    initEffect(pos , data.targetEffect, data.targetBindPoint,fsr, dParam.Defender.transform);
                    _effectHostList.Add(pos);
                }
            }   
            else                                    //目标
            {
                GameObject targetRow = null;

                // For example, bTargetPos 13 gives "left-" and 13 % 9 = 4, which selects
                // "left-middle". bTargetPos 2 gives "right-" with remainder 2, which selects
                // "right-front".
                string name = fsr.bTargetPos < 9 ? "right-" : "left-";
                uint remainder = (uint)(fsr.bTargetPos % 9);
                if (remainder < 3)
                {
                    targetRow = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName(name + "front");
                }
                else if (remainder < 6)
                {
                    targetRow = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName(name + "middle");
                }
                else
                {
                    targetRow = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName(name + "back");
                }

                if (null != targetRow && null == targetRow.GetComponent<OnBattleEffect>())
                {
                    targetRow.AddComponent<OnBattleEffect>();
                }
                if (data.targetEffect != null)
                {
                    initEffect(targetRow , data.targetEffect, data.targetBindPoint,fsr, dParam.Defender.transform);
                    _effectHostList.Add(targetRow);
                }
            }
            // Set even when targetEffect is null, so the shared host is considered only for the
            // first defender of each action.
            effect_init = true;
        }

        /// <summary>
        /// Builds the defender parameters for one skill result and hands them to the round manager.
        /// It throws when there is no current skill data, or when the defender is already at 0 HP
        /// or below. The defender is moved to the "Show" layer before the death check. An empty or
        /// null targetObj puts the effect on the defender itself. "self" is left to
        /// finalInitAttackerParam, and any other value uses the shared host, which is queued once
        /// per action.
        /// </summary>
        public void InitDefenderParam(FightSkillResult fsr, GameObject attakcer)
        {
            SkillData data = Module<BattleModule>.Instance.curSkillData;
            if (null == data)
                throw new GameException("the skill Data is not found.");

            DefenderParam dParam = new DefenderParam();

            dParam.Defender = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(fsr.bTargetPos);
            dParam.HitType = fsr.bHitResult;
            dParam.HitValue = fsr.nResultHP;
            dParam.scriptName = "onBeaten_Component";
            dParam.Attacker = attakcer;

            Module<BattleModule>.Instance.PlayerMgr.changeGameObjectLayer(dParam.Defender, "Show");
            FightBase fb = dParam.Defender.GetComponent<FightBase>();
            if (null != fb && fb.CurrentHP <= 0)
            {
                string strError = string.Format("The {0} Defender is dead.", fsr.bTargetPos);
                throw new GameException(strError);
            }

            Module<BattleModule>.Instance.PlayerMgr.setHurtEffectParam(ref dParam);

            // Clears effects still pending on this defender from an earlier action, before new
            // ones are queued.
            OnBattleEffect _beatefeffect = dParam.Defender.GetComponent<OnBattleEffect>();
            if (_beatefeffect != null)
            {
                _beatefeffect.clear();
            }
            if (data.targetObj == string.Empty || data.targetObj == null)
            {
                // For hit result 6, a fixed effect resource is queued at the "v_body" bind point
                // instead of the skill's own target effect.
                if (fsr.bHitResult != 6)
                {
                    if (data.targetEffect != string.Empty)
                    {
                        initEffect(dParam.Defender, data.targetEffect, data.targetBindPoint, fsr,  dParam.Defender.transform);
                        _effectHostList.Add(dParam.Defender);
                    }
                }
                else
                {
                    initEffect(dParam.Defender, "Prefabs/Effect/Ritual/zhiliao_001", "v_body", fsr, dParam.Defender.transform);

                    // The defender is appended only when it is not yet in the host list, so
                    // repeated results of this kind on one defender are spawned once by onEffect.
                    bool Contain_Huifu_Flag = false;
                    foreach (var obj in _effectHostList)
                    {
                        if (obj == dParam.Defender)
                        {
                            Contain_Huifu_Flag = true;
                        }
                    }
                    if (Contain_Huifu_Flag == false)
                    {
                        _effectHostList.Add(dParam.Defender);
                    }
                }

            }
            else if (data.targetObj != "self" && effect_init == false)
            {
                initDefenderEffect(data, dParam, fsr);
            }

            Module<BattleModule>.Instance.RoundMgr.InitDefender(dParam);

            // The defender's anger is updated from the result after the round manager has received
            // the parameters.
            Module<BattleModule>.Instance.PlayerMgr.setAngerbyID(fsr.bTargetPos, fsr.dwAnger);

            
        }

        /// <summary>
        /// The result is recorded in the list exposed as UnHandleSkillResult before the defender is
        /// built. That list is cleared at the start of each skill action.
        /// </summary>
        public void handleSkillResult(FightSkillResult fsr, AttackerParam aParam)
        {

            _skillResultList.Add(fsr);
            InitDefenderParam(fsr, aParam.Attacker);
        }

        /// <summary>
        /// Queues an effect only when the host already has an OnBattleEffect and the name is
        /// neither null nor empty; otherwise nothing happens. isPreEffect is overwritten by each
        /// call, so the last effect queued on a host decides the flag.
        /// </summary>
        public void initEffect(GameObject go, string effectName, string bindPoint, FightSkillResult fsr, Transform focus, bool isPreEffect = false)
        {
            OnBattleEffect _beatefeffect = go.GetComponent<OnBattleEffect>();
            if (null != _beatefeffect && effectName != null && effectName != (string.Empty))
            {
                effectParam param = new effectParam();
                param._effectName = effectName;
                param._bindPoint = bindPoint;
                param._focus = focus;
                param.fsr = fsr;

                _beatefeffect.addEffect(param);
                _beatefeffect.isPreEffect = isPreEffect;
            }
        }

        /// <summary>
        /// Returns true only when the attacker's "Appearance" child has an AnimationEventHandler
        /// that is not attacking and the attacker carries no onBeaten_Component. A missing attacker
        /// object yields false. A missing "Appearance" child throws GameException. The residue
        /// attack count is reset on every check, including checks that return false.
        /// </summary>
        protected bool isAttackerReady()
        {
            bool bStart = false;//是否开始动作
            GameObject attacker = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(_attackerPos);
            if (attacker != null)
            {
                var appearance = WelnoRio.GetChildRecursively(attacker, "Appearance");
                if (appearance != null)
                {
                    var eventHanlder = appearance.gameObject.GetComponent<AnimationEventHandler>();
                    if (eventHanlder != null)
                    {
                        bStart = !eventHanlder.IsAttack;

                        eventHanlder.resetResidueAttackCount();
                    }
                    var avatarBeatenInfo = attacker.GetComponent<onBeaten_Component>();
                    if (avatarBeatenInfo != null)
                    {
                        bStart = false;
                    }
                }
                else
                {
                    string strError = string.Format("The {0} Attacker is Dead", _attackerPos);
                    throw new GameException(strError);
                }
            }
            return bStart;
        }

        /// <summary>
        /// Returns true only when a skill action has started. In that case the cursor stays put,
        /// because only the buff and unknown branches advance it here. Layers and the per-action
        /// effect and closeup flags are reset before the type is examined.
        /// </summary>
        public bool BeginFight()
        {
            FightAction action = getCurrentFightAction();

            Module<BattleModule>.Instance.PlayerMgr.resetAllLayer();
            effect_init = false;
            closeup_init = false;

            if (action.bActionType == 1)//技能
            {
                FightSkillAction skillAction = action.skillAction as FightSkillAction;
                // The skill id is narrowed to short for the lookup, and the result becomes the
                // curSkillData that the Init methods read.
                Module<BattleModule>.Instance.curSkillData = Module<SkillDataManager>.Instance.GetSkillData((short)skillAction.wSkillID);
                _attackerPos = skillAction.bAttackerPos;

                // When this returns false the action is retried on a later call with the cursor
                // left unchanged.
                if (isAttackerReady() == false)
                    return false;

                // Must run before finalInitAttackerParam, which reads closeup_init, and only once
                // the attacker is ready, so a retry neither saves the raised speed nor keeps it.
                calcSkillCloseup(Module<BattleModule>.Instance.curSkillData);

                Module<BattleModule>.Instance.RoundMgr.BeatenFinished = false;
                // Cleared only for skill actions and only after the attacker is ready, so results
                // from a retried action are not recorded twice.
                _skillResultList.Clear();

                AttackerParam aParam = InitAttackerParam(_attackerPos);
                Module<BattleModule>.Instance.PlayerMgr.setAngerbyID(_attackerPos, skillAction.dwAnger);
                Module<BattleModule>.Instance.PlayerMgr.updateBar(aParam.Attacker);
                // Stays -1 when no result has type 1 or 2. finalInitAttackerParam is then skipped,
                // so RoundMgr.InitAttacker is not called for this action. For results [skill on
                // 10, buff on 3], targetPos ends at 3.
                int targetPos = -1;
                for (int i = 0; i < skillAction.resultList_arraylen; i++)
                {
                    FightResult fightResult = skillAction.resultList[i];
                    // Type 1 is a skill result and type 2 a buff result; results of any other type
                    // are ignored.
                    if (fightResult.bResultType == 1)
                    {
                        targetPos = fightResult.skillResult.bTargetPos;
                        this.handleSkillResult(fightResult.skillResult, aParam);
                    }
                    else if (fightResult.bResultType == 2)
                    {
                        targetPos = fightResult.BuffResult.bTargetPos;
                        GameObject target = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID((uint)targetPos);
                        // Buff results within a skill apply HP and anger at once and use the
                        // default delayed buff.
                        addBufftoTarget(target, fightResult.BuffResult.wBuffID, (int)fightResult.BuffResult.dwHP, (int)fightResult.BuffResult.dwAngry);
                    }
                }

                //最终数据初始化
                if (targetPos != -1)
                {
                    // The camera target and offset come from the last result's target, skill or buff.
                    finalInitAttackerParam(aParam, (uint)targetPos);
                } 
            }
            else if (action.bActionType == 2)//BUFF删除
            {
                FightDelBuffAction delBuffAction = (FightDelBuffAction)action.delBuffAction;

                GameObject obj = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(delBuffAction.bPlayPos);

                if (obj != null)
                {
                    // The component is looked up by its type name; a missing BuffManager means
                    // there is nothing to remove.
                    BuffManager buffManager = obj.GetComponent("BuffManager") as BuffManager;
                    if (buffManager != null)
                    {
                        buffManager.delBuff(delBuffAction.wBuffID);
                    }
                }

                // Only buff removal clears RoundStart; the other non-skill branches leave it
                // unchanged.
                Module<BattleModule>.Instance.RoundStart = false;
                _currentAction += 1;

                Module<BattleModule>.Instance.beatenEnd = true;

                return false;
            }
            else if (action.bActionType == 3)//BUFF增加
            {
                FightBuffAction buffAction = (FightBuffAction)action.buffAction;
                GameObject target = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(buffAction.bPlayerPos);

                if (target != null)
                {
                    // A standalone buff action applies HP with no anger change and without delay.
                    addBufftoTarget(target, buffAction.wBuffID, (int)buffAction.dwHP, 0, false);
                }

                Module<BattleModule>.Instance.beatenEnd = true;
                _currentAction += 1;

                return false;
            }
            else
            {
                Module<BattleModule>.Instance.beatenEnd = true;
                _currentAction += 1;

                return false;
            }
            return true;
        }

        /// <summary>
        /// A BuffManager is added when missing, even for targets that then receive nothing. The HP
        /// change, the MP change and the buff are applied only while the target's CurrentHP is
        /// above 0. A null target returns without any change.
        /// </summary>
        public void addBufftoTarget(GameObject target, int BuffID, int dwHP, int dwAngry = 0,bool delay = true)
        {
            if (target == null)
            {
                return;
            }
            if (target.GetComponent("BuffManager") == null)
            {
                target.AddComponent("BuffManager");
            }
            BuffManager buffManager = target.GetComponent("BuffManager") as BuffManager;
            FightBase fb = target.GetComponent("FightBase") as FightBase;
            if (fb.CurrentHP > 0)
            {
                fb.calcDefenderHP(dwHP);
                fb.calcMP(dwAngry);
                buffManager.addBuff(BuffID, dwHP, delay);
            }
        }

        /// <summary>
        /// Detaches the beaten script through FightBase when one is present, and always resets the
        /// fighter slot for that position afterwards.
        /// </summary>
        public void detachBeatenScript(uint pos)
        {
            GameObject defender = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(pos);
            FightBase fb = defender.GetComponent("FightBase") as FightBase;

            if (fb != null)
                fb.detachBeatenScript();
            
            Module<BattleModule>.Instance.PlayerMgr.ResetFighter(pos);
        }

        /// <summary>
        /// Spawns whatever effects are queued on the object. It returns false only for a null
        /// object or one without an OnBattleEffect, and true otherwise, even if nothing was queued.
        /// </summary>
        bool startEffect(GameObject go, bool isAttack)
        {
            bool bfind = false;

            if (go == null)
            {
                return bfind;
            }

            OnBattleEffect _beatefeffect = go.GetComponent<OnBattleEffect>();
            if (null == _beatefeffect)
            {
                return bfind;
            }
            _beatefeffect.spawnEffect();
            bfind = true;
            return bfind;
        }
        bool startEffect(uint pos, bool isAttack)
        {
            GameObject target = Module<BattleModule>.Instance.PlayerMgr.GetGameObjectByID(pos);

            return startEffect(target, isAttack);
        }

        /// <summary>
        /// Stops at the first row anchor in effect_node order that carries an OnBattleEffect and
        /// spawns only there.
        /// </summary>
        bool startSceneEffect()
        {
            bool bfind = false;

            foreach (string name in effect_node)
            {
                GameObject targetRow = Module<BattleModule>.Instance.PlayerMgr.getGameObjectByName(name);

                if (targetRow != null)
                {
                    bool bSuccess = startEffect(targetRow, false);
                    if (bSuccess)
                    {
                        bfind = true;
                        break;
                    }
                }
            }
            return bfind;
        }

        /// <summary>
        /// Spawns the queued effects on every listed host in insertion order, then empties the
        /// list. A host listed twice has spawnEffect called twice.
        /// </summary>
        public void onEffect()
        {
            for (int i = 0; i < _effectHostList.Count; i++)
            {
                GameObject obj = _effectHostList[i];
                startEffect(obj, false);
            }
            _effectHostList.Clear();

        }

        /// <summary>
        /// Rolls for a camera closeup only when the skill has a closeup value and HpShowType is 0.
        /// On success it saves the current speed factor into _backSpeed and sets the speed to
        /// 1.382.
        /// </summary>
        protected void calcSkillCloseup(SkillData data)
        {
            if (data.closeup != 0 && Module<BattleModule>.Instance.HpShowType == 0)
            {

                Player master = Module<CharacterManager>.Instance.MasterPlayer();
                // The chance in percent is 500 divided by the level, clamped to 1..100. For
                // example, a level of 10 gives 50%. With no master or a level of 0 it is 100%.
                int value = master != null && master.GetAttribute(CONSTANT.LIFEATT_LEVEL) > 0 ? 500 / (int)master.GetAttribute(CONSTANT.LIFEATT_LEVEL) : 100;
                // Levels above 500 give 0 by integer division, which is raised to 1%; for example,
                // level 600 gives 500 / 600 = 0 and then 1.
                if (value < 1)
                    value = 1;

                if (value > 100)
                    value = 100;

                // A master with the temporary-role attribute set to 1 always gets 100%.
                if (master != null && master.GetAttribute(CONSTANT.LIFEATT_IS_TEMP_ROLE) == 1)
                {
                    value = 100;
                }
                // Integer Random.Range excludes the upper bound, so j is 0 to 99. A value of 100
                // always succeeds, and a value of 1 succeeds only when j is 0.
                int j = UnityEngine.Random.Range(0, 100);
                if (j < value)
                {
                    closeup_init = true;
                    _backSpeed = Module<BattleModule>.Instance.speedFactor;
                    Module<BattleModule>.Instance.speedFactor = 1.382f;
                }
            }

        }
    }
}
