/*
 * Makes a fighter touchable and fills the character tip when it is touched. Start sets a capsule
 * collider to height 3 and radius 0.5, adding one if missing and resizing any existing one.
 * OnTouched copies name, level, skill name, HP and MP from the SimplePlayer, or from a Monster if
 * there is none, then shows the tip.
 */
using UnityEngine;

public class CharacterTipController : MonoBehaviour
{
	public ushort level;
		
	private void Start() {
		CapsuleCollider poly = this.GetComponent<CapsuleCollider>();
		if(poly == null){
			poly = this.gameObject.AddComponent<CapsuleCollider>();
		}
		poly.height = 3;
		poly.radius = 0.5f;
	}
	
	private void Update() {
		
	}
	
	private void OnTouched()
	{
		//notify the tip ui to popup
		//host may be a SimplePlayer or A Monster
		SimplePlayer simplePlayer = this.GetComponent<SimplePlayer>();
		if(simplePlayer){
			UICharacterTip.Instance.Name = simplePlayer.Name;
			UICharacterTip.Instance.Level = level;
			Assets.GameLogic.Data.SkillData skillData = Assets.Core.Module<Assets.GameLogic.GameModules.DataModule.SkillDataManager>.Instance.GetSkillData((short)simplePlayer.RoleBaseInfo.skillID);
			// With no skill data found, the tip keeps the skill name it showed before.
			if(skillData != null){
				UICharacterTip.Instance.SkillName = skillData.name;
			}
			UICharacterTip.Instance.SetHP(simplePlayer.HP, simplePlayer.MaxHP);
			UICharacterTip.Instance.SetMP(simplePlayer.MP, simplePlayer.MaxMP);
			UICharacterTip.Instance.ShowTip(true);
		}else{
			Monster monster = this.GetComponent<Monster>();
			if(monster){
				UICharacterTip.Instance.Name = monster.Data.name;
				UICharacterTip.Instance.Level = level;
				// Cleared so a previous character's skill name is not shown for a monster.
				UICharacterTip.Instance.SkillName = string.Empty;
				UICharacterTip.Instance.SetHP(monster.HP, monster.MaxHP);
				UICharacterTip.Instance.SetMP(monster.MP, monster.MaxMP);
				UICharacterTip.Instance.ShowTip(true);
			}
		}
	}
}
