/*
 * On the warp action, hides the module state, warps to the main city unless already in that state,
 * then toggles the lord boss UI.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core;

public class KillLordBossUIView : MonoBehaviour {
	
	private void OnWarpCity()
	{
		UIMsgCenter.HideModuleState();
		string strSate = StateManager.Instance.CurrentStateName;
		if(strSate != "InMainCityState")		
		{
			Assets.Core.Module<WorldmapModule>.Instance.WarpMainCity();
		}
		MainUI.Instance.ToggleUIBlock("KillLordBossUI");		
	}
}
