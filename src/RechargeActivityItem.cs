/*
 * Shows one recharge activity entry with its icon, description and quality-coloured background. A
 * click shows a tip whose text starts with that background colour.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.RechargeActivityModule;

public class RechargeActivityItem : MonoBehaviour
{
	public UISprite Icon;
	public UISprite QualityBG;
	public UILabel Dec;
	
	private ChargeActivityInfo _info;
	
	public void ResetItem(ChargeActivityInfo info)
	{
		// A null entry leaves the item showing whatever it held before.
		if(info == null)
		{
			return;
		}
		_info = info;
		Dec.text = info.Dec;
		Icon.spriteName = info.IconName;
		QualityBG.color = GameDefines.QualityBGColor(info.Quality);
	}
	
	void OnCellClick()
	{
		string text = WelnoRio.ColorConvertCSS(this.QualityBG.color) + _info.Tips;
        UITextTip.Instance.ShowText(text, null, null, null, null);
	}
}
