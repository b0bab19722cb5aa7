/*
 * Shows one guild welfare buff as a cell: a locked icon and text until ResetCell sets it open or
 * locked, and on click a yellow text tip with the buff description.
 */
using UnityEngine;
using Assets.GameLogic.Data;

public class AGWelfareCell : MonoBehaviour {

	public UISprite Icon;
	public UILabel Label;
	
	public GangBuffData Info;

	// Use this for initialization
	void Start () {
		Icon.spriteName = "icon_lock";
		Label.text = Localization.GetString("armygroup_welfare_noopen");
	}
	
	public void ResetCell(GangBuffData data, bool open){
		Info = data;
		if (open) {
			Icon.spriteName = data.iconName;
			Label.text = data.name;
		}
		else{
			Icon.spriteName = "icon_lock";
			// Locked cells format the buff's ID into the armygroup_welfare_nolevel text.
			Label.text = string.Format(Localization.GetString("armygroup_welfare_nolevel"), data.ID);
		}
	}
	
	private void OnClick(){
			string str = string.Empty;
			if (Info != null) {
				str = "[FFFF00]" + Info.description;
			}
			else{
				str = "[FFFF00]" + Localization.GetString("armygroup_noopen");
			}
			UITextTip.Instance.ShowText(str);
	}
}
