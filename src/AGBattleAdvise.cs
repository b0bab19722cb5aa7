/*
 * Loads the PVP advice table once on wake. Each time the panel is enabled, it copies the castle,
 * fort and food text of entry 1 into three labels, and leaves the labels unchanged if that entry
 * is missing.
 */
using UnityEngine;
using Assets.Core.DataManager;
using Assets.GameLogic.Data;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

public class AGBattleAdvise : MonoBehaviour {
	public UILabel CastleLabel;
	public UILabel FortLabel;
	public UILabel FoodLabel;
	
	private DataManager<PVPAdviseData> _pvpDataMgr = new DataManager<PVPAdviseData>();
			
	void Awake(){
		_pvpDataMgr.Load("Data/PVPAdviseData");
	}

	void OnEnable () {
		var data = _pvpDataMgr.GetData(1) as PVPAdviseData;
		if(data != null)
		{
			CastleLabel.text = data.castle;
			FortLabel.text = data.fort;
			FoodLabel.text = data.food;
		}
	}
	
	void OnDisable () {
		
	}
}
