/*
 * Takes named custom events from uScript and moves the battle forward at attack end, hit end,
 * attack animation start and end, and anger end. The attack-end and hit-end events go to
 * BattleModule when an instance exists. Otherwise they go to SkillPreview, which removes the
 * attached components instead. The hit-end event advances the action counter only when its payload
 * matches the current action index, so an event for any other index is ignored.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;

public class FightEventHandler : MonoBehaviour 
{
	public void CustomEvent (uScriptCustomEvent.CustomEventData cEventData)
	{
		if(cEventData.EventName == "OnAttackOver")
		{
			Debug.Log("Attack is over");
			GameObject gObject = cEventData.EventData as GameObject;
			if(null != gObject)	
			{
				if(Module<BattleModule>.Instance != null)
				{
					// The payload is the attacker object, passed on so the round manager can
					// finish that attack.
					Module<BattleModule>.Instance.RoundMgr.AttackFinished(gObject);
				}
				else
				{
					//技能预览
					SkillPreview.Instance.preView.DetachAttackComponent(gObject);
				}
			}
		}
		else if(cEventData.EventName == "onBeatenOver")
		{
			object eventData = cEventData.EventData;
			if(null != eventData)
			{
				if(Module<BattleModule>.Instance != null)
				{
					// Convert.ToInt32 throws if the payload cannot become an integer. Matching
					// CurrentAction and then incrementing it means each action's hit end is
					// handled only once; a repeat with the same index no longer matches.
					int idx = System.Convert.ToInt32(eventData);
					if(idx == Module<BattleModule>.Instance.ActionMgr.CurrentAction)
					{
						Module<BattleModule>.Instance.RoundMgr.DefendFinished();	//挨打结束
						Module<BattleModule>.Instance.PlayerMgr.resetAnimationEventHandler();
						Module<BattleModule>.Instance.beatenEnd = true;
						Module<BattleModule>.Instance.attackEnd = true;
						// When Close_init is set, the main camera is reactivated and reset and the
						// action speed is restored, all before the counter advances.
						if(Module<BattleModule>.Instance.ActionMgr.Close_init)
						{
							Module<BattleModule>.Instance.mainCamera.SetActiveRecursively(true);
							BattleCameraController bcc = Module<BattleModule>.Instance.mainCamera.GetComponent<BattleCameraController>();
							bcc.resetCamera();
							Module<BattleModule>.Instance.ActionMgr.restoreSpeed();
						}
						Module<BattleModule>.Instance.ActionMgr.CurrentAction ++;
					}
				}
				else
				{	
					//技能预览
					SkillPreview.Instance.preView.DetachDefenderComponent();
				}
			}
		}
		else if(cEventData.EventName == "onStartPlayAttack")
		{
			GameObject gObject = cEventData.EventData as GameObject;
			if(null != gObject)
			{	
				Transform child = gObject.transform.Find("Appearance");
				GameObject goAppearance = null;
				// Falls back to the event object itself when it has no Appearance child.
				if(null == child)
				{
					goAppearance = gObject as GameObject;
				}
				else
				{
					goAppearance = ((Transform)child).gameObject;
				}
				if(null != goAppearance)
				{
					AnimationEventHandler handler = goAppearance.GetComponent<AnimationEventHandler>();
					if(null == handler)
					{
						throw new GameException("The AnimationEventHandler component is not found.");
					}
					
					// The attacker's trail follows the handler's IsEmit flag; onEndPlayAttack
					// later clears both the trail and IsEmit.
					bool isEmit = handler.IsEmit;
					FightBase fightbase = gObject.GetComponent<FightBase>();
					if(null != fightbase)
					{
						fightbase.setMeleeWeaponTrail(isEmit);							//默认不开启攻击者武器拖尾效果
					}
				}
				
				//开启镜头移动
				if(null != Module<BattleModule>.Instance)
				{
					SkillData skillData = Module<BattleModule>.Instance.curSkillData;
					// A closeup value of 0 leaves the camera alone; any other value except 3 stops
					// the camera controller's update.
					if(Module<BattleModule>.Instance.curSkillData.closeup!=0)
					{
						GameObject mainCamare = Module<BattleModule>.Instance.mainCamera;
						BattleCameraController bcc = mainCamare.GetComponent<BattleCameraController>();
						if(skillData.closeup!=3)
						{
							bcc.stopUpdate();
						}
					}	
				}
			}
		}
		else if(cEventData.EventName == "onEndPlayAttack")
		{
			GameObject gObject = cEventData.EventData as GameObject;
			if(null != gObject)
			{
				//关闭武器拖尾
				FightBase fightbase = gObject.GetComponent<FightBase>();
				if(null != fightbase)
				{
					fightbase.setMeleeWeaponTrail(false);
					AnimationEventHandler handler = fightbase.getAnimationEventHandler();
					handler.IsEmit = false;
				}
			}
		}
		else if(cEventData.EventName == "onEndAngry")
		{
			if(null != Module<BattleModule>.Instance)
			{
				// The camera effect starts again only when Close_init is set.
				if(Module<BattleModule>.Instance.ActionMgr.Close_init)
				{
					BattleCameraController bcc = Module<BattleModule>.Instance.mainCamera.GetComponent<BattleCameraController>();
					bcc.startEffect();
				}
			}
		}
	}
}
