using UnityEngine;
using Assets.GameLogic.GameModules.BattleModule;

/// <summary>
/// The skill preview in a battle scene outside a battle: plays PreViewData's attack between the
/// two actors named there.
/// </summary>
public class SkillPreview : MonoBehaviour
{
	public static SkillPreview Instance;
	public PreView preView = new PreView();

	void Awake()
	{
		Instance = this;
		preView.RootTranform = transform;
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	public void preview()
	{
		PreViewData data = PreViewData.Instance;
		GameObject attacker = GameObject.Find(data.attacker);
		GameObject defender = GameObject.Find(data.defenderName);
		preView.leftActor = data.isLeftAttack ? attacker : defender;
		preView.rightActor = data.isLeftAttack ? defender : attacker;
		preView.startAttack();
	}
}
