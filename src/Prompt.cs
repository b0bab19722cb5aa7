/*
 * Holds one prompt type and, in startPrompt, opens the matching FightView screen; types without a
 * case do nothing.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;

public class Prompt: MonoBehaviour {
	
	PromptType _promptType;
	
	public PromptType prompt {
		get { return _promptType; }
		set { _promptType = value; }
	}
	
	void Start() {
	}
	
	void Update(){
	}
	
	public void startPrompt() {
		// PromptList sets the type when building an item and calls startPrompt when that item's
		// checkbox is checked.
		switch (prompt){
		case PromptType._rank:
			FightView.Instance.onRank();
			break;
		case PromptType._equipQuality:
			FightView.Instance.onShop();
			break;
		case PromptType._training:
			FightView.Instance.onTraining();
			break;
		case PromptType._forge:
			FightView.Instance.onForge();
			break;
		case PromptType._formation:
			FightView.Instance.onFormation();
			break;
		case PromptType._tatoo:
			FightView.Instance.onTattoo();
			break;
		case PromptType._embed:
			FightView.Instance.onEmbed();
			break;
		case PromptType._bossAdvice:
			FightView.Instance.onBossAdvice();
			break;
		default:
			break;
		}
	}
}
